using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.ProfileManager;

namespace VELVIVEX.CLI.Component.Dashboard.ProfileManager
{
	public class StringHolder : UserControl
	{
		private System.ComponentModel.IContainer components;
		internal PictureBox pbPfMgrIcon;
		internal Label lblCurrent_CCCPro;

		public StringHolder()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(StringHolder));
			pbPfMgrIcon = new PictureBox();
			lblCurrent_CCCPro = new Label();
			((ISupportInitialize)pbPfMgrIcon).BeginInit();
			SuspendLayout();

			pbPfMgrIcon.Image = (System.Drawing.Image)resources.GetObject("pbPfMgrIcon.Image");
			pbPfMgrIcon.Location = new System.Drawing.Point(30, 40);
			pbPfMgrIcon.Name = "pbPfMgrIcon";
			pbPfMgrIcon.Size = new System.Drawing.Size(100, 50);
			pbPfMgrIcon.TabIndex = 0;
			pbPfMgrIcon.TabStop = false;

			lblCurrent_CCCPro.ImeMode = ImeMode.NoControl;
			lblCurrent_CCCPro.Location = new System.Drawing.Point(-3, 104);
			lblCurrent_CCCPro.Name = "lblCurrent_CCCPro";
			lblCurrent_CCCPro.Size = new System.Drawing.Size(151, 17);
			lblCurrent_CCCPro.TabIndex = 69;
			lblCurrent_CCCPro.Text = "all Catalyst™ Pro Control Center settings";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(lblCurrent_CCCPro);
			this.Controls.Add(pbPfMgrIcon);
			this.Name = "StringHolder";
			((ISupportInitialize)pbPfMgrIcon).EndInit();
			ResumeLayout(false);
		}
	}
}
