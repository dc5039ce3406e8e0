/*
 * Builds a control whose labels and picture boxes are filled from the resources of this type, so
 * other code can read localized texts and images from its internal fields;
 * DB_DeviceTV.stringHolder creates one lazily and disposes it on Cleanup_Client.
 */
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Holds the texts and pictures of the pages of this assembly as resources, so the current UI
    /// culture picks them; nothing of it is shown.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each label carries only its Text from the resources.
        /// </summary>
        internal System.Windows.Forms.Label lblUnderscanSliderToolTip;
        internal System.Windows.Forms.Label lblCustSettingsCheckBoxDFPToolTip;
        internal System.Windows.Forms.Label lblScalingValuesDFPText;
        internal System.Windows.Forms.Label lblCustSettingsCheckBoxToolTip;
        internal System.Windows.Forms.Label lblScalingValuesCVText;
        internal System.Windows.Forms.Label lblScaleImageAspectRatioToolTip;
        internal System.Windows.Forms.Label lblScaleImgTooltip;
        internal System.Windows.Forms.Label lblUseCenteredTimingsTooltip;
        internal System.Windows.Forms.Label lblGPUScalingToolTip;
        /// <summary>
        /// Each picture box carries only its BackgroundImage from the resources.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbDevice_CV;
        internal System.Windows.Forms.PictureBox pbDevice_DFP;
        internal System.Windows.Forms.PictureBox pbPreserveAspect;
        internal System.Windows.Forms.PictureBox pbFullSize;
        internal System.Windows.Forms.PictureBox pbCenterTiming;

        internal StringHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each resource key is the field name plus ".Text" or ".BackgroundImage", so renaming a
        /// field also needs its resource entry renamed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.SuspendLayout();
            this.lblUnderscanSliderToolTip = new System.Windows.Forms.Label();
            this.lblUnderscanSliderToolTip.Name = "lblUnderscanSliderToolTip";
            this.lblUnderscanSliderToolTip.Text = resources.GetString("lblUnderscanSliderToolTip.Text");
            this.Controls.Add(this.lblUnderscanSliderToolTip);
            this.lblCustSettingsCheckBoxDFPToolTip = new System.Windows.Forms.Label();
            this.lblCustSettingsCheckBoxDFPToolTip.Name = "lblCustSettingsCheckBoxDFPToolTip";
            this.lblCustSettingsCheckBoxDFPToolTip.Text = resources.GetString("lblCustSettingsCheckBoxDFPToolTip.Text");
            this.Controls.Add(this.lblCustSettingsCheckBoxDFPToolTip);
            this.lblScalingValuesDFPText = new System.Windows.Forms.Label();
            this.lblScalingValuesDFPText.Name = "lblScalingValuesDFPText";
            this.lblScalingValuesDFPText.Text = resources.GetString("lblScalingValuesDFPText.Text");
            this.Controls.Add(this.lblScalingValuesDFPText);
            this.lblCustSettingsCheckBoxToolTip = new System.Windows.Forms.Label();
            this.lblCustSettingsCheckBoxToolTip.Name = "lblCustSettingsCheckBoxToolTip";
            this.lblCustSettingsCheckBoxToolTip.Text = resources.GetString("lblCustSettingsCheckBoxToolTip.Text");
            this.Controls.Add(this.lblCustSettingsCheckBoxToolTip);
            this.lblScalingValuesCVText = new System.Windows.Forms.Label();
            this.lblScalingValuesCVText.Name = "lblScalingValuesCVText";
            this.lblScalingValuesCVText.Text = resources.GetString("lblScalingValuesCVText.Text");
            this.Controls.Add(this.lblScalingValuesCVText);
            this.lblScaleImageAspectRatioToolTip = new System.Windows.Forms.Label();
            this.lblScaleImageAspectRatioToolTip.Name = "lblScaleImageAspectRatioToolTip";
            this.lblScaleImageAspectRatioToolTip.Text = resources.GetString("lblScaleImageAspectRatioToolTip.Text");
            this.Controls.Add(this.lblScaleImageAspectRatioToolTip);
            this.lblScaleImgTooltip = new System.Windows.Forms.Label();
            this.lblScaleImgTooltip.Name = "lblScaleImgTooltip";
            this.lblScaleImgTooltip.Text = resources.GetString("lblScaleImgTooltip.Text");
            this.Controls.Add(this.lblScaleImgTooltip);
            this.lblUseCenteredTimingsTooltip = new System.Windows.Forms.Label();
            this.lblUseCenteredTimingsTooltip.Name = "lblUseCenteredTimingsTooltip";
            this.lblUseCenteredTimingsTooltip.Text = resources.GetString("lblUseCenteredTimingsTooltip.Text");
            this.Controls.Add(this.lblUseCenteredTimingsTooltip);
            this.lblGPUScalingToolTip = new System.Windows.Forms.Label();
            this.lblGPUScalingToolTip.Name = "lblGPUScalingToolTip";
            this.lblGPUScalingToolTip.Text = resources.GetString("lblGPUScalingToolTip.Text");
            this.Controls.Add(this.lblGPUScalingToolTip);
            this.pbDevice_CV = new System.Windows.Forms.PictureBox();
            this.pbDevice_CV.Name = "pbDevice_CV";
            this.pbDevice_CV.BackgroundImage = (System.Drawing.Image)resources.GetObject("pbDevice_CV.BackgroundImage");
            this.Controls.Add(this.pbDevice_CV);
            this.pbDevice_DFP = new System.Windows.Forms.PictureBox();
            this.pbDevice_DFP.Name = "pbDevice_DFP";
            this.pbDevice_DFP.BackgroundImage = (System.Drawing.Image)resources.GetObject("pbDevice_DFP.BackgroundImage");
            this.Controls.Add(this.pbDevice_DFP);
            this.pbPreserveAspect = new System.Windows.Forms.PictureBox();
            this.pbPreserveAspect.Name = "pbPreserveAspect";
            this.pbPreserveAspect.BackgroundImage = (System.Drawing.Image)resources.GetObject("pbPreserveAspect.BackgroundImage");
            this.Controls.Add(this.pbPreserveAspect);
            this.pbFullSize = new System.Windows.Forms.PictureBox();
            this.pbFullSize.Name = "pbFullSize";
            this.pbFullSize.BackgroundImage = (System.Drawing.Image)resources.GetObject("pbFullSize.BackgroundImage");
            this.Controls.Add(this.pbFullSize);
            this.pbCenterTiming = new System.Windows.Forms.PictureBox();
            this.pbCenterTiming.Name = "pbCenterTiming";
            this.pbCenterTiming.BackgroundImage = (System.Drawing.Image)resources.GetObject("pbCenterTiming.BackgroundImage");
            this.Controls.Add(this.pbCenterTiming);
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
    }
}
