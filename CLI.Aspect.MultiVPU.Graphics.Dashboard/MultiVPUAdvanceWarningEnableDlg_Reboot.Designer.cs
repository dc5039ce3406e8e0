namespace VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Dashboard
{
	sealed partial class MultiVPUAdvanceWarningEnableDlg_Reboot
	{
		private System.Windows.Forms.Label lbWarningMessage3;
		private System.Windows.Forms.ComboBox comboBoxSlaves;
		private System.Windows.Forms.Label lbWarningMessage2;
		private System.Windows.Forms.PictureBox pbInfo;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Label lbWarningMessage1;
		private System.Windows.Forms.Label lbWarningMessage5;
		private System.Windows.Forms.Label lbWarningMessage4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		///  Designer generated code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiVPUAdvanceWarningEnableDlg_Reboot));
			this.lbWarningMessage3 = new System.Windows.Forms.Label();
			this.comboBoxSlaves = new System.Windows.Forms.ComboBox();
			this.lbWarningMessage2 = new System.Windows.Forms.Label();
			this.pbInfo = new System.Windows.Forms.PictureBox();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.lbWarningMessage1 = new System.Windows.Forms.Label();
			this.lbWarningMessage5 = new System.Windows.Forms.Label();
			this.lbWarningMessage4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// lbWarningMessage3
			// 
			resources.ApplyResources(this.lbWarningMessage3, "lbWarningMessage3");
			this.lbWarningMessage3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage3.Name = "lbWarningMessage3";
			// 
			// comboBoxSlaves
			// 
			resources.ApplyResources(this.comboBoxSlaves, "comboBoxSlaves");
			this.comboBoxSlaves.Name = "comboBoxSlaves";
			// 
			// lbWarningMessage2
			// 
			resources.ApplyResources(this.lbWarningMessage2, "lbWarningMessage2");
			this.lbWarningMessage2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage2.Name = "lbWarningMessage2";
			// 
			// pbInfo
			// 
			resources.ApplyResources(this.pbInfo, "pbInfo");
			this.pbInfo.Name = "pbInfo";
			this.pbInfo.TabStop = false;
			// 
			// btnNo
			// 
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Name = "btnNo";
			this.btnNo.Click += new System.EventHandler(this.Buttons_Click);
			// 
			// btnYes
			// 
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.Name = "btnYes";
			this.btnYes.Click += new System.EventHandler(this.Buttons_Click);
			// 
			// lbWarningMessage1
			// 
			resources.ApplyResources(this.lbWarningMessage1, "lbWarningMessage1");
			this.lbWarningMessage1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage1.Name = "lbWarningMessage1";
			// 
			// lbWarningMessage5
			// 
			resources.ApplyResources(this.lbWarningMessage5, "lbWarningMessage5");
			this.lbWarningMessage5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage5.Name = "lbWarningMessage5";
			// 
			// lbWarningMessage4
			// 
			resources.ApplyResources(this.lbWarningMessage4, "lbWarningMessage4");
			this.lbWarningMessage4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage4.Name = "lbWarningMessage4";
			// 
			// MultiVPUAdvanceWarningEnableDlg_Reboot
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btnYes;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnNo;
			this.Controls.Add(this.lbWarningMessage5);
			this.Controls.Add(this.lbWarningMessage4);
			this.Controls.Add(this.lbWarningMessage3);
			this.Controls.Add(this.comboBoxSlaves);
			this.Controls.Add(this.lbWarningMessage2);
			this.Controls.Add(this.pbInfo);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.lbWarningMessage1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiVPUAdvanceWarningEnableDlg_Reboot";
			((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
