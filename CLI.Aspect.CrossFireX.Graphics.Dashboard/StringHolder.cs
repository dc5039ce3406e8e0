/*
 * A user control holding resource-backed labels; the constructor builds the designer layout and
 * then applies resources through the shared resource manager.
 */
using System.Windows.Forms;

using Res = VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager;

namespace VELVIVEX.CLI.Aspect.CrossFireX.Graphics.Dashboard
{
    public partial class StringHolder : UserControl
    {
        public StringHolder()
        {
            InitializeComponent();

            Res.ApplyResources(this);
        }
    }
}
