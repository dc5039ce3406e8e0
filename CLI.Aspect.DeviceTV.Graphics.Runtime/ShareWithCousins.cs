/*
 * Holds one TVInfoStruct that code in the assembly can read and write directly.
 */
using VELVIVEX.AEM.Plugin.GD.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
	internal sealed class ShareWithCousins
	{
		internal VELVIVEX.DEM.Graphics.TVInfoStruct TVInfo;

		internal ShareWithCousins()
		{
			// Matches the field's implicit default, so every struct member starts zeroed.
			TVInfo = default(VELVIVEX.DEM.Graphics.TVInfoStruct);
		}
	}
}
