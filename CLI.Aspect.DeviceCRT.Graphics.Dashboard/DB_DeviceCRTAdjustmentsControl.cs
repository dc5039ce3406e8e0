/*
 * Shows and hides the CRT adjustments page through the dashboard page host. A single
 * DeviceCRTFormAdjustments is kept in a static field, so every instance of this control shares it.
 * The first DoShow creates the form with that instance's control arguments and host view model,
 * and later shows only hand the same form to the host again. Initialize_Client on the base must
 * have run before DoShow. The static Control_Cleanup disposes the form, so the next DoShow builds
 * a fresh one.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTAdjustmentsControl"/> class.
    /// </summary>
    internal class DB_DeviceCRTAdjustmentsControl : DB_DeviceCRTControl
    {
        /// <summary>
        /// Shared by all instances; null until the first DoShow and again after Control_Cleanup.
        /// </summary>
        private static DeviceCRTFormAdjustments mainForm;

        internal DB_DeviceCRTAdjustmentsControl(string name)
            : base(name)
        {
        }

        protected override sealed void DoShow(IDBTreePage nodeToShow)
        {
            if ( nodeToShow == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (deviceCRTControlArgs == null)
            {
                LogMessages.ReportNullObjectAndThrowException("deviceCRTControlArgs");
            }

            // Only the first show builds the form, so its arguments and host stay fixed until
            // cleanup.
            if ( mainForm == null )
            {
                mainForm = new DeviceCRTFormAdjustments(deviceCRTControlArgs, DBPageWinformHostViewModel_);
            }

            if ( DBPageWinformHostViewModel_ != null )
            {
                DBPageWinformHostViewModel_.IDBPageForm = mainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected override sealed void DoHide(IDBTreePage nodeToHide)
        {
            if ( nodeToHide == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        internal static void Cleanup_Client()
        {
            Control_Cleanup();
        }

        protected internal override sealed void Control_Destroy()
        {
            // in case there is some work to do when the control is about to be destroyed..
        }

        protected internal static new void Control_Cleanup()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }
    }
}
