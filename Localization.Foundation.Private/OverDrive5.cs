/*
 * Exposes the OverDrive5 texts as read-only properties; every read goes through S to Localization,
 * which returns the key itself whenever no string table for OverDrive5 holds it.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the OverDrive5 pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class OverDrive5
    {
        /// <summary>
        /// When lblstrC calls S, key becomes "lblstrC"; with no table, that same string is what the
        /// property returns.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(OverDrive5), key);

        public static string lbHeatMapGPUClock => S();
        public static string lbHeatMapPowerLimit => S();
        public static string lblStrAll => S();
        public static string lblstrC => S();
        /// <summary>
        /// Each default device name reads only its own key, with no fallback to another.
        /// </summary>
        public static string lblstrDefault_CRT_Name => S();
        public static string lblstrDefault_CV_Name => S();
        public static string lblstrDefault_Device_Name => S();
        public static string lblstrDefault_DFP_Name => S();
        public static string lblstrDefault_LCD_Name => S();
        public static string lblstrDefault_TV_Name => S();
        public static string lblstrMsgOD5WarningACUnplugged => S();
        public static string PerformanceOverDrive5KeyWord => S();
    }
}
