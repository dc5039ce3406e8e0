/*
 * Holds the bindable state for one settings page: a group visibility, a checked flag, a selected
 * preset index, a list of preset labels and two commands. Each setter stores the new value and
 * then raises OnPropertyChanged with the property's name as a literal string. The notification
 * fires even when the value is unchanged. The commands start null until something outside this
 * class assigns them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
    class AS4ViewModel : BaseViewModel
    {
        private Visibility GroupSettingVisibility_;
        private bool A4_IsChecked_;
        private ICommand A4_Command_;

        private int SelectedPresetIndex_;
        private ICommand AS4_Presets_ValueChanged_;

        public Visibility GroupSettingVisibility
        {
            get { return GroupSettingVisibility_; }
            set
            {
                GroupSettingVisibility_ = value;
                // The literal must match the property name exactly; a renamed property with a
                // stale string would stop bound views from refreshing.
                OnPropertyChanged("GroupSettingVisibility");
            }
        }

        public bool A4_IsChecked
        {
            get { return A4_IsChecked_; }
            set
            {
                A4_IsChecked_ = value;
                OnPropertyChanged("A4_IsChecked");
            }
        }

        public ICommand A4_Command
        {
            get { return A4_Command_; }
            set
            {
                A4_Command_ = value;
                OnPropertyChanged("A4_Command");
            }
        }

        public int SelectedPresetIndex
        {
            get { return SelectedPresetIndex_; }
            set
            {
                SelectedPresetIndex_ = value;
                OnPropertyChanged("SelectedPresetIndex");
            }
        }

        public List<string> SupportedPresets
        {
            get
            {
                // A new list is built on every read, and its order fixes the positions:
                // PowerSaving at 0, Balanced at 1, Responsive at 2.
                List<string> _SupportedPresets = new List<string>();
                _SupportedPresets.Add(AFM.LANLETRASmartSleep_PowerSettings_PowerSaving);
                _SupportedPresets.Add(AFM.LANLETRASmartSleep_PowerSettings_Balanced);
                _SupportedPresets.Add(AFM.LANLETRASmartSleep_PowerSettings_Responsive);
                return _SupportedPresets;
            }
        }

        public ICommand AS4_Presets_ValueChanged
        {
            get { return AS4_Presets_ValueChanged_; }
            set
            {
                AS4_Presets_ValueChanged_ = value;
                OnPropertyChanged("AS4_Presets_ValueChanged");
            }
        }

        /// <summary>
        /// Construction is limited to this assembly; the class name is handed to the base as this
        /// model's identifier.
        /// </summary>
        internal AS4ViewModel()
            : base("AS4ViewModel")
        {
        }

        /// <summary>
        /// Sealed and empty, since this model holds no resources of its own to release.
        /// </summary>
        public sealed override void Destroy()
        {
        }
    }

}
