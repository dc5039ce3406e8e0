namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Dashboard
{
    using System.Windows.Forms;

    internal sealed class StringHolder : UserControl
    {
        internal Label lblstrMenuName;
        internal Label lblstrBannerText;
        internal ImageList imageList;
        internal PictureBox pbBannerImage;
        internal Label lblstrHKEnableVPURecover;
        internal Label lblstrHKDisableVPURecover;
        internal Label lblstrTTDisableSmartSave;
        internal Label lblstrTTVPUEnableSubmissionBox;
        private System.ComponentModel.IContainer components;

        internal StringHolder()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            lblstrMenuName = new Label();
            lblstrBannerText = new Label();
            pbBannerImage = new PictureBox();
            imageList = new ImageList(components);
            lblstrHKEnableVPURecover = new Label();
            lblstrHKDisableVPURecover = new Label();
            lblstrTTDisableSmartSave = new Label();
            lblstrTTVPUEnableSubmissionBox = new Label();
            ((System.ComponentModel.ISupportInitialize)pbBannerImage).BeginInit();
            SuspendLayout();
            resources.ApplyResources(lblstrMenuName, "lblstrMenuName");
            lblstrMenuName.Name = "lblstrMenuName";
            resources.ApplyResources(lblstrBannerText, "lblstrBannerText");
            lblstrBannerText.Name = "lblstrBannerText";
            resources.ApplyResources(pbBannerImage, "pbBannerImage");
            pbBannerImage.Name = "pbBannerImage";
            pbBannerImage.TabStop = false;
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            resources.ApplyResources(lblstrHKEnableVPURecover, "lblstrHKEnableVPURecover");
            lblstrHKEnableVPURecover.Name = "lblstrHKEnableVPURecover";
            resources.ApplyResources(lblstrHKDisableVPURecover, "lblstrHKDisableVPURecover");
            lblstrHKDisableVPURecover.Name = "lblstrHKDisableVPURecover";
            resources.ApplyResources(lblstrTTDisableSmartSave, "lblstrTTDisableSmartSave");
            lblstrTTDisableSmartSave.Name = "lblstrTTDisableSmartSave";
            resources.ApplyResources(lblstrTTVPUEnableSubmissionBox, "lblstrTTVPUEnableSubmissionBox");
            lblstrTTVPUEnableSubmissionBox.Name = "lblstrTTVPUEnableSubmissionBox";
            Controls.Add(lblstrTTDisableSmartSave);
            Controls.Add(lblstrTTVPUEnableSubmissionBox);
            Controls.Add(lblstrHKDisableVPURecover);
            Controls.Add(lblstrHKEnableVPURecover);
            Controls.Add(pbBannerImage);
            Controls.Add(lblstrBannerText);
            Controls.Add(lblstrMenuName);
            resources.ApplyResources(this, "$this");
            Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)pbBannerImage).EndInit();
            ResumeLayout(false);
        }
    }
}
