namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
  partial class DevicePropertyImageScalingForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertyImageScalingForm));
      this.groupBoxImageScaling = new System.Windows.Forms.GroupBox();
      this.cbEnableGPUScaling = new System.Windows.Forms.CheckBox();
      this.rbPreserveAspectRatio = new System.Windows.Forms.RadioButton();
      this.pbImageScale = new System.Windows.Forms.PictureBox();
      this.rbUseCenterTiming = new System.Windows.Forms.RadioButton();
      this.rbFullPanelSize = new System.Windows.Forms.RadioButton();
      this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
      this.labelDisconnected = new System.Windows.Forms.Label();
      this.groupBoxImageScaling.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
      this.gpBoxDisconnected.SuspendLayout();
      this.SuspendLayout();
      this.groupBoxImageScaling.Controls.Add(this.cbEnableGPUScaling);
      this.groupBoxImageScaling.Controls.Add(this.rbPreserveAspectRatio);
      this.groupBoxImageScaling.Controls.Add(this.pbImageScale);
      this.groupBoxImageScaling.Controls.Add(this.rbUseCenterTiming);
      this.groupBoxImageScaling.Controls.Add(this.rbFullPanelSize);
      this.groupBoxImageScaling.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      resources.ApplyResources(this.groupBoxImageScaling, "groupBoxImageScaling");
      this.groupBoxImageScaling.Name = "groupBoxImageScaling";
      this.groupBoxImageScaling.TabStop = false;
      resources.ApplyResources(this.cbEnableGPUScaling, "cbEnableGPUScaling");
      this.cbEnableGPUScaling.Name = "cbEnableGPUScaling";
      this.cbEnableGPUScaling.UseVisualStyleBackColor = true;
      this.cbEnableGPUScaling.CheckedChanged += new System.EventHandler(this.cbEnableGPUScaling_CheckedChanged);
      resources.ApplyResources(this.rbPreserveAspectRatio, "rbPreserveAspectRatio");
      this.rbPreserveAspectRatio.Name = "rbPreserveAspectRatio";
      this.rbPreserveAspectRatio.Click += new System.EventHandler(this.RadioButton_Click);
      resources.ApplyResources(this.pbImageScale, "pbImageScale");
      this.pbImageScale.Name = "pbImageScale";
      this.pbImageScale.TabStop = false;
      resources.ApplyResources(this.rbUseCenterTiming, "rbUseCenterTiming");
      this.rbUseCenterTiming.Name = "rbUseCenterTiming";
      this.rbUseCenterTiming.Click += new System.EventHandler(this.RadioButton_Click);
      resources.ApplyResources(this.rbFullPanelSize, "rbFullPanelSize");
      this.rbFullPanelSize.Name = "rbFullPanelSize";
      this.rbFullPanelSize.Click += new System.EventHandler(this.RadioButton_Click);
      this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
      this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
      this.gpBoxDisconnected.Name = "gpBoxDisconnected";
      this.gpBoxDisconnected.TabStop = false;
      this.labelDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
      this.labelDisconnected.Name = "labelDisconnected";
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.gpBoxDisconnected);
      this.Controls.Add(this.groupBoxImageScaling);
      this.Name = "DevicePropertyImageScalingForm";
      this.groupBoxImageScaling.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
      this.gpBoxDisconnected.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxImageScaling;
    private System.Windows.Forms.CheckBox cbEnableGPUScaling;
    private System.Windows.Forms.RadioButton rbPreserveAspectRatio;
    private System.Windows.Forms.PictureBox pbImageScale;
    private System.Windows.Forms.RadioButton rbUseCenterTiming;
    private System.Windows.Forms.RadioButton rbFullPanelSize;
    private System.Drawing.Bitmap bmpImagePreserveAspect;
    private System.Drawing.Bitmap bmpImageFullScreenTransparent;
    private System.Drawing.Bitmap bmpImageUseCenterTransparent;
    private System.Windows.Forms.GroupBox gpBoxDisconnected;
    private System.Windows.Forms.Label labelDisconnected;
  }
}
