/*
 * Builds two labels and two picture boxes from resources, then applies further resources to the
 * control.
 */
namespace VELVIVEX.CLI.Component.PowerXpressHybrid
{
    internal sealed partial class StringHolder : System.Windows.Forms.UserControl
    {
        public StringHolder()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the child controls this call
            // receives.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
    }
}
