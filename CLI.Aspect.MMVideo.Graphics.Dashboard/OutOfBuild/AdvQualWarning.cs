/*
 * A warning form whose controls take their text and layout from the form's resources.
 * InitializeComponent applies these resources first, and then the shared
 * ResourceManager.ApplyResources runs on the whole form. The OK button closes the form by
 * disposing it. Changing the checkbox writes a dismissable setting under the Dashboard, caste
 * name, MMVideo path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;



namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
     /// <summary>
	/// Contains warning messages to be shown for controlpanel advance setting.
    /// As handling within Dashboard itself we need to use resource manager present in dashboard. 
    /// The warnings will be common.
 	/// </summary>
    internal sealed class AdvQualWarning : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button OK_Btn;
        private System.Windows.Forms.CheckBox ShowDialog_Chk;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDeintMode;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.Label lblLCDDisplay;
        private System.Windows.Forms.PictureBox pbIcon;

        /// <summary>
        /// Key name that the checkbox handler passes to Settings.WriteDismissable.
        /// </summary>
        public readonly string ShowAgainKey = "ShowAgain";
        /// <summary>
        /// Path segments Dashboard, the caste name and MMVideo; the checkbox handler builds an
        /// equal array locally instead of reading this field.
        /// </summary>
        public readonly string[] RegistryLocation = { "Dashboard", SGraphicsCaste.CasteName, "MMVideo" };

        //Method to intialize the text in the advanced quality changed warning message

        public AdvQualWarning(bool LCDDisplay)
        {
            InitializeComponent();
            // This must follow InitializeComponent so the controls it visits already exist.
            ResourceManager.ApplyResources(this); //Need to do this else text will be displayed as it is - not loaded from resx file...
        }

        protected override void Dispose(bool isDisposing_)
        {
            // components stays null when no designer component was registered, so it is guarded
            // before disposal.
            if (isDisposing_ && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        private void OK_Btn_Click(object sender, System.EventArgs e)
        {
            // Disposing closes the form; no DialogResult is set.
            Dispose();
        }

        private void ShowDialog_Chk_CheckedChanged(object sender, System.EventArgs e)
        {
            string[] location = { "Dashboard", SGraphicsCaste.CasteName, "MMVideo" };

            // Writes true on every change, whether the box became checked or unchecked.
            Settings.WriteDismissable(location, ShowAgainKey, true);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvQualWarning));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.OK_Btn = new System.Windows.Forms.Button();
            this.ShowDialog_Chk = new System.Windows.Forms.CheckBox();
            this.lblDeintMode = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblLCDDisplay = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OK_Btn
            // 
            resources.ApplyResources(this.OK_Btn, "OK_Btn");
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.UseVisualStyleBackColor = true;
            this.OK_Btn.Click += new System.EventHandler(this.OK_Btn_Click);
            // 
            // ShowDialog_Chk
            // 
            resources.ApplyResources(this.ShowDialog_Chk, "ShowDialog_Chk");
            this.ShowDialog_Chk.Name = "ShowDialog_Chk";
            this.ShowDialog_Chk.UseVisualStyleBackColor = true;
            this.ShowDialog_Chk.CheckedChanged += new System.EventHandler(this.ShowDialog_Chk_CheckedChanged);
            // 
            // lblDeintMode
            // 
            resources.ApplyResources(this.lblDeintMode, "lblDeintMode");
            this.lblDeintMode.Name = "lblDeintMode";
            // 
            // lblResolution
            // 
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Name = "lblResolution";
            // 
            // lblLCDDisplay
            // 
            resources.ApplyResources(this.lblLCDDisplay, "lblLCDDisplay");
            this.lblLCDDisplay.Name = "lblLCDDisplay";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // AdvQualWarning
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.lblLCDDisplay);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblDeintMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ShowDialog_Chk);
            this.Controls.Add(this.OK_Btn);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvQualWarning";
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
