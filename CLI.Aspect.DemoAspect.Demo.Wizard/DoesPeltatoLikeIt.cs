/*
 * Yes/No dialog that asks whether newly applied settings are accepted: Initialize clears any
 * earlier answer, the shared click handler stores the answer in DialogResult, and Destroy closes
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
	/// <summary>
	/// Dialog asking whether the applied settings are accepted.
	/// </summary>
	internal class DoesPeltatoLikeIt : Form
	{
		#region members
		private Button Yes;
		private Button No;
		private Label DoYouAcceptMe;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors
		public DoesPeltatoLikeIt()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		#endregion

		#region Destructors
		public void Initialize()
		{
			// Resets the result before the dialog is reused, so the answer from the previous
			// showing is not reported again.
			DialogResult= DialogResult.None;
		}

		public void Destroy()
		{
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Yes = new Button();
			this.No = new Button();
			this.DoYouAcceptMe = new Label();
			this.SuspendLayout();
			// 
			// Yes
			// 
			this.Yes.Location = new System.Drawing.Point(40, 48);
			this.Yes.Name = "Yes";
			this.Yes.Size = new System.Drawing.Size(75, 23);
			this.Yes.TabIndex = 0;
			this.Yes.Text = "Yes";
			this.Yes.Click += new EventHandler(this.Button_Click);
			// 
			// No
			// 
			this.No.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.No.Location = new System.Drawing.Point(144, 48);
			this.No.Name = "No";
			this.No.Size = new System.Drawing.Size(75, 23);
			this.No.TabIndex = 1;
			this.No.Text = "No";
			this.No.Click += new EventHandler(this.Button_Click);
			// 
			// DoYouAcceptMe
			// 
			this.DoYouAcceptMe.Location = new System.Drawing.Point(48, 16);
			this.DoYouAcceptMe.Name = "DoYouAcceptMe";
			this.DoYouAcceptMe.Size = new System.Drawing.Size(168, 23);
			this.DoYouAcceptMe.TabIndex = 2;
			this.DoYouAcceptMe.Text = "Accept these new settings?";
			this.DoYouAcceptMe.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// DoesPeltatoLikeIt
			// 
			this.AcceptButton = this.Yes;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.CancelButton = this.No;
			this.ClientSize = new System.Drawing.Size(256, 94);
			this.Controls.Add(this.DoYouAcceptMe);
			this.Controls.Add(this.No);
			this.Controls.Add(this.Yes);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DoesPeltatoLikeIt";
			this.ShowInTaskbar = false;
			this.Text = "Settings have been applied!";
			this.ResumeLayout(false);

		}
		#endregion

		#region events
		private void Button_Click(object sender, EventArgs e)
		{
			// Any sender other than Yes yields DialogResult.No, even though the designer sets the
			// No button's own DialogResult to Cancel.
			if (sender == Yes)
				DialogResult = DialogResult.OK;
			else
				DialogResult = DialogResult.No;
		}
		#endregion
	}
}
