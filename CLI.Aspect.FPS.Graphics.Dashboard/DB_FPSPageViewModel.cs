/*
 * Holds the bindable state of the FPS dashboard page: platform-dependent checkbox texts, a help
 * visibility, and for each of the AC and DC settings a visibility, an enabled flag, a current
 * value with its minimum, maximum and step, and two commands. Each value setter stores the new
 * value only when it differs, but it raises PropertyChanged on every assignment, so the view
 * refreshes even when the same value is written again. The page view model controller supplies the
 * values and assigns the commands. Apart from choosing text by platform, this class holds no
 * logic.
 */
using System;
using System.Windows;
using System.Windows.Input;

using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Dashboard
{
    public class DB_FPSPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Returns the mobile or desktop label according to CurrentPlatform; any other platform
        /// value gives an empty string.
        /// </summary>
        public string ACFPSCheckBoxText
        {
            get
            {
                string _text = String.Empty;
                if (CurrentPlatform_ == Caste.Graphics.Shared.Platform.Mobile)
                {
                    _text = Localization.Foundation.Private.FPS.FPSACMobileCheckboxText;
                }
                else if (CurrentPlatform_ == Caste.Graphics.Shared.Platform.Desktop)
                {
                    _text = Localization.Foundation.Private.FPS.FPSACDesktopCheckboxText;
                }

                return _text;
            }
        }

        /// <summary>
        /// Uses the same platform choice as ACFPSCheckBoxText, but for the tooltip; other platforms
        /// give an empty string.
        /// </summary>
        public string ACFPSCheckBoxTootipText
        {
            get
            {
                string _text = String.Empty;
                if (CurrentPlatform_ == Caste.Graphics.Shared.Platform.Mobile)
                {
                    _text = Localization.Foundation.Private.FPS.FPSACMobileTooltipText;
                }
                else if (CurrentPlatform_ == Caste.Graphics.Shared.Platform.Desktop)
                {
                    _text = Localization.Foundation.Private.FPS.FPSACDesktopTooltipText;
                }

                return _text;
            }
        }

        /// <summary>
        /// Until the controller assigns it, this field holds the enum's default value.
        /// </summary>
        private Caste.Graphics.Shared.Platform CurrentPlatform_;
        /// <summary>
        /// The page controller's constructor sets this from the graphics caste's current platform.
        /// </summary>
        public Caste.Graphics.Shared.Platform CurrentPlatform
        {
            get
            {
                return CurrentPlatform_;
            }
            set
            {
                if (value != CurrentPlatform_)
                {
                    CurrentPlatform_ = value;
                }
                // Notifying ACFPSCheckBoxText as well makes the view re-read the label, because
                // that text is derived from the platform.
                OnPropertyChanged("CurrentPlatform");
                OnPropertyChanged("ACFPSCheckBoxText");
            }
        }

        /// <summary>
        /// Collapsed when either the AC or the DC setting is active, and Visible otherwise, as set
        /// by the controller.
        /// </summary>
        private Visibility ShowHelp_;
        public Visibility ShowHelp
        {
            get
            {
                return ShowHelp_;
            }

            set
            {
                if (value != ShowHelp_)
                {
                    ShowHelp_ = value;
                }
                OnPropertyChanged("ShowHelp");
            }
        }

        /// <summary>
        /// True when at least one of the AC and DC settings is active, which is exactly when
        /// ShowHelp is Collapsed.
        /// </summary>
        private bool FPS_Allowed_;
        public bool FPS_Allowed
        {
            get
            {
                return FPS_Allowed_;
            }

            set
            {
                if (value != FPS_Allowed_)
                {
                    FPS_Allowed_ = value;
                }
                OnPropertyChanged("FPS_Allowed");
            }
        }

        private Visibility FPS_ACVisible_;
        public Visibility FPS_ACVisible
        {
            get
            {
                return FPS_ACVisible_;
            }

            set
            {
                if (value != FPS_ACVisible_)
                {
                    FPS_ACVisible_ = value;
                }
                OnPropertyChanged("FPS_ACVisible");
            }
        }

        /// <summary>
        /// Mirrors the AC CheckedStatus.Requested value. The AC checked command reads this property
        /// back, so the binding must update it before that command runs.
        /// </summary>
        private bool FPS_ACEnabled_;
        public bool FPS_ACEnabled
        {
            get
            {
                return FPS_ACEnabled_;
            }

            set
            {
                if (value != FPS_ACEnabled_)
                {
                    FPS_ACEnabled_ = value;
                }
                OnPropertyChanged("FPS_ACEnabled");
            }
        }

        /// <summary>
        /// Assigned once by the controller's constructor; unlike the value setters, this setter has
        /// no equality check.
        /// </summary>
        private ICommand GlobalACFPS_IsChecked_Command_;
        public ICommand GlobalACFPS_IsChecked_Command
        {
            get
            {
                return GlobalACFPS_IsChecked_Command_;
            }

            set
            {
                GlobalACFPS_IsChecked_Command_ = value;
                OnPropertyChanged("GlobalACFPS_IsChecked_Command");
            }
        }

        /// <summary>
        /// The AC value bound to the view; the AC value command copies it into Want.Requested when
        /// the two differ.
        /// </summary>
        private int FPS_ACCurrent_;
        public int FPS_ACCurrent
        {
            get
            {
                return FPS_ACCurrent_;
            }

            set
            {
                if (value != FPS_ACCurrent_)
                {
                    FPS_ACCurrent_ = value;
                }
                OnPropertyChanged("FPS_ACCurrent");
            }
        }

        private ICommand GlobalACFPS_Value_Command_;
        public ICommand GlobalACFPS_Value_Command
        {
            get
            {
                return GlobalACFPS_Value_Command_;
            }

            set
            {
                GlobalACFPS_Value_Command_ = value;
                OnPropertyChanged("GlobalACFPS_Value_Command");
            }
        }

        /// <summary>
        /// The range bounds and step for the AC value are copied from Want.Min, Want.Max and
        /// Want.Step, and they are not clamped or validated here.
        /// </summary>
        private int FPS_ACMinimum_;
        public int FPS_ACMinimum
        {
            get
            {
                return FPS_ACMinimum_;
            }

            set
            {
                if (value != FPS_ACMinimum_)
                {
                    FPS_ACMinimum_ = value;
                }
                OnPropertyChanged("FPS_ACMinimum");
            }
        }

        private int FPS_ACMaximum_;
        public int FPS_ACMaximum
        {
            get
            {
                return FPS_ACMaximum_;
            }

            set
            {
                if (value != FPS_ACMaximum_)
                {
                    FPS_ACMaximum_ = value;
                }
                OnPropertyChanged("FPS_ACMaximum");
            }
        }

        private int FPS_ACStep_;
        public int FPS_ACStep
        {
            get
            {
                return FPS_ACStep_;
            }

            set
            {
                if (value != FPS_ACStep_)
                {
                    FPS_ACStep_ = value;
                }
                OnPropertyChanged("FPS_ACStep");
            }
        }

        /// <summary>
        /// These are the DC counterparts of the AC members above, filled from GlobalDCFPSSettings
        /// in the same way.
        /// </summary>
        private Visibility FPS_DCVisible_;
        public Visibility FPS_DCVisible
        {
            get
            {
                return FPS_DCVisible_;
            }

            set
            {
                if (value != FPS_DCVisible_)
                {
                    FPS_DCVisible_ = value;
                }
                OnPropertyChanged("FPS_DCVisible");
            }
        }

        /// <summary>
        /// Read back by the DC checked command and compared with CheckedStatus.Requested.
        /// </summary>
        private bool FPS_DCEnabled_;
        public bool FPS_DCEnabled
        {
            get
            {
                return FPS_DCEnabled_;
            }

            set
            {
                if (value != FPS_DCEnabled_)
                {
                    FPS_DCEnabled_ = value;
                }
                OnPropertyChanged("FPS_DCEnabled");
            }
        }

        private ICommand GlobalDCFPS_IsChecked_Command_;
        public ICommand GlobalDCFPS_IsChecked_Command
        {
            get
            {
                return GlobalDCFPS_IsChecked_Command_;
            }

            set
            {
                GlobalDCFPS_IsChecked_Command_ = value;
                OnPropertyChanged("GlobalDCFPS_IsChecked_Command");
            }
        }

        /// <summary>
        /// Read back by the DC value command and copied into Want.Requested when the two differ.
        /// </summary>
        private int FPS_DCCurrent_;
        public int FPS_DCCurrent
        {
            get
            {
                return FPS_DCCurrent_;
            }

            set
            {
                if (value != FPS_DCCurrent_)
                {
                    FPS_DCCurrent_ = value;
                }
                OnPropertyChanged("FPS_DCCurrent");
            }
        }

        private ICommand GlobalDCFPS_Value_Command_;
        public ICommand GlobalDCFPS_Value_Command
        {
            get
            {
                return GlobalDCFPS_Value_Command_;
            }

            set
            {
                GlobalDCFPS_Value_Command_ = value;
                OnPropertyChanged("GlobalDCFPS_Value_Command");
            }
        }

        /// <summary>
        /// The DC range bounds and step come from GlobalDCFPSSettings.Want.Min, Max and Step.
        /// </summary>
        private int FPS_DCMinimum_;
        public int FPS_DCMinimum
        {
            get
            {
                return FPS_DCMinimum_;
            }

            set
            {
                if (value != FPS_DCMinimum_)
                {
                    FPS_DCMinimum_ = value;
                }
                OnPropertyChanged("FPS_DCMinimum");
            }
        }

        private int FPS_DCMaximum_;
        public int FPS_DCMaximum
        {
            get
            {
                return FPS_DCMaximum_;
            }

            set
            {
                if (value != FPS_DCMaximum_)
                {
                    FPS_DCMaximum_ = value;
                }
                OnPropertyChanged("FPS_DCMaximum");
            }
        }

        private int FPS_DCStep_;
        public int FPS_DCStep
        {
            get
            {
                return FPS_DCStep_;
            }

            set
            {
                if (value != FPS_DCStep_)
                {
                    FPS_DCStep_ = value;
                }
                OnPropertyChanged("FPS_DCStep");
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the page controller, can create the
        /// view model; the name is passed to the base class.
        /// </summary>
        internal DB_FPSPageViewModel(string name) 
            : base(name)
        {
        }

        /// <summary>
        /// Holds no resources of its own to release, and sealing stops subclasses from overriding
        /// it.
        /// </summary>
        public sealed override void Destroy()
        {
        }
    }
}
