/*
 * Shows a fixed-size Windows Forms dialog that asks whether to reboot and reports the answer
 * through DialogResult. The constructor builds the controls from the form's localized resources,
 * sets the branding icon, then makes the warning bitmap's red pixels transparent. If that last
 * step fails, the error is logged but the dialog is still usable. Yes and No each set a result and
 * close the form, so the caller reads DialogResult once the form has closed.
 */
namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Dashboard
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.CLI.Foundation;

	/// <summary>
	/// Summary description for UMAFrameBufferRebootDlg.
	/// </summary>
	public class UMAFrameBufferRebootDlg : Form
	{
        private const string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

		#region UMAFrameBufferRebootDlg Members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button	btnYes;
		private System.Windows.Forms.Button	btnNo;
		private System.Windows.Forms.PictureBox	picbxWarning;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label	labRebootMsg;
		private System.Windows.Forms.Label	labRebootQuestion;

        public UMAFrameBufferRebootDlg( ResServerHandle resHandle_ )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent, so the branding icon replaces any icon applied from
            // the "$this" resources.
            this.Icon = Brandings.GetIcon( BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME );

            // Load Resources.
            if( !LoadResources() )
            {
                LogMessages.LogError( "UMA Frame Buffer reboot dialog box cannot initialize!" );
            }
		}

		#region UI Initialization

		private bool LoadResources()
		{
			// is eveything loaded ?
            bool bLoaded = false;
            try
            {
                // Make the warning icon transparent.
                ((Bitmap)this.picbxWarning.Image).MakeTransparent(Color.Red);
                bLoaded = true;
            }
			catch ( Exception ex )
			{
				LogMessages.Exception( ex );
			}
			return bLoaded;
		}

		#region Event Handlers
        private void btnYes_Click(object sender_, System.EventArgs e_)
        {
            try
            {
                // Close the dialog box.
                this.DialogResult = DialogResult.OK;
                Close();
            }
			catch ( Exception ex )
			{
				LogMessages.Exception( ex );
			}
        }

        private void btnNo_Click(object sender_, System.EventArgs e_)
        {
            try
            {
                // Close the dialog box.
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
			catch ( Exception ex )
			{
				LogMessages.Exception( ex );
			}
        }

        #endregion Event Handlers

        /// <summary>
        /// Gives outside code the warning picture box so it can change the image after
        /// construction.
        /// </summary>
        public PictureBox GetpicbxWarning()
        {
            return this.picbxWarning;
        }
		#endregion UI Initialization

		#endregion UMAFrameBufferRebootDlg Members

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing_ )
		{
			// Managed components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing_ )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing_ );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UMAFrameBufferRebootDlg));
            this.picbxWarning = new System.Windows.Forms.PictureBox();
            this.labRebootMsg = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.labRebootQuestion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picbxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // picbxWarning
            // 
            resources.ApplyResources(this.picbxWarning, "picbxWarning");
            this.picbxWarning.Name = "picbxWarning";
            this.picbxWarning.TabStop = false;
            // 
            // labRebootMsg
            // 
            this.labRebootMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labRebootMsg, "labRebootMsg");
            this.labRebootMsg.Name = "labRebootMsg";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // labRebootQuestion
            // 
            this.labRebootQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labRebootQuestion, "labRebootQuestion");
            this.labRebootQuestion.Name = "labRebootQuestion";
            // 
            // UMAFrameBufferRebootDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labRebootQuestion);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.labRebootMsg);
            this.Controls.Add(this.picbxWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UMAFrameBufferRebootDlg";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picbxWarning)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
