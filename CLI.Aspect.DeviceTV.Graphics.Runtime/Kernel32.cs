/*
 * Win32 imports from kernel32 that read the user's nation and locale country data, plus the
 * constants those calls take.
 */
using System.Runtime.InteropServices;

public sealed class Kernel32
{
    [DllImport("kernel32.dll", EntryPoint="GetUserGeoID", CharSet=CharSet.Unicode)]
    internal static extern int GetUserGeoID(int iGeoClass);
    /// <summary>
    /// Fills lpLCData with up to cchData characters and returns the count written, or 0 on failure;
    /// LOCALE_SABBREVCTRYNAME asks for the abbreviated country name.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint="GetLocaleInfo", CharSet=CharSet.Unicode)]
    internal static extern int GetLocaleInfo(int Locale, int LCType, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder lpLCData, int cchData);
    /// <summary>
    /// Given a nation ID from GetUserGeoID(GEOCLASS_NATION), GEO_ISO3 asks for the three-letter ISO
    /// 3166 country code.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint="GetGeoInfo", CharSet=CharSet.Unicode)]
    internal static extern int GetGeoInfo(int geoid, int GeoType, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder lpGeoData, int cchData, int languageID);

    // Fields
    internal const int GEOCLASS_NATION = 0x10;
    internal const int GEO_ISO3 = 5;
    internal const int LOCALE_SABBREVCTRYNAME = 7;
}
