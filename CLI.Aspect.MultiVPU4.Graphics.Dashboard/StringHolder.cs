/*
 * Internal user control holding designer-built labels and a picture box.
 */
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
	internal sealed partial class StringHolder : UserControl
	{
		internal StringHolder()
		{
			InitializeComponent();
			// Needs InitializeComponent to run first so the controls exist.
			ResourceManager.ApplyResources(this);
		}
	}
}
