/*
 * Builds a Windows Forms user control whose labels, picture boxes and image list are filled from
 * the control's resource file, each looked up by its own name. The constructor runs
 * InitializeComponent and then hands the finished control to ResourceManager.ApplyResources.
 * Dispose releases the component container that owns the image list.
 */
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    internal sealed class StringHolder: System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created with the components container, so disposing that container disposes this list
        /// too.
        /// </summary>
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.PictureBox pbMultiVPUMenuIcon;
        internal System.Windows.Forms.Label lblstrTTMultiVPUFeature;
        internal System.Windows.Forms.Label lblstrWarning_OK;
        internal System.Windows.Forms.Label lblstrWarning_NOINTERCONNECT;
        internal System.Windows.Forms.Label lblstrWarning_3DACTIVE;
        internal System.Windows.Forms.Label lblstrWarning_DOWNGRADEMEM;
        internal System.Windows.Forms.Label lblstrWarning_REVERSERECOMMENDED;
        internal System.Windows.Forms.Label lblstrWarning_MEMISDOWNGRADED;
        internal System.Windows.Forms.Label lblstrWarning_ERRORGETTINGSTATUS;
        internal System.Windows.Forms.Label lblstrWarning_NODISPLAYCONNECT;
        internal System.Windows.Forms.Label lblstrWarning_PEERTOPEERFAIL;
        internal System.Windows.Forms.Label lblstrWarning_LESSTHAN8LANEMASTER;
        internal System.Windows.Forms.Label lblstrWarning_LESSTHAN8LANESLAVE;
        internal System.Windows.Forms.Label lblstrWarning_INTER_CABLE_NOT_CONENCT;
        internal System.Windows.Forms.Label lblstrWarning_NO_AVAILBLE_DEVICE;
        private System.ComponentModel.IContainer components;

        internal StringHolder()
        {
            // Runs first, so every field and child control exists before
            // ResourceManager.ApplyResources receives this control.
            this.InitializeComponent();

            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The container is assigned only inside InitializeComponent, so this check covers
                // the case where that method never ran.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold back initialization and layout until EndInit and
        /// ResumeLayout(false), once every resource has been applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.pbMultiVPUMenuIcon = new System.Windows.Forms.PictureBox();
            this.lblstrTTMultiVPUFeature = new System.Windows.Forms.Label();
            this.lblstrWarning_OK = new System.Windows.Forms.Label();
            this.lblstrWarning_NOINTERCONNECT = new System.Windows.Forms.Label();
            this.lblstrWarning_3DACTIVE = new System.Windows.Forms.Label();
            this.lblstrWarning_DOWNGRADEMEM = new System.Windows.Forms.Label();
            this.lblstrWarning_REVERSERECOMMENDED = new System.Windows.Forms.Label();
            this.lblstrWarning_MEMISDOWNGRADED = new System.Windows.Forms.Label();
            this.lblstrWarning_ERRORGETTINGSTATUS = new System.Windows.Forms.Label();
            this.lblstrWarning_NODISPLAYCONNECT = new System.Windows.Forms.Label();
            this.lblstrWarning_PEERTOPEERFAIL = new System.Windows.Forms.Label();
            this.lblstrWarning_LESSTHAN8LANEMASTER = new System.Windows.Forms.Label();
            this.lblstrWarning_LESSTHAN8LANESLAVE = new System.Windows.Forms.Label();
            this.lblstrWarning_INTER_CABLE_NOT_CONENCT = new System.Windows.Forms.Label();
            this.lblstrWarning_NO_AVAILBLE_DEVICE = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultiVPUMenuIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "CrossFireX_green.bmp");
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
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
            // pbMultiVPUMenuIcon
            // 
            resources.ApplyResources(this.pbMultiVPUMenuIcon, "pbMultiVPUMenuIcon");
            this.pbMultiVPUMenuIcon.Name = "pbMultiVPUMenuIcon";
            this.pbMultiVPUMenuIcon.TabStop = false;
            // 
            // lblstrTTMultiVPUFeature
            // 
            resources.ApplyResources(this.lblstrTTMultiVPUFeature, "lblstrTTMultiVPUFeature");
            this.lblstrTTMultiVPUFeature.Name = "lblstrTTMultiVPUFeature";
            // 
            // lblstrWarning_OK
            // 
            resources.ApplyResources(this.lblstrWarning_OK, "lblstrWarning_OK");
            this.lblstrWarning_OK.Name = "lblstrWarning_OK";
            // 
            // lblstrWarning_NOINTERCONNECT
            // 
            resources.ApplyResources(this.lblstrWarning_NOINTERCONNECT, "lblstrWarning_NOINTERCONNECT");
            this.lblstrWarning_NOINTERCONNECT.Name = "lblstrWarning_NOINTERCONNECT";
            // 
            // lblstrWarning_3DACTIVE
            // 
            resources.ApplyResources(this.lblstrWarning_3DACTIVE, "lblstrWarning_3DACTIVE");
            this.lblstrWarning_3DACTIVE.Name = "lblstrWarning_3DACTIVE";
            // 
            // lblstrWarning_DOWNGRADEMEM
            // 
            resources.ApplyResources(this.lblstrWarning_DOWNGRADEMEM, "lblstrWarning_DOWNGRADEMEM");
            this.lblstrWarning_DOWNGRADEMEM.Name = "lblstrWarning_DOWNGRADEMEM";
            // 
            // lblstrWarning_REVERSERECOMMENDED
            // 
            resources.ApplyResources(this.lblstrWarning_REVERSERECOMMENDED, "lblstrWarning_REVERSERECOMMENDED");
            this.lblstrWarning_REVERSERECOMMENDED.Name = "lblstrWarning_REVERSERECOMMENDED";
            // 
            // lblstrWarning_MEMISDOWNGRADED
            // 
            resources.ApplyResources(this.lblstrWarning_MEMISDOWNGRADED, "lblstrWarning_MEMISDOWNGRADED");
            this.lblstrWarning_MEMISDOWNGRADED.Name = "lblstrWarning_MEMISDOWNGRADED";
            // 
            // lblstrWarning_ERRORGETTINGSTATUS
            // 
            resources.ApplyResources(this.lblstrWarning_ERRORGETTINGSTATUS, "lblstrWarning_ERRORGETTINGSTATUS");
            this.lblstrWarning_ERRORGETTINGSTATUS.Name = "lblstrWarning_ERRORGETTINGSTATUS";
            // 
            // lblstrWarning_NODISPLAYCONNECT
            // 
            resources.ApplyResources(this.lblstrWarning_NODISPLAYCONNECT, "lblstrWarning_NODISPLAYCONNECT");
            this.lblstrWarning_NODISPLAYCONNECT.Name = "lblstrWarning_NODISPLAYCONNECT";
            // 
            // lblstrWarning_PEERTOPEERFAIL
            // 
            resources.ApplyResources(this.lblstrWarning_PEERTOPEERFAIL, "lblstrWarning_PEERTOPEERFAIL");
            this.lblstrWarning_PEERTOPEERFAIL.Name = "lblstrWarning_PEERTOPEERFAIL";
            // 
            // lblstrWarning_LESSTHAN8LANEMASTER
            // 
            resources.ApplyResources(this.lblstrWarning_LESSTHAN8LANEMASTER, "lblstrWarning_LESSTHAN8LANEMASTER");
            this.lblstrWarning_LESSTHAN8LANEMASTER.Name = "lblstrWarning_LESSTHAN8LANEMASTER";
            // 
            // lblstrWarning_LESSTHAN8LANESLAVE
            // 
            resources.ApplyResources(this.lblstrWarning_LESSTHAN8LANESLAVE, "lblstrWarning_LESSTHAN8LANESLAVE");
            this.lblstrWarning_LESSTHAN8LANESLAVE.Name = "lblstrWarning_LESSTHAN8LANESLAVE";
            // 
            // lblstrWarning_INTER_CABLE_NOT_CONENCT
            // 
            resources.ApplyResources(this.lblstrWarning_INTER_CABLE_NOT_CONENCT, "lblstrWarning_INTER_CABLE_NOT_CONENCT");
            this.lblstrWarning_INTER_CABLE_NOT_CONENCT.Name = "lblstrWarning_INTER_CABLE_NOT_CONENCT";
            // 
            // lblstrWarning_NO_AVAILBLE_DEVICE
            // 
            resources.ApplyResources(this.lblstrWarning_NO_AVAILBLE_DEVICE, "lblstrWarning_NO_AVAILBLE_DEVICE");
            this.lblstrWarning_NO_AVAILBLE_DEVICE.Name = "lblstrWarning_NO_AVAILBLE_DEVICE";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrWarning_NO_AVAILBLE_DEVICE);
            this.Controls.Add(this.lblstrWarning_INTER_CABLE_NOT_CONENCT);
            this.Controls.Add(this.lblstrWarning_LESSTHAN8LANESLAVE);
            this.Controls.Add(this.lblstrWarning_LESSTHAN8LANEMASTER);
            this.Controls.Add(this.lblstrWarning_PEERTOPEERFAIL);
            this.Controls.Add(this.lblstrWarning_NODISPLAYCONNECT);
            this.Controls.Add(this.lblstrWarning_ERRORGETTINGSTATUS);
            this.Controls.Add(this.lblstrWarning_MEMISDOWNGRADED);
            this.Controls.Add(this.lblstrWarning_REVERSERECOMMENDED);
            this.Controls.Add(this.lblstrWarning_DOWNGRADEMEM);
            this.Controls.Add(this.lblstrWarning_3DACTIVE);
            this.Controls.Add(this.lblstrWarning_NOINTERCONNECT);
            this.Controls.Add(this.lblstrWarning_OK);
            this.Controls.Add(this.lblstrTTMultiVPUFeature);
            this.Controls.Add(this.pbMultiVPUMenuIcon);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.pbBannerImage);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultiVPUMenuIcon)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
