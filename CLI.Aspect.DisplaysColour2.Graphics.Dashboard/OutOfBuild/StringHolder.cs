/*
 * A user control whose seventeen labels take their text and layout from the control's resources
 * and are exposed as internal fields, so each label holds one localized string. The constructor
 * builds the labels first, then passes the whole control to the program's own resource manager.
 */
using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    sealed internal partial class StringHolder : UserControl
    {
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrTTReactivate;
        internal System.Windows.Forms.Label lblstrTTBrightReset;
        internal System.Windows.Forms.Label lblstrTTGamaReset;
        internal System.Windows.Forms.Label lblstrTTContrastSlider;
        internal System.Windows.Forms.Label lblstrTTBrightSlider;
        internal System.Windows.Forms.Label lblstrTTContrastReset;
        internal System.Windows.Forms.Label lblstrTTGamaSlider;
        internal System.Windows.Forms.Label lblstrTTDesktopPreview;
        internal System.Windows.Forms.Label lblstrAllChannels;
        internal System.Windows.Forms.Label lblstrRed;
        internal System.Windows.Forms.Label lblstrGreen;
        internal System.Windows.Forms.Label lblstrBlue;
        internal System.Windows.Forms.Label lblstrDesktop;

        /// <summary>
        /// These three labels are declared apart from the rest, but they are built, resourced and
        /// added to the control in the same way.
        /// </summary>
        internal System.Windows.Forms.Label lblStrTTPCStandard;
        internal System.Windows.Forms.Label lblStrTTMSMCE;
        internal System.Windows.Forms.Label lblstrTTColourModeDesktop;

        internal StringHolder()
        {
            // This must run first because it creates the labels and the components container,
            // which the resource pass and Dispose then use.
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources((System.Windows.Forms.Control)this);
        }

        /// <summary>
        /// See base class' description.
        /// </summary>
        protected override void Dispose(
            bool disposing)
        {
            // The container made in InitializeComponent is released only on an explicit Dispose,
            // not on the finalizer path.
            if (disposing && (null != this.components))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
