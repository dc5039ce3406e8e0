/*
 * Holds the bindable state of the settings page: an on/off switch, three preset flags with their
 * commands, and a visibility for the settings area. Each setter stores its value and raises change
 * notice for its own property. It also raises notice for every read-only property derived from
 * that value, so bound status text, opacity and error area refresh together. The commands are
 * supplied from outside; this class only stores them and announces their replacement.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.StartNow
{
    class AS4PageViewModel : BaseViewModel
    {
        #region Members

        /// <summary>
        /// Visible by default; any other value makes ErrorVisibility Visible instead.
        /// </summary>
        Visibility SettingVisibility_ = Visibility.Visible;

        /// <summary>
        /// Starts off, so the status text shows the off label and opacity is 0.55 until the real
        /// state is loaded.
        /// </summary>
        bool EnableA4_IsChecked_ = false;

        ICommand EnableA4_Command_;

        bool A4Preset_PowerSaving_IsChecked_ = false;

        ICommand A4Preset_PowerSaving_Command_ = null;

        bool A4Preset_Balanced_IsChecked_ = false;

        ICommand A4Preset_Balanced_Command_ = null;

        bool A4Preset_Responsive_IsChecked_ = false;

        ICommand A4Preset_Responsive_Command_ = null;
        #endregion

        #region Properties

        public Visibility SettingVisibility
        {
            get { return SettingVisibility_; }
            set
            {
                SettingVisibility_ = value;
                OnPropertyChanged("SettingVisibility");
                // ErrorVisibility has no setter and is computed from this field, so its change has
                // to be raised here.
                OnPropertyChanged("ErrorVisibility");
            }
        }

        public Visibility ErrorVisibility
        {
            // Inverse of SettingVisibility: Collapsed and Hidden both make the error area Visible,
            // while Visible makes it Collapsed.
            get { return (SettingVisibility_ != Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Boolean EnableA4_IsChecked
        {
            get { return EnableA4_IsChecked_; }
            set
            {
                EnableA4_IsChecked_ = value;
                OnPropertyChanged("EnableA4_IsChecked");
                OnPropertyChanged("EnableA4_StatusText");
                // Status text and opacity are both derived from this flag, so each is notified
                // together with it.
                OnPropertyChanged("ControlStateOpacity");
            }
        }

        public String EnableA4_StatusText
        {
            get { return (EnableA4_IsChecked_) ? Common.lblstrOn : Common.lblstrOff; }
        }

        public double ControlStateOpacity
        {
            // Full opacity when the switch is on and 0.55 when it is off, so bound controls appear
            // dimmed while disabled.
            get { return (this.EnableA4_IsChecked_) ? 1 : 0.55; }                                         
        }

        public ICommand EnableA4_Command
        {
            get { return EnableA4_Command_; }
            set
            {
                EnableA4_Command_ = value;
                OnPropertyChanged("EnableA4_Command");
            }
        }

        /// <summary>
        /// Each preset flag is a separate field; nothing in this class clears the other two when
        /// one is set.
        /// </summary>
        public Boolean A4Preset_PowerSaving_IsChecked
        {
            get { return A4Preset_PowerSaving_IsChecked_; }
            set
            {
                A4Preset_PowerSaving_IsChecked_ = value;
                OnPropertyChanged("A4Preset_PowerSaving_IsChecked");
            }
        }

        public ICommand A4Preset_PowerSaving_Command
        {
            get { return A4Preset_PowerSaving_Command_; }
            set
            {
                A4Preset_PowerSaving_Command_ = value;
                OnPropertyChanged("A4Preset_PowerSaving_Command");
            }
        }
        
        public Boolean A4Preset_Balanced_IsChecked
        {
            get { return A4Preset_Balanced_IsChecked_; }
            set
            {
                A4Preset_Balanced_IsChecked_ = value;
                OnPropertyChanged("A4Preset_Balanced_IsChecked");
            }
        }

        public ICommand A4Preset_Balanced_Command
        {
            get { return A4Preset_Balanced_Command_; }
            set
            {
                A4Preset_Balanced_Command_ = value;
                OnPropertyChanged("A4Preset_Balanced_Command");
            }
        }

        public Boolean A4Preset_Responsive_IsChecked
        {
            get { return A4Preset_Responsive_IsChecked_; }
            set
            {
                A4Preset_Responsive_IsChecked_ = value;
                OnPropertyChanged("A4Preset_Responsive_IsChecked");
            }
        }

        public ICommand A4Preset_Responsive_Command
        {
            get { return A4Preset_Responsive_Command_; }
            set
            {
                A4Preset_Responsive_Command_ = value;
                OnPropertyChanged("A4Preset_Responsive_Command");
            }
        }
        #endregion

        internal AS4PageViewModel()
            : base("AS4PageViewModel")
        {
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public sealed override void Destroy()
        {

        }
    }
}
