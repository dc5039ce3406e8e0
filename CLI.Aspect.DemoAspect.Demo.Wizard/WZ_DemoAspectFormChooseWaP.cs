using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
	/// <summary>
	/// Form to change the password and timeout variables.
	/// </summary>
	internal sealed class WZ_DemoAspectFormChooseWaP : UserControl
	{
		#region members
		internal GroupBox gb_PasswordControl;
		internal GroupBox gb_TimeoutControl;
		private CheckBox cb_EnablePassword;
		/// <summary>
		/// Designer starts this at 5. No Minimum or Maximum is set, so NumericUpDown keeps its
		/// default range of 0 to 100.
		/// </summary>
		private NumericUpDown nud_Timeout;
		private Label l_Wait;
		private Label l_Minutes;
		private System.ComponentModel.Container components = null;

		private IWZAspect iWZAspect;
		private SDemoAspect sDemoAspect;
		#endregion

		#region events
		/// <summary>
		/// Event handler to check/uncheck the enable password checkbox
		/// </summary>
		/// <param name="sender">Input sender</param>
		/// <param name="e">Input event arg</param>
		private void cb_EnablePassword_CheckedChanged(object sender, EventArgs e)
		{
			sDemoAspect.passwordFeature.Control.Requested = cb_EnablePassword.Checked;
			sDemoAspect.IAspect.Put(sDemoAspect);
		}

		/// <summary>
		/// The wait time in minutes is put back to the aspect at once, as the password is.
		/// </summary>
		private void nud_Timeout_ValueChanged(object sender, EventArgs e)
		{
			sDemoAspect.waitTimeFeature.Control.Requested = (int)nud_Timeout.Value;
			sDemoAspect.IAspect.Put(sDemoAspect);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		internal WZ_DemoAspectFormChooseWaP()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		# region Externals
		/// <summary>
		/// Sets up and shows the dialog form
		/// </summary>
		/// <param name="_iWZAspect">Demo Aspect reference</param>
		internal void Populate(IWZAspect _iWZAspect)
		{
			iWZAspect = _iWZAspect;
			// If SAspect is not an SDemoAspect, sDemoAspect is left null.
			sDemoAspect = iWZAspect.SAspect as SDemoAspect;
			cb_EnablePassword.Checked = sDemoAspect.passwordFeature.Control.Requested;
			nud_Timeout.Value = sDemoAspect.waitTimeFeature.Control.Requested;
			
			this.Visible = true;
			this.Show();
		}
		
		/// <summary>
		/// Hides the dialog form and releases its references
		/// </summary>
		internal void Destroy()
		{
			this.Visible = false;
			this.Hide();

			// Both references are cleared, so Populate must run again before the panel is used.
			iWZAspect = null;
			sDemoAspect = null;
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cb_EnablePassword = new CheckBox();
			this.nud_Timeout = new NumericUpDown();
			this.l_Wait = new Label();
			this.l_Minutes = new Label();
			this.gb_PasswordControl = new GroupBox();
			this.gb_TimeoutControl = new GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.nud_Timeout)).BeginInit();
			this.gb_PasswordControl.SuspendLayout();
			this.gb_TimeoutControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// cb_EnablePassword
			// 
			this.cb_EnablePassword.Location = new Point(16, 32);
			this.cb_EnablePassword.Name = "cb_EnablePassword";
			this.cb_EnablePassword.Size = new System.Drawing.Size(408, 24);
			this.cb_EnablePassword.TabIndex = 0;
			this.cb_EnablePassword.Text = "On resume, enable Password.";
			this.cb_EnablePassword.CheckedChanged += new System.EventHandler(this.cb_EnablePassword_CheckedChanged);
			// 
			// nud_Timeout
			// 
			this.nud_Timeout.Location = new Point(184, 32);
			this.nud_Timeout.Name = "nud_Timeout";
			this.nud_Timeout.Size = new System.Drawing.Size(56, 20);
			this.nud_Timeout.TabIndex = 1;
			this.nud_Timeout.Value = new System.Decimal(new int[] {
																	  5,
																	  0,
																	  0,
																	  0});
			this.nud_Timeout.ValueChanged += new System.EventHandler(this.nud_Timeout_ValueChanged);
			// 
			// l_Wait
			// 
			this.l_Wait.Location = new Point(8, 32);
			this.l_Wait.Name = "l_Wait";
			this.l_Wait.Size = new System.Drawing.Size(136, 23);
			this.l_Wait.TabIndex = 2;
			this.l_Wait.Text = "Wait";
			this.l_Wait.TextAlign = ContentAlignment.MiddleRight;
			// 
			// l_Minutes
			// 
			this.l_Minutes.Location = new Point(272, 32);
			this.l_Minutes.Name = "l_Minutes";
			this.l_Minutes.Size = new System.Drawing.Size(152, 23);
			this.l_Minutes.TabIndex = 3;
			this.l_Minutes.Text = "Minutes";
			this.l_Minutes.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gb_PasswordControl
			// 
			this.gb_PasswordControl.Controls.Add(this.cb_EnablePassword);
			this.gb_PasswordControl.Location = new Point(72, 48);
			this.gb_PasswordControl.Name = "gb_PasswordControl";
			this.gb_PasswordControl.Size = new System.Drawing.Size(448, 88);
			this.gb_PasswordControl.TabIndex = 4;
			this.gb_PasswordControl.TabStop = false;
			this.gb_PasswordControl.Text = "Password Control";
			// 
			// gb_TimeoutControl
			// 
			this.gb_TimeoutControl.Controls.Add(this.l_Minutes);
			this.gb_TimeoutControl.Controls.Add(this.l_Wait);
			this.gb_TimeoutControl.Controls.Add(this.nud_Timeout);
			this.gb_TimeoutControl.Location = new Point(72, 176);
			this.gb_TimeoutControl.Name = "gb_TimeoutControl";
			this.gb_TimeoutControl.Size = new System.Drawing.Size(448, 88);
			this.gb_TimeoutControl.TabIndex = 5;
			this.gb_TimeoutControl.TabStop = false;
			this.gb_TimeoutControl.Text = "Timeout Control";
			// 
			// WZ_DemoAspectFormChooseWaP
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.gb_TimeoutControl);
			this.Controls.Add(this.gb_PasswordControl);
			this.Name = "WZ_DemoAspectFormChooseWaP";
			this.Size = new System.Drawing.Size(576, 312);
			((System.ComponentModel.ISupportInitialize)(this.nud_Timeout)).EndInit();
			this.gb_PasswordControl.ResumeLayout(false);
			this.gb_TimeoutControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
