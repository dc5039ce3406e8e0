/*
 * Builds a warning dialog shown before the very large desktop is switched. It has a message label,
 * a "do not show again" check box and Yes and No buttons. The two sealed subclasses differ only in
 * the resource key they pass for the message. Resources are applied once all controls are added.
 * hideWarning is then seeded from the caller and tracks the check box, so the caller reads it
 * after the dialog closes, whatever the answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
    /// <summary>
    /// The warning shown before the very large desktop is switched on or off: Yes goes on, No (or closing the
    /// dialog) leaves it; "do not show again" is kept in hideWarning whichever button is pressed.
    /// </summary>
    class VeryLargeDesktopGeneralWarningDlg : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes; it follows the check box whichever button
        /// ends the dialog.
        /// </summary>
        internal bool hideWarning;
        private readonly CheckBox cbNoWarning = new CheckBox();

        internal VeryLargeDesktopGeneralWarningDlg(bool hideWarningIn_, string messageKey)
        {
            Label lbWarningMessage = new Label();
            Button btnYes = new Button(), btnNo = new Button();
            // The message key serves as both the label's Name and its Text until resources are
            // applied.
            lbWarningMessage.Name = lbWarningMessage.Text = messageKey;
            lbWarningMessage.SetBounds(12, 12, 360, 60);
            cbNoWarning.Name = cbNoWarning.Text = "cbNoWarning";
            cbNoWarning.SetBounds(12, 80, 360, 24);
            btnYes.Name = btnYes.Text = "btnYes";
            btnYes.DialogResult = DialogResult.Yes;
            // Yes starts at x 212 and is 75 wide. No starts at x 297, leaving a 10-pixel gap, and
            // ends at 372, which leaves a 12-pixel margin in the 384-wide client area to match the
            // label's left edge.
            btnYes.SetBounds(212, 112, 75, 25);
            btnNo.Name = btnNo.Text = "btnNo";
            btnNo.DialogResult = DialogResult.No;
            btnNo.SetBounds(297, 112, 75, 25);
            Name = Text = GetType().Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(384, 149);
            Controls.AddRange(new Control[] { lbWarningMessage, cbNoWarning, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
            // Runs after the controls are added to Controls and before hideWarning is set.
            ResourceManager.ApplyResources(this);

            hideWarning = hideWarningIn_;
            // The box is checked before the handler is attached, so seeding it does not go through
            // the handler.
            cbNoWarning.Checked = hideWarning;
            cbNoWarning.CheckedChanged += delegate { hideWarning = cbNoWarning.Checked; };
            // Closing the dialog answers No.
            DialogResult = DialogResult.No;
        }
    }

    sealed class VeryLargeDesktopGeneralWarningEnableDlg : VeryLargeDesktopGeneralWarningDlg
    {
        /// <summary>
        /// The enable warning passes its own message key.
        /// </summary>
        internal VeryLargeDesktopGeneralWarningEnableDlg(bool hideWarningIn_)
            : base(hideWarningIn_, "lbVeryLargeDesktopWarningEnable")
        {
        }
    }

    sealed class VeryLargeDesktopGeneralWarningDisableDlg : VeryLargeDesktopGeneralWarningDlg
    {
        /// <summary>
        /// The disable warning passes its own message key.
        /// </summary>
        internal VeryLargeDesktopGeneralWarningDisableDlg(bool hideWarningIn_)
            : base(hideWarningIn_, "lbVeryLargeDesktopWarningDisable")
        {
        }
    }
}
