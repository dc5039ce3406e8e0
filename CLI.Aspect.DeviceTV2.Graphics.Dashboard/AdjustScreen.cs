using System.Runtime.InteropServices; 

using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// P/Invoke declarations for the kernel32 calls that read the user's nation and locale settings.
/// </summary>
public sealed class Kernel32
{
    /// <summary>
    /// GetUserGeoID with GEOCLASS_NATION returns the user's nation GEOID, which can be passed to
    /// GetGeoInfo.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetUserGeoID", CharSet = CharSet.Unicode)]
    internal static extern int GetUserGeoID(int iGeoClass);

    /// <summary>
    /// lpLCData is an [Out] buffer, so text the call writes into it is marshalled back to the
    /// caller.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetLocaleInfo", CharSet = CharSet.Unicode)]
    internal static extern int GetLocaleInfo(int Locale, int LCType, 
                        [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder lpLCData, int cchData);

    /// <summary>
    /// Returns the number of characters needed or written, including the terminating null; zero
    /// signals failure.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetGeoInfo", CharSet = CharSet.Unicode)]
    internal static extern int GetGeoInfo(int geoid, int GeoType,
                       [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder lpGeoData, int cchData, int languageID);

    // List of Kernel32 constants used different methods
    internal const int GEOCLASS_NATION = 16;
    internal const int LOCALE_SABBREVCTRYNAME = 7;
    /// <summary>
    /// GetGeoInfo type requesting the ISO 3166 three-letter country code.
    /// </summary>
    internal const int GEO_ISO3 = 5;
}

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    // This is the interface for Adjust Screen page control.
    public interface IScreenAdjustmentControl
    {
        /// <summary>
        /// Passes the new screen position as X and Y values.
        /// </summary>
        void NotifyScreenAdjustmentToUI(int nX, int nY);
        void NotifyScreenAdjustmentToDem();
        /// <summary>
        /// Start and Done calls bracket a position change.
        /// </summary>
        void NotifyPositionChangeStart();
        void NotifyPositionChangeDone();
    }
}
