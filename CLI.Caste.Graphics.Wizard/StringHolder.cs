/*
 * Defines a Windows Forms form that exists to hold five labels whose text, layout and appearance
 * all come from the form's localized resources. The constructor runs InitializeComponent, which
 * looks up each property by "controlName.Property" key through a ResourceManager bound to this
 * type.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Wizard
{
	internal sealed class StringHolder : System.Windows.Forms.Form
	{
        /// <summary>
        /// The labels are public so other code can read their resource-loaded Text; they are
        /// assigned only in InitializeComponent.
        /// </summary>
        public System.Windows.Forms.Label lblWarningMessage_noPRIRETIADriver;
        public System.Windows.Forms.Label lblWarningMessage_nonPRIRETIASpecific;
        public System.Windows.Forms.Label lblWarningMessage_noWMISupported;
        public System.Windows.Forms.Label lblGraphics;
        public System.Windows.Forms.Label lblDisplaysManager;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

		public StringHolder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// The null check matters because InitializeComponent never assigns components;
        /// base.Dispose releases the labels held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.lblWarningMessage_noPRIRETIADriver.AccessibleDescription = resources.GetString("lblWarningMessage_noPRIRETIADriver.AccessibleDescription");
            this.lblWarningMessage_noPRIRETIADriver.AccessibleName = resources.GetString("lblWarningMessage_noPRIRETIADriver.AccessibleName");
            this.lblWarningMessage_noPRIRETIADriver.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Anchor")));
            this.lblWarningMessage_noPRIRETIADriver.AutoSize = ((bool)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.AutoSize")));
            this.lblWarningMessage_noPRIRETIADriver.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Dock")));
            this.lblWarningMessage_noPRIRETIADriver.Enabled = ((bool)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Enabled")));
            this.lblWarningMessage_noPRIRETIADriver.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Font")));
            this.lblWarningMessage_noPRIRETIADriver.Image = ((System.Drawing.Image)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Image")));
            this.lblWarningMessage_noPRIRETIADriver.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.ImageAlign")));
            this.lblWarningMessage_noPRIRETIADriver.ImageIndex = ((int)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.ImageIndex")));
            this.lblWarningMessage_noPRIRETIADriver.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.ImeMode")));
            this.lblWarningMessage_noPRIRETIADriver.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Location")));
            this.lblWarningMessage_noPRIRETIADriver.Name = "lblWarningMessage_noPRIRETIADriver";
            this.lblWarningMessage_noPRIRETIADriver.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.RightToLeft")));
            this.lblWarningMessage_noPRIRETIADriver.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Size")));
            this.lblWarningMessage_noPRIRETIADriver.TabIndex = ((int)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.TabIndex")));
            this.lblWarningMessage_noPRIRETIADriver.Text = resources.GetString("lblWarningMessage_noPRIRETIADriver.Text");
            this.lblWarningMessage_noPRIRETIADriver.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.TextAlign")));
            this.lblWarningMessage_noPRIRETIADriver.Visible = ((bool)(resources.GetObject("lblWarningMessage_noPRIRETIADriver.Visible")));
            // 
            // lblWarningMessage_nonPRIRETIASpecific
            // 
            this.lblWarningMessage_nonPRIRETIASpecific.AccessibleDescription = resources.GetString("lblWarningMessage_nonPRIRETIASpecific.AccessibleDescription");
            this.lblWarningMessage_nonPRIRETIASpecific.AccessibleName = resources.GetString("lblWarningMessage_nonPRIRETIASpecific.AccessibleName");
            this.lblWarningMessage_nonPRIRETIASpecific.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Anchor")));
            this.lblWarningMessage_nonPRIRETIASpecific.AutoSize = ((bool)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.AutoSize")));
            this.lblWarningMessage_nonPRIRETIASpecific.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Dock")));
            this.lblWarningMessage_nonPRIRETIASpecific.Enabled = ((bool)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Enabled")));
            this.lblWarningMessage_nonPRIRETIASpecific.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Font")));
            this.lblWarningMessage_nonPRIRETIASpecific.Image = ((System.Drawing.Image)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Image")));
            this.lblWarningMessage_nonPRIRETIASpecific.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.ImageAlign")));
            this.lblWarningMessage_nonPRIRETIASpecific.ImageIndex = ((int)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.ImageIndex")));
            this.lblWarningMessage_nonPRIRETIASpecific.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.ImeMode")));
            this.lblWarningMessage_nonPRIRETIASpecific.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Location")));
            this.lblWarningMessage_nonPRIRETIASpecific.Name = "lblWarningMessage_nonPRIRETIASpecific";
            this.lblWarningMessage_nonPRIRETIASpecific.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.RightToLeft")));
            this.lblWarningMessage_nonPRIRETIASpecific.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Size")));
            this.lblWarningMessage_nonPRIRETIASpecific.TabIndex = ((int)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.TabIndex")));
            this.lblWarningMessage_nonPRIRETIASpecific.Text = resources.GetString("lblWarningMessage_nonPRIRETIASpecific.Text");
            this.lblWarningMessage_nonPRIRETIASpecific.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.TextAlign")));
            this.lblWarningMessage_nonPRIRETIASpecific.Visible = ((bool)(resources.GetObject("lblWarningMessage_nonPRIRETIASpecific.Visible")));
            // 
            // lblWarningMessage_noWMISupported
            // 
            this.lblWarningMessage_noWMISupported.AccessibleDescription = resources.GetString("lblWarningMessage_noWMISupported.AccessibleDescription");
            this.lblWarningMessage_noWMISupported.AccessibleName = resources.GetString("lblWarningMessage_noWMISupported.AccessibleName");
            this.lblWarningMessage_noWMISupported.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWarningMessage_noWMISupported.Anchor")));
            this.lblWarningMessage_noWMISupported.AutoSize = ((bool)(resources.GetObject("lblWarningMessage_noWMISupported.AutoSize")));
            this.lblWarningMessage_noWMISupported.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWarningMessage_noWMISupported.Dock")));
            this.lblWarningMessage_noWMISupported.Enabled = ((bool)(resources.GetObject("lblWarningMessage_noWMISupported.Enabled")));
            this.lblWarningMessage_noWMISupported.Font = ((System.Drawing.Font)(resources.GetObject("lblWarningMessage_noWMISupported.Font")));
            this.lblWarningMessage_noWMISupported.Image = ((System.Drawing.Image)(resources.GetObject("lblWarningMessage_noWMISupported.Image")));
            this.lblWarningMessage_noWMISupported.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noWMISupported.ImageAlign")));
            this.lblWarningMessage_noWMISupported.ImageIndex = ((int)(resources.GetObject("lblWarningMessage_noWMISupported.ImageIndex")));
            this.lblWarningMessage_noWMISupported.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWarningMessage_noWMISupported.ImeMode")));
            this.lblWarningMessage_noWMISupported.Location = ((System.Drawing.Point)(resources.GetObject("lblWarningMessage_noWMISupported.Location")));
            this.lblWarningMessage_noWMISupported.Name = "lblWarningMessage_noWMISupported";
            this.lblWarningMessage_noWMISupported.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarningMessage_noWMISupported.RightToLeft")));
            this.lblWarningMessage_noWMISupported.Size = ((System.Drawing.Size)(resources.GetObject("lblWarningMessage_noWMISupported.Size")));
            this.lblWarningMessage_noWMISupported.TabIndex = ((int)(resources.GetObject("lblWarningMessage_noWMISupported.TabIndex")));
            this.lblWarningMessage_noWMISupported.Text = resources.GetString("lblWarningMessage_noWMISupported.Text");
            this.lblWarningMessage_noWMISupported.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarningMessage_noWMISupported.TextAlign")));
            this.lblWarningMessage_noWMISupported.Visible = ((bool)(resources.GetObject("lblWarningMessage_noWMISupported.Visible")));
            // 
            // lblGraphics
            // 
            this.lblGraphics.AccessibleDescription = resources.GetString("lblGraphics.AccessibleDescription");
            this.lblGraphics.AccessibleName = resources.GetString("lblGraphics.AccessibleName");
            this.lblGraphics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGraphics.Anchor")));
            this.lblGraphics.AutoSize = ((bool)(resources.GetObject("lblGraphics.AutoSize")));
            this.lblGraphics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGraphics.Dock")));
            this.lblGraphics.Enabled = ((bool)(resources.GetObject("lblGraphics.Enabled")));
            this.lblGraphics.Font = ((System.Drawing.Font)(resources.GetObject("lblGraphics.Font")));
            this.lblGraphics.Image = ((System.Drawing.Image)(resources.GetObject("lblGraphics.Image")));
            this.lblGraphics.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGraphics.ImageAlign")));
            this.lblGraphics.ImageIndex = ((int)(resources.GetObject("lblGraphics.ImageIndex")));
            this.lblGraphics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGraphics.ImeMode")));
            this.lblGraphics.Location = ((System.Drawing.Point)(resources.GetObject("lblGraphics.Location")));
            this.lblGraphics.Name = "lblGraphics";
            this.lblGraphics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGraphics.RightToLeft")));
            this.lblGraphics.Size = ((System.Drawing.Size)(resources.GetObject("lblGraphics.Size")));
            this.lblGraphics.TabIndex = ((int)(resources.GetObject("lblGraphics.TabIndex")));
            this.lblGraphics.Text = resources.GetString("lblGraphics.Text");
            this.lblGraphics.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGraphics.TextAlign")));
            this.lblGraphics.Visible = ((bool)(resources.GetObject("lblGraphics.Visible")));
            // 
            // lblDisplaysManager
            // 
            this.lblDisplaysManager.AccessibleDescription = resources.GetString("lblDisplaysManager.AccessibleDescription");
            this.lblDisplaysManager.AccessibleName = resources.GetString("lblDisplaysManager.AccessibleName");
            this.lblDisplaysManager.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDisplaysManager.Anchor")));
            this.lblDisplaysManager.AutoSize = ((bool)(resources.GetObject("lblDisplaysManager.AutoSize")));
            this.lblDisplaysManager.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDisplaysManager.Dock")));
            this.lblDisplaysManager.Enabled = ((bool)(resources.GetObject("lblDisplaysManager.Enabled")));
            this.lblDisplaysManager.Font = ((System.Drawing.Font)(resources.GetObject("lblDisplaysManager.Font")));
            this.lblDisplaysManager.Image = ((System.Drawing.Image)(resources.GetObject("lblDisplaysManager.Image")));
            this.lblDisplaysManager.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDisplaysManager.ImageAlign")));
            this.lblDisplaysManager.ImageIndex = ((int)(resources.GetObject("lblDisplaysManager.ImageIndex")));
            this.lblDisplaysManager.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDisplaysManager.ImeMode")));
            this.lblDisplaysManager.Location = ((System.Drawing.Point)(resources.GetObject("lblDisplaysManager.Location")));
            this.lblDisplaysManager.Name = "lblDisplaysManager";
            this.lblDisplaysManager.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDisplaysManager.RightToLeft")));
            this.lblDisplaysManager.Size = ((System.Drawing.Size)(resources.GetObject("lblDisplaysManager.Size")));
            this.lblDisplaysManager.TabIndex = ((int)(resources.GetObject("lblDisplaysManager.TabIndex")));
            this.lblDisplaysManager.Text = resources.GetString("lblDisplaysManager.Text");
            this.lblDisplaysManager.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDisplaysManager.TextAlign")));
            this.lblDisplaysManager.Visible = ((bool)(resources.GetObject("lblDisplaysManager.Visible")));
            // 
            // StringHolder
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.lblDisplaysManager);
            this.Controls.Add(this.lblGraphics);
            this.Controls.Add(this.lblWarningMessage_noWMISupported);
            this.Controls.Add(this.lblWarningMessage_nonPRIRETIASpecific);
            this.Controls.Add(this.lblWarningMessage_noPRIRETIADriver);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "StringHolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
        #endregion
	}
}
