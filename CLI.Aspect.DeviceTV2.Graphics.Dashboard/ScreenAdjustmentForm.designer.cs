namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    using System.Windows.Forms;
    using System.Drawing;

    sealed partial class ScreenAdjustmentForm
    {

        private GroupBox groupBoxAttributes;
        private GroupBox groupBoxVideoMode;
        private Label lblSignalFormat;
        private Label lblMaxRes;
        private Label lblMaxRefRate;
        private Label lblMaxResVal;
        private Label lblMaxRefRateVal;
        private CheckBox checkBoxVideoMode;
        private PictureBox pictureBoxSDTV;
        private GroupBox groupBoxScreenPosition;
        private Button buttonScrPosUp;
        private Button buttonScrPosDown;
        private Button buttonScrPosLeft;
        private Button buttonScrPosRight;
        private GroupBox groupBoxInterUI;
        private Button buttonScrSizeVerStretch;
        private Button buttonScrSizeVerShrink;
        private Button buttonScrSizeHorStretch;
        private Button buttonScrSizeHorShrink;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnectMsg;
        private Label lblOverscan;
        private Label lblUnderscan;
        private TrackBar trackBarOverscan;
        private Label lblSignalFormatValue;
        private System.ComponentModel.Container components;       
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenAdjustmentForm));
            this.groupBoxAttributes = new System.Windows.Forms.GroupBox();
            this.lblSignalFormatValue = new System.Windows.Forms.Label();
            this.lblMaxRefRateVal = new System.Windows.Forms.Label();
            this.lblMaxResVal = new System.Windows.Forms.Label();
            this.lblMaxRefRate = new System.Windows.Forms.Label();
            this.lblMaxRes = new System.Windows.Forms.Label();
            this.lblSignalFormat = new System.Windows.Forms.Label();
            this.pictureBoxSDTV = new System.Windows.Forms.PictureBox();
            this.groupBoxVideoMode = new System.Windows.Forms.GroupBox();
            this.checkBoxVideoMode = new System.Windows.Forms.CheckBox();
            this.groupBoxScreenPosition = new System.Windows.Forms.GroupBox();
            this.buttonScrPosUp = new System.Windows.Forms.Button();
            this.groupBoxInterUI = new System.Windows.Forms.GroupBox();
            this.buttonScrSizeVerStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeVerShrink = new System.Windows.Forms.Button();
            this.buttonScrSizeHorStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeHorShrink = new System.Windows.Forms.Button();
            this.lblOverscan = new System.Windows.Forms.Label();
            this.lblUnderscan = new System.Windows.Forms.Label();
            this.trackBarOverscan = new System.Windows.Forms.TrackBar();
            this.buttonScrPosDown = new System.Windows.Forms.Button();
            this.buttonScrPosLeft = new System.Windows.Forms.Button();
            this.buttonScrPosRight = new System.Windows.Forms.Button();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.groupBoxAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).BeginInit();
            this.groupBoxVideoMode.SuspendLayout();
            this.groupBoxScreenPosition.SuspendLayout();
            this.groupBoxInterUI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAttributes
            // 
            this.groupBoxAttributes.Controls.Add(this.lblSignalFormatValue);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRefRateVal);
            this.groupBoxAttributes.Controls.Add(this.lblMaxResVal);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRefRate);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRes);
            this.groupBoxAttributes.Controls.Add(this.lblSignalFormat);
            this.groupBoxAttributes.Controls.Add(this.pictureBoxSDTV);
            this.groupBoxAttributes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxAttributes, "groupBoxAttributes");
            this.groupBoxAttributes.Name = "groupBoxAttributes";
            this.groupBoxAttributes.TabStop = false;
            // 
            // lblSignalFormatValue
            // 
            this.lblSignalFormatValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSignalFormatValue, "lblSignalFormatValue");
            this.lblSignalFormatValue.Name = "lblSignalFormatValue";
            // 
            // lblMaxRefRateVal
            // 
            this.lblMaxRefRateVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMaxRefRateVal, "lblMaxRefRateVal");
            this.lblMaxRefRateVal.Name = "lblMaxRefRateVal";
            // 
            // lblMaxResVal
            // 
            this.lblMaxResVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMaxResVal, "lblMaxResVal");
            this.lblMaxResVal.Name = "lblMaxResVal";
            // 
            // lblMaxRefRate
            // 
            this.lblMaxRefRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMaxRefRate, "lblMaxRefRate");
            this.lblMaxRefRate.Name = "lblMaxRefRate";
            // 
            // lblMaxRes
            // 
            this.lblMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMaxRes, "lblMaxRes");
            this.lblMaxRes.Name = "lblMaxRes";
            // 
            // lblSignalFormat
            // 
            this.lblSignalFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSignalFormat, "lblSignalFormat");
            this.lblSignalFormat.Name = "lblSignalFormat";
            // 
            // pictureBoxSDTV
            // 
            resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
            this.pictureBoxSDTV.Name = "pictureBoxSDTV";
            this.pictureBoxSDTV.TabStop = false;
            // 
            // groupBoxVideoMode
            // 
            this.groupBoxVideoMode.Controls.Add(this.checkBoxVideoMode);
            this.groupBoxVideoMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosUp);
            this.groupBoxScreenPosition.Controls.Add(this.groupBoxInterUI);
            this.groupBoxScreenPosition.Controls.Add(this.lblOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.lblUnderscan);
            this.groupBoxScreenPosition.Controls.Add(this.trackBarOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosDown);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosLeft);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosRight);
            this.groupBoxScreenPosition.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxScreenPosition, "groupBoxScreenPosition");
            this.groupBoxScreenPosition.Name = "groupBoxScreenPosition";
            this.groupBoxScreenPosition.TabStop = false;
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
            this.lblOverscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblOverscan, "lblOverscan");
            this.lblOverscan.Name = "lblOverscan";
            // 
            // lblUnderscan
            // 
            this.lblUnderscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblUnderscan, "lblUnderscan");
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
            // buttonScrPosDown
            // 
            resources.ApplyResources(this.buttonScrPosDown, "buttonScrPosDown");
            this.buttonScrPosDown.Name = "buttonScrPosDown";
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
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
            this.labelDisconnectMsg.Name = "labelDisconnectMsg";
            // 
            // ScreenAdjustmentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxScreenPosition);
            this.Controls.Add(this.groupBoxVideoMode);
            this.Controls.Add(this.groupBoxAttributes);
            this.Name = "ScreenAdjustmentForm";
            this.groupBoxAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).EndInit();
            this.groupBoxVideoMode.ResumeLayout(false);
            this.groupBoxScreenPosition.ResumeLayout(false);
            this.groupBoxScreenPosition.PerformLayout();
            this.groupBoxInterUI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
