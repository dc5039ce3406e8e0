namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
{
    /// <summary>
    /// StringHolder
    /// </summary>
    internal class StringHolder : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.Label lblstrTTEnablePreserveAPS;
        internal System.Windows.Forms.Label lblstrHKEnablePreserveAPS;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.Label lblstrMenuName;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblstrCannotFind;
        internal System.Windows.Forms.Label lblstrTTSingleMonitor;
        internal System.Windows.Forms.Label lblstrTTMaxCorners;
        internal System.Windows.Forms.Label lblstrTTMaxFull;
        internal System.Windows.Forms.Label lblstrTTMaxChild;
        internal System.Windows.Forms.Label lblstrTTEnableDialog;
        internal System.Windows.Forms.Label lblstrTTToApplication;
        internal System.Windows.Forms.Label lblstrTTToCursor;
        internal System.Windows.Forms.Label lblstrTTToMonitor;
        internal System.Windows.Forms.Label lblstrTTShowOnMonitor;
        internal System.Windows.Forms.Label lblstrTTEnableDM;
        internal System.Windows.Forms.Label lblstrHKEnableDialog;
        internal System.Windows.Forms.Label lblstrHKEnableSingleWindow;
        internal System.Windows.Forms.PictureBox pictureBoxDisabled;
        internal System.Windows.Forms.PictureBox pictureBoxEnabled;
        internal System.Windows.Forms.Label lblstrPRIRETIAEyefinity;
        internal System.Windows.Forms.Label lblstrDialogReposition;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:StringHolder" /> class.
        /// </summary>
        internal StringHolder()
        {
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:StringHolder" /> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">If true, managed resources are disposed as well</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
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
            this.lblstrCannotFind = new System.Windows.Forms.Label();
            this.lblstrTTEnableDM = new System.Windows.Forms.Label();
            this.lblstrTTShowOnMonitor = new System.Windows.Forms.Label();
            this.lblstrTTToMonitor = new System.Windows.Forms.Label();
            this.lblstrTTToCursor = new System.Windows.Forms.Label();
            this.lblstrTTToApplication = new System.Windows.Forms.Label();
            this.lblstrTTEnableDialog = new System.Windows.Forms.Label();
            this.lblstrTTMaxChild = new System.Windows.Forms.Label();
            this.lblstrTTMaxFull = new System.Windows.Forms.Label();
            this.lblstrTTMaxCorners = new System.Windows.Forms.Label();
            this.lblstrTTSingleMonitor = new System.Windows.Forms.Label();
            this.lblstrHKEnableDialog = new System.Windows.Forms.Label();
            this.lblstrHKEnableSingleWindow = new System.Windows.Forms.Label();
            this.pictureBoxDisabled = new System.Windows.Forms.PictureBox();
            this.pictureBoxEnabled = new System.Windows.Forms.PictureBox();
            this.lblstrPRIRETIAEyefinity = new System.Windows.Forms.Label();
            this.lblstrDialogReposition = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).BeginInit();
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
            // lblstrCannotFind
            // 
            this.lblstrCannotFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrCannotFind, "lblstrCannotFind");
            this.lblstrCannotFind.Name = "lblstrCannotFind";
            // 
            // lblstrTTEnableDM
            // 
            this.lblstrTTEnableDM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnableDM, "lblstrTTEnableDM");
            this.lblstrTTEnableDM.Name = "lblstrTTEnableDM";
            // 
            // lblstrTTShowOnMonitor
            // 
            this.lblstrTTShowOnMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowOnMonitor, "lblstrTTShowOnMonitor");
            this.lblstrTTShowOnMonitor.Name = "lblstrTTShowOnMonitor";
            // 
            // lblstrTTToMonitor
            // 
            this.lblstrTTToMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToMonitor, "lblstrTTToMonitor");
            this.lblstrTTToMonitor.Name = "lblstrTTToMonitor";
            // 
            // lblstrTTToCursor
            // 
            this.lblstrTTToCursor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToCursor, "lblstrTTToCursor");
            this.lblstrTTToCursor.Name = "lblstrTTToCursor";
            // 
            // lblstrTTToApplication
            // 
            this.lblstrTTToApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToApplication, "lblstrTTToApplication");
            this.lblstrTTToApplication.Name = "lblstrTTToApplication";
            // 
            // lblstrTTEnableDialog
            // 
            this.lblstrTTEnableDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnableDialog, "lblstrTTEnableDialog");
            this.lblstrTTEnableDialog.Name = "lblstrTTEnableDialog";
            // 
            // lblstrTTMaxChild
            // 
            this.lblstrTTMaxChild.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxChild, "lblstrTTMaxChild");
            this.lblstrTTMaxChild.Name = "lblstrTTMaxChild";
            // 
            // lblstrTTMaxFull
            // 
            this.lblstrTTMaxFull.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxFull, "lblstrTTMaxFull");
            this.lblstrTTMaxFull.Name = "lblstrTTMaxFull";
            // 
            // lblstrTTMaxCorners
            // 
            this.lblstrTTMaxCorners.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxCorners, "lblstrTTMaxCorners");
            this.lblstrTTMaxCorners.Name = "lblstrTTMaxCorners";
            // 
            // lblstrTTSingleMonitor
            // 
            this.lblstrTTSingleMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTSingleMonitor, "lblstrTTSingleMonitor");
            this.lblstrTTSingleMonitor.Name = "lblstrTTSingleMonitor";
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
            // pictureBoxDisabled
            // 
            resources.ApplyResources(this.pictureBoxDisabled, "pictureBoxDisabled");
            this.pictureBoxDisabled.Name = "pictureBoxDisabled";
            this.pictureBoxDisabled.TabStop = false;
            // 
            // pictureBoxEnabled
            // 
            resources.ApplyResources(this.pictureBoxEnabled, "pictureBoxEnabled");
            this.pictureBoxEnabled.Name = "pictureBoxEnabled";
            this.pictureBoxEnabled.TabStop = false;
            // 
            // lblstrPRIRETIAEyefinity
            // 
            this.lblstrPRIRETIAEyefinity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrPRIRETIAEyefinity, "lblstrPRIRETIAEyefinity");
            this.lblstrPRIRETIAEyefinity.Name = "lblstrPRIRETIAEyefinity";
            // 
            // lblstrDialogReposition
            // 
            this.lblstrDialogReposition.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDialogReposition, "lblstrDialogReposition");
            this.lblstrDialogReposition.Name = "lblstrDialogReposition";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblstrDialogReposition);
            this.Controls.Add(this.lblstrPRIRETIAEyefinity);
            this.Controls.Add(this.pictureBoxDisabled);
            this.Controls.Add(this.pictureBoxEnabled);
            this.Controls.Add(this.lblstrHKEnableSingleWindow);
            this.Controls.Add(this.lblstrHKEnableDialog);
            this.Controls.Add(this.lblstrTTSingleMonitor);
            this.Controls.Add(this.lblstrTTMaxCorners);
            this.Controls.Add(this.lblstrTTMaxFull);
            this.Controls.Add(this.lblstrTTMaxChild);
            this.Controls.Add(this.lblstrTTEnableDialog);
            this.Controls.Add(this.lblstrTTToApplication);
            this.Controls.Add(this.lblstrTTToCursor);
            this.Controls.Add(this.lblstrTTToMonitor);
            this.Controls.Add(this.lblstrTTShowOnMonitor);
            this.Controls.Add(this.lblstrTTEnableDM);
            this.Controls.Add(this.lblstrCannotFind);
            this.Controls.Add(this.lblstrTTEnablePreserveAPS);
            this.Controls.Add(this.lblstrHKEnablePreserveAPS);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
