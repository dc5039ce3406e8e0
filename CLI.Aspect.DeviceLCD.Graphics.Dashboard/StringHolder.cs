/*
 * A user control made up of labels and picture boxes whose content is applied from resources when
 * it is constructed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    internal sealed partial class StringHolder : System.Windows.Forms.UserControl
    {
        internal StringHolder()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
    }
}
