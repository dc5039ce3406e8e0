/*
 * Picks and hosts the format page for a CV2 device according to the adapter type the device
 * reports. Show builds a page on first use, when the reported dongle type no longer matches the
 * page's own DongleType, or while the fallback flag is set; it then forwards the node to that
 * page. Hide forwards to the page if one exists. The page and the fallback flag are static, so
 * every instance shares one page, and Cleanup_DB disposes it. Four ConnectType values map to four
 * page classes, and any other type gets the smart NA page as a fallback.
 */
using System;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    internal sealed class DB_DeviceCV2FormatsControl : DB_DeviceCV2Control
    {
        /// <summary>
        /// Static, so every instance shares it. It is true while the hosted page is the fallback
        /// for an unrecognized dongle type, which makes each Show run InitializeFormatForm again.
        /// Each new instance resets it to false.
        /// </summary>
        private static bool connectTypeUnknown;

        /// <summary>
        /// The one page shared by all instances; it is null until the first Show and again after
        /// Cleanup_DB.
        /// </summary>
        private static IFormatForm mainForm;

        #region Constructor and Helpers
        internal DB_DeviceCV2FormatsControl(string name) : base(name)
        {
            connectTypeUnknown = false;
        }
        #endregion //Constructor and Helpers

        #region Base Override Methods
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Any exception raised in this block, including those from the null checks, is
            // reported through Services.Exception instead of leaving Show.
            try
            {
                if (nodeToShow == null)
                    Services.ReportNullArgumentAndThrowException("nodeToShow");
                if (deviceCVControlArgs == null)
                    Services.ReportNullObjectAndThrowException("deviceCVControlArgs");

                if (deviceCVControlArgs.iDBAspect == null)
                {
                    // Takes the aspect from the node's root when the shared args have none yet, so
                    // a page built below receives it.
                    deviceCVControlArgs.iDBAspect = nodeToShow.Root.IDBAspect;
                }

                var cv = CheckDeviceCV2("Show");

                // Example: the page was built for ct_HDMI_WITH_NA and the device now reports
                // ct_DVI_WITH_JP; the types differ, so a FormatsDumbJPNForm is built and hosted.
                // If InitializeFormatForm returns null, the Show call below throws and the catch
                // reports it.
                if ((mainForm == null) || connectTypeUnknown || ((mainForm != null) && (cv.Connection_Type.DongleType != mainForm.DongleType)))
                {
                    mainForm = InitializeFormatForm(ref connectTypeUnknown);
                }

                mainForm.Show(nodeToShow);
            }
            catch (Exception e)
            {
                string msg;
                msg = "Formats Controller = show failed";
                Services.Exception(e, msg);
            }
        }

        /// <summary>
        /// Unlike Show, this method has no catch, so errors from the null check or from the page's
        /// Hide reach the caller.
        /// </summary>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
                Services.ReportNullArgumentAndThrowException("nodeToHide");

            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide);
            }

        }

        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
        }

        #endregion Base Override Methods

        #region DeviceCV2 Shared Area

        /// <summary>
        /// Disposes the shared page and clears the reference, so the next Show on any instance
        /// builds a new one.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.DisposeFormatForm();
                mainForm = null;
            }
        }
        /// <summary>
        /// Leaves the shared page alone; that page is torn down only through Cleanup_DB.
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }

        /// <summary>
        /// The parameter hides the static field of the same name, and Show passes that field by
        /// ref, so writes here land on it. Returns null when cv is null or when creation throws and
        /// the error is reported.
        /// </summary>
        private IFormatForm InitializeFormatForm(ref bool connectTypeUnknown)
        {
            var cv = CheckDeviceCV2("InitializeFormatForm");
            IFormatForm ff = null;

            try
            {
                if (cv != null)
                {
                    if (ConnectType.ct_HDMI_WITH_NA == cv.Connection_Type.DongleType)
                    {
                        var fForm = new FormatsSmartNAForm(deviceCVControlArgs);
                        // Each new page is added to the shared draw area so it is displayed there.
                        deviceCVControlArgs.drawArea.Controls.Add(fForm);
                        ff = fForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.ct_DVI_WITH_NA == cv.Connection_Type.DongleType)
                    {
                        var fForm = new FormatsDumbNAForm(deviceCVControlArgs);
                        deviceCVControlArgs.drawArea.Controls.Add(fForm);
                        ff = fForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.ct_HDMI_WITH_JP == cv.Connection_Type.DongleType)
                    {
                        var fForm = new FormatsSmartJPNForm(deviceCVControlArgs);
                        deviceCVControlArgs.drawArea.Controls.Add(fForm);
                        ff = fForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.ct_DVI_WITH_JP == cv.Connection_Type.DongleType)
                    {
                        var fForm = new FormatsDumbJPNForm(deviceCVControlArgs);
                        deviceCVControlArgs.drawArea.Controls.Add(fForm);
                        ff = fForm;
                        connectTypeUnknown = false;
                    }
                    else // Catch everything
                    {
                        // For the first unknown type, the smart NA page is built as a fallback and
                        // the flag is set. Later calls made while the flag holds return the
                        // current page, so Show adds no second control for the same unknown type.
                        if (connectTypeUnknown == false)
                        {
                            connectTypeUnknown = true;
                            var fForm = new FormatsSmartNAForm(deviceCVControlArgs);
                            deviceCVControlArgs.drawArea.Controls.Add(fForm);
                            ff = fForm;
                        }
                        else
                        {
                            ff = mainForm;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg;
                msg = "InitializeFormatForm failed!";
                Services.Exception(e, msg);
            }
            return ff;
        }
        #endregion
    }
}
