/*
 * User control holding two designer-built labels, after which the project's
 * ResourceManager.ApplyResources is given the control.
 */
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Component.SingleAspectPage
{
	/// <summary>
	/// StringHolder class
	/// </summary>
	internal sealed partial class StringHolder : UserControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public StringHolder()
		{
			InitializeComponent();
			// Called after InitializeComponent, so the labels already exist.
			ResourceManager.ApplyResources(this);
		}
	}
}
