using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Defines the <see cref="DB_DeviceDFPDisplayScalingControl" />
    /// </summary>
    internal sealed class DB_DeviceDFPDisplayScalingControl : DB_DeviceDFPControl
    {
        /// <summary>
        /// Defines the mainForm
        /// </summary>
        private static DevicePropertyDisplayScalingForm mainForm = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_DeviceDFPDisplayScalingControl" /> class.
        /// </summary>
        /// <param name="name">The name<see cref="String" /></param>
        public DB_DeviceDFPDisplayScalingControl(string name) : base(name)
        {
        }

        /// <summary>
        /// The DoShow
        /// </summary>
        /// <param name="pageToShow">The pageToShow<see cref="IDBTreePage" /></param>
        protected sealed override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }
            // Only Cleanup_Client resets the field, so after it runs the next show builds a new
            // form.
            if (mainForm == null)
            {
                // The form is static, so it is built once and shared by every instance; the device
                // type and host passed here are those of the first instance to show, and later
                // instances reuse that form unchanged.
                mainForm = new DevicePropertyDisplayScalingForm(deviceDFPControlArgs.CurrentDeviceType, DBPageWinformHostViewModel_);
            }

            // With no host the form is still created but nothing is shown, and the call returns
            // without error.
            if (DBPageWinformHostViewModel_ != null)
            {
                // The form is assigned before Show so the host displays this page's form rather
                // than one set by another control.
                DBPageWinformHostViewModel_.IDBPageForm = mainForm;
                DBPageWinformHostViewModel_.Show(pageToShow);
            }
        }

        /// <summary>
        /// The DoHide
        /// </summary>
        /// <param name="pageToHide">The pageToHide<see cref="IDBTreePage" /></param>
        protected sealed override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide);
            }
        }

        /// <summary>
        /// The Cleanup_Client
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (mainForm != null)
            {
                // Dispose comes before clearing the field so the shared form is released once and
                // never reused after disposal.
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #region IDBDynamicContent

        /// <summary>
        /// The Control_Destroy
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }

        #endregion
    }
}
