/*
 * View model for a waiver page that exposes one bindable accept command and raises change notice
 * when it is replaced. Destroy has nothing to release.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.StartNow
{
    class AS4WaiverPageViewModel : BaseViewModel
    {

        /// <summary>
        /// Set by the waiver page's controller in its constructor.
        /// </summary>
        ICommand AcceptWaiver_Command_;

        public ICommand AcceptWaiver_Command
        {
            get { return AcceptWaiver_Command_; }
            set
            {
                AcceptWaiver_Command_ = value;
                OnPropertyChanged("AcceptWaiver_Command");
            }
        }

        internal AS4WaiverPageViewModel()
            : base("AS4WaiverPageViewModel")
        {
        }

        public sealed override void Destroy()
        {

        }
    }
}
