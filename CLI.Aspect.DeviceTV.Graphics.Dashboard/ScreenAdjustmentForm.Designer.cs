using System.Windows.Forms;



namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    partial class ScreenAdjustmentForm
    {

        private static readonly string FORM_NAME = "ScreenAdjustmentForm";

        private static readonly string CORE_STATIC = "Core-Static";

        private void ScrSizeButtonsEnable(bool enable)
        {
            buttonScrSizeHorShrink.Enabled = (enable);            
            buttonScrSizeVerShrink.Enabled = (enable);
            buttonScrSizeHorStretch.Enabled = (enable);
            buttonScrSizeVerStretch.Enabled = (enable);

            buttonScrSizeHorShrink.Refresh();
            buttonScrSizeVerShrink.Refresh();
            buttonScrSizeHorStretch.Refresh();
            buttonScrSizeVerStretch.Refresh();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region declaration
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenAdjustmentForm));
            this.groupBoxVideoMode = new System.Windows.Forms.GroupBox();
            this.checkBoxVideoMode = new System.Windows.Forms.CheckBox();
            this.groupBoxScreenPosition = new System.Windows.Forms.GroupBox();
            this.lblOverscanScale = new System.Windows.Forms.Label();
            this.lblUnderscanScale = new System.Windows.Forms.Label();
            this.lblAutomaticSettings = new System.Windows.Forms.Label();
            this.checkBoxAutomaticSettings = new System.Windows.Forms.CheckBox();
            this.buttonScrPosDown = new System.Windows.Forms.Button();
            this.buttonScrPosUp = new System.Windows.Forms.Button();
            this.groupBoxInterUI = new System.Windows.Forms.GroupBox();
            this.buttonScrSizeVerStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeVerShrink = new System.Windows.Forms.Button();
            this.buttonScrSizeHorStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeHorShrink = new System.Windows.Forms.Button();
            this.lblOverscan = new System.Windows.Forms.Label();
            this.lblUnderscan = new System.Windows.Forms.Label();
            this.trackBarOverscan = new System.Windows.Forms.TrackBar();
            this.buttonScrPosLeft = new System.Windows.Forms.Button();
            this.buttonScrPosRight = new System.Windows.Forms.Button();
            this.groupBoxVideoMode.SuspendLayout();
            this.groupBoxScreenPosition.SuspendLayout();
            this.groupBoxInterUI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).BeginInit();
            this.SuspendLayout();
            //
            // groupBoxVideoMode
            // 
            this.groupBoxVideoMode.Controls.Add(this.checkBoxVideoMode);
            this.groupBoxVideoMode.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxVideoMode, "groupBoxVideoMode");
            this.groupBoxVideoMode.Name = "groupBoxVideoMode";
            this.groupBoxVideoMode.TabStop = false;
            // 
            // checkBoxVideoMode
            // 
            resources.ApplyResources(this.checkBoxVideoMode, "checkBoxVideoMode");
            this.checkBoxVideoMode.Name = "checkBoxVideoMode";
            // 
            // groupBoxScreenPosition
            // 
            this.groupBoxScreenPosition.Controls.Add(this.lblOverscanScale);
            this.groupBoxScreenPosition.Controls.Add(this.lblUnderscanScale);
            this.groupBoxScreenPosition.Controls.Add(this.lblAutomaticSettings);
            this.groupBoxScreenPosition.Controls.Add(this.checkBoxAutomaticSettings);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosDown);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosUp);
            this.groupBoxScreenPosition.Controls.Add(this.groupBoxInterUI);
            this.groupBoxScreenPosition.Controls.Add(this.lblOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.lblUnderscan);
            this.groupBoxScreenPosition.Controls.Add(this.trackBarOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosLeft);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosRight);
            this.groupBoxScreenPosition.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxScreenPosition, "groupBoxScreenPosition");
            this.groupBoxScreenPosition.Name = "groupBoxScreenPosition";
            this.groupBoxScreenPosition.TabStop = false;
            // 
            // lblOverscanScale
            // 
            resources.ApplyResources(this.lblOverscanScale, "lblOverscanScale");
            this.lblOverscanScale.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblOverscanScale.Name = "lblOverscanScale";
            // 
            // lblUnderscanScale
            // 
            resources.ApplyResources(this.lblUnderscanScale, "lblUnderscanScale");
            this.lblUnderscanScale.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblUnderscanScale.Name = "lblUnderscanScale";
            // 
            // lblAutomaticSettings
            // 
            resources.ApplyResources(this.lblAutomaticSettings, "lblAutomaticSettings");
            this.lblAutomaticSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblAutomaticSettings.Name = "lblAutomaticSettings";
            // 
            // checkBoxAutomaticSettings
            // 
            resources.ApplyResources(this.checkBoxAutomaticSettings, "checkBoxAutomaticSettings");
            this.checkBoxAutomaticSettings.Name = "checkBoxAutomaticSettings";
            // 
            // buttonScrPosDown
            // 
            resources.ApplyResources(this.buttonScrPosDown, "buttonScrPosDown");
            this.buttonScrPosDown.Name = "buttonScrPosDown";
            // 
            // buttonScrPosUp
            // 
            resources.ApplyResources(this.buttonScrPosUp, "buttonScrPosUp");
            this.buttonScrPosUp.Name = "buttonScrPosUp";
            // 
            // groupBoxInterUI
            // 
            this.groupBoxInterUI.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.groupBoxInterUI, "groupBoxInterUI");
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeVerStretch);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeVerShrink);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeHorStretch);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeHorShrink);
            this.groupBoxInterUI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxInterUI.Name = "groupBoxInterUI";
            this.groupBoxInterUI.TabStop = false;
            // 
            // buttonScrSizeVerStretch
            // 
            resources.ApplyResources(this.buttonScrSizeVerStretch, "buttonScrSizeVerStretch");
            this.buttonScrSizeVerStretch.Name = "buttonScrSizeVerStretch";
            // 
            // buttonScrSizeVerShrink
            // 
            resources.ApplyResources(this.buttonScrSizeVerShrink, "buttonScrSizeVerShrink");
            this.buttonScrSizeVerShrink.Name = "buttonScrSizeVerShrink";
            // 
            // buttonScrSizeHorStretch
            // 
            resources.ApplyResources(this.buttonScrSizeHorStretch, "buttonScrSizeHorStretch");
            this.buttonScrSizeHorStretch.Name = "buttonScrSizeHorStretch";
            // 
            // buttonScrSizeHorShrink
            // 
            resources.ApplyResources(this.buttonScrSizeHorShrink, "buttonScrSizeHorShrink");
            this.buttonScrSizeHorShrink.Name = "buttonScrSizeHorShrink";
            // 
            // lblOverscan
            // 
            resources.ApplyResources(this.lblOverscan, "lblOverscan");
            this.lblOverscan.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblOverscan.Name = "lblOverscan";
            // 
            // lblUnderscan
            // 
            resources.ApplyResources(this.lblUnderscan, "lblUnderscan");
            this.lblUnderscan.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblUnderscan.Name = "lblUnderscan";
            // 
            // trackBarOverscan
            // 
            resources.ApplyResources(this.trackBarOverscan, "trackBarOverscan");
            this.trackBarOverscan.LargeChange = 1;
            this.trackBarOverscan.Maximum = 1;            
            this.trackBarOverscan.Name = "trackBarOverscan";
            this.trackBarOverscan.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // buttonScrPosLeft
            // 
            resources.ApplyResources(this.buttonScrPosLeft, "buttonScrPosLeft");
            this.buttonScrPosLeft.Name = "buttonScrPosLeft";
            // 
            // buttonScrPosRight
            // 
            resources.ApplyResources(this.buttonScrPosRight, "buttonScrPosRight");
            this.buttonScrPosRight.Name = "buttonScrPosRight";
            // 
            // ScreenAdjustmentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxScreenPosition);
            this.Controls.Add(this.groupBoxVideoMode);
            this.Name = "ScreenAdjustmentForm";
            this.groupBoxVideoMode.ResumeLayout(false);
            this.groupBoxScreenPosition.ResumeLayout(false);
            this.groupBoxScreenPosition.PerformLayout();
            this.groupBoxInterUI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).EndInit();
            this.ResumeLayout(false);

            #endregion
        }

        #endregion
    }
}
