/*
 * Shows a question dialog with a note, an optional warning or question picture and up to three
 * answer buttons. The constructor checks the requested buttons and icon, builds the designer
 * controls and applies the branding icon. It then either shows a picture or widens the note, and
 * relabels the three designer buttons and sets their dialog results for the chosen set. The
 * requested center point is stored for the Load handler, which places the form once its final size
 * is known.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Dialog box enabling the user to make binary choice questions.
    /// Buttons included are limited to YesNo, OKCancel and YesNoCancel, 
    /// icons accepted are None, Exclamation or Question.
    /// </summary>
    public partial class AskDialog : Form
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="noteText">The note displayed in the body of the dialog box.</param>
        /// <param name="titleText">The dialog box title.</param>
        /// <param name="btns">The buttons shown in the dialog box.</param>
        /// <param name="icon">The icon shown in the dialog box.</param>
        /// <param name="center">The point around which the dialog centers itself.</param>
        public AskDialog(String noteText, String titleText, MessageBoxButtons btns, 
                         MessageBoxIcon icon, Point center)
        {
            // Anything other than the three button sets the switch below handles goes to the error
            // reporter, before any control is built.
            if ((MessageBoxButtons.YesNo != btns) && (MessageBoxButtons.YesNoCancel != btns) && 
                (MessageBoxButtons.OKCancel != btns))
            {
                LogMessages.ReportErrorAndThrowException("This class only handles YesNo, YesNoCancel and OKCancel buttons.");
            }
            if ((MessageBoxIcon.None != icon) && (MessageBoxIcon.Exclamation != icon) &&
                (MessageBoxIcon.Exclamation != icon) && (MessageBoxIcon.Question != icon))
            {
                LogMessages.ReportErrorAndThrowException("This class only handles None, Exclamation, Warning and Question icons.");
            }

            // InitializeComponent creates every control the following lines touch, so it must run
            // first.
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // lblOK is never shown; it only carries the OK caption, which is read below.
            lblOK.Visible = false;
            this.Text = titleText;
            lblNote.Text = noteText;

            // First handle the icons.
            int tempInt;
            switch (icon)
            {
                case MessageBoxIcon.None:
                    // With no picture, the note's left edge moves to where the picture would sit
                    // and its width grows by the same amount, so its right edge stays put. For
                    // example, Left 60, width 300 and picture Left 12 give Left 12 and width 348.
                    tempInt = lblNote.Width + (lblNote.Left - pbQuestion.Left);
                    lblNote.Left = pbQuestion.Left;
                    lblNote.Width = tempInt;
                    break;

                case MessageBoxIcon.Exclamation:
                    pbWarning.Visible = true;
                    ((Bitmap)pbWarning.Image).MakeTransparent(Color.Red);
                    break;

                case MessageBoxIcon.Question:
                    pbQuestion.Visible = true;
                    ((Bitmap)pbQuestion.Image).MakeTransparent(Color.Red);
                    break;
            }

            // Now the buttons.
            String sYes = btn2.Text;
            String sNo = btn1.Text;
            String sCancel = btn0.Text;
            String sOK = lblOK.Text;

            switch (btns)
            {
                // Only the two lower buttons are shown, so btn1 answers Yes and btn0 answers No.
                case MessageBoxButtons.YesNo:
                    btn2.Visible = false;
                    btn1.Text = sYes;
                    btn1.DialogResult = DialogResult.Yes;
                    btn0.Text = sNo;
                    btn0.DialogResult = DialogResult.No;
                    AcceptButton = btn1;
                    CancelButton = btn0;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    btn2.DialogResult = DialogResult.Yes;
                    btn1.DialogResult = DialogResult.No;
                    btn0.DialogResult = DialogResult.Cancel;
                    AcceptButton = btn2;
                    CancelButton = btn0;
                    break;

                case MessageBoxButtons.OKCancel:
                    btn2.Visible = false;
                    btn1.Text = sOK;
                    btn1.DialogResult = DialogResult.OK;
                    btn0.Text = sCancel;
                    btn0.DialogResult = DialogResult.Cancel;
                    AcceptButton = btn1;
                    CancelButton = btn0;
                    break;
            }

            Center_ = center;
            // Manual start position keeps the framework from overriding the Location set in Load.
            StartPosition = FormStartPosition.Manual;
        }

        private void AskDialog_Load(object sender, EventArgs e)
        {
            // Center (500,400) and a size of 300x200 give Left 350 and Top 300.
            int newLeft = Center_.X - (Width / 2);
            int newTop = Center_.Y - (Height / 2);

            // If either coordinate would be negative, the form keeps its current Location instead
            // of being pushed partly off the screen.
            if ((0 <= newLeft) && (0 <= newTop))
            {
                Location = new Point(newLeft, newTop);
            }
        }

        static private readonly String BRANDING_ICON_FILE_NAME = "branding.ico"; // NOT using Path.Combine
        static private readonly String BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Set by the constructor and read only in AskDialog_Load.
        /// </summary>
        private Point Center_ = new Point(0, 0);
    }
}
