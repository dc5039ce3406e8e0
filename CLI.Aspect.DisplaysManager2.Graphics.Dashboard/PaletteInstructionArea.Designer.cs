namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    partial class PaletteInstructionArea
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaletteInstructionArea));
            this.btnPIADetect = new System.Windows.Forms.Button();
            this.pbNotifyArrow = new System.Windows.Forms.PictureBox();
            this.lblPIA = new System.Windows.Forms.Label();
            this.pnlDetectDisplays = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotifyArrow)).BeginInit();
            this.pnlDetectDisplays.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPIADetect
            // 
            resources.ApplyResources(this.btnPIADetect, "btnPIADetect");
            this.btnPIADetect.Name = "btnPIADetect";
            this.btnPIADetect.UseVisualStyleBackColor = true;
            this.btnPIADetect.Click += new System.EventHandler(this.btnPIADetect_Click);
            // 
            // pbNotifyArrow
            // 
            resources.ApplyResources(this.pbNotifyArrow, "pbNotifyArrow");
            this.pbNotifyArrow.Name = "pbNotifyArrow";
            this.pbNotifyArrow.TabStop = false;
            // 
            // lblPIA
            // 
            resources.ApplyResources(this.lblPIA, "lblPIA");
            this.lblPIA.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblPIA.Name = "lblPIA";
            // 
            // pnlDetectDisplays
            // 
            this.pnlDetectDisplays.Controls.Add(this.progressBar1);
            this.pnlDetectDisplays.Controls.Add(this.btnPIADetect);
            this.pnlDetectDisplays.Controls.Add(this.lblPIA);
            this.pnlDetectDisplays.Controls.Add(this.pbNotifyArrow);
            resources.ApplyResources(this.pnlDetectDisplays, "pnlDetectDisplays");
            this.pnlDetectDisplays.Name = "pnlDetectDisplays";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Maximum = 0;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // PaletteInstructionArea
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlDetectDisplays);
            this.Name = "PaletteInstructionArea";
            this.Load += new System.EventHandler(this.PaletteInstructionArea_Load);
            this.SizeChanged += new System.EventHandler(this.PaletteInstructionArea_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbNotifyArrow)).EndInit();
            this.pnlDetectDisplays.ResumeLayout(false);
            this.pnlDetectDisplays.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPIADetect;
        private System.Windows.Forms.PictureBox pbNotifyArrow;
        private System.Windows.Forms.Label lblPIA;
        private System.Windows.Forms.Panel pnlDetectDisplays;
        private System.Windows.Forms.ProgressBar progressBar1;


    }
}
