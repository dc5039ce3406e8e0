namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    partial class PreserveAppPosSizeForm
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">  true if managed resources should be disposed  </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreserveAppPosSizeForm));
            this.lblDisplaySpanDescription = new System.Windows.Forms.Label();
            this.pbPreserveAppPosSize = new System.Windows.Forms.PictureBox();
            this.chkPreserveAppPostSize = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAppPosSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDisplaySpanDescription
            // 
            this.lblDisplaySpanDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplaySpanDescription, "lblDisplaySpanDescription");
            this.lblDisplaySpanDescription.Name = "lblDisplaySpanDescription";
            // 
            // pbPreserveAppPosSize
            // 
            resources.ApplyResources(this.pbPreserveAppPosSize, "pbPreserveAppPosSize");
            this.pbPreserveAppPosSize.Name = "pbPreserveAppPosSize";
            this.pbPreserveAppPosSize.TabStop = false;
            // 
            // chkPreserveAppPostSize
            // 
            resources.ApplyResources(this.chkPreserveAppPostSize, "chkPreserveAppPostSize");
            this.chkPreserveAppPostSize.Name = "chkPreserveAppPostSize";
            this.chkPreserveAppPostSize.UseVisualStyleBackColor = true;
            this.chkPreserveAppPostSize.Click += new System.EventHandler(this.chkPreserveAppPostSize_Click);
            // 
            // PreserveAppPosSizeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chkPreserveAppPostSize);
            this.Controls.Add(this.pbPreserveAppPosSize);
            this.Controls.Add(this.lblDisplaySpanDescription);
            this.Name = "PreserveAppPosSizeForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAppPosSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDisplaySpanDescription;
        private System.Windows.Forms.PictureBox pbPreserveAppPosSize;
        private System.Windows.Forms.CheckBox chkPreserveAppPostSize;
    }
}
