/*
 * Shows and hides the colour correction page for a CRT device using a
 * DevicePropertyColourCorrectionForm. The form is held in a static field, so all instances share
 * one copy, which is created on the first DoShow from the host view model alone. The control
 * arguments are not passed to it, yet DoShow still requires Initialize_Client to have stored them.
 * Each show with a host assigns the form to the host and shows the node, and each hide asks the
 * host to hide it. Control_Cleanup disposes the form, so the next show rebuilds it.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTColourCorrectionControl"/> class.
    /// </summary>
    internal class DB_DeviceCRTColourCorrectionControl : DB_DeviceCRTControl
    {
        private static DevicePropertyColourCorrectionForm mainForm;

        internal DB_DeviceCRTColourCorrectionControl(string name)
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
                mainForm = new DevicePropertyColourCorrectionForm(DBPageWinformHostViewModel_);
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

        protected internal override sealed void Control_Destroy()
        {
            // nothing to do..
        }

        /// <summary>
        /// Hides the base Control_Cleanup, which only reports an error; the base Cleanup_Client
        /// finds this one by reflection on this type.
        /// </summary>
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
