/*
 * A user control that creates its designer labels and images, then runs a second resource pass
 * over itself.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Dashboard
{
    internal sealed partial class StringHolder : System.Windows.Forms.UserControl
    {
        internal StringHolder()
        {
            // This creates the child controls, so it has to run before the resource pass below.
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
    }
}
