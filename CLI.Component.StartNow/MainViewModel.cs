/*
 * Bindable state of the main window: the page content and its description, the close and dashboard
 * commands, and a localized go-to label. Each setter raises change notice for its own property.
 * The label is computed on each read and is never notified.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.StartNow
{
    class MainViewModel : BaseViewModel
    {
        #region Members
        /// <summary>
        /// Receives whatever the page controller's Create returns; it is typed as object so the
        /// window can present any kind of content.
        /// </summary>
        object PageContent_;

        string PageDescription_;

        ICommand Close_Command_;

        ICommand Goto_CCC_Command_;
        #endregion

        #region Properties
        public object PageContent
        {
            get { return PageContent_; }
            set
            {
                PageContent_ = value;
                OnPropertyChanged("PageContent");
            }
        }

        public string PageDescription
        {
            get { return PageDescription_; }
            set
            {
                PageDescription_ = value;
                OnPropertyChanged("PageDescription");
            }
        }

        public ICommand Close_Command
        {
            get { return Close_Command_; }
            set
            {
                Close_Command_ = value;
                OnPropertyChanged("Close_Command");
            }
        }

        public ICommand Goto_CCC_Command
        {
            get { return Goto_CCC_Command_; }
            set
            {
                Goto_CCC_Command_ = value;
                OnPropertyChanged("Goto_CCC_Command");
            }
        }

        public String GotoCCCString
        {
            // The %s placeholder in the localized Goto text is replaced with the localized
            // dashboard title; every occurrence is replaced, and text without %s comes back
            // unchanged.
            get { return Localization.Foundation.Private.Common.Goto.Replace("%s", VELVIVEX.Localization.Foundation.Private.Dashboard.CCCTitle); }
        }
        #endregion

        public MainViewModel()
            : base("MainViewModel")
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
