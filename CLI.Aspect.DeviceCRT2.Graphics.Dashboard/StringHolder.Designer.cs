using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;



namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    /// <summary>

    /// Container for the internationalised strings used in the dashboard component

    /// </summary>

    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {

        internal System.Windows.Forms.Label lblAttributes;

        internal System.Windows.Forms.Label lblAdjustments;

        internal System.Windows.Forms.Label lblTroubleShoot;

        internal System.Windows.Forms.Label lblSupported;

        internal System.Windows.Forms.Label lblNotSupported;

        internal System.Windows.Forms.PictureBox pbBannerImage;

        internal System.Windows.Forms.PictureBox pbMenuIconDeviceCRT;

        internal System.Windows.Forms.Label lblMenuText;

        internal System.Windows.Forms.Label lblEDIDTooltip;

        internal System.Windows.Forms.Label lblMaxResTooltip;

        internal System.Windows.Forms.Label lblMaxRefRateTooltip;

        internal System.Windows.Forms.Label lblHorizAdjTooltiip;

        internal System.Windows.Forms.Label lblVertAdjTooltip;

        internal System.Windows.Forms.Label lblCompositeSyncTooltip;

        internal System.Windows.Forms.Label lblColorClarity;

        internal System.Windows.Forms.Label lblAdd;

        internal System.Windows.Forms.Label lblInDispManager;



        /// <summary>

        /// Required designer variable.

        /// </summary>

        private System.ComponentModel.IContainer components;



        /// <summary>

        /// Ctor

        /// </summary>

        internal StringHolder()

        {

            this.InitializeComponent();

        }



        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }



        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblAttributes = new System.Windows.Forms.Label();

            this.lblAdjustments = new System.Windows.Forms.Label();

            this.lblTroubleShoot = new System.Windows.Forms.Label();

            this.lblSupported = new System.Windows.Forms.Label();

            this.lblNotSupported = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.pbMenuIconDeviceCRT = new System.Windows.Forms.PictureBox();
            this.lblMenuText = new System.Windows.Forms.Label();
            this.lblEDIDTooltip = new System.Windows.Forms.Label();
            this.lblMaxResTooltip = new System.Windows.Forms.Label();
            this.lblMaxRefRateTooltip = new System.Windows.Forms.Label();
            this.lblHorizAdjTooltiip = new System.Windows.Forms.Label();
            this.lblVertAdjTooltip = new System.Windows.Forms.Label();
            this.lblCompositeSyncTooltip = new System.Windows.Forms.Label();
            this.lblColorClarity = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.lblInDispManager = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceCRT)).BeginInit();
            this.SuspendLayout();
            // 

            // lblAttributes

            //

            resources.ApplyResources(this.lblAttributes, "lblAttributes");

            this.lblAttributes.Name = "lblAttributes";
            // 

            // lblAdjustments

            // 

            resources.ApplyResources(this.lblAdjustments, "lblAdjustments");
            this.lblAdjustments.Name = "lblAdjustments";
            // 

            // lblTroubleShoot

            // 

            resources.ApplyResources(this.lblTroubleShoot, "lblTroubleShoot");
            this.lblTroubleShoot.Name = "lblTroubleShoot";
            // 

            // lblSupported

            // 

            resources.ApplyResources(this.lblSupported, "lblSupported");
            this.lblSupported.Name = "lblSupported";
            // 

            // lblNotSupported

            // 

            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // pbMenuIconDeviceCRT
            // 
            resources.ApplyResources(this.pbMenuIconDeviceCRT, "pbMenuIconDeviceCRT");
            this.pbMenuIconDeviceCRT.Name = "pbMenuIconDeviceCRT";
            this.pbMenuIconDeviceCRT.TabStop = false;
            // 
            // lblMenuText
            // 
            resources.ApplyResources(this.lblMenuText, "lblMenuText");
            this.lblMenuText.Name = "lblMenuText";
            // 
            // lblEDIDTooltip
            // 
            resources.ApplyResources(this.lblEDIDTooltip, "lblEDIDTooltip");
            this.lblEDIDTooltip.Name = "lblEDIDTooltip";
            // 
            // lblMaxResTooltip
            // 
            resources.ApplyResources(this.lblMaxResTooltip, "lblMaxResTooltip");
            this.lblMaxResTooltip.Name = "lblMaxResTooltip";
            // 
            // lblMaxRefRateTooltip
            // 
            resources.ApplyResources(this.lblMaxRefRateTooltip, "lblMaxRefRateTooltip");
            this.lblMaxRefRateTooltip.Name = "lblMaxRefRateTooltip";
            // 
            // lblHorizAdjTooltiip
            // 
            resources.ApplyResources(this.lblHorizAdjTooltiip, "lblHorizAdjTooltiip");
            this.lblHorizAdjTooltiip.Name = "lblHorizAdjTooltiip";
            // 
            // lblVertAdjTooltip
            // 
            resources.ApplyResources(this.lblVertAdjTooltip, "lblVertAdjTooltip");
            this.lblVertAdjTooltip.Name = "lblVertAdjTooltip";
            // 
            // lblCompositeSyncTooltip
            // 
            resources.ApplyResources(this.lblCompositeSyncTooltip, "lblCompositeSyncTooltip");
            this.lblCompositeSyncTooltip.Name = "lblCompositeSyncTooltip";
            // 
            // lblColorClarity
            // 
            resources.ApplyResources(this.lblColorClarity, "lblColorClarity");
            this.lblColorClarity.Name = "lblColorClarity";
            // 
            // lblAdd
            // 
            resources.ApplyResources(this.lblAdd, "lblAdd");
            this.lblAdd.Name = "lblAdd";
            // 
            // lblInDispManager
            // 
            resources.ApplyResources(this.lblInDispManager, "lblInDispManager");
            this.lblInDispManager.Name = "lblInDispManager";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblInDispManager);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblColorClarity);
            this.Controls.Add(this.lblCompositeSyncTooltip);
            this.Controls.Add(this.lblVertAdjTooltip);
            this.Controls.Add(this.lblHorizAdjTooltiip);
            this.Controls.Add(this.lblMaxRefRateTooltip);
            this.Controls.Add(this.lblMaxResTooltip);
            this.Controls.Add(this.lblEDIDTooltip);
            this.Controls.Add(this.lblMenuText);
            this.Controls.Add(this.pbMenuIconDeviceCRT);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblNotSupported);
            this.Controls.Add(this.lblSupported);
            this.Controls.Add(this.lblTroubleShoot);
            this.Controls.Add(this.lblAdjustments);
            this.Controls.Add(this.lblAttributes);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceCRT)).EndInit();
            this.ResumeLayout(false);

        }



    }

}
