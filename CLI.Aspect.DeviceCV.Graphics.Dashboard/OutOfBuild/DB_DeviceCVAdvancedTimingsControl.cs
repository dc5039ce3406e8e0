/*
 * Shows one advanced timings form in the dashboard page host, building it the first time it is
 * shown and reusing it after that. DoShow checks the page and the arguments, copies the page's
 * aspect into the arguments when none is set, builds the form and passes it to the host view model
 * before showing the page. DoHide hands hiding to the host. Because the form is static, it
 * outlives Control_Destroy and is released only by Cleanup_Client.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    internal sealed class DB_DeviceCVAdvancedTimingsControl : DB_DeviceCVControl
    {
        #region Constructor

        internal DB_DeviceCVAdvancedTimingsControl(string name) : base (name) { }

        #endregion

        protected sealed override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (this.deviceCVControlArgs == null)
            {
                LogMessages.ReportNullObjectAndThrowException("deviceCVControlArgs");
            }

            // Filling in the aspect only when it is null means a later page never replaces it.
            if (this.deviceCVControlArgs.iDBAspect == null)
            {
                this.deviceCVControlArgs.iDBAspect = nodeToShow.IDBAspect;
            }

            // The form gets only the arguments, not the host, and keeps the arguments of the
            // instance that built it.
            if (mainForm == null)
            {
                mainForm = new AdvancedTimingsForm(this.deviceCVControlArgs);
            }

            // The form is attached to the host again on every show before the page is shown.
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.IDBPageForm = mainForm;
                this.DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected sealed override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// Clearing the field lets the next DoShow rebuild the form after disposal.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        protected internal sealed override void Control_Destroy()
        {
            // Don't destroy DB_Control_Base data upon destroying any child
            return;
        }

        private static AdvancedTimingsForm mainForm;
    }
}
