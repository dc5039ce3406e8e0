using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    internal class StringHolder : UserControl
    {
        #region Constructors

        internal StringHolder()
        {
            this.InitializeComponent();

            ResourceManager.ApplyResources(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrTTEnablePreserveAPS = new System.Windows.Forms.Label();
            this.lblstrHKEnablePreserveAPS = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrUsed = new System.Windows.Forms.Label();
            this.lblstrTTAttachToGrid = new System.Windows.Forms.Label();
            this.lblstrTTMaxToMain = new System.Windows.Forms.Label();
            this.lblstrTTMaxToDisplay = new System.Windows.Forms.Label();
            this.lblstrTTMaxToCorners = new System.Windows.Forms.Label();
            this.lblstrTTMaxToDesktop = new System.Windows.Forms.Label();
            this.lblstrTTEnableDialog = new System.Windows.Forms.Label();
            this.lblstrHKEnableDialog = new System.Windows.Forms.Label();
            this.lblstrHKEnableSingleWindow = new System.Windows.Forms.Label();
            this.listBoxKeys = new System.Windows.Forms.ListBox();
            this.lblstrDisabled = new System.Windows.Forms.Label();
            this.lblstrNoModifier = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrTTEnablePreserveAPS
            // 
            this.lblstrTTEnablePreserveAPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnablePreserveAPS, "lblstrTTEnablePreserveAPS");
            this.lblstrTTEnablePreserveAPS.Name = "lblstrTTEnablePreserveAPS";
            // 
            // lblstrHKEnablePreserveAPS
            // 
            this.lblstrHKEnablePreserveAPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrHKEnablePreserveAPS, "lblstrHKEnablePreserveAPS");
            this.lblstrHKEnablePreserveAPS.Name = "lblstrHKEnablePreserveAPS";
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
            this.imageList.Images.SetKeyName(0, "DM engine.ico");
            // 
            // lblstrMenuName
            // 
            this.lblstrMenuName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // lblstrUsed
            // 
            this.lblstrUsed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrUsed, "lblstrUsed");
            this.lblstrUsed.Name = "lblstrUsed";
            // 
            // lblstrTTAttachToGrid
            // 
            this.lblstrTTAttachToGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTAttachToGrid, "lblstrTTAttachToGrid");
            this.lblstrTTAttachToGrid.Name = "lblstrTTAttachToGrid";
            // 
            // lblstrTTMaxToMain
            // 
            this.lblstrTTMaxToMain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxToMain, "lblstrTTMaxToMain");
            this.lblstrTTMaxToMain.Name = "lblstrTTMaxToMain";
            // 
            // lblstrTTMaxToDisplay
            // 
            this.lblstrTTMaxToDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxToDisplay, "lblstrTTMaxToDisplay");
            this.lblstrTTMaxToDisplay.Name = "lblstrTTMaxToDisplay";
            // 
            // lblstrTTMaxToCorners
            // 
            this.lblstrTTMaxToCorners.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxToCorners, "lblstrTTMaxToCorners");
            this.lblstrTTMaxToCorners.Name = "lblstrTTMaxToCorners";
            // 
            // lblstrTTMaxToDesktop
            // 
            this.lblstrTTMaxToDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxToDesktop, "lblstrTTMaxToDesktop");
            this.lblstrTTMaxToDesktop.Name = "lblstrTTMaxToDesktop";
            // 
            // lblstrTTEnableDialog
            // 
            this.lblstrTTEnableDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnableDialog, "lblstrTTEnableDialog");
            this.lblstrTTEnableDialog.Name = "lblstrTTEnableDialog";
            // 
            // lblstrHKEnableDialog
            // 
            this.lblstrHKEnableDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrHKEnableDialog, "lblstrHKEnableDialog");
            this.lblstrHKEnableDialog.Name = "lblstrHKEnableDialog";
            // 
            // lblstrHKEnableSingleWindow
            // 
            this.lblstrHKEnableSingleWindow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrHKEnableSingleWindow, "lblstrHKEnableSingleWindow");
            this.lblstrHKEnableSingleWindow.Name = "lblstrHKEnableSingleWindow";
            // 
            // listBoxKeys
            // 
            this.listBoxKeys.FormattingEnabled = true;
            this.listBoxKeys.Items.AddRange(new object[] {
            resources.GetString("listBoxKeys.Items"),
            resources.GetString("listBoxKeys.Items1"),
            resources.GetString("listBoxKeys.Items2"),
            resources.GetString("listBoxKeys.Items3"),
            resources.GetString("listBoxKeys.Items4"),
            resources.GetString("listBoxKeys.Items5"),
            resources.GetString("listBoxKeys.Items6"),
            resources.GetString("listBoxKeys.Items7"),
            resources.GetString("listBoxKeys.Items8")});
            resources.ApplyResources(this.listBoxKeys, "listBoxKeys");
            this.listBoxKeys.Name = "listBoxKeys";
            // 
            // lblstrDisabled
            // 
            this.lblstrDisabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDisabled, "lblstrDisabled");
            this.lblstrDisabled.Name = "lblstrDisabled";
            // 
            // lblstrNoModifier
            // 
            this.lblstrNoModifier.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrNoModifier, "lblstrNoModifier");
            this.lblstrNoModifier.Name = "lblstrNoModifier";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblstrNoModifier);
            this.Controls.Add(this.lblstrDisabled);
            this.Controls.Add(this.listBoxKeys);
            this.Controls.Add(this.lblstrHKEnableSingleWindow);
            this.Controls.Add(this.lblstrHKEnableDialog);
            this.Controls.Add(this.lblstrTTEnableDialog);
            this.Controls.Add(this.lblstrTTMaxToDesktop);
            this.Controls.Add(this.lblstrTTMaxToCorners);
            this.Controls.Add(this.lblstrTTMaxToDisplay);
            this.Controls.Add(this.lblstrTTMaxToMain);
            this.Controls.Add(this.lblstrTTAttachToGrid);
            this.Controls.Add(this.lblstrUsed);
            this.Controls.Add(this.lblstrTTEnablePreserveAPS);
            this.Controls.Add(this.lblstrHKEnablePreserveAPS);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
        #endregion Methods

        #region Members

        internal System.Windows.Forms.Label lblstrTTEnablePreserveAPS;
        internal System.Windows.Forms.Label lblstrHKEnablePreserveAPS;
        internal PictureBox pbBannerImage;
        internal Label lblstrBannerText;
        internal ImageList imageList;
        internal Label lblstrMenuName;
        private System.ComponentModel.IContainer components;
        internal Label lblstrUsed;
        internal Label lblstrTTEnableDialog;
        internal Label lblstrTTMaxToDesktop;
        internal Label lblstrTTMaxToCorners;
        internal Label lblstrTTMaxToDisplay;
        internal Label lblstrTTMaxToMain;
        internal Label lblstrTTAttachToGrid;
        internal Label lblstrHKEnableDialog;
        internal Label lblstrHKEnableSingleWindow;
        public ListBox listBoxKeys;
        internal Label lblstrDisabled;
        internal Label lblstrNoModifier;

        #endregion Members
    }
}
