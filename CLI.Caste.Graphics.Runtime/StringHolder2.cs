using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// Holds the runtime caste's texts in labels, in the user's language; the caste reads the labels' Text
    /// for its warning dialog and does not show this control.
    /// </summary>
    internal sealed class StringHolder2 : UserControl
    {
        internal readonly Label lblGraphics = new Label();
        internal readonly Label lblWarningMessage_noPRIRETIADriver = new Label();

        internal StringHolder2()
        {
            lblGraphics.Name = "lblGraphics";
            lblGraphics.Text = "lblGraphics";
            lblWarningMessage_noPRIRETIADriver.Name = "lblWarningMessage_noPRIRETIADriver";
            lblWarningMessage_noPRIRETIADriver.Text = "lblWarningMessage_noPRIRETIADriver";
            Controls.AddRange(new Control[] { lblGraphics, lblWarningMessage_noPRIRETIADriver });
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
    }
}
