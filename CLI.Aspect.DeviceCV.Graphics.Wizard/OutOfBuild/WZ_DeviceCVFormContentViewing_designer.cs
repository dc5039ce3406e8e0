namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    partial class WZ_DeviceCVFormContentViewing
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVFormContentViewing));
            this.lblSelectViewing = new System.Windows.Forms.Label();
            this.ilContentViewing = new System.Windows.Forms.ImageList(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblCurrentSetting = new System.Windows.Forms.Label();
            this.lblExpVideo = new System.Windows.Forms.Label();
            this.lblExpDesktop = new System.Windows.Forms.Label();
            this.pbVideo = new System.Windows.Forms.PictureBox();
            this.pbDesktop = new System.Windows.Forms.PictureBox();
            this.rbVideo = new System.Windows.Forms.RadioButton();
            this.rbDesktop = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectViewing
            // 
            this.lblSelectViewing.AccessibleDescription = null;
            this.lblSelectViewing.AccessibleName = null;
            resources.ApplyResources(this.lblSelectViewing, "lblSelectViewing");
            this.lblSelectViewing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSelectViewing.Font = null;
            this.lblSelectViewing.Name = "lblSelectViewing";
            // 
            // ilContentViewing
            // 
            this.ilContentViewing.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContentViewing.ImageStream")));
            this.ilContentViewing.TransparentColor = System.Drawing.Color.Transparent;
            this.ilContentViewing.Images.SetKeyName(0, "");
            this.ilContentViewing.Images.SetKeyName(1, "");
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = null;
            this.btnHelp.AccessibleName = null;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.Font = null;
            this.btnHelp.Name = "btnHelp";
            // 
            // lblCurrentSetting
            // 
            this.lblCurrentSetting.AccessibleDescription = null;
            this.lblCurrentSetting.AccessibleName = null;
            resources.ApplyResources(this.lblCurrentSetting, "lblCurrentSetting");
            this.lblCurrentSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCurrentSetting.Name = "lblCurrentSetting";
            // 
            // lblExpVideo
            // 
            this.lblExpVideo.AccessibleDescription = null;
            this.lblExpVideo.AccessibleName = null;
            resources.ApplyResources(this.lblExpVideo, "lblExpVideo");
            this.lblExpVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExpVideo.Font = null;
            this.lblExpVideo.Name = "lblExpVideo";
            // 
            // lblExpDesktop
            // 
            this.lblExpDesktop.AccessibleDescription = null;
            this.lblExpDesktop.AccessibleName = null;
            resources.ApplyResources(this.lblExpDesktop, "lblExpDesktop");
            this.lblExpDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExpDesktop.Font = null;
            this.lblExpDesktop.Name = "lblExpDesktop";
            // 
            // pbVideo
            // 
            this.pbVideo.AccessibleDescription = null;
            this.pbVideo.AccessibleName = null;
            resources.ApplyResources(this.pbVideo, "pbVideo");
            this.pbVideo.BackgroundImage = null;
            this.pbVideo.Font = null;
            this.pbVideo.ImageLocation = null;
            this.pbVideo.Name = "pbVideo";
            this.pbVideo.TabStop = false;
            // 
            // pbDesktop
            // 
            this.pbDesktop.AccessibleDescription = null;
            this.pbDesktop.AccessibleName = null;
            resources.ApplyResources(this.pbDesktop, "pbDesktop");
            this.pbDesktop.BackgroundImage = null;
            this.pbDesktop.Font = null;
            this.pbDesktop.ImageLocation = null;
            this.pbDesktop.Name = "pbDesktop";
            this.pbDesktop.TabStop = false;
            // 
            // rbVideo
            // 
            this.rbVideo.AccessibleDescription = null;
            this.rbVideo.AccessibleName = null;
            resources.ApplyResources(this.rbVideo, "rbVideo");
            this.rbVideo.BackgroundImage = null;
            this.rbVideo.Font = null;
            this.rbVideo.Name = "rbVideo";
            this.rbVideo.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbDesktop
            // 
            this.rbDesktop.AccessibleDescription = null;
            this.rbDesktop.AccessibleName = null;
            resources.ApplyResources(this.rbDesktop, "rbDesktop");
            this.rbDesktop.BackgroundImage = null;
            this.rbDesktop.Checked = true;
            this.rbDesktop.Font = null;
            this.rbDesktop.Name = "rbDesktop";
            this.rbDesktop.TabStop = true;
            this.rbDesktop.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // WZ_DeviceCVFormContentViewing
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblExpVideo);
            this.Controls.Add(this.lblExpDesktop);
            this.Controls.Add(this.pbVideo);
            this.Controls.Add(this.pbDesktop);
            this.Controls.Add(this.rbVideo);
            this.Controls.Add(this.rbDesktop);
            this.Controls.Add(this.lblCurrentSetting);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblSelectViewing);
            this.Font = null;
            this.Name = "WZ_DeviceCVFormContentViewing";
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
