using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    /// <summary>
    /// The terms that unlock the OverDrive 5 clocks (absent from the tree; written from the page's one call): running
    /// the card past its clocks is at the user's risk. Agree is DialogResult.OK; the note on the temperature shows
    /// where the card reports its temperature. The texts are their key names.
    /// </summary>
    internal sealed class OverDrive5WarningDlg : Form
    {
        internal OverDrive5WarningDlg(bool temperatureAvailable_)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            panel.Controls.Add(new Label { Name = "lbWarning", Text = "lbWarning", AutoSize = true });
            panel.Controls.Add(new Label { Name = "lbTemperature", Text = "lbTemperature", AutoSize = true, Visible = temperatureAvailable_ });
            Button btnAgree = new Button { Name = "btnAgree", Text = "btnAgree", DialogResult = DialogResult.OK };
            Button btnDisagree = new Button { Name = "btnDisagree", Text = "btnDisagree", DialogResult = DialogResult.Cancel };
            panel.Controls.Add(btnAgree);
            panel.Controls.Add(btnDisagree);
            Controls.Add(panel);
            Name = "OverDrive5WarningDlg";
            Text = Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoSize = true;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnDisagree;
            CancelButton = btnDisagree;
        }
    }
}
