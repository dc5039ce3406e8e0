/*
 * Splits text into non-empty pieces when the separator is a semicolon, colon or comma; any other
 * separator returns an empty list.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	public static class ProfileParser
	{
		public static readonly string SemiColon = ";";
		public static readonly string Colon = ":";
		public static readonly string Comma = ",";

		internal static List<String> Parse(String symbol, String aspectLongName)
		{
			var result = new List<String>();
			if
				(
					(SemiColon == symbol) ||
					(Colon == symbol) ||
					(Comma == symbol)
				)
			{ result = new List<String>(aspectLongName.Split(symbol.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)); }

			return result;
		}
	}
}
