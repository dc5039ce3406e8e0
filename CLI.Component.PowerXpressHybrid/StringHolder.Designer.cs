namespace VELVIVEX.CLI.Component.PowerXpressHybrid
{
    partial class StringHolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblPowerXpress = new System.Windows.Forms.Label();
            this.lblPowerXpressHybrid = new System.Windows.Forms.Label();
            this.pbBannerImagePX = new System.Windows.Forms.PictureBox();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImagePX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPowerXpress
            // 
            resources.ApplyResources(this.lblPowerXpress, "lblPowerXpress");
            this.lblPowerXpress.Name = "lblPowerXpress";
            // 
            // lblPowerXpressHybrid
            // 
            resources.ApplyResources(this.lblPowerXpressHybrid, "lblPowerXpressHybrid");
            this.lblPowerXpressHybrid.Name = "lblPowerXpressHybrid";
            // 
            // pbBannerImagePX
            // 
            resources.ApplyResources(this.pbBannerImagePX, "pbBannerImagePX");
            this.pbBannerImagePX.Name = "pbBannerImagePX";
            this.pbBannerImagePX.TabStop = false;
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbBannerImagePX);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblPowerXpress);
            this.Controls.Add(this.lblPowerXpressHybrid);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImagePX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        internal System.Windows.Forms.Label lblPowerXpress;
        internal System.Windows.Forms.Label lblPowerXpressHybrid;
        internal System.Windows.Forms.PictureBox pbBannerImagePX;
        internal System.Windows.Forms.PictureBox pbBannerImage;

    }
}
