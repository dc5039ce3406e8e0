using System;
using System.Collections;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	/// <summary>
	/// Splits the profile strings of MODEINFO and MAPPINGINFO on one separator; empty pieces are
	/// dropped, so "a;;b" gives two items.
	/// </summary>
	public static class ProfileParser
	{
		public static readonly string semiColon = ";";
		public static readonly string colon = ":";
		public static readonly string comma = ",";

		public static ArrayList Parse(string symbol, string aspectLongName)
		{
			return new ArrayList(aspectLongName.Split(symbol.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
