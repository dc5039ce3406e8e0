namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	/// <summary>
	/// Plain-int form of MODEINFO for CopyFromDEM and CopyToDEM; colourDepth and orientation carry
	/// the numeric values of BPP and ANGLES.
	/// </summary>
	public struct DisplayModeInfoDataStruct
	{
		public int xRes;
		public int yRes;
		public int colourDepth;
		public int refreshRate;
		public int xPos;
		public int yPos;
		public int orientation;
	}
}
