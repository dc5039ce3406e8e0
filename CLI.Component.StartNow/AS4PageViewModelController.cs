/*
 * Connects the settings page view model to the SA4 aspect of adapter 0 of a caste. The constructor
 * looks up that aspect and subscribes to its updates. If the aspect is found, it wires the four
 * commands and copies the current requested values into the view model; otherwise it hides the
 * settings area and reports itself as unsupported. Each command writes one requested value, puts
 * the aspect back and applies the component, while update notices from the aspect refill the view
 * model. DoDestroy removes the subscription.
 */
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.A4;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Windows;
using VELVIVEX.CLI.Caste.A4.Shared;

namespace VELVIVEX.CLI.Component.StartNow
{
    [Serializable()]
    class AS4PageViewModelController : BaseViewModelController<AS4PageViewModel>, IStartNowPageController
    {
        #region Members
        SA4Caste SA4Caste_;
        SA4 SA4_;

        bool IsSupported_ = true;
        #endregion

        public AS4PageViewModelController(SA4Caste sA4Caste)
            : base(new AS4PageViewModel(), "AS4PageViewModelController", null)
        {
            try
            {
                SA4Caste_ = sA4Caste;
                // A null from the cast makes the next line throw, which is caught below with SA4_
                // still null, so the page takes the unsupported path.
                SA4_ = SA4Caste_.ICaste.GetSAdapter(0).IAdapter.GetSAspect(SA4.AspectName) as SA4;
                SA4_.IAspect.ValueUpdated += new NotifyCCAA(IAspect_ValueUpdated);
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }

            if (SA4_ != null)
            {
                ViewModel.EnableA4_Command = new RelayCommand(new Action<object>(EnableA4_Command_Execute));
                ViewModel.A4Preset_PowerSaving_Command = new RelayCommand(new Action<object>(A4Preset_PowerSaving_Command_Execute));
                ViewModel.A4Preset_Balanced_Command = new RelayCommand(new Action<object>(A4Preset_Balanced_Command_Execute));
                ViewModel.A4Preset_Responsive_Command = new RelayCommand(new Action<object>(A4Preset_Responsive_Command_Execute));

                PopulateViewModel();
            }
            else
            {
                // Collapsing the settings also makes the view model's error area visible.
                ViewModel.SettingVisibility = Visibility.Collapsed;                                    
                IsSupported_ = false;
            }
        }

        protected override void DoDestroy()
        {
            if (SA4_ != null)
            {
                // A new delegate over the same target and method compares equal to the one added,
                // so this removes the constructor's subscription.
                SA4_.IAspect.ValueUpdated -= new NotifyCCAA(IAspect_ValueUpdated);
            }
        }

        public string PageDescription
        {
            get { return Navigation.Leaf_A4_Desc; }
        }

        public Boolean IsSupported
        {
            get { return IsSupported_; }
        }

        void IAspect_ValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // The aspect delivered with the notice replaces the held one, so later commands write
            // to the updated values.
            SA4_ = newSCCAA as SA4;

            PopulateViewModel();
        }

        void PopulateViewModel()
        {
            try
            {
                ViewModel.EnableA4_IsChecked = SA4_.A4Status.Want.Requested;
                // Only the flag for the matching preset is set to true; a value outside these
                // three cases leaves every flag as it is.
                switch (SA4_.A4PresetOption.Want.Requested)
                {
                    case A4Preset.Balanced:
                        ViewModel.A4Preset_Balanced_IsChecked = true;
                        break;
                    case A4Preset.PowerSaving:
                        ViewModel.A4Preset_PowerSaving_IsChecked = true;
                        break;
                    case A4Preset.Responsive:
                        ViewModel.A4Preset_Responsive_IsChecked = true;
                        break;
                }
            }
            catch (A4Exception ex)
            {
                // Only A4Exception is caught and logged; any other exception propagates to the
                // caller.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        public void EnableA4_Command_Execute(object param)
        {
            try
            {
                // The Want value is cast to its writable form so Requested can be set. The new
                // state is read from the view model, so the bound check state must already be in
                // EnableA4_IsChecked when the command runs.
                var a4Status = SA4_.A4Status.Want as Writeable<bool, Value_bool>;
                a4Status.Requested = ViewModel.EnableA4_IsChecked;
                // Put stores the edited aspect and Apply then commits the component; every command
                // and SetDefaults follow this same order.
                SA4_.IAspect.Put(SA4_);
                SA4Caste_.IComponent.Apply();
            }
            catch (A4Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        public void A4Preset_PowerSaving_Command_Execute(object param)
        {
            try
            {
                // Same write path as the switch command, with a fixed preset value in place of the
                // check state.
                var a4PresetOption = SA4_.A4PresetOption.Want as Writeable<A4Preset, Value_A4Preset>;
                a4PresetOption.Requested = A4Preset.PowerSaving;
                SA4_.IAspect.Put(SA4_);
                SA4Caste_.IComponent.Apply();
            }
            catch (A4Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        public void A4Preset_Balanced_Command_Execute(object param)
        {
            try
            {
                var a4PresetOption = SA4_.A4PresetOption.Want as Writeable<A4Preset, Value_A4Preset>;
                a4PresetOption.Requested = A4Preset.Balanced;
                SA4_.IAspect.Put(SA4_);
                SA4Caste_.IComponent.Apply();
            }
            catch (A4Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        public void A4Preset_Responsive_Command_Execute(object param)
        {
            try
            {
                var a4PresetOption = SA4_.A4PresetOption.Want as Writeable<A4Preset, Value_A4Preset>;
                a4PresetOption.Requested = A4Preset.Responsive;
                SA4_.IAspect.Put(SA4_);
                SA4Caste_.IComponent.Apply();
            }
            catch (A4Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Puts the default switch and preset and applies them, only when one of them differs.
        /// </summary>
        public void SetDefaults()
        {
            // Does nothing when no aspect was found.
            if (SA4_ != null && (!SA4_.A4PresetOption.Want.AtDefault() || !SA4_.A4Status.Want.AtDefault()))
            {
                SA4_.A4PresetOption.Want.Requested = SA4_.A4PresetOption.Want.Default;
                SA4_.A4Status.Want.Requested = SA4_.A4Status.Want.Default;
                SA4_.IAspect.Put(SA4_);
                SA4Caste_.IComponent.Apply();
            }
        }
    }
}
