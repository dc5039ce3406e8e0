/*
 * Builds a user control whose labels and picture boxes take their text, images and layout from the
 * resources stored for StringHolder, not from values set in code. The controls are exposed as
 * internal fields and are built once, in the constructor.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
    /// <summary>
    /// This class is used to input strings for localization
    /// </summary>
	internal sealed class StringHolder : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.PictureBox pbCenterTiming;
		internal System.Windows.Forms.PictureBox pbFullSize;
		internal System.Windows.Forms.Label lblMenuText;
		internal System.Windows.Forms.PictureBox pbBannerImage;
		internal System.Windows.Forms.Label lblNotSupported;
		internal System.Windows.Forms.Label lblSupported;
		internal System.Windows.Forms.Label lblAttributes;
		internal System.Windows.Forms.PictureBox pbAspectRatio;
		internal System.Windows.Forms.PictureBox pbMenuIconDeviceLCD;
		internal System.Windows.Forms.Label lblHotkey_SwitchAmongstPanelScalingModes;
		internal System.Windows.Forms.Label lblScaleImageAspectRatio;
		internal System.Windows.Forms.Label lblScaleImageFullPanel;
		internal System.Windows.Forms.Label lblUseCenteredTimings;
		internal System.Windows.Forms.Label lblMenuTextIntegratedLCD;
		internal System.Windows.Forms.PictureBox pbMenuIconIntegratedLCD;
		internal System.Windows.Forms.PictureBox pbBannerImageIntegratedLCD;
		internal System.Windows.Forms.PictureBox pbAspectRatioIntegratedLCD;
		internal System.Windows.Forms.PictureBox pbCenterTimingIntegratedLCD;
		internal System.Windows.Forms.PictureBox pbFullSizeIntegratedLCD;
		internal System.Windows.Forms.Label lblColorClarity;

		internal StringHolder()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing_ )
		{
			// Managed resources are released only on an explicit Dispose, not from the finalizer.
			if( disposing_ )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			// The base call also disposes the child controls added in InitializeComponent.
			base.Dispose( disposing_ );
		}
        
		/// <summary>
		/// ApplyResources fills each control from entries named after it, and "$this" fills the
		/// control itself. BeginInit and SuspendLayout hold off initialization and layout until
		/// every property is set.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.pbCenterTiming = new System.Windows.Forms.PictureBox();
            this.pbFullSize = new System.Windows.Forms.PictureBox();
            this.lblMenuText = new System.Windows.Forms.Label();
            this.pbMenuIconDeviceLCD = new System.Windows.Forms.PictureBox();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblNotSupported = new System.Windows.Forms.Label();
            this.lblSupported = new System.Windows.Forms.Label();
            this.lblAttributes = new System.Windows.Forms.Label();
            this.pbAspectRatio = new System.Windows.Forms.PictureBox();
            this.lblHotkey_SwitchAmongstPanelScalingModes = new System.Windows.Forms.Label();
            this.lblScaleImageAspectRatio = new System.Windows.Forms.Label();
            this.lblScaleImageFullPanel = new System.Windows.Forms.Label();
            this.lblUseCenteredTimings = new System.Windows.Forms.Label();
            this.lblMenuTextIntegratedLCD = new System.Windows.Forms.Label();
            this.pbMenuIconIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.pbBannerImageIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.pbAspectRatioIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.pbCenterTimingIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.pbFullSizeIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.lblColorClarity = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAspectRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconIntegratedLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImageIntegratedLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAspectRatioIntegratedLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTimingIntegratedLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSizeIntegratedLCD)).BeginInit();
            this.SuspendLayout();
            // 
            // pbCenterTiming
            // 
            resources.ApplyResources(this.pbCenterTiming, "pbCenterTiming");
            this.pbCenterTiming.Name = "pbCenterTiming";
            this.pbCenterTiming.TabStop = false;
            // 
            // pbFullSize
            // 
            resources.ApplyResources(this.pbFullSize, "pbFullSize");
            this.pbFullSize.Name = "pbFullSize";
            this.pbFullSize.TabStop = false;
            // 
            // lblMenuText
            // 
            resources.ApplyResources(this.lblMenuText, "lblMenuText");
            this.lblMenuText.Name = "lblMenuText";
            // 
            // pbMenuIconDeviceLCD
            // 
            resources.ApplyResources(this.pbMenuIconDeviceLCD, "pbMenuIconDeviceLCD");
            this.pbMenuIconDeviceLCD.Name = "pbMenuIconDeviceLCD";
            this.pbMenuIconDeviceLCD.TabStop = false;
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblNotSupported
            // 
            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            // 
            // lblSupported
            // 
            resources.ApplyResources(this.lblSupported, "lblSupported");
            this.lblSupported.Name = "lblSupported";
            // 
            // lblAttributes
            // 
            resources.ApplyResources(this.lblAttributes, "lblAttributes");
            this.lblAttributes.Name = "lblAttributes";
            // 
            // pbAspectRatio
            // 
            resources.ApplyResources(this.pbAspectRatio, "pbAspectRatio");
            this.pbAspectRatio.Name = "pbAspectRatio";
            this.pbAspectRatio.TabStop = false;
            // 
            // lblHotkey_SwitchAmongstPanelScalingModes
            // 
            resources.ApplyResources(this.lblHotkey_SwitchAmongstPanelScalingModes, "lblHotkey_SwitchAmongstPanelScalingModes");
            this.lblHotkey_SwitchAmongstPanelScalingModes.Name = "lblHotkey_SwitchAmongstPanelScalingModes";
            // 
            // lblScaleImageAspectRatio
            // 
            resources.ApplyResources(this.lblScaleImageAspectRatio, "lblScaleImageAspectRatio");
            this.lblScaleImageAspectRatio.Name = "lblScaleImageAspectRatio";
            // 
            // lblScaleImageFullPanel
            // 
            resources.ApplyResources(this.lblScaleImageFullPanel, "lblScaleImageFullPanel");
            this.lblScaleImageFullPanel.Name = "lblScaleImageFullPanel";
            // 
            // lblUseCenteredTimings
            // 
            resources.ApplyResources(this.lblUseCenteredTimings, "lblUseCenteredTimings");
            this.lblUseCenteredTimings.Name = "lblUseCenteredTimings";
            // 
            // lblMenuTextIntegratedLCD
            // 
            resources.ApplyResources(this.lblMenuTextIntegratedLCD, "lblMenuTextIntegratedLCD");
            this.lblMenuTextIntegratedLCD.Name = "lblMenuTextIntegratedLCD";
            // 
            // pbMenuIconIntegratedLCD
            // 
            resources.ApplyResources(this.pbMenuIconIntegratedLCD, "pbMenuIconIntegratedLCD");
            this.pbMenuIconIntegratedLCD.Name = "pbMenuIconIntegratedLCD";
            this.pbMenuIconIntegratedLCD.TabStop = false;
            // 
            // pbBannerImageIntegratedLCD
            // 
            resources.ApplyResources(this.pbBannerImageIntegratedLCD, "pbBannerImageIntegratedLCD");
            this.pbBannerImageIntegratedLCD.Name = "pbBannerImageIntegratedLCD";
            this.pbBannerImageIntegratedLCD.TabStop = false;
            // 
            // pbAspectRatioIntegratedLCD
            // 
            resources.ApplyResources(this.pbAspectRatioIntegratedLCD, "pbAspectRatioIntegratedLCD");
            this.pbAspectRatioIntegratedLCD.Name = "pbAspectRatioIntegratedLCD";
            this.pbAspectRatioIntegratedLCD.TabStop = false;
            // 
            // pbCenterTimingIntegratedLCD
            // 
            resources.ApplyResources(this.pbCenterTimingIntegratedLCD, "pbCenterTimingIntegratedLCD");
            this.pbCenterTimingIntegratedLCD.Name = "pbCenterTimingIntegratedLCD";
            this.pbCenterTimingIntegratedLCD.TabStop = false;
            // 
            // pbFullSizeIntegratedLCD
            // 
            resources.ApplyResources(this.pbFullSizeIntegratedLCD, "pbFullSizeIntegratedLCD");
            this.pbFullSizeIntegratedLCD.Name = "pbFullSizeIntegratedLCD";
            this.pbFullSizeIntegratedLCD.TabStop = false;
            // 
            // lblColorClarity
            // 
            resources.ApplyResources(this.lblColorClarity, "lblColorClarity");
            this.lblColorClarity.Name = "lblColorClarity";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblColorClarity);
            this.Controls.Add(this.pbAspectRatioIntegratedLCD);
            this.Controls.Add(this.pbCenterTimingIntegratedLCD);
            this.Controls.Add(this.pbFullSizeIntegratedLCD);
            this.Controls.Add(this.pbMenuIconIntegratedLCD);
            this.Controls.Add(this.pbBannerImageIntegratedLCD);
            this.Controls.Add(this.lblMenuTextIntegratedLCD);
            this.Controls.Add(this.lblUseCenteredTimings);
            this.Controls.Add(this.lblScaleImageFullPanel);
            this.Controls.Add(this.lblScaleImageAspectRatio);
            this.Controls.Add(this.lblHotkey_SwitchAmongstPanelScalingModes);
            this.Controls.Add(this.pbAspectRatio);
            this.Controls.Add(this.pbCenterTiming);
            this.Controls.Add(this.pbFullSize);
            this.Controls.Add(this.lblMenuText);
            this.Controls.Add(this.pbMenuIconDeviceLCD);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblNotSupported);
            this.Controls.Add(this.lblSupported);
            this.Controls.Add(this.lblAttributes);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAspectRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconIntegratedLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImageIntegratedLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAspectRatioIntegratedLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTimingIntegratedLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSizeIntegratedLCD)).EndInit();
            this.ResumeLayout(false);

        }

	}
}
