using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Graphics.Wizard
{
	/// <summary>
	/// Welcome page of the wizard. It holds an aspect only between Populate and Destroy.
	/// </summary>
	class WZ_DemoAspectFormStep1 : System.Windows.Forms.UserControl
	{
		private IWZAspect iWZAspect = null;

		private System.Windows.Forms.Label l_DAW_E_Welcome;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal WZ_DemoAspectFormStep1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Aspect Specific
		/// <summary>
		/// The aspect is stored before showing, so the page is never visible without one.
		/// </summary>
		internal void Populate(IWZAspect _iWZAspect)
		{
			iWZAspect = _iWZAspect;
			Visible = true; 
			Show();
		}

		internal void Destroy()
		{
			Visible = false; 
			Hide();
			// Cleared after hiding, so a cleared page keeps no aspect. Populate must run again
			// before the page is reused.
			iWZAspect = null;
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.l_DAW_E_Welcome = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// l_DAW_E_Welcome
			// 
            this.l_DAW_E_Welcome.Location = new System.Drawing.Point(112, 144);
            this.l_DAW_E_Welcome.Name = "l_DAW_E_Welcome";
            this.l_DAW_E_Welcome.Size = new System.Drawing.Size(352, 16);
			this.l_DAW_E_Welcome.TabIndex = 0;
			this.l_DAW_E_Welcome.Text = "Welcome to PRIRETIA ScreenSaver Aspect";
            this.l_DAW_E_Welcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WZ_DemoAspectFormStep1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.l_DAW_E_Welcome);
			this.Name = "WZ_DemoAspectFormStep1";
            this.Size = new System.Drawing.Size(576, 312);
			this.ResumeLayout(false);
		}
		#endregion

	}
	/// <summary>
	/// Holds the menu text, title and description as label Text. The fields are internal so the
	/// wizard can read them.
	/// </summary>
	internal class StringHolder: System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Label l_DAW_MenuText;
		internal System.Windows.Forms.Label l_DAW_S_Welcome_Title;
		internal System.Windows.Forms.Label l_DAW_ET_WelcomeAndSetup_Description1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal StringHolder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.l_DAW_MenuText = new System.Windows.Forms.Label();
			this.l_DAW_ET_WelcomeAndSetup_Description1 = new System.Windows.Forms.Label();
			this.l_DAW_S_Welcome_Title = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// l_DAW_MenuText
			// 
			this.l_DAW_MenuText.Location = new System.Drawing.Point(24, 24);
			this.l_DAW_MenuText.Name = "l_DAW_MenuText";		// DO NOT LOCALIZE
			this.l_DAW_MenuText.Size = new System.Drawing.Size(200, 23);
			this.l_DAW_MenuText.TabIndex = 0;
			this.l_DAW_MenuText.Text = "Easy ScreenSaver Setup Task (Graphics)";
			// 
			// l_DAW_ET_WelcomeAndSetup_Description1
			// 
			this.l_DAW_ET_WelcomeAndSetup_Description1.Location = new System.Drawing.Point(32, 72);
			this.l_DAW_ET_WelcomeAndSetup_Description1.Name = "l_DAW_ET_WelcomeAndSetup_Description1";		// DO NOT LOCALIZE
			this.l_DAW_ET_WelcomeAndSetup_Description1.Size = new System.Drawing.Size(336, 24);
			this.l_DAW_ET_WelcomeAndSetup_Description1.TabIndex = 1;
			this.l_DAW_ET_WelcomeAndSetup_Description1.Text = "So long and Thanks for all the fish. (Graphics)";
			// 
			// l_DAW_S_Welcome_Title
			// 
			this.l_DAW_S_Welcome_Title.Location = new System.Drawing.Point(32, 120);
			this.l_DAW_S_Welcome_Title.Name = "l_DAW_S_Welcome_Title";		// DO NOT LOCALIZE
			this.l_DAW_S_Welcome_Title.Size = new System.Drawing.Size(200, 16);
			this.l_DAW_S_Welcome_Title.TabIndex = 2;
			this.l_DAW_S_Welcome_Title.Text = "Welcome To PRIRETIA (Graphics)";
			this.Controls.Add(this.l_DAW_S_Welcome_Title);
			this.Controls.Add(this.l_DAW_ET_WelcomeAndSetup_Description1);
			this.Controls.Add(this.l_DAW_MenuText);
			this.Name = "StringHolder";
			this.Size = new System.Drawing.Size(904, 584);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
