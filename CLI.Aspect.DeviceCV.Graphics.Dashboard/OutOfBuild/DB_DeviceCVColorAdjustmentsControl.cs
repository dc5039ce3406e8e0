/*
 * Shows a shared colour correction form in the dashboard page host. On each show it checks its
 * inputs, copies the page's aspect into the arguments when none is set, builds the form on the
 * first show, attaches it to the host view model and shows the page. Hiding goes through the host
 * view model. The form is held in a static field, so one form serves every instance until
 * Cleanup_Client disposes it. Control_Destroy does not touch it.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    sealed class DB_DeviceCVColorAdjustmentsControl : DB_DeviceCVControl
    {
        #region Constructor

        public DB_DeviceCVColorAdjustmentsControl(string name)
            : base(name)
        {
            // Stub
        }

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

            // The aspect is still written into the arguments even though this form is not given
            // them.
            if (this.deviceCVControlArgs.iDBAspect == null)
            {
                this.deviceCVControlArgs.iDBAspect = nodeToShow.IDBAspect;
            }

            // The form is built only from the host view model of the first showing instance; later
            // hosts are not passed to it.
            if (mainForm == null)
            {
                mainForm = new DevicePropertyColourCorrectionForm(this.DBPageWinformHostViewModel_);
            }

            // A null host leaves the form built but not attached or shown.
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
        /// Disposing and clearing the field lets the form be rebuilt on the next show.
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

        private static DevicePropertyColourCorrectionForm mainForm;
    }
}
