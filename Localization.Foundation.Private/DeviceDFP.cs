/*
 * Exposes the texts of the digital flat panel pages as static read-only properties. Each getter
 * calls S without an argument, so the compiler passes the property's own name as the key, and
 * Localization.GetLocalizedString receives that key together with the DeviceDFP type.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the digital flat panel pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceDFP
    {
        /// <summary>
        /// CallerMemberName fills key only when the caller omits it. From the lblYes getter, for
        /// example, key becomes "lblYes", so renaming a property changes the key it looks up.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceDFP), key);

        /// <summary>
        /// Nothing is cached in this class, so each read of any property makes a new lookup call.
        /// </summary>
        public static string DeviceDFPAttributesKeyWord => S();
        public static string DeviceDFPHDTVKeyWord => S();
        public static string DeviceDFPPixelFormatKeyWord => S();
        public static string DisplayPortKeyWord => S();
        public static string lblDaisyChainSupport => S();
        public static string lblDisplay => S();
        public static string lblDisplayOff => S();
        public static string lblExtPorts => S();
        public static string lblInternalhub => S();
        public static string lblInternalhubTT => S();
        public static string lblMax => S();
        public static string lblMaxTT => S();
        public static string lblMenu_DP_DPText => S();
        public static string lblMenu_DP_DVIText => S();
        public static string lblMenu_DTV_DPText => S();
        public static string lblMenu_DTV_DVIText => S();
        public static string lblMenu_DTV_HDMIText => S();
        public static string lblNo => S();
        public static string lblPort => S();
        public static string lblTotalBandWidthMeasureText => S();
        /// <summary>
        /// The key passed here is "lblYes", exactly as written, including its case.
        /// </summary>
        public static string lblYes => S();
    }
}
