/*
 * A modal Yes/No dialog: each button sets DialogResult and closes the form, and the checkbox
 * stores its state as the "HideSwitchMsgBox" setting under the Dashboard path. The constructor
 * builds the controls, applies the shared resources, sets the branding icon, swaps in the CCCPro
 * texts for that product and prepares the question image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
namespace VELVIVEX.CLI.Component.Dashboard
{
	/// <summary>
	/// Yes/No notification dialog with an option to hide it in future.
	/// </summary>
	internal sealed class SwitchMsgBox : Form
	{
        private static readonly String BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly String BRANDING_ICON_PACKAGE = "Core-Static";

		private Label lbl;
		private CheckBox cbHide;
		private Label label1;
		private Button btnYes;
		private Button btnNo;
		private PictureBox pbQ;
		private System.ComponentModel.Container components;

		private void btnYes_Click(object sender, EventArgs e) 
		{
			// Setting DialogResult before Close is what hands Yes back to the caller of
			// ShowDialog.
			DialogResult = DialogResult.Yes;
            Close();
		}

		private void btnNo_Click(object sender, EventArgs e) 
		{
			DialogResult = DialogResult.No;
            Close();
		}

		private void cbHide_Click(object sender, EventArgs e) 
		{
			String[] mp = {"Dashboard"};
			// Written on every click, so unchecking stores false again instead of keeping an
			// earlier true.
			VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(mp,"HideSwitchMsgBox",cbHide.Checked);
		}

        internal SwitchMsgBox(IDBForm idbForm)
		{
			InitializeComponent();
            // This runs after InitializeComponent, so its values replace the designer resources,
            // and the CCCPro texts set below replace both.
            ResourceManager.ApplyResources(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

			// Only the CCCPRO product replaces the message and title; other products keep the
			// texts applied from resources.
			if(Generations.ProductType==AppProductType.CCCPro)
			{
				lbl.Text	=new StringHolder().lblSwitchMsg_CCCPro.Text;
				this.Text	=new StringHolder().lblNotificationDlgTitle_CCCPro.Text;
			}

			// The colour change applies only when the image is a Bitmap. It alters that bitmap in
			// place, so yellow pixels turn transparent before any reskin.
			Bitmap bmp = pbQ.Image as Bitmap;
			if (bmp != null)
			{
				bmp.MakeTransparent(Color.Yellow);
			}
		    
            // The form is optional; without it the icon keeps its resource look.
            if (idbForm != null) idbForm.ReSkinPictureBox(pbQ);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchMsgBox));
            this.cbHide = new System.Windows.Forms.CheckBox();
            this.lbl = new System.Windows.Forms.Label();
            this.pbQ = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbQ)).BeginInit();
            this.SuspendLayout();
            // 
            // cbHide
            // 
            resources.ApplyResources(this.cbHide, "cbHide");
            this.cbHide.Name = "cbHide";
            this.cbHide.Click += new System.EventHandler(this.cbHide_Click);
            // 
            // lbl
            // 
            this.lbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.Name = "lbl";
            // 
            // pbQ
            // 
            resources.ApplyResources(this.pbQ, "pbQ");
            this.pbQ.Name = "pbQ";
            this.pbQ.TabStop = false;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // SwitchMsgBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbQ);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.cbHide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwitchMsgBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbQ)).EndInit();
            this.ResumeLayout(false);

		}
		#region Dispose
		/// <summary>
		/// When disposing, the components container is released if it exists, and then the base
		/// form disposes its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
