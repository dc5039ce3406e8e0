#pragma warning disable
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    partial class Revert_DisplaysManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Revert_DisplaysManager));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.lbTimerMessage = new System.Windows.Forms.Label();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lbWarningMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.TimerEventProcessor);
            // 
            // lbTimerMessage
            // 
            this.lbTimerMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbTimerMessage, "lbTimerMessage");
            this.lbTimerMessage.Name = "lbTimerMessage";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbWarningMessage, "lbWarningMessage");
            this.lbWarningMessage.Name = "lbWarningMessage";
            // 
            // Revert_DisplaysManager
            // 
            this.AcceptButton = this.btnNo;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lbTimerMessage);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.Controls.Add(this.pbWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Revert_DisplaysManager";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Closed += new System.EventHandler(this.Revert_DisplaysManager_Closed);
            this.Load += new System.EventHandler(this.Revert_DisplaysManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.Label lbTimerMessage;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label lbWarningMessage;
    }
}
#pragma warning restore
