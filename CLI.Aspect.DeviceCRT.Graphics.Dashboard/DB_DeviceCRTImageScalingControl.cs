/*
 * Shows and hides the image scaling page for a CRT device through the page host. One
 * DevicePropertyImageScalingForm is kept in a static field and shared by every instance. It is
 * built on the first DoShow without the control arguments, though DoShow still requires
 * Initialize_Client to have stored them. When the form is built, the HideCRTAspectRatio setting
 * under Dashboard sets its HideAspectRatio. Control_Cleanup disposes the form, so the next show
 * builds it again.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using  VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTImageScalingControl"/> class.
    /// </summary>
    internal class DB_DeviceCRTImageScalingControl : DB_DeviceCRTControl
    {
        /// <summary>
        /// Path element under which the HideCRTAspectRatio setting is read.
        /// </summary>
        private static readonly string Dashboard_Name = "Dashboard";
        
        private static readonly string HideAspectRatio_Name = "HideCRTAspectRatio";

        private static DevicePropertyImageScalingForm mainForm;

        internal DB_DeviceCRTImageScalingControl(string name)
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
                mainForm = new DevicePropertyImageScalingForm();

                // The setting is read only here, at creation, so a change takes effect only after
                // Control_Cleanup has disposed the form and a later show rebuilds it.
                var readSetting = Settings.ReadSetting(new [] { Dashboard_Name }, HideAspectRatio_Name);
                var hide = Services.TRUE(readSetting);

                mainForm.HideAspectRatio = hide;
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
