/*
 * Shows and hides the CRT troubleshooting page through the dashboard page host. A single
 * DeviceCRTFormTroubleShoot is kept in a static field, so all instances share it. The first DoShow
 * builds it with that instance's control arguments and host view model, and each show with a host
 * then assigns it to the host and shows the node. The arguments must have been stored by
 * Initialize_Client beforehand. The static Control_Cleanup disposes the form and clears the field,
 * so the next show builds a new one.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTTroubleShootControl"/> class.
    /// </summary>
    internal class DB_DeviceCRTTroubleShootControl : DB_DeviceCRTControl
    {
        private static DeviceCRTFormTroubleShoot mainForm;

        internal DB_DeviceCRTTroubleShootControl(string name)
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

            if ( mainForm == null )
            {
                mainForm = new DeviceCRTFormTroubleShoot(deviceCRTControlArgs, DBPageWinformHostViewModel_);
            }

            if (DBPageWinformHostViewModel_ != null)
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

        /// <summary>
        /// Called by Destroy_Client before the host is destroyed; the shared form is left alone
        /// here and is released only by Control_Cleanup.
        /// </summary>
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
