namespace VELVIVEX.CLI.Aspect.A4.A4.Dashboard
{
    using VELVIVEX.CLI.Aspect.A4.A4.Shared;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// The A4 page's controller (absent): it shows the A4 aspect in its view model and puts the defaults back (A4
    /// off, the balanced preset).
    /// </summary>
    internal sealed class DB_A4PageViewModelController : DBPageViewModelController
    {
        internal readonly DB_A4PageViewModel DB_A4PageViewModel;

        internal DB_A4PageViewModelController(string name)
            : base(new DB_A4PageViewModel("DB_A4PageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_A4PageViewModel = ViewModel as DB_A4PageViewModel;
            DB_A4PageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);
        }

        private SA4 SA4
        {
            get { return SAspect as SA4; }
        }

        protected override void DoDestroy()
        {
            DB_A4PageViewModel.Destroy();
        }

        protected override bool ShowDefault()
        {
            return true;
        }

        protected override bool AtDefault()
        {
            return SA4 == null || (SA4.A4Status.AtDefault() && SA4.A4PresetOption.AtDefault());
        }

        public void Default_Command_Execute(object param)
        {
            if (!AtDefault())
            {
                SA4.A4Status.Want.Requested = SA4.A4Status.Want.Default;
                SA4.A4PresetOption.Want.Requested = SA4.A4PresetOption.Want.Default;
                Put(SA4);
            }
        }

        protected override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            DB_A4PageViewModel.PopulateAspect(SA4);
        }
    }

    /// <summary>
    /// The A4 page (absent; DB_A4PageView): A4 on or off (rbEnableA4, rbDisableA4) and its preset on the slider
    /// (SliderPowerSettings: power saving, balanced, responsive), which takes a value only while A4 is on. A change is
    /// requested and put to the aspect at once.
    /// </summary>
    public class DB_A4PageViewModel : DBPageViewModel
    {
        private static readonly string[] BindingLists = { "A4_IsChecked", "Preset_IsEnabled", "Preset_Value" };
        private SA4 SA4_;

        internal DB_A4PageViewModel(string name)
            : base(name)
        {
        }

        public sealed override void Destroy()
        {
        }

        internal void PopulateAspect(SA4 sA4)
        {
            SA4_ = sA4;
            if (SA4_ != null)
            {
                foreach (string binding in BindingLists)
                {
                    OnPropertyChanged(binding);
                }
            }
        }

        public bool A4_IsChecked
        {
            get { return SA4_ != null && SA4_.A4Status.Want.Requested; }
            set
            {
                if (SA4_ != null && value != SA4_.A4Status.Want.Requested)
                {
                    SA4_.A4Status.Want.Requested = value;
                    Put(SA4_);
                    OnPropertyChanged("Preset_IsEnabled");
                }
            }
        }

        public bool Preset_IsEnabled
        {
            get { return A4_IsChecked && SA4_.A4PresetOption.Active; }
        }

        /// <summary>The preset's place on the slider: 0 power saving, 1 balanced, 2 responsive.</summary>
        public int Preset_Value
        {
            get { return SA4_ == null ? (int)A4Preset.Balanced : (int)SA4_.A4PresetOption.Want.Requested; }
            set
            {
                if (Preset_IsEnabled && value != (int)SA4_.A4PresetOption.Want.Requested)
                {
                    SA4_.A4PresetOption.Want.Requested = (A4Preset)value;
                    Put(SA4_);
                }
            }
        }
    }
}
