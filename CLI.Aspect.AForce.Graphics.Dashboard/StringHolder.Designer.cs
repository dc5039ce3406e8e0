namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
    sealed partial class StringHolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.ilNodeImage = new System.Windows.Forms.ImageList(this.components);
            this.lblstrTTEnable = new System.Windows.Forms.Label();
            this.lblstrTTCurrentTemp = new System.Windows.Forms.Label();
            this.lblstrTTCurrentMemoryClock = new System.Windows.Forms.Label();
            this.lblstrTTCurrentCoreClock = new System.Windows.Forms.Label();
            this.lblstrTTDisable = new System.Windows.Forms.Label();
            this.lblstrAgreement = new System.Windows.Forms.Label();
            this.lblstrPerformanceModes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ilNodeImage
            // 
            this.ilNodeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodeImage.ImageStream")));
            this.ilNodeImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodeImage.Images.SetKeyName(0, "force performance icon_16x16.bmp");
            // 
            // lblstrTTEnable
            // 
            resources.ApplyResources(this.lblstrTTEnable, "lblstrTTEnable");
            this.lblstrTTEnable.Name = "lblstrTTEnable";
            // 
            // lblstrTTCurrentTemp
            // 
            resources.ApplyResources(this.lblstrTTCurrentTemp, "lblstrTTCurrentTemp");
            this.lblstrTTCurrentTemp.Name = "lblstrTTCurrentTemp";
            // 
            // lblstrTTCurrentMemoryClock
            // 
            resources.ApplyResources(this.lblstrTTCurrentMemoryClock, "lblstrTTCurrentMemoryClock");
            this.lblstrTTCurrentMemoryClock.Name = "lblstrTTCurrentMemoryClock";
            // 
            // lblstrTTCurrentCoreClock
            // 
            resources.ApplyResources(this.lblstrTTCurrentCoreClock, "lblstrTTCurrentCoreClock");
            this.lblstrTTCurrentCoreClock.Name = "lblstrTTCurrentCoreClock";
            // 
            // lblstrTTDisable
            // 
            resources.ApplyResources(this.lblstrTTDisable, "lblstrTTDisable");
            this.lblstrTTDisable.Name = "lblstrTTDisable";
            // 
            // lblstrAgreement
            // 
            resources.ApplyResources(this.lblstrAgreement, "lblstrAgreement");
            this.lblstrAgreement.Name = "lblstrAgreement";
            // 
            // lblstrPerformanceModes
            // 
            resources.ApplyResources(this.lblstrPerformanceModes, "lblstrPerformanceModes");
            this.lblstrPerformanceModes.Name = "lblstrPerformanceModes";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrPerformanceModes);
            this.Controls.Add(this.lblstrAgreement);
            this.Controls.Add(this.lblstrTTDisable);
            this.Controls.Add(this.lblstrTTCurrentCoreClock);
            this.Controls.Add(this.lblstrTTCurrentMemoryClock);
            this.Controls.Add(this.lblstrTTCurrentTemp);
            this.Controls.Add(this.lblstrTTEnable);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ImageList ilNodeImage;
        internal System.Windows.Forms.Label lblstrTTEnable;
        internal System.Windows.Forms.Label lblstrTTCurrentTemp;
        internal System.Windows.Forms.Label lblstrTTCurrentMemoryClock;
        internal System.Windows.Forms.Label lblstrTTCurrentCoreClock;
        internal System.Windows.Forms.Label lblstrTTDisable;
        internal System.Windows.Forms.Label lblstrAgreement;
        internal System.Windows.Forms.Label lblstrPerformanceModes;


    }
}
