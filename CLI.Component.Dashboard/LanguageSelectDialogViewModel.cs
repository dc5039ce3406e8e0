/*
 * Binding state for a language selection dialog with two choices, the OS setting and the
 * application setting, each with a command and a checked flag. All four are assigned from outside
 * and raise a change notification on every set. Nothing in this class keeps the two flags mutually
 * exclusive.
 */
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.ComponentModel;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class LanguageSelectDialogViewModel : BaseViewModel
    {
        private ICommand UseOSSettingCommand_;
        public ICommand UseOSSettingCommand
        {
            get { return UseOSSettingCommand_; }
            set { UseOSSettingCommand_ = value;
                base.OnPropertyChanged("UseOSSettingCommand");
            }
        }

        private ICommand UseAppSettingCommand_;
        public ICommand UseAppSettingCommand
        {
            get { return UseAppSettingCommand_; }
            set
            {
                UseAppSettingCommand_ = value;
                base.OnPropertyChanged("UseAppSettingCommand");
            }
        }

        private bool UseOSSettingIsChecked_;
        public bool UseOSSettingIsChecked
        {
            get { return UseOSSettingIsChecked_; }
            set
            {
                UseOSSettingIsChecked_ = value;
                base.OnPropertyChanged("UseOSSettingIsChecked");
            }
        }

        private bool UseAppSettingIsChecked_;
        public bool UseAppSettingIsChecked
        {
            get { return UseAppSettingIsChecked_; }
            set
            {
                UseAppSettingIsChecked_ = value;
                base.OnPropertyChanged("UseAppSettingIsChecked");
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly creates the dialog model. Both
        /// commands stay null until assigned.
        /// </summary>
        internal LanguageSelectDialogViewModel(string name) : base(name)
        {
        }

        #region MVVM Event

        public override void Destroy() { }

        #endregion
    }
}
