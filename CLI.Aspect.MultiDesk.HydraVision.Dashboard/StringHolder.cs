namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
	internal partial class StringHolder : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Controls must exist before localization runs, so the call order matters.
		/// </summary>
		internal StringHolder()
		{
			InitializeComponent();

			// Add localization to the following control/ routines
			VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
		}
	}
}
