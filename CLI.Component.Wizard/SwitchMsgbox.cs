/*
 * A fixed-size dialog asks a yes/no question and returns the choice through DialogResult. When a
 * button is clicked, the dialog records the answer and closes. Clicking the hide checkbox writes
 * its state at once as a dismissable setting, separate from the answer. At construction the dialog
 * loads resources and sets a branding icon. Under the CCC product type it takes its message and
 * caption from a StringHolder. It then makes yellow transparent in the question image and lets the
 * owning wizard form reskin that image.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;



namespace VELVIVEX.CLI.Component.Wizard
{
    internal sealed class SwitchMsgBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// These two values are passed together to Brandings.GetIcon to pick the window icon.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.CheckBox cbHide;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.PictureBox pbQ;

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            // DialogResult is set before Close, so a caller using ShowDialog gets Yes rather than
            // the default.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// This fires on every click, so unchecking writes false again. The value is stored under
        /// the "Wizard" path, whichever answer is chosen.
        /// </summary>
        private void cbHide_Click(object sender, System.EventArgs e)
        {
            String[] p = { "Wizard" };
            Settings.WriteDismissable(p, "HideSwitchMsgBox", cbHide.Checked);            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// iWZForm may be null, and then the question image keeps its resource look.
        /// </summary>
        internal SwitchMsgBox(IWZForm iWZForm)
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // The as cast gives null when the image is missing or is not a Bitmap, and the later
            // null check skips the transparency step.
            Bitmap pbQbitmap = this.pbQ.Image as Bitmap;

            // if in CCC Pro
            if (Generations.ProductType == AppProductType.CCC)
            {
                // A whole control is created here only to read its two label texts.
                StringHolder sHolder = new StringHolder();

                lbl.Text = sHolder.lblSwitchCCCPro.Text;
                this.Text = sHolder.lblNotificationDlgTitle_CCCPro.Text;
            }

            // MakeTransparent changes the bitmap in place, and this happens before any reskin.
            if (pbQbitmap != null)
            {
                // Make the yellow color as transparent color
                pbQbitmap.MakeTransparent(Color.Yellow);
            }

            // Check whether to re-skin the picturebox images
            if (iWZForm != null)
            {
                iWZForm.ReSkinPictureBox(this.pbQ);
            }

            
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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

        #endregion
    }
}
