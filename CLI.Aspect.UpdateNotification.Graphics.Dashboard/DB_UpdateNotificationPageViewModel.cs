/*
 * Holds the bindable state of the update notification page: the auto-update check box state and
 * visibility, software version text, scheduled check date text and visibility, two commands and a
 * collection of update package entries. Every setter stores the value and raises OnPropertyChanged
 * with the property's own name, even when the value is unchanged.
 * DB_UpdateNotificationPageViewModelController creates the instance and assigns both commands as
 * RelayCommands. It fills the auto-update and scheduled-date properties on aspect changes and
 * reads AutoUpdate_IsEnabled back when the auto-update command runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard
{
    public class DB_UpdateNotificationPageViewModel : DBPageViewModel
    {
        #region Variables

        /// <summary>
        /// Written by the page controller from the aspect's current state and, through the view, by
        /// the user. AutoUpdate_Command_Execute compares it with the requested state and sends a
        /// change only when they differ, so the view must write the new value before the command
        /// executes.
        /// </summary>
        private bool AutoUpdate_IsEnabled_;
        private Visibility AutoUpdate_Visibility_;
        private string SoftwareVersion_Text_;
        /// <summary>
        /// Visible only while automatic notification is currently on; it is set together with the
        /// date text on each aspect change.
        /// </summary>
        private Visibility ScheduledUpdateCheckDate_Visibility_;
        private string ScheduledUpdateCheckDate_Text_;

        /// <summary>
        /// Both commands are assigned once in the page controller's constructor; their setters
        /// still raise change notifications, so a later replacement reaches the view.
        /// </summary>
        private ICommand TriggerManualUpdate_Command_;
        private ICommand AutoUpdate_Command_;
        #endregion

        #region Accessors and Modifiers

        /// <summary>
        /// Gets/Sets the if Auto Update Button is enabled
        /// </summary>
        public bool AutoUpdate_IsEnabled
        {
            get
            {
                return AutoUpdate_IsEnabled_;
            }

            set
            {
                AutoUpdate_IsEnabled_ = value;
                // Each notified string must match its property name exactly, or bound controls
                // will not refresh.
                OnPropertyChanged("AutoUpdate_IsEnabled");
            }
        }

        /// <summary>
        /// Gets/Sets the Auto Update Button Visibility
        /// </summary>
        public Visibility AutoUpdate_Visibility
        {
            get
            {
                return AutoUpdate_Visibility_;
            }

            set
            {
                AutoUpdate_Visibility_ = value;
                OnPropertyChanged("AutoUpdate_Visibility");
            }
        }

        /// <summary>
        /// Gets/Sets the Software Version Text
        /// </summary>
        public string SoftwareVersion_Text
        {
            get
            {
                return SoftwareVersion_Text_;
            }

            set
            {
                SoftwareVersion_Text_ = value;
                OnPropertyChanged("SoftwareVersion_Text");
            }
        }

        /// <summary>
        /// Gets/Sets the ScheduledUpdateCheckDate Visibility
        /// </summary>
        public Visibility ScheduledUpdateCheckDate_Visibility
        {
            get
            {
                return ScheduledUpdateCheckDate_Visibility_;
            }

            set
            {
                ScheduledUpdateCheckDate_Visibility_ = value;
                OnPropertyChanged("ScheduledUpdateCheckDate_Visibility");
            }
        }

        /// <summary>
        /// Gets/Sets the ScheduledUpdateCheckDate Text
        /// </summary>
        public string ScheduledUpdateCheckDate_Text
        {
            get
            {
                return ScheduledUpdateCheckDate_Text_;
            }

            set
            {
                ScheduledUpdateCheckDate_Text_ = value;
                OnPropertyChanged("ScheduledUpdateCheckDate_Text");
            }
        }

        /// <summary>
        /// Gets/Sets the TriggerManualUpdate Command
        /// </summary>
        public ICommand TriggerManualUpdate_Command
        {
            get
            {
                return TriggerManualUpdate_Command_;
            }

            set
            {
                TriggerManualUpdate_Command_ = value;
                OnPropertyChanged("TriggerManualUpdate_Command");
            }
        }

        /// <summary>
        /// Gets/Sets the EnableDisableAutoUpdate Command
        /// </summary>
        public ICommand AutoUpdate_Command
        {
            get
            {
                return AutoUpdate_Command_;
            }

            set
            {
                AutoUpdate_Command_ = value;
                OnPropertyChanged("AutoUpdate_Command");
            }
        }

        /// <summary>
        /// Starts null; replacing the whole collection raises a change for
        /// UpdatePackagesCollection, while additions and removals inside it are reported by
        /// ObservableCollection itself.
        /// </summary>
        ObservableCollection<UpdatePackageInfoVM> UpdatePackagesCollection_ = null;

        public ObservableCollection<UpdatePackageInfoVM> UpdatePackagesCollection
        {
            get { return UpdatePackagesCollection_; }
            set { UpdatePackagesCollection_ = value; OnPropertyChanged("UpdatePackagesCollection"); }
        }

        #endregion
        /// <summary>
        /// Internal, so only this assembly creates it; the page controller passes the name on to
        /// the DBPageViewModel base.
        /// </summary>
        internal DB_UpdateNotificationPageViewModel(string name)
            : base(name)
        {

        }

        /// <summary>
        /// The page controller's DoDestroy calls this before its own base teardown; nothing here
        /// holds resources to release.
        /// </summary>
        public sealed override void Destroy()
        {

        }
    }
}
