namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    partial class CrossDisplayForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossDisplayForm));
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.lbWarning = new System.Windows.Forms.Label();
            this.pbCrossDisplayMode = new System.Windows.Forms.PictureBox();
            this.lbDescription = new System.Windows.Forms.Label();
            this.rbXD = new System.Windows.Forms.RadioButton();
            this.rbMD = new System.Windows.Forms.RadioButton();
            this.gbMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCrossDisplayMode)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMode
            // 
            this.gbMode.Controls.Add(this.lbWarning);
            this.gbMode.Controls.Add(this.pbCrossDisplayMode);
            this.gbMode.Controls.Add(this.lbDescription);
            this.gbMode.Controls.Add(this.rbXD);
            this.gbMode.Controls.Add(this.rbMD);
            this.gbMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbMode, "gbMode");
            this.gbMode.Name = "gbMode";
            this.gbMode.TabStop = false;
            // 
            // lbWarning
            // 
            this.lbWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbWarning, "lbWarning");
            this.lbWarning.Name = "lbWarning";
            // 
            // pbCrossDisplayMode
            // 
            resources.ApplyResources(this.pbCrossDisplayMode, "pbCrossDisplayMode");
            this.pbCrossDisplayMode.Name = "pbCrossDisplayMode";
            this.pbCrossDisplayMode.TabStop = false;
            // 
            // lbDescription
            // 
            this.lbDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbDescription, "lbDescription");
            this.lbDescription.Name = "lbDescription";
            // 
            // rbXD
            // 
            resources.ApplyResources(this.rbXD, "rbXD");
            this.rbXD.Name = "rbXD";
            this.rbXD.TabStop = true;
            this.rbXD.UseVisualStyleBackColor = true;
            // 
            // rbMD
            // 
            resources.ApplyResources(this.rbMD, "rbMD");
            this.rbMD.Name = "rbMD";
            this.rbMD.TabStop = true;
            this.rbMD.UseVisualStyleBackColor = true;
            // 
            // CrossDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMode);
            this.Name = "CrossDisplayForm";
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCrossDisplayMode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.RadioButton rbXD;
        private System.Windows.Forms.RadioButton rbMD;
        private System.Windows.Forms.Label lbDescription;
        internal System.Windows.Forms.PictureBox pbCrossDisplayMode;
        private System.Windows.Forms.Label lbWarning;
    }
}
