/*
 * A warning dialog whose text, layout and icon all come from the form's resources. The user
 * dismisses it with the OK button, which disposes the form. Each change of the checkbox stores the
 * ShowAgain key as true under a Dashboard / caste-name / MMVideo settings path. The constructor
 * lays out the controls first and then applies the shared resource manager to the finished form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{    
    internal sealed class AdvQualWarning : Form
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
                
        public readonly string ShowAgainKey = "ShowAgain";
        /// <summary>
        /// Same three-part path that the checkbox handler builds again locally before it writes the
        /// setting.
        /// </summary>
        public readonly string[] RegistryLocation = new string[] { "Dashboard", SGraphicsCaste.CasteName, "MMVideo" };

        public AdvQualWarning(bool LCDDisplay /*is this LCD display*/)
        {
            InitializeComponent();

            // Runs after InitializeComponent, so every control it reaches on this form already
            // exists.
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if(isDisposing_)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }                      

            base.Dispose( isDisposing_ );
        }

        private void OK_Btn_Click(object sender, System.EventArgs e)
        {
            // Disposing a Form also destroys its window, so this one call closes the dialog.
            Dispose();
        }

        private void ShowDialog_Chk_CheckedChanged(object sender, System.EventArgs e)
        {
            string[] reglocation = new string[]{ "Dashboard", SGraphicsCaste.CasteName, "MMVideo" };

            // Writes true on every CheckedChanged event, whether the box was just checked or
            // cleared.
            LOG.Foundation.Private.Settings.WriteDismissable(reglocation, this.ShowAgainKey, true);
        }


        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
        #endregion
    }
}
