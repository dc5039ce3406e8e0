/*
 * Builds a user control whose labels, picture boxes and image list take their text and images from
 * the class's resource file. Internal fields make these controls reachable within the assembly.
 * The constructor runs InitializeComponent first and only then calls
 * ResourceManager.ApplyResources on the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    internal class StringHolder : UserControl
    {
        internal StringHolder()
        {
            InitializeComponent();
            // Called after InitializeComponent, so every child control already exists and sits in
            // Controls.
            ResourceManager.ApplyResources(this);
        }

        internal System.Windows.Forms.Label lblstrTTPreserveDisplaySettings;
        internal System.Windows.Forms.Label lblstrHKEnableShowIcon;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrBannerText;
        /// <summary>
        /// Created with the components container, so Dispose releases it; image keys run from index
        /// 0 to 9.
        /// </summary>
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.Label lblstrMenuName;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblstrTTMouseWheel;   
        internal System.Windows.Forms.Label lblstrTTShowGrid;        
        internal System.Windows.Forms.Label lblstrTTNumberDesktops;     
        internal System.Windows.Forms.Label lblstrTTEnableMD;
        internal System.Windows.Forms.Label lblstrCannotFind;
        internal System.Windows.Forms.PictureBox pictureBoxEnabled;
        internal System.Windows.Forms.PictureBox pictureBoxDisabled;
        internal System.Windows.Forms.Label lblstrTTShowIcon;
        internal System.Windows.Forms.Label lblstrTTRestoreWarnings;
        internal System.Windows.Forms.Label lblstrHKMousewheel;

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only when disposing is true, and only if components was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attached to lblstrHKEnableShowIcon's Click event; the body is empty.
        /// </summary>
        private void lblstrHKEditMDProp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached to lblstrTTPreserveDisplaySettings's Click event; the body is empty.
        /// </summary>
        private void lblstrTTEnableShowGrid_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each control's properties are applied from resources under its field name, between
        /// BeginInit/SuspendLayout and EndInit/ResumeLayout so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrTTPreserveDisplaySettings = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrHKEnableShowIcon = new System.Windows.Forms.Label();
            this.lblstrTTMouseWheel = new System.Windows.Forms.Label();
            this.lblstrTTShowGrid = new System.Windows.Forms.Label();
            this.lblstrTTNumberDesktops = new System.Windows.Forms.Label();
            this.lblstrTTEnableMD = new System.Windows.Forms.Label();
            this.lblstrCannotFind = new System.Windows.Forms.Label();
            this.pictureBoxEnabled = new System.Windows.Forms.PictureBox();
            this.pictureBoxDisabled = new System.Windows.Forms.PictureBox();
            this.lblstrTTShowIcon = new System.Windows.Forms.Label();
            this.lblstrTTRestoreWarnings = new System.Windows.Forms.Label();
            this.lblstrHKMousewheel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrTTPreserveDisplaySettings
            // 
            this.lblstrTTPreserveDisplaySettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTPreserveDisplaySettings, "lblstrTTPreserveDisplaySettings");
            this.lblstrTTPreserveDisplaySettings.Name = "lblstrTTPreserveDisplaySettings";
            this.lblstrTTPreserveDisplaySettings.Click += new System.EventHandler(this.lblstrTTEnableShowGrid_Click);
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblstrBannerText
            // 
            this.lblstrBannerText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Multidsktop_16x16_101907.png");
            this.imageList.Images.SetKeyName(1, "no1_32x32.ico");
            this.imageList.Images.SetKeyName(2, "no2_32x32.ico");
            this.imageList.Images.SetKeyName(3, "no3_32x32.ico");
            this.imageList.Images.SetKeyName(4, "no4_32x32.ico");
            this.imageList.Images.SetKeyName(5, "no5_32x32.ico");
            this.imageList.Images.SetKeyName(6, "no6_32x32.ico");
            this.imageList.Images.SetKeyName(7, "no7_32x32.ico");
            this.imageList.Images.SetKeyName(8, "no8_32x32.ico");
            this.imageList.Images.SetKeyName(9, "no9_32x32.ico");
            // 
            // lblstrMenuName
            // 
            this.lblstrMenuName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // lblstrHKEnableShowIcon
            // 
            resources.ApplyResources(this.lblstrHKEnableShowIcon, "lblstrHKEnableShowIcon");
            this.lblstrHKEnableShowIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblstrHKEnableShowIcon.Name = "lblstrHKEnableShowIcon";
            this.lblstrHKEnableShowIcon.Click += new System.EventHandler(this.lblstrHKEditMDProp_Click);
            // 
            // lblstrTTMouseWheel
            // 
            this.lblstrTTMouseWheel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMouseWheel, "lblstrTTMouseWheel");
            this.lblstrTTMouseWheel.Name = "lblstrTTMouseWheel";
            // 
            // lblstrTTShowGrid
            // 
            this.lblstrTTShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowGrid, "lblstrTTShowGrid");
            this.lblstrTTShowGrid.Name = "lblstrTTShowGrid";
            // 
            // lblstrTTNumberDesktops
            // 
            this.lblstrTTNumberDesktops.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTNumberDesktops, "lblstrTTNumberDesktops");
            this.lblstrTTNumberDesktops.Name = "lblstrTTNumberDesktops";
            // 
            // lblstrTTEnableMD
            // 
            this.lblstrTTEnableMD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnableMD, "lblstrTTEnableMD");
            this.lblstrTTEnableMD.Name = "lblstrTTEnableMD";
            // 
            // lblstrCannotFind
            // 
            this.lblstrCannotFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrCannotFind, "lblstrCannotFind");
            this.lblstrCannotFind.Name = "lblstrCannotFind";
            // 
            // pictureBoxEnabled
            // 
            resources.ApplyResources(this.pictureBoxEnabled, "pictureBoxEnabled");
            this.pictureBoxEnabled.Name = "pictureBoxEnabled";
            this.pictureBoxEnabled.TabStop = false;
            // 
            // pictureBoxDisabled
            // 
            resources.ApplyResources(this.pictureBoxDisabled, "pictureBoxDisabled");
            this.pictureBoxDisabled.Name = "pictureBoxDisabled";
            this.pictureBoxDisabled.TabStop = false;
            // 
            // lblstrTTShowIcon
            // 
            this.lblstrTTShowIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowIcon, "lblstrTTShowIcon");
            this.lblstrTTShowIcon.Name = "lblstrTTShowIcon";
            // 
            // lblstrTTRestoreWarnings
            // 
            this.lblstrTTRestoreWarnings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTRestoreWarnings, "lblstrTTRestoreWarnings");
            this.lblstrTTRestoreWarnings.Name = "lblstrTTRestoreWarnings";
            // 
            // lblstrHKMousewheel
            // 
            resources.ApplyResources(this.lblstrHKMousewheel, "lblstrHKMousewheel");
            this.lblstrHKMousewheel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblstrHKMousewheel.Name = "lblstrHKMousewheel";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblstrHKMousewheel);
            this.Controls.Add(this.lblstrTTRestoreWarnings);
            this.Controls.Add(this.lblstrTTShowIcon);
            this.Controls.Add(this.pictureBoxDisabled);
            this.Controls.Add(this.pictureBoxEnabled);
            this.Controls.Add(this.lblstrCannotFind);
            this.Controls.Add(this.lblstrTTEnableMD);
            this.Controls.Add(this.lblstrTTNumberDesktops);
            this.Controls.Add(this.lblstrTTShowGrid);
            this.Controls.Add(this.lblstrTTMouseWheel);
            this.Controls.Add(this.lblstrHKEnableShowIcon);
            this.Controls.Add(this.lblstrTTPreserveDisplaySettings);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
