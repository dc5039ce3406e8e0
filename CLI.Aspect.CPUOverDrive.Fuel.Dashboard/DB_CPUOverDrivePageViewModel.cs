/*
 * Exposes bindable state for a CPU overdrive page: an overdrive warning toggle, a COD toggle, a
 * slider over the available clock settings, and the chosen target clock text. All of it reads one
 * SCPUOverDrive aspect that PopulateAspect stores and then announces by raising change
 * notifications for every listed property. Getters fall back to fixed defaults while no aspect is
 * present. Setters write a requested value into the aspect, send the whole aspect through Put, and
 * then notify the properties derived from the changed value. The setters do not check for null, so
 * PopulateAspect must have supplied a non-null aspect before any of them runs.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.Localization.Foundation.Private.Fuel;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    using CPUOverDrive = VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive;

    public class DB_CPUOverDrivePageViewModel : DBPageViewModel
    {
        /// <summary>
        /// The single aspect every property reads. It is null until PopulateAspect supplies one,
        /// and until then the getters return their defaults.
        /// </summary>
        private SCPUOverDrive SCPUOverDrive;
        private ICommand AutoClockCommand_;
        private DB_AutoClockDlgViewModel AutoClockDlgVM_;


        /// <summary>
        /// Returns true unless an aspect is present and its IsEnabled.Requested flag is off, so the
        /// control stays enabled while no aspect exists.
        /// </summary>
        public bool EnableODWarning_IsEnabled
        {
            get
            {
                bool result = true;

                if (SCPUOverDrive != null)
                {
                    if (!SCPUOverDrive.EnableODWarning.IsEnabled.Requested)
                        result = false;
                }

                return result;
            }
        }
        public Visibility EnableODWarning_Visibility
        {
            get
            {
                Visibility result = Visibility.Visible;

                if (SCPUOverDrive != null)
                {
                    if (!SCPUOverDrive.EnableODWarning.VisibleToPRIRETIA)
                        result = Visibility.Collapsed;
                }

                return result;
            }
        }
        /// <summary>
        /// The getter reports true while no aspect exists. The setter dereferences SCPUOverDrive
        /// directly, so it needs a non-null aspect.
        /// </summary>
        public bool EnableODWarning_IsChecked
        {
            get
            {
                bool result = true;

                if (SCPUOverDrive != null)
                    result = SCPUOverDrive.EnableODWarning.Control.Requested;

                return result;
            }
            set
            {
                SCPUOverDrive.EnableODWarning.Control.Requested = value;
                Put(SCPUOverDrive);
                // AutoTune_IsEnabled reads this checkbox value, so its bindings must be told to
                // re-evaluate.
                OnPropertyChanged("AutoTune_IsEnabled");
            }
        }

        /// <summary>
        /// True only when the warning control is both enabled and checked. With no aspect, both of
        /// those default to true, so this is also true.
        /// </summary>
        public bool AutoTune_IsEnabled
        {
            get
            {
                bool result = true;

                if (!EnableODWarning_IsEnabled || !EnableODWarning_IsChecked)
                    result = false;

                return result;
            }
        }

        public bool EnableCOD_IsEnabled
        {
            get
            {
                bool result = true;

                if (SCPUOverDrive != null)
                {
                    if (!SCPUOverDrive.EnableCOD.IsEnabled.Requested)
                        result = false;
                }

                return result;
            }
        }
        public Visibility EnableCOD_Visibility
        {
            get
            {
                Visibility result = Visibility.Visible;

                if (SCPUOverDrive != null)
                {
                    if (!SCPUOverDrive.EnableCOD.VisibleToPRIRETIA)
                        result = Visibility.Collapsed;
                }

                return result;
            }
        }
        public bool EnableCOD_IsChecked
        {
            get
            {
                bool result = true;

                if (SCPUOverDrive != null)
                    result = SCPUOverDrive.EnableCOD.Control.Requested;

                return result;
            }
            set
            {
                SCPUOverDrive.EnableCOD.Control.Requested = value;
                Put(SCPUOverDrive);
                // Slider_IsEnabled depends on this checkbox, so its binding is refreshed here.
                OnPropertyChanged("Slider_IsEnabled");
            }
        }

        /// <summary>
        /// Picks localized text from the CPUOverDrive resources. With no aspect the checkbox
        /// defaults to checked, so the enabled text is shown.
        /// </summary>
        public string COD_Enabled
        {
            get
            {
                string result;

                if (EnableCOD_IsChecked)
                    result = CPUOverDrive.COD_Enabled;
                else
                    result = CPUOverDrive.COD_Disabled;

                return result;
            }
        }

        /// <summary>
        /// The slider collapses when there are zero or one settings, because a single position
        /// leaves nothing to choose. For example, a count of 1 hides it.
        /// </summary>
        public Visibility Slider_Visibility
        {
            get
            {
                Visibility result = Visibility.Visible;
                if (CountOfOverdrivedSettings <= 1)
                {
                    result = Visibility.Collapsed;
                }

                return result;
            }
        }
        public bool Slider_IsEnabled
        {
            get
            {
                bool result = true;

                if (!EnableCOD_IsChecked || !EnableCOD_IsEnabled)
                    result = false;

                return result;
            }
        }

        /// <summary>
        /// Returns 0 when there is no aspect or the aspect is inactive. That zero drives the hide
        /// and collapse rules of the slider and the target clock label.
        /// </summary>
        public int CountOfOverdrivedSettings
        {
            get
            {
                int result = 0;

                if (SCPUOverDrive != null)
                    if (SCPUOverDrive.Active)
                        result = SCPUOverDrive.OverdriveSettings.CountOfOverdrivedSettings.Current;

                return result;
            }
        }
        /// <summary>
        /// Slider positions run from 0 to count − 1, so 4 settings give a maximum of 3. A count of
        /// 0 gives −1.
        /// </summary>
        public int Slider_Maximum
        {
            get
            {
                return CountOfOverdrivedSettings - 1;
            }
        }
        /// <summary>
        /// Adds one tick per index, so a count of 3 gives ticks 0, 1 and 2. Returns null when there
        /// are no settings.
        /// </summary>
        public DoubleCollection AvailableTicks
        {
            get
            {
                if (CountOfOverdrivedSettings > 0)
                {
                    DoubleCollection result = new DoubleCollection();

                    for (int i = 0; i < CountOfOverdrivedSettings; i++)
                        result.Add(i);

                    return result;
                }
                return null;
            }
        }



        /// <summary>
        /// Caches the last index seen or set, so the getter still has a value to return when no
        /// active aspect exists.
        /// </summary>
        private int CurrentIndex_;
        public int CurrentIndex
        {
            get
            {
                // Whenever the aspect is active, the getter overwrites the cache with the aspect's
                // requested target index.
                if (SCPUOverDrive != null)
                    if (SCPUOverDrive.Active)
                        CurrentIndex_ = (int)SCPUOverDrive.OverdriveSettings.TargetClockIndex.Requested;

                return CurrentIndex_;
            }
            set
            {
                CurrentIndex_ = value;
                // Like the other setters, this needs a non-null aspect. The value is stored
                // locally and also sent through Put.
                SCPUOverDrive.OverdriveSettings.TargetClockIndex.Requested = value;
                Put(SCPUOverDrive);
                // The TargetClock text is derived from the index, so its binding is refreshed.
                OnPropertyChanged("TargetClock");
            }
        }

        public string TargetClock
        {
            get
            {
                string result = "";

                if (SCPUOverDrive != null)
                    if (SCPUOverDrive.Active)
                        if (CurrentIndex >= 0 && CurrentIndex < CountOfOverdrivedSettings)
                        {
                            // A clock value of 3600 would be shown as "3600 MHz".
                            result = SCPUOverDrive.OverdriveSettings.Clocks.Current[CurrentIndex].ToString();
                            result += " MHz";
                        }

                return result;
            }
        }
        public Visibility TargetClock_Visibility
        {
            get
            {
                Visibility result = Visibility.Visible;

                // Hidden rather than Collapsed, so the label keeps its layout space when there are
                // no settings.
                if (CountOfOverdrivedSettings < 1)
                {
                    result = Visibility.Hidden;
                }

                return result;
            }
        }
        /// <summary>
        /// With exactly one setting the slider is collapsed, so the clock label docks "Left". Any
        /// other count docks it "Right".
        /// </summary>
        public string TargetClock_Dock
        {
            get
            {
                string result = "Right";

                if (CountOfOverdrivedSettings == 1)
                {
                    result = "Left";
                }

                return result;
            }
        }


        public ICommand AutoClockCommand { get => AutoClockCommand_; set => AutoClockCommand_ = value; }

        public DB_AutoClockDlgViewModel AutoClockDlgVM { get => AutoClockDlgVM_; set => AutoClockDlgVM_ = value; }

        /// <summary>
        /// The property names announced after each new aspect arrives. Any new property that reads
        /// the aspect must be added here, or its binding will not refresh on repopulation.
        /// </summary>
        private static readonly string[] Aspect_BindingLists = new string[]
        {
            "EnableCOD_IsEnabled",
            "EnableCOD_Visibility",
            "EnableCOD_IsChecked",

            "EnableODWarning_IsEnabled",
            "EnableODWarning_Visibility",
            "EnableODWarning_IsChecked",
            "AutoTune_IsEnabled",
            "CountOfOverdrivedSettings",

            "CurrentIndex",
            "TargetClock",
            "TargetClock_Visibility",
            "TargetClock_Dock",

            "COD_Enabled",
            "Slider_IsEnabled",
            "Slider_Visibility",
            "Slider_Maximum",
        };

        internal DB_CPUOverDrivePageViewModel(string name) : base(name)
        {
        }

        public sealed override void Destroy()
        {
        }

        internal void PopulateAspect(SCPUOverDrive newSCCAA)
        {
            SCPUOverDrive = newSCCAA;

            // A null aspect is stored but raises no notifications, so bindings keep their earlier
            // values until some later refresh.
            if (SCPUOverDrive != null)
            {
                // When an auto clock dialog model exists, the new aspect goes to it too.
                if (AutoClockDlgVM_ != null)
                {
                    // Hands the same aspect to the dialog's view model so both views read the same
                    // aspect object.
                    AutoClockDlgVM_.PopulateAspect(SCPUOverDrive);
                }
                // Notifies every listed property so all bindings re-read the new aspect in one
                // pass.
                foreach (string propertyName in Aspect_BindingLists)
                    OnPropertyChanged(propertyName);
            }
        }

    }
}
