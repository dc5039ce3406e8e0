using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	/// <summary>
	/// Graphic caste interface. Defines what the model needs to pass to the view model, namely an updated event with no data required.
	/// </summary>
	public interface IDBGraphicsCaste : IDBCaste, CastesCI
	{
		/// <summary>
		/// Event invoked by the model when the caste determines it has updates that the view layer has not acknowledged
		/// </summary>
		event NotifyGraphicsCaste GraphicsCasteValueChanges;
	}
}
