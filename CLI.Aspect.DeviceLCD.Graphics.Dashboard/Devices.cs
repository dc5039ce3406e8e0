/*
 * Internal enum with three device values, numbered none, one and two.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal enum Devices
	{
		/// <summary>
		/// As the first member this equals zero, so an unset field of this enum reads as this
		/// value.
		/// </summary>
		Device_NumNone,
		Device_NumOne,
		Device_NumTwo
	}
}
