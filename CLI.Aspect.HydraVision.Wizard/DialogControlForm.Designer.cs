namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    partial class DialogControlForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogControlForm));
            this.lblDialogContorlDesription = new System.Windows.Forms.Label();
            this.chkEnableReposition = new System.Windows.Forms.CheckBox();
            this.rdShowOnMonitor = new System.Windows.Forms.RadioButton();
            this.rdShowAtCursor = new System.Windows.Forms.RadioButton();
            this.rdShowOnApplication = new System.Windows.Forms.RadioButton();
            this.pbPlaceOnDisplayNumber = new System.Windows.Forms.PictureBox();
            this.pbPlaceOnCursorDisplay = new System.Windows.Forms.PictureBox();
            this.pbPlaceOnParentDisplay = new System.Windows.Forms.PictureBox();
            this.cmbDisplayNumber = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnDisplayNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnCursorDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnParentDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDialogContorlDesription
            // 
            this.lblDialogContorlDesription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDialogContorlDesription, "lblDialogContorlDesription");
            this.lblDialogContorlDesription.Name = "lblDialogContorlDesription";
            // 
            // chkEnableReposition
            // 
            resources.ApplyResources(this.chkEnableReposition, "chkEnableReposition");
            this.chkEnableReposition.Name = "chkEnableReposition";
            this.chkEnableReposition.UseVisualStyleBackColor = true;
            this.chkEnableReposition.Click += new System.EventHandler(this.chkEnableReposition_Click);
            // 
            // rdShowOnMonitor
            // 
            resources.ApplyResources(this.rdShowOnMonitor, "rdShowOnMonitor");
            this.rdShowOnMonitor.Name = "rdShowOnMonitor";
            this.rdShowOnMonitor.TabStop = true;
            this.rdShowOnMonitor.UseVisualStyleBackColor = true;
            this.rdShowOnMonitor.Click += new System.EventHandler(this.rdShowOnMonitor_Click);
            // 
            // rdShowAtCursor
            // 
            resources.ApplyResources(this.rdShowAtCursor, "rdShowAtCursor");
            this.rdShowAtCursor.Name = "rdShowAtCursor";
            this.rdShowAtCursor.TabStop = true;
            this.rdShowAtCursor.UseVisualStyleBackColor = true;
            this.rdShowAtCursor.Click += new System.EventHandler(this.rdShowAtCursor_Click);
            // 
            // rdShowOnApplication
            // 
            resources.ApplyResources(this.rdShowOnApplication, "rdShowOnApplication");
            this.rdShowOnApplication.Name = "rdShowOnApplication";
            this.rdShowOnApplication.TabStop = true;
            this.rdShowOnApplication.UseVisualStyleBackColor = true;
            this.rdShowOnApplication.Click += new System.EventHandler(this.rdShowOnApplication_Click);
            // 
            // pbPlaceOnDisplayNumber
            // 
            resources.ApplyResources(this.pbPlaceOnDisplayNumber, "pbPlaceOnDisplayNumber");
            this.pbPlaceOnDisplayNumber.Name = "pbPlaceOnDisplayNumber";
            this.pbPlaceOnDisplayNumber.TabStop = false;
            // 
            // pbPlaceOnCursorDisplay
            // 
            resources.ApplyResources(this.pbPlaceOnCursorDisplay, "pbPlaceOnCursorDisplay");
            this.pbPlaceOnCursorDisplay.Name = "pbPlaceOnCursorDisplay";
            this.pbPlaceOnCursorDisplay.TabStop = false;
            // 
            // pbPlaceOnParentDisplay
            // 
            resources.ApplyResources(this.pbPlaceOnParentDisplay, "pbPlaceOnParentDisplay");
            this.pbPlaceOnParentDisplay.Name = "pbPlaceOnParentDisplay";
            this.pbPlaceOnParentDisplay.TabStop = false;
            // 
            // cmbDisplayNumber
            // 
            resources.ApplyResources(this.cmbDisplayNumber, "cmbDisplayNumber");
            this.cmbDisplayNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayNumber.FormattingEnabled = true;
            this.cmbDisplayNumber.Name = "cmbDisplayNumber";
            this.cmbDisplayNumber.SelectedIndexChanged += new System.EventHandler(this.cmbDisplayNumber_SelectedIndexChanged);
            // 
            // DialogControlForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cmbDisplayNumber);
            this.Controls.Add(this.pbPlaceOnParentDisplay);
            this.Controls.Add(this.pbPlaceOnCursorDisplay);
            this.Controls.Add(this.pbPlaceOnDisplayNumber);
            this.Controls.Add(this.rdShowOnApplication);
            this.Controls.Add(this.rdShowAtCursor);
            this.Controls.Add(this.rdShowOnMonitor);
            this.Controls.Add(this.chkEnableReposition);
            this.Controls.Add(this.lblDialogContorlDesription);
            this.Name = "DialogControlForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnDisplayNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnCursorDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlaceOnParentDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDialogContorlDesription;
        private System.Windows.Forms.CheckBox chkEnableReposition;
        private System.Windows.Forms.RadioButton rdShowOnMonitor;
        private System.Windows.Forms.RadioButton rdShowAtCursor;
        private System.Windows.Forms.RadioButton rdShowOnApplication;
        private System.Windows.Forms.PictureBox pbPlaceOnDisplayNumber;
        private System.Windows.Forms.PictureBox pbPlaceOnCursorDisplay;
        private System.Windows.Forms.PictureBox pbPlaceOnParentDisplay;
        private System.Windows.Forms.ComboBox cmbDisplayNumber;
    }
}
