namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
  partial class StringHolder
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container Components = null;

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing_)
    {
      if (disposing_ && (Components != null))
      {
        Components.Dispose();
      }
      base.Dispose(disposing_);
    }


    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
      this.lblNotSupported = new System.Windows.Forms.Label();
      this.lblSupported = new System.Windows.Forms.Label();
      this.lblAttributes = new System.Windows.Forms.Label();
      this.lblHotkey_SwitchAmongstPanelScalingModes = new System.Windows.Forms.Label();
      this.lblScaleImageAspectRatio = new System.Windows.Forms.Label();
      this.lblScaleImageFullPanel = new System.Windows.Forms.Label();
      this.lblUseCenteredTimings = new System.Windows.Forms.Label();
      this.pbPreserveAspect = new System.Windows.Forms.PictureBox();
      this.pbCenterTiming = new System.Windows.Forms.PictureBox();
      this.pbFullSize = new System.Windows.Forms.PictureBox();
      this.lblGPUDownScalingToolTip = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAspect)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).BeginInit();
      this.SuspendLayout();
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
      // pbPreserveAspect
      // 
      resources.ApplyResources(this.pbPreserveAspect, "pbPreserveAspect");
      this.pbPreserveAspect.Name = "pbPreserveAspect";
      this.pbPreserveAspect.TabStop = false;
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
      this.pbFullSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pbFullSize.Name = "pbFullSize";
      this.pbFullSize.TabStop = false;
      // 
      // lblGPUDownScalingToolTip
      // 
      resources.ApplyResources(this.lblGPUDownScalingToolTip, "lblGPUDownScalingToolTip");
      this.lblGPUDownScalingToolTip.Name = "lblGPUDownScalingToolTip";
      // 
      // StringHolder
      // 
      this.Controls.Add(this.lblGPUDownScalingToolTip);
      this.Controls.Add(this.pbPreserveAspect);
      this.Controls.Add(this.pbCenterTiming);
      this.Controls.Add(this.pbFullSize);
      this.Controls.Add(this.lblUseCenteredTimings);
      this.Controls.Add(this.lblScaleImageFullPanel);
      this.Controls.Add(this.lblScaleImageAspectRatio);
      this.Controls.Add(this.lblHotkey_SwitchAmongstPanelScalingModes);
      this.Controls.Add(this.lblNotSupported);
      this.Controls.Add(this.lblSupported);
      this.Controls.Add(this.lblAttributes);
      resources.ApplyResources(this, "$this");
      this.Name = "StringHolder";
      ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAspect)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    internal System.Windows.Forms.Label lblNotSupported;
    internal System.Windows.Forms.Label lblSupported;
    internal System.Windows.Forms.Label lblAttributes;
    internal System.Windows.Forms.Label lblHotkey_SwitchAmongstPanelScalingModes;
    internal System.Windows.Forms.Label lblScaleImageAspectRatio;
    internal System.Windows.Forms.Label lblScaleImageFullPanel;
    internal System.Windows.Forms.Label lblUseCenteredTimings;
    internal System.Windows.Forms.PictureBox pbPreserveAspect;
    internal System.Windows.Forms.PictureBox pbCenterTiming;
    internal System.Windows.Forms.PictureBox pbFullSize;
    internal System.Windows.Forms.Label lblGPUDownScalingToolTip;
  }
}
