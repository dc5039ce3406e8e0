/*
 * A form that holds an image list, loaded from the form's embedded resource stream and handed out
 * through a read-only property.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImagesList : Form
    {
        #region Constructors/Destructors

        public ImagesList()
        {
            // Runs first so the form and its image list exist before resources are applied to this
            // form.
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        #endregion
        #region Destroy
        protected override void Dispose(bool disposing)
        {
            // The image list was created inside this container, so disposing the container also
            // disposes the images.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.components = null;
            }
            base.Dispose(disposing);
        }
        #endregion Destroy

        #region Data Members

        private System.Windows.Forms.ImageList imageListOTM;

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImagesList));
            this.imageListOTM = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageListOTM
            // 
            this.imageListOTM.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOTM.ImageStream")));
            this.imageListOTM.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListOTM.Images.SetKeyName(0, "");
            this.imageListOTM.Images.SetKeyName(1, "");
            this.imageListOTM.Images.SetKeyName(2, "");
            this.imageListOTM.Images.SetKeyName(3, "");
            this.imageListOTM.Images.SetKeyName(4, "OtmfadedImg.png");
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ImagesList";
            this.Text = "ImagesList";
            this.ResumeLayout(false);            
        }
    #endregion Methods

        #region Properties
        /// <summary>
        /// To get otm images list
        /// </summary>
        public ImageList ImageListOTM 
        { 
          // Returns the same instance on every call, so callers share it and it becomes unusable
          // once the form is disposed.
          get
            {
                return imageListOTM;
            }
        }
        #endregion

        private IContainer components;
    }
}
