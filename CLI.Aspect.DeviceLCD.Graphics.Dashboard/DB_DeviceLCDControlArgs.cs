/*
 * Carries the dashboard aspect given to a DeviceLCD control; AreFieldsNull reports whether it is
 * still unset.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal sealed class DB_DeviceLCDControlArgs
	{
		internal IDBAspect iDBAspect;

		internal DB_DeviceLCDControlArgs()
		{
			iDBAspect = null;
		}

		internal bool AreFieldsNull()
		{
			return (iDBAspect == null);
		}
	}
}
