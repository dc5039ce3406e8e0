/*
 * Builds a Windows Forms form whose five public labels take their font, position, size, alignment
 * and text from this form's resources, so other code can read them.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	internal sealed class StringHolder : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lblWarningMessage_noPRIRETIADriver;
		public System.Windows.Forms.Label lblWarningMessage_nonPRIRETIASpecific;
		public System.Windows.Forms.Label lblWarningMessage_noWMISupported;
		public System.Windows.Forms.Label lblGraphics;
		public System.Windows.Forms.Label lblDisplaysManager;
		private System.ComponentModel.Container components = null;
		public StringHolder()
		{
            InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}	
		
		/// <summary>
		/// Resource keys follow "controlName.Property", with "$this" for the form itself. Unboxing
		/// to Point, Size or an enum throws if an entry is missing.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
			this.lblWarningMessage_noPRIRETIADriver = new System.Windows.Forms.Label();
			this.lblWarningMessage_nonPRIRETIASpecific = new System.Windows.Forms.Label();
			this.lblWarningMessage_noWMISupported = new System.Windows.Forms.Label();
			this.lblGraphics = new System.Windows.Forms.Label();
			this.lblDisplaysManager = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWarningMessage_noPRIRETIADriver
			// 
			this.lblWarningMessage_noPRIRETIADriver.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Font")));
			this.lblWarningMessage_noPRIRETIADriver.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarningMessage_noPRIRETIADriver.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Location")));
			this.lblWarningMessage_noPRIRETIADriver.Name = "lblWarningMessage_noPRIRETIADriver";
			this.lblWarningMessage_noPRIRETIADriver.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.RightToLeft")));
			this.lblWarningMessage_noPRIRETIADriver.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Size")));
			this.lblWarningMessage_noPRIRETIADriver.TabIndex = 0;
			this.lblWarningMessage_noPRIRETIADriver.Text = resources.GetString("lblWarningMessage_noPRIRETIADriver.Text");
			this.lblWarningMessage_noPRIRETIADriver.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.TextAlign")));
			// 
			// lblWarningMessage_nonPRIRETIASpecific
			// 
			this.lblWarningMessage_nonPRIRETIASpecific.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Font")));
			this.lblWarningMessage_nonPRIRETIASpecific.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarningMessage_nonPRIRETIASpecific.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Location")));
			this.lblWarningMessage_nonPRIRETIASpecific.Name = "lblWarningMessage_nonPRIRETIASpecific";
			this.lblWarningMessage_nonPRIRETIASpecific.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.RightToLeft")));
			this.lblWarningMessage_nonPRIRETIASpecific.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Size")));
			this.lblWarningMessage_nonPRIRETIASpecific.TabIndex = 1;
			this.lblWarningMessage_nonPRIRETIASpecific.Text = resources.GetString("lblWarningMessage_nonPRIRETIASpecific.Text");
			this.lblWarningMessage_nonPRIRETIASpecific.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.TextAlign")));
			// 
			// lblWarningMessage_noWMISupported
			// 
			this.lblWarningMessage_noWMISupported.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_noWMISupported.Font")));
			this.lblWarningMessage_noWMISupported.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarningMessage_noWMISupported.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_noWMISupported.Location")));
			this.lblWarningMessage_noWMISupported.Name = "lblWarningMessage_noWMISupported";
			this.lblWarningMessage_noWMISupported.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_noWMISupported.RightToLeft")));
			this.lblWarningMessage_noWMISupported.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_noWMISupported.Size")));
			this.lblWarningMessage_noWMISupported.TabIndex = 2;
			this.lblWarningMessage_noWMISupported.Text = resources.GetString("lblWarningMessage_noWMISupported.Text");
			this.lblWarningMessage_noWMISupported.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noWMISupported.TextAlign")));
			// 
			// lblGraphics
			// 
			this.lblGraphics.Font = ((System.Drawing.Font)(resources.GetObject("lblGraphics.Font")));
			this.lblGraphics.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblGraphics.Location = ((System.Drawing.Point)(resources.GetObject("lblGraphics.Location")));
			this.lblGraphics.Name = "lblGraphics";
			this.lblGraphics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGraphics.RightToLeft")));
			this.lblGraphics.Size = ((System.Drawing.Size)(resources.GetObject("lblGraphics.Size")));
			this.lblGraphics.TabIndex = 3;
			this.lblGraphics.Text = resources.GetString("lblGraphics.Text");
			this.lblGraphics.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGraphics.TextAlign")));
			// 
			// lblDisplaysManager
			// 
			this.lblDisplaysManager.Font = ((System.Drawing.Font)(resources.GetObject("lblDisplaysManager.Font")));
			this.lblDisplaysManager.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDisplaysManager.Location = ((System.Drawing.Point)(resources.GetObject("lblDisplaysManager.Location")));
			this.lblDisplaysManager.Name = "lblDisplaysManager";
			this.lblDisplaysManager.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDisplaysManager.RightToLeft")));
			this.lblDisplaysManager.Size = ((System.Drawing.Size)(resources.GetObject("lblDisplaysManager.Size")));
			this.lblDisplaysManager.TabIndex = 4;
			this.lblDisplaysManager.Text = resources.GetString("lblDisplaysManager.Text");
			this.lblDisplaysManager.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDisplaysManager.TextAlign")));
			// 
			// StringHolder
			// 
			this.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.lblDisplaysManager);
			this.Controls.Add(this.lblGraphics);
			this.Controls.Add(this.lblWarningMessage_noWMISupported);
			this.Controls.Add(this.lblWarningMessage_nonPRIRETIASpecific);
			this.Controls.Add(this.lblWarningMessage_noPRIRETIADriver);
			this.Enabled = true;
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "StringHolder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
}
	}
}
