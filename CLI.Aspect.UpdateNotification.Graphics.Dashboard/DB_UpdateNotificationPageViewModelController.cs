using System.Windows;
using VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard
{
    /// <summary>
    /// Page controller of the update notification page: shows whether automatic notification is on and when the
    /// last check was, switches automatic notification on or off and asks the runtime to check now.
    /// </summary>
    internal sealed class DB_UpdateNotificationPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_UpdateNotificationPageViewModel DB_UpdateNotificationPageViewModel;

        private SUpdateNotification SUpdateNotification { get { return SAspect as SUpdateNotification; } }

        internal DB_UpdateNotificationPageViewModelController(string name)
            : base(new DB_UpdateNotificationPageViewModel("DB_UpdateNotificationPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_UpdateNotificationPageViewModel = ViewModel as DB_UpdateNotificationPageViewModel;
            DB_UpdateNotificationPageViewModel.AutoUpdate_Command = new RelayCommand(AutoUpdate_Command_Execute);
            DB_UpdateNotificationPageViewModel.TriggerManualUpdate_Command = new RelayCommand(TriggerManualUpdate_Command_Execute);
        }

        protected override void DoDestroy()
        {
            DB_UpdateNotificationPageViewModel.Destroy();
            base.DoDestroy();
        }

        protected override bool ShowDefault()
        {
            return false;
        }

        /// <summary>
        /// Turns automatic notification on or off, as the page's check box now says.
        /// </summary>
        public void AutoUpdate_Command_Execute(object param)
        {
            SUpdateNotification s = SUpdateNotification;
            if (s != null && s.AutoUpdateNotification.Control.Requested != DB_UpdateNotificationPageViewModel.AutoUpdate_IsEnabled)
            {
                s.AutoUpdateNotification.Control.Requested = DB_UpdateNotificationPageViewModel.AutoUpdate_IsEnabled;
                Put(s);
                Apply();
            }
        }

        /// <summary>
        /// Check now: the runtime asks the update server and shows its answer.
        /// </summary>
        public void TriggerManualUpdate_Command_Execute(object param)
        {
            SUpdateNotification s = SUpdateNotification;
            if (s != null)
            {
                s.TriggerUpdateCheck.Control.Requested = true;
                Put(s);
                Apply();
            }
        }

        protected override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SUpdateNotification s = newSCCAA as SUpdateNotification;
            if (s != null)
            {
                DB_UpdateNotificationPageViewModel.AutoUpdate_Visibility = s.AutoUpdateNotification.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_UpdateNotificationPageViewModel.AutoUpdate_IsEnabled = s.AutoUpdateNotification.Control.Current;
                // The next check is scheduled from the last one while automatic notification is on.
                DB_UpdateNotificationPageViewModel.ScheduledUpdateCheckDate_Visibility = s.AutoUpdateNotification.Control.Current ? Visibility.Visible : Visibility.Collapsed;
                DB_UpdateNotificationPageViewModel.ScheduledUpdateCheckDate_Text = s.LastUpdateCheckDate.Control.Current;
            }
        }
    }
}
