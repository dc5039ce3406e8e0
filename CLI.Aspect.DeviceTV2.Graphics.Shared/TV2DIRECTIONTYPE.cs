/*
 * Enumerates two directions: Horizontal (0) and Vertical (1), numbered implicitly.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
	#region Structures

	#region TV2DIRECTIONTYPE

	public enum TV2DIRECTIONTYPE
	{
		Horizontal,
		Vertical
	}

	#endregion

	#endregion
}
