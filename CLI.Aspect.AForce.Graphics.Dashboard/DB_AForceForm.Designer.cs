namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
    sealed partial class DB_AForceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_AForceForm));
            this.gbPerformanceModes = new System.Windows.Forms.GroupBox();
            this.rbDisable = new System.Windows.Forms.RadioButton();
            this.rbEnable = new System.Windows.Forms.RadioButton();
            this.lblPerformanceModes = new System.Windows.Forms.Label();
            this.gbAgreement = new System.Windows.Forms.GroupBox();
            this.tbAgreement = new System.Windows.Forms.RichTextBox();
            this.cbDISABLEUNDERCLOCKING = new System.Windows.Forms.CheckBox();
            this.gbPerformanceModes.SuspendLayout();
            this.gbAgreement.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPerformanceModes
            // 
            this.gbPerformanceModes.Controls.Add(this.rbDisable);
            this.gbPerformanceModes.Controls.Add(this.rbEnable);
            this.gbPerformanceModes.Controls.Add(this.lblPerformanceModes);
            this.gbPerformanceModes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbPerformanceModes, "gbPerformanceModes");
            this.gbPerformanceModes.Name = "gbPerformanceModes";
            this.gbPerformanceModes.TabStop = false;
            // 
            // rbDisable
            // 
            resources.ApplyResources(this.rbDisable, "rbDisable");
            this.rbDisable.Name = "rbDisable";
            this.rbDisable.TabStop = true;
            this.rbDisable.UseVisualStyleBackColor = true;
            this.rbDisable.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbEnable
            // 
            resources.ApplyResources(this.rbEnable, "rbEnable");
            this.rbEnable.Name = "rbEnable";
            this.rbEnable.TabStop = true;
            this.rbEnable.UseVisualStyleBackColor = true;
            this.rbEnable.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // lblPerformanceModes
            // 
            this.lblPerformanceModes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPerformanceModes, "lblPerformanceModes");
            this.lblPerformanceModes.Name = "lblPerformanceModes";
            // 
            // gbAgreement
            // 
            this.gbAgreement.Controls.Add(this.tbAgreement);
            this.gbAgreement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbAgreement, "gbAgreement");
            this.gbAgreement.Name = "gbAgreement";
            this.gbAgreement.TabStop = false;
            // 
            // tbAgreement
            // 
            this.tbAgreement.BackColor = System.Drawing.SystemColors.HighlightText;
            this.tbAgreement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAgreement.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.tbAgreement, "tbAgreement");
            this.tbAgreement.Name = "tbAgreement";
            this.tbAgreement.ReadOnly = true;
            this.tbAgreement.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.tbAgreement_LinkClicked);
            // 
            // cbDISABLEUNDERCLOCKING
            // 
            resources.ApplyResources(this.cbDISABLEUNDERCLOCKING, "cbDISABLEUNDERCLOCKING");
            this.cbDISABLEUNDERCLOCKING.Name = "cbDISABLEUNDERCLOCKING";
            this.cbDISABLEUNDERCLOCKING.UseVisualStyleBackColor = true;
            this.cbDISABLEUNDERCLOCKING.CheckedChanged += new System.EventHandler(this.cbDISABLEUNDERCLOCKING_CheckedChanged);
            // 
            // DB_AForceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cbDISABLEUNDERCLOCKING);
            this.Controls.Add(this.gbAgreement);
            this.Controls.Add(this.gbPerformanceModes);
            this.Name = "DB_AForceForm";
            this.gbPerformanceModes.ResumeLayout(false);
            this.gbPerformanceModes.PerformLayout();
            this.gbAgreement.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPerformanceModes;
        private System.Windows.Forms.Label lblPerformanceModes;
        private System.Windows.Forms.RadioButton rbDisable;
        private System.Windows.Forms.RadioButton rbEnable;
        private System.Windows.Forms.GroupBox gbAgreement;
        private System.Windows.Forms.RichTextBox tbAgreement;
        private System.Windows.Forms.CheckBox cbDISABLEUNDERCLOCKING;
    }
}
