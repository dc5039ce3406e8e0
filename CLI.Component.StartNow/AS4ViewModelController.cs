/*
 * Binds a start-page view model to the SA4 aspect taken from adapter 0 of an SA4Caste. The
 * constructor looks up the aspect, subscribes to its ValueUpdated event, wires two commands and
 * copies the aspect's requested values into the view model. User actions write view-model values
 * back into the aspect's Want.Requested fields, Put the aspect, then call Apply on the caste's
 * component. If the aspect is not found, the settings group is collapsed and IsSupported reports
 * false.
 */
using System;
using System.Windows;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.A4;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.StartNow
{
    [Serializable]
    internal class AS4ViewModelController : BaseViewModelController<AS4ViewModel>, IStartNowPageController
    {
        private SA4Caste SA4Caste_;
        private SA4 SA4_;

        /// <summary>
        /// Returns true only when the caste registered under SA4Caste.CasteName exists and its
        /// adapter at index 0 exposes an SA4 aspect. This is the same lookup the constructor
        /// performs, so callers can check before constructing.
        /// </summary>
        public static bool Supported(IComponent iRuntime)
        {
            SA4 sag = null;
            var sagCaste = iRuntime.GetSCaste(SA4Caste.CasteName) as SA4Caste;
            if(sagCaste != null)
                sag = sagCaste.ICaste.GetSAdapter(0).IAdapter.GetSAspect(SA4.AspectName) as SA4;
            return (null != sag);
        }

        private bool IsSupported_ = true;

        public AS4ViewModelController(SA4Caste sA4Caste) :
            base(new AS4ViewModel(),  "AS4ViewModelController", null)
        {
            // Lookup failures are logged, not rethrown, so an exception leaves SA4_ null and the
            // controller falls into the unsupported branch below.
            try
            {
                SA4Caste_ = sA4Caste;
                if(SA4Caste_ == null)
                    LogMessages.LogError("SA4Caste is null");
                else
                    SA4_ = SA4Caste_.ICaste.GetSAdapter(0).IAdapter.GetSAspect(SA4.AspectName) as SA4;

                if(SA4_ != null)
                    SA4_.IAspect.ValueUpdated += new NotifyCCAA(IAspect_ValueUpdated);
            }
            catch(Exception excp)
            {
                LogMessages.LogError(excp.Message);
            }                

            if(SA4_ != null)
            {
                ViewModel.A4_Command = new RelayCommand(A4_Command_Execute);
                ViewModel.AS4_Presets_ValueChanged = new RelayCommand(AS4_Presets_ValueChanged_Execute);

                PopulateViewModel();
            }
            else
            {
                // Without an aspect no commands are created, so the hidden controls have nothing
                // to invoke.
                ViewModel.GroupSettingVisibility = Visibility.Collapsed;
                IsSupported_ = false;
            }
            
        }

        protected override void DoDestroy()
        {
            if(SA4_ != null)
            {
                // A freshly created delegate still removes the earlier subscription, because
                // delegate removal matches on target and method rather than on reference.
                SA4_.IAspect.ValueUpdated -= new NotifyCCAA(IAspect_ValueUpdated);
            }
        }

        #region IStartNowPageController Members

        public string PageDescription => "No Need for description";

        public bool IsSupported => IsSupported_;

        #endregion

        private void IAspect_ValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // The event supplies a new snapshot, and replacing SA4_ makes later commands write
            // into the latest values rather than the object read at construction.
            SA4_ = newSCCAA as SA4;
            PopulateViewModel();
        }

        private void PopulateViewModel()
        {
            try
            {
                ViewModel.A4_IsChecked = SA4_.A4Status.Want.Requested;

				// Only the three named presets map to a list index, via their enum integer value.
				// Any other value leaves SelectedPresetIndex unchanged and shows the feature as
				// unchecked.
				switch(SA4_.A4PresetOption.Want.Requested)
				{
					case A4Preset.PowerSaving: case A4Preset.Balanced: case A4Preset.Responsive:
						ViewModel.SelectedPresetIndex = Convert.ToInt32(SA4_.A4PresetOption.Want.Requested);
						break;
					default:
						LogMessages.LogError("SA4 unchecked due to range outside bounds");
						ViewModel.A4_IsChecked = false;
						break;
				}
            }
            catch (A4Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

		public void A4_Command_Execute(object param)
        {
            try
            {
                // No null check is needed here because this command is only created when SA4_ was
                // non-null at construction.
                SA4_.A4Status.Want.Requested = ViewModel.A4_IsChecked;
                SA4_.IAspect.Put(SA4_);

                if(SA4Caste_ != null)
                {
                    SA4Caste_.IComponent.Apply();
                }
            }
            catch(A4Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        public void AS4_Presets_ValueChanged_Execute(object param)
        {
			try
			{
                if(SA4_ != null)
                {
				    // Casts the selected list index back to A4Preset, the inverse of the mapping
				    // in PopulateViewModel.
				    SA4_.A4PresetOption.Want.Requested = (A4Preset)ViewModel.SelectedPresetIndex;
				    SA4_.IAspect.Put(SA4_);

                    if(SA4Caste_ != null)
                    {
                        SA4Caste_.IComponent.Apply();
                    }
                }
			}
			catch(Exception excp)
			{
				LogMessages.Exception(excp);
			}
        }

		public void SetDefaults()
		{
			if(SA4_ != null)
			{
				// Put and Apply run only when at least one value differs from its default, so
				// resetting an already-default setting issues no write.
				if(!SA4_.A4PresetOption.Want.AtDefault() || !SA4_.A4Status.Want.AtDefault())
				{
					SA4_.A4PresetOption.Want.Requested = SA4_.A4PresetOption.Want.Default;
					SA4_.A4Status.Want.Requested = SA4_.A4Status.Want.Default;

					SA4_.IAspect.Put(SA4_);

                    if(SA4Caste_ != null)
                    {
                        SA4Caste_.IComponent.Apply();
                    }
				}
			}
		}

    }
}
