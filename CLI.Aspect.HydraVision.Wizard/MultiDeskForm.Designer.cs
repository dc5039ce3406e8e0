using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    partial class MultiDeskForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label lblMaxDesktopDescription;
        private Label lblUsedDeskNumber;
        private ComboBox cmbUsedDeskNumber;
        private Label lblMouseWheelSwith;
        private CheckBox chkMouseWheel;
        private CheckBox chkPreserveSettings;
        private CheckBox chkShowTrayIcon;
        private Label lblMultiDeskInfo;
        private PictureBox pbMouseWheelSwitch;
        private PictureBox pbPreserveSettings;
        private PictureBox pbShowTrayIcon;
        private PictureBox pictureBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiDeskForm));
            this.lblMaxDesktopDescription = new System.Windows.Forms.Label();
            this.lblUsedDeskNumber = new System.Windows.Forms.Label();
            this.cmbUsedDeskNumber = new System.Windows.Forms.ComboBox();
            this.lblMouseWheelSwith = new System.Windows.Forms.Label();
            this.chkMouseWheel = new System.Windows.Forms.CheckBox();
            this.chkPreserveSettings = new System.Windows.Forms.CheckBox();
            this.chkShowTrayIcon = new System.Windows.Forms.CheckBox();
            this.lblMultiDeskInfo = new System.Windows.Forms.Label();
            this.pbMouseWheelSwitch = new System.Windows.Forms.PictureBox();
            this.pbPreserveSettings = new System.Windows.Forms.PictureBox();
            this.pbShowTrayIcon = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbMouseWheelSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowTrayIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaxDesktopDescription
            // 
            resources.ApplyResources(this.lblMaxDesktopDescription, "lblMaxDesktopDescription");
            this.lblMaxDesktopDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxDesktopDescription.Name = "lblMaxDesktopDescription";
            // 
            // lblUsedDeskNumber
            // 
            resources.ApplyResources(this.lblUsedDeskNumber, "lblUsedDeskNumber");
            this.lblUsedDeskNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUsedDeskNumber.Name = "lblUsedDeskNumber";
            // 
            // cmbUsedDeskNumber
            // 
            this.cmbUsedDeskNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUsedDeskNumber, "cmbUsedDeskNumber");
            this.cmbUsedDeskNumber.FormattingEnabled = true;
            this.cmbUsedDeskNumber.Name = "cmbUsedDeskNumber";
            this.cmbUsedDeskNumber.SelectedIndexChanged += new System.EventHandler(this.cmbUsedDeskNumber_SelectedIndexChanged);
            // 
            // lblMouseWheelSwith
            // 
            this.lblMouseWheelSwith.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMouseWheelSwith, "lblMouseWheelSwith");
            this.lblMouseWheelSwith.Name = "lblMouseWheelSwith";
            // 
            // chkMouseWheel
            // 
            resources.ApplyResources(this.chkMouseWheel, "chkMouseWheel");
            this.chkMouseWheel.Name = "chkMouseWheel";
            this.chkMouseWheel.UseVisualStyleBackColor = true;
            this.chkMouseWheel.Click += new System.EventHandler(this.chkMouseWheel_Click);
            // 
            // chkPreserveSettings
            // 
            resources.ApplyResources(this.chkPreserveSettings, "chkPreserveSettings");
            this.chkPreserveSettings.Name = "chkPreserveSettings";
            this.chkPreserveSettings.UseVisualStyleBackColor = true;
            this.chkPreserveSettings.Click += new System.EventHandler(this.chkPreserveSettings_Click);
            // 
            // chkShowTrayIcon
            // 
            resources.ApplyResources(this.chkShowTrayIcon, "chkShowTrayIcon");
            this.chkShowTrayIcon.Name = "chkShowTrayIcon";
            this.chkShowTrayIcon.UseVisualStyleBackColor = true;
            this.chkShowTrayIcon.Click += new System.EventHandler(this.chkShowTrayIcon_Click);
            // 
            // lblMultiDeskInfo
            // 
            this.lblMultiDeskInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMultiDeskInfo, "lblMultiDeskInfo");
            this.lblMultiDeskInfo.Name = "lblMultiDeskInfo";
            // 
            // pbMouseWheelSwitch
            // 
            resources.ApplyResources(this.pbMouseWheelSwitch, "pbMouseWheelSwitch");
            this.pbMouseWheelSwitch.Name = "pbMouseWheelSwitch";
            this.pbMouseWheelSwitch.TabStop = false;
            // 
            // pbPreserveSettings
            // 
            resources.ApplyResources(this.pbPreserveSettings, "pbPreserveSettings");
            this.pbPreserveSettings.Name = "pbPreserveSettings";
            this.pbPreserveSettings.TabStop = false;
            // 
            // pbShowTrayIcon
            // 
            resources.ApplyResources(this.pbShowTrayIcon, "pbShowTrayIcon");
            this.pbShowTrayIcon.Name = "pbShowTrayIcon";
            this.pbShowTrayIcon.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // MultiDeskForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbShowTrayIcon);
            this.Controls.Add(this.pbPreserveSettings);
            this.Controls.Add(this.pbMouseWheelSwitch);
            this.Controls.Add(this.lblMultiDeskInfo);
            this.Controls.Add(this.chkShowTrayIcon);
            this.Controls.Add(this.chkPreserveSettings);
            this.Controls.Add(this.chkMouseWheel);
            this.Controls.Add(this.lblMouseWheelSwith);
            this.Controls.Add(this.cmbUsedDeskNumber);
            this.Controls.Add(this.lblUsedDeskNumber);
            this.Controls.Add(this.lblMaxDesktopDescription);
            this.Name = "MultiDeskForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbMouseWheelSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowTrayIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
