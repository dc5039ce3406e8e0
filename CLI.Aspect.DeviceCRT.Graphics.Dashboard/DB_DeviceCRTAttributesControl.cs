/*
 * Shows and hides the CRT attributes page through the dashboard page host. One
 * DeviceCRTFormAttributes lives in a static field shared by every instance. The first DoShow
 * builds it from that instance's control arguments; each show with a host then assigns the form to
 * the host view model and shows the requested node. DoShow needs Initialize_Client to have stored
 * the arguments first. Control_Cleanup, reached directly or by reflection from the base
 * Cleanup_Client, disposes the form and clears the field.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTAttributesControl"/> class.
    /// </summary>
    internal class DB_DeviceCRTAttributesControl : DB_DeviceCRTControl
    {
        private static DeviceCRTFormAttributes mainForm;

        internal DB_DeviceCRTAttributesControl(string name)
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
                mainForm = new DeviceCRTFormAttributes(deviceCRTControlArgs);
            }

            // The host is null when the base view model is not a DBPageWinformHostViewModel, and
            // then nothing is shown.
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

        protected internal override sealed void Control_Destroy()
        {
            // nothing to do..
        }

        protected internal static new void Control_Cleanup()
        {
            if ( mainForm != null )
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }
    }
}
