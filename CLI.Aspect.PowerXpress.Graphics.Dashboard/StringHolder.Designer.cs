#pragma warning disable 1591

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    class StringHolder: UserControl
    {

        internal StringHolder()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Apply Localized Resources 
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);


        }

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

        internal Label lblTTAutoTransit;
        internal Label lblstrHKEnableSamplefeature1;
        internal System.Windows.Forms.ImageList ilNodeImages;
        internal Label lblTTIntegrated;
        internal Label lblTTDiscrete;
        internal Label lblHighPerfGPUEngine;
        internal Label lblHighPowerSavingsEngine;
        internal Label lblBothGPUEngines;

        private System.ComponentModel.IContainer components;
        internal Label lblPowerXpress;
        internal Label lblPowerSavingGPU;
        internal Label lblPowerXpressHybrid;
        internal Label lblPowerSavingGPUHybrid;
        internal Label lblHighPerformanceGPUButtonHybrid;
        internal Label lblPowerSavingGPUButtonHybrid;
        internal PictureBox pbPowerSavingIntel;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblTTAutoTransit = new System.Windows.Forms.Label();
            this.lblstrHKEnableSamplefeature1 = new System.Windows.Forms.Label();
            this.ilNodeImages = new System.Windows.Forms.ImageList(this.components);
            this.lblTTIntegrated = new System.Windows.Forms.Label();
            this.lblTTDiscrete = new System.Windows.Forms.Label();
            this.lblHighPerfGPUEngine = new System.Windows.Forms.Label();
            this.lblHighPowerSavingsEngine = new System.Windows.Forms.Label();
            this.lblBothGPUEngines = new System.Windows.Forms.Label();
            this.lblPowerXpress = new System.Windows.Forms.Label();
            this.lblPowerSavingGPU = new System.Windows.Forms.Label();
            this.lblPowerXpressHybrid = new System.Windows.Forms.Label();
            this.lblPowerSavingGPUHybrid = new System.Windows.Forms.Label();
            this.lblHighPerformanceGPUButtonHybrid = new System.Windows.Forms.Label();
            this.lblPowerSavingGPUButtonHybrid = new System.Windows.Forms.Label();
            this.pbPowerSavingIntel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPowerSavingIntel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTTAutoTransit
            // 
            resources.ApplyResources(this.lblTTAutoTransit, "lblTTAutoTransit");
            this.lblTTAutoTransit.Name = "lblTTAutoTransit";
            // 
            // lblstrHKEnableSamplefeature1
            // 
            resources.ApplyResources(this.lblstrHKEnableSamplefeature1, "lblstrHKEnableSamplefeature1");
            this.lblstrHKEnableSamplefeature1.Name = "lblstrHKEnableSamplefeature1";
            // 
            // ilNodeImages
            // 
            this.ilNodeImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodeImages.ImageStream"));
            this.ilNodeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodeImages.Images.SetKeyName(0, "powerplay_treeview.gif");
            // 
            // lblTTIntegrated
            // 
            resources.ApplyResources(this.lblTTIntegrated, "lblTTIntegrated");
            this.lblTTIntegrated.Name = "lblTTIntegrated";
            // 
            // lblTTDiscrete
            // 
            resources.ApplyResources(this.lblTTDiscrete, "lblTTDiscrete");
            this.lblTTDiscrete.Name = "lblTTDiscrete";
            // 
            // lblHighPerfGPUEngine
            // 
            resources.ApplyResources(this.lblHighPerfGPUEngine, "lblHighPerfGPUEngine");
            this.lblHighPerfGPUEngine.Name = "lblHighPerfGPUEngine";
            // 
            // lblHighPowerSavingsEngine
            // 
            resources.ApplyResources(this.lblHighPowerSavingsEngine, "lblHighPowerSavingsEngine");
            this.lblHighPowerSavingsEngine.Name = "lblHighPowerSavingsEngine";
            // 
            // lblBothGPUEngines
            // 
            resources.ApplyResources(this.lblBothGPUEngines, "lblBothGPUEngines");
            this.lblBothGPUEngines.Name = "lblBothGPUEngines";
            // 
            // lblPowerXpress
            // 
            resources.ApplyResources(this.lblPowerXpress, "lblPowerXpress");
            this.lblPowerXpress.Name = "lblPowerXpress";
            // 
            // lblPowerSavingGPU
            // 
            resources.ApplyResources(this.lblPowerSavingGPU, "lblPowerSavingGPU");
            this.lblPowerSavingGPU.Name = "lblPowerSavingGPU";
            // 
            // lblPowerXpressHybrid
            // 
            resources.ApplyResources(this.lblPowerXpressHybrid, "lblPowerXpressHybrid");
            this.lblPowerXpressHybrid.Name = "lblPowerXpressHybrid";
            // 
            // lblPowerSavingGPUHybrid
            // 
            resources.ApplyResources(this.lblPowerSavingGPUHybrid, "lblPowerSavingGPUHybrid");
            this.lblPowerSavingGPUHybrid.Name = "lblPowerSavingGPUHybrid";
            // 
            // lblHighPerformanceGPUButtonHybrid
            // 
            resources.ApplyResources(this.lblHighPerformanceGPUButtonHybrid, "lblHighPerformanceGPUButtonHybrid");
            this.lblHighPerformanceGPUButtonHybrid.Name = "lblHighPerformanceGPUButtonHybrid";
            // 
            // lblPowerSavingGPUButtonHybrid
            // 
            resources.ApplyResources(this.lblPowerSavingGPUButtonHybrid, "lblPowerSavingGPUButtonHybrid");
            this.lblPowerSavingGPUButtonHybrid.Name = "lblPowerSavingGPUButtonHybrid";
            // 
            // pbPowerSavingIntel
            // 
            this.pbPowerSavingIntel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPowerSavingIntel, "pbPowerSavingIntel");
            this.pbPowerSavingIntel.Name = "pbPowerSavingIntel";
            this.pbPowerSavingIntel.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbPowerSavingIntel);
            this.Controls.Add(this.lblPowerSavingGPUButtonHybrid);
            this.Controls.Add(this.lblHighPerformanceGPUButtonHybrid);
            this.Controls.Add(this.lblPowerSavingGPUHybrid);
            this.Controls.Add(this.lblPowerXpressHybrid);
            this.Controls.Add(this.lblPowerSavingGPU);
            this.Controls.Add(this.lblPowerXpress);
            this.Controls.Add(this.lblBothGPUEngines);
            this.Controls.Add(this.lblHighPowerSavingsEngine);
            this.Controls.Add(this.lblHighPerfGPUEngine);
            this.Controls.Add(this.lblTTDiscrete);
            this.Controls.Add(this.lblTTIntegrated);
            this.Controls.Add(this.lblTTAutoTransit);
            this.Controls.Add(this.lblstrHKEnableSamplefeature1);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbPowerSavingIntel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
#pragma warning restore 1591
