using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    // Holds the localized strings used throughout the HydraVision wizard
    public partial class StringHolder : UserControl
    {
        /// <summary>
        /// Wizard pages read their tooltip texts from the Text of this control's labels.
        /// </summary>
        public StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }
    }
}
