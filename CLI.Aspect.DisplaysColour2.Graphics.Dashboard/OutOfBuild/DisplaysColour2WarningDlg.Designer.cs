namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    partial class DisplaysColour2WarningDlg
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaysColour2WarningDlg));
            this.lbWarningMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.cbNoWarning = new System.Windows.Forms.CheckBox();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // cbNoWarning
            // 
            resources.ApplyResources(this.cbNoWarning, "cbNoWarning");
            this.cbNoWarning.Name = "cbNoWarning";
            this.cbNoWarning.CheckedChanged += new System.EventHandler(this.cbNoWarning_CheckedChanged);
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // DisplaysColour2WarningDlg
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.cbNoWarning);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplaysColour2WarningDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Label lbWarningMessage;
        private System.Windows.Forms.CheckBox cbNoWarning;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
    }
}
