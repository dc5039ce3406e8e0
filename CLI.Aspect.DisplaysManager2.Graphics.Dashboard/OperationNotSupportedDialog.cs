/*
 * A fixed-size warning dialog whose title, message and button captions are supplied by the caller.
 * Help also opens a help topic for the current UI culture.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.PCKGHLP.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public partial class OperationNotSupportedDialog : Form
    {
        /*****   VARIABLES   *****/

        //icon
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        //help file name
        private const string HELP_FILE_NAME = "cot1281982516045";

        /*****   METHODS   *****/

        public OperationNotSupportedDialog(string titleText,
                                            string noteText,
                                            string btnOKText,
                                            string btnHelpText)
        {
            // InitializeComponent must run first, since the lines after it assign to the controls
            // it creates.
            InitializeComponent();

            this.Text = titleText;
            this.lblNote.Text = noteText;
            this.btnOK.Text = btnOKText;
            this.btnHelp.Text = btnHelpText;
            // The dialog stays above other windows.
            this.TopMost = true;

            ResourceManager.ApplyResources(this);
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            //Make the red pixels of the picture transparent
            ((Bitmap)this.pbWarning.Image).MakeTransparent(Color.Red);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // OK and Help both report DialogResult.OK, so callers cannot tell which button closed
            // the dialog.
            this.DialogResult = DialogResult.OK;
            this.Close();

            // Help is requested after the result is set and Close is called, passing the calling
            // thread's UI culture name, such as "en-US".
            string currentCulture = Thread.CurrentThread.CurrentUICulture.ToString();
            PckgWorker.ShowHelp(HELP_FILE_NAME, currentCulture, true, this.Parent);
        }
    }
}
