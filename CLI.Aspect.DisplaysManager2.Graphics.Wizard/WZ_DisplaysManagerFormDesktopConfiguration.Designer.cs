using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// The Desktop Configuration Quick Task's form.
    /// </summary>
    internal sealed partial class WZ_DisplaysManagerFormDesktopConfiguration : UserControl
    {
        #region private fields
        private System.ComponentModel.IContainer components;
        #endregion private fields

        private Label lblDescription1;
        private Label lblDescription2;
        private Label lblDescription3;
        private Button btnidentify;
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysManagerFormDesktopConfiguration));
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.lblDescription3 = new System.Windows.Forms.Label();
            this.btnidentify = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription3, "lblDescription3");
            this.lblDescription3.Name = "lblDescription3";
            // 
            // btnidentify
            // 
            resources.ApplyResources(this.btnidentify, "btnidentify");
            this.btnidentify.Name = "btnidentify";
            this.btnidentify.Click += new System.EventHandler(this.btnidentify_Click);
            // 
            // WZ_DisplaysManagerFormDesktopConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnidentify);
            this.Controls.Add(this.lblDescription3);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysManagerFormDesktopConfiguration";
            this.ResumeLayout(false);

        }
    }
}
