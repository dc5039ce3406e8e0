/*
 * Shows a modal warning dialog with a message, Yes and No buttons and a "don't warn again"
 * checkbox, all laid out and worded from the form's resource file. The caller passes the current
 * hide setting to the constructor, shows the dialog, then reads DialogResult and the public
 * bHideWarning field. The field follows the checkbox, so it holds the user's final choice
 * whichever button closed the dialog. The window icon is taken from a branding file if one exists,
 * else from the resources. Exceptions in the handlers and icon loading go to Services.Exception
 * instead of propagating.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using VELVIVEX.CLI.Aspect.DisplaysColour;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for DisplaysColorWarningDlg.
	/// </summary>
	public class DisplaysColourWarningDlg : System.Windows.Forms.Form
    {
        const string BRANDING_ICON_FILE_NAME = "branding.ico";
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Label lbWarningMessage;
        private System.Windows.Forms.CheckBox cbNoWarning;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Public so the caller can read the user's choice after the dialog closes;
        /// cbNoWarning_CheckedChanged keeps it equal to the checkbox state.
        /// </summary>
        public bool bHideWarning = false;
        public DisplaysColourWarningDlg(bool bHideWarning)
        {
            this.bHideWarning = bHideWarning;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ((System.Drawing.Bitmap)this.pbWarning.Image).MakeTransparent(System.Drawing.Color.Red);
            // Runs after InitializeComponent has wired CheckedChanged, so a change here writes the
            // same value back into bHideWarning; when the value is false the checkbox is unchanged
            // and no event fires.
            cbNoWarning.Checked = bHideWarning;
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
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DisplaysColourWarningDlg));
            this.lbWarningMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.cbNoWarning = new System.Windows.Forms.CheckBox();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbWarningMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbWarningMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbWarningMessage.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage.Location")));
            this.lbWarningMessage.Name = "lbWarningMessage";
            this.lbWarningMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage.RightToLeft")));
            this.lbWarningMessage.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage.Size")));
            this.lbWarningMessage.TabIndex = 0;
            this.lbWarningMessage.Text = resources.GetString("lbWarningMessage.Text");
            this.lbWarningMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage.TextAlign")));
            // 
            // btnYes
            // 
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnYes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnYes.Location = ((System.Drawing.Point)(resources.GetObject("btnYes.Location")));
            this.btnYes.Name = "btnYes";
            this.btnYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnYes.RightToLeft")));
            this.btnYes.Size = ((System.Drawing.Size)(resources.GetObject("btnYes.Size")));
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = resources.GetString("btnYes.Text");
            this.btnYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnYes.TextAlign")));
            this.btnYes.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // btnNo
            // 
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNo.Location = ((System.Drawing.Point)(resources.GetObject("btnNo.Location")));
            this.btnNo.Name = "btnNo";
            this.btnNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnNo.RightToLeft")));
            this.btnNo.Size = ((System.Drawing.Size)(resources.GetObject("btnNo.Size")));
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = resources.GetString("btnNo.Text");
            this.btnNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnNo.TextAlign")));
            this.btnNo.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // cbNoWarning
            // 
            this.cbNoWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbNoWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbNoWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbNoWarning.Location = ((System.Drawing.Point)(resources.GetObject("cbNoWarning.Location")));
            this.cbNoWarning.Name = "cbNoWarning";
            this.cbNoWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbNoWarning.RightToLeft")));
            this.cbNoWarning.Size = ((System.Drawing.Size)(resources.GetObject("cbNoWarning.Size")));
            this.cbNoWarning.TabIndex = 0;
            this.cbNoWarning.Text = resources.GetString("cbNoWarning.Text");
            this.cbNoWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbNoWarning.TextAlign")));
            this.cbNoWarning.CheckedChanged += new System.EventHandler(this.cbNoWarning_CheckedChanged);
            // 
            // pbWarning
            // 
            this.pbWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbWarning.Location = ((System.Drawing.Point)(resources.GetObject("pbWarning.Location")));
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbWarning.RightToLeft")));
            this.pbWarning.Size = ((System.Drawing.Size)(resources.GetObject("pbWarning.Size")));
            this.pbWarning.TabIndex = 3;
            this.pbWarning.TabStop = false;
            this.pbWarning.Text = resources.GetString("pbWarning.Text");
            // 
            // DisplaysColourWarningDlg
            // 
            this.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.cbNoWarning);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.Enabled = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = GetBrandingIcon(resources);
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "DisplaysColourWarningDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = resources.GetString("$this.Text");
            this.TopMost = true;
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Shared Click handler for both buttons: btnYes gives DialogResult.OK and any other sender
        /// gives Cancel, then the form is closed.
        /// </summary>
        private void Buttons_Click(object sender, System.EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                // Matches the Name string assigned in InitializeComponent, so renaming btnYes
                // there would send its clicks to the Cancel branch.
                if (btn.Name == "btnYes")
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch(Exception exp)
            {
                Services.Exception(exp);
            }
        }

        private void cbNoWarning_CheckedChanged(object sender, System.EventArgs e)
        {
            // Tracks every toggle, not just the state when Yes is pressed, so a No click still
            // reports the checkbox value.
            bHideWarning = cbNoWarning.Checked;
        }
        /// <summary>
        /// Returns the branding icon if present, else the "$this.Icon" resource, else null.
        /// </summary>
        private System.Drawing.Icon GetBrandingIcon(ResourceManager resources)
        {
             System.Drawing.Icon icon = null;
            try
            {
                // Built from the process's current working directory, so which icon is used
                // depends on the directory the program was started in.
                string strPath = System.Environment.CurrentDirectory + "\\" + BRANDING_ICON_FILE_NAME;
                if (File.Exists(strPath))
                {
                    // Use Branding icon if exist.
                    icon = new System.Drawing.Icon(strPath);
                }
                else if (resources != null)
                {
                    // use the default icon resource included with this assembly resource.
                    icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                }
            }
            catch (Exception e)
            {
                // If the branding file exists but cannot be loaded, the resource fallback is not
                // tried and null is returned.
                Services.Exception(e);
            }

            return icon;
        }
    }
}
