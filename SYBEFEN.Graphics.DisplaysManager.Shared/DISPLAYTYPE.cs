/*
 * Holds integer display-type codes as static readonly fields; the count of five covers codes 0 to
 * 4, leaving Generic at -1 outside it.
 */
using System;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	[Serializable]
	public sealed class DISPLAYTYPE
	{
		public static readonly int NUM_DISPLAY_TYPE = 5;
		public static readonly int Generic = -1;
		public static readonly int CRT = 0;
		public static readonly int TV = 1;
		public static readonly int LCD = 2;
		public static readonly int DFP = 3;
		public static readonly int CV = 4;
	}
}
