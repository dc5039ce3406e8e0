/*
 * Declares Win32 kernel32 entry points and constants for reading the user's region: GetUserGeoID
 * with a geo class yields a geo ID, GetGeoInfo turns that ID into text such as an ISO code, and
 * GetLocaleInfo reads locale strings.
 */
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    public sealed class Kernel32
    {
        /* DEFINES from winnls.h */
	internal const int GEOCLASS_NATION	= 16;

        /// <summary>
        /// Passed as GeoType to GetGeoInfo to request the three-letter ISO 3166 country code.
        /// </summary>
        internal const int GEO_ISO3			= 5;

        internal const int LOCALE_SABBREVCTRYNAME		= 0x00000007;   // abbreviated country name

        /* EXTERNS from kernel32.dll ... bucket os */

        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
        internal static extern int GetUserGeoID(int iGeoClass);

        /// <summary>
        /// Fills a caller-sized StringBuilder; cchData should match its capacity in characters, and
        /// a return of 0 signals failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
        internal static extern int GetLocaleInfo(int Locale,
                                                 int LCType,
                                                 [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder lpLCData,
                                                 int cchData);

        /// <summary>
        /// The geoid argument can come from GetUserGeoID(GEOCLASS_NATION); the result is written
        /// into lpGeoData as a Unicode string.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
        internal static extern int GetGeoInfo(int geoid, 
                                              int GeoType,
                                              [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder lpGeoData,
                                              int cchData,
                                              int languageID);
    }
}
