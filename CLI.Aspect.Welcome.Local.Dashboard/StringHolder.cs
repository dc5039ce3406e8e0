/*
 * A UserControl whose labels, image list and picture box are filled from its resources, so the
 * aspect can read localized banner text, menu name, icon and banner image from its fields.
 */
namespace VELVIVEX.CLI.Aspect.Welcome.Local.Dashboard {
    using System.Resources;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal sealed class StringHolder : UserControl {
        internal Label lblstrBannerText;
        internal Label lblstrMenuName;
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.PictureBox pbBannerImage;

        private System.ComponentModel.IContainer components;

        internal StringHolder() {
            InitializeComponent();
        }

        /// <summary>
        /// The container owns the image list and is disposed only on explicit disposal, before the
        /// base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing_) {
            if(disposing_) {
                if(null != components) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrBannerText);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
