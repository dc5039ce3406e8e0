using System;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
	/// ------------------------------------------------------------------------------
	/// <summary>
	/// Used to hold conversion information from numeric constants to enums
	/// </summary>
	/// ------------------------------------------------------------------------------
	[Serializable][StructLayout( LayoutKind.Sequential )]
	internal sealed class COUNTRYINFO
	{
		/// <summary>
		/// Sequential layout keeps these four ints in declaration order, so field order must not
		/// change if instances are marshalled to native code.
		/// </summary>
		internal int	CountryIndex;					// Country Index
		internal int	Country_LID;					// Local ID
		internal int	signalFormat;					// Country Signal format
		internal int	defaultFormat; 					// Country Default mode
	}
}
