using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG;
using VELVIVEX.ResourceManagement.Foundation.Private;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
	/// <summary>
	/// Summary for DisplaysColour2WarningDlg.
	/// </summary>
	internal sealed class DisplaysColour2WarningDlg : Form
	{
		//Branding Icon Setup
		static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
		static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

		private System.Windows.Forms.PictureBox  pbWarning;
		private System.Windows.Forms.Label lbWarningMessage;
		private System.Windows.Forms.CheckBox cbNoWarning;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates the warning dialog, with the "don't warn again" box set from hideWarning_
		/// </summary>
		public DisplaysColour2WarningDlg( bool hideWarning_ )
		{	
			// The field is set before InitializeComponent so it already holds the caller's value
			// if the checkbox handler fires during setup.
			bHideWarning = hideWarning_;

			InitializeComponent();
			ResourceManager.ApplyResources( this );

			Icon = VELVIVEX.LOG.Foundation.Brandings.GetIcon( BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME );

			((System.Drawing.Bitmap)(this.pbWarning.Image)).MakeTransparent(System.Drawing.Color.Red);

			// Setting Checked raises CheckedChanged, which copies the same value back into
			// bHideWarning.
			this.cbNoWarning.Checked = hideWarning_;            
		}


		/// <summary>
		/// Variable to command SestModes to produce the warning dialogue or not in future
		/// </summary>
		public bool bHideWarning;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool IsDisposing_ )
		{
			if( IsDisposing_ )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( IsDisposing_ );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Event Handler for the Dialog buttons
		/// </summary>
		private void Buttons_Click(object sender, System.EventArgs e)
		{
			try
			{
				Button b = sender as Button;

				// Yes and No share this handler and are told apart by control Name, so renaming
				// btnYes would make Yes return Cancel.
				if( "btnYes" == b.Name )
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					DialogResult = DialogResult.Cancel;
				}

				// Close after setting DialogResult lets ShowDialog return the chosen result.
				Close();

			}
			catch( Exception ex_ )
			{
				LogMessages.Exception( ex_ );

			}
		}

		private void cbNoWarning_CheckedChanged(object sender, System.EventArgs e)
		{
			// The caller reads bHideWarning after the dialog closes, so it reflects the last box
			// state whether Yes or No was pressed.
			this.bHideWarning = this.cbNoWarning.Checked;
		}
							
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplaysColour2WarningDlg));
			//
			// Create all components used by the Dialog
			//
			this.lbWarningMessage = new System.Windows.Forms.Label();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.cbNoWarning = new System.Windows.Forms.CheckBox();
			this.pbWarning = new System.Windows.Forms.PictureBox();
			//
			// Initialise the components
			//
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
			this.AutoScaleMode = AutoScaleMode.Dpi;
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
	}
}
