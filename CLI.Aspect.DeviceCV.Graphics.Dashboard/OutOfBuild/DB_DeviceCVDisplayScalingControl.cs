/*
 * Shows a shared display scaling form in the dashboard page host. DoShow checks its inputs, fills
 * in the aspect on the arguments when it is unset, builds the form from the current device type
 * and the host on the first show, then attaches it to the host and shows the page. Unlike showing,
 * hiding goes through the form itself. The static form outlives Control_Destroy and is released by
 * Cleanup_Client.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    sealed class DB_DeviceCVDisplayScalingControl : DB_DeviceCVControl
    {
        public DB_DeviceCVDisplayScalingControl(string name)
            : base(name)
        {
            // Stub
        }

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

            // Only a missing aspect is copied from the page, so the first one set stays in place.
            if (this.deviceCVControlArgs.iDBAspect == null)
            {
                this.deviceCVControlArgs.iDBAspect = nodeToShow.IDBAspect;
            }

            // The device type is read once, when the form is built; a later change of type does
            // not rebuild it.
            if (mainForm == null)
            {
                mainForm = new DevicePropertyDisplayScalingForm(this.deviceCVControlArgs.CurrentDeviceType, this.DBPageWinformHostViewModel_);
            }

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

            // Hiding is passed to the form, not the host, and is skipped if no form has been built
            // yet.
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// The cleared field lets the next DoShow build a new form with the device type at that
        /// time.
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

        private static DevicePropertyDisplayScalingForm mainForm;
    }
}
