/*
 * Builds a fixed-size modal dialog with a title, a description label and a bottom strip of
 * buttons. The button row is either OK alone or Yes and No, and each button sets the form's
 * DialogResult when pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    /// <summary>
    /// The converter's message box: a title, a description, and either OK or Yes and No (MessageBoxType); the
    /// button pressed is the dialog's result.
    /// </summary>
    internal sealed class MessageBox : Form
    {
        internal MessageBox(string title, string description, MessageBoxType type)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 130);

            // RightToLeft places the first control added at the right edge, so No sits rightmost
            // with Yes to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            if (type == MessageBoxType.Yes_No)
            {
                Button no = new Button { Text = Common.Alt_No, DialogResult = DialogResult.No };
                Button yes = new Button { Text = Common.Alt_Yes, DialogResult = DialogResult.Yes };
                buttons.Controls.AddRange(new Control[] { no, yes });
                // Enter answers Yes and Escape answers No.
                AcceptButton = yes;
                CancelButton = no;
            }
            else
            {
                Button ok = new Button { Text = Common.Alt_OK, DialogResult = DialogResult.OK };
                buttons.Controls.Add(ok);
                AcceptButton = ok;
                // OK is both accept and cancel, so Enter, Escape and closing the dialog all give
                // OK.
                CancelButton = ok;
            }
            // The filling label is added before the bottom panel. Docking then lets the panel take
            // its 40-pixel strip first, and the label fills what is left.
            Controls.Add(new Label { Text = description, Dock = DockStyle.Fill, Padding = new Padding(12) });
            Controls.Add(buttons);
        }
    }
}
