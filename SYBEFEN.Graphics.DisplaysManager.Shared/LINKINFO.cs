using System;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	/// <summary>
	/// Information block for a link description
	/// </summary>
	[Serializable]
	public sealed class LINKINFO
	{
		/// <summary>
		/// Both indices are -1 after MAPPINGINFO.EmptyInfo. TryParse sets them only to 0, 1 or -1,
		/// according to whether that controller list is present.
		/// </summary>
		public int controllerIndexFirst;	// DEM adapter that controlls the first display
		public int controllerIndexSecond;	// DEM adapter that controlls the second display for Single Clone - DualClone/Extended/VTile/HTile
		public MANNERISM manner;
	}
}
