/*
 * Resolves the video pages' group names, deinterlacing and preset labels, display-mode
 * descriptions and hotkey captions. Each access repeats the lookup through S, keyed by the
 * property name within the MMVideo type, with no caching. The property name is the key exactly as
 * written, case included, so an all-capitals property asks for an all-capitals entry.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the video pages and their hotkeys; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class MMVideo
    {
        /// <summary>
        /// key is filled in by the compiler from the caller's name. For example, lblWeave requests
        /// "lblWeave" with typeof(MMVideo).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(MMVideo), key);

        /// <summary>
        /// This key keeps the upper-case spelling of its property; the resource entry must match
        /// that spelling.
        /// </summary>
        public static string COLORSTRETCHADV_VISUALGROUPNAME => S();
        public static string GBVideoPlayback => S();
        public static string DemoModeWarningText => S();
        public static string DemoModeWarningHide => S();
        public static string lblAdaptive => S();
        public static string lblAutoDetect => S();
        public static string lblBob => S();
        public static string lblDualMode => S();
        public static string lblMotionAdaptive => S();
        public static string lblOTMClone => S();
        public static string lblOTMCloneDisplayModeDesc => S();
        public static string lblOTMCloneToolTip => S();
        public static string lblOTMExtend => S();
        public static string lblOTMExtendDisplayModeDesc => S();
        public static string lblOTMExtendToolTip => S();
        public static string lblOTMSingle => S();
        public static string lblOTMSingleDisplayWarn => S();
        /// <summary>
        /// The four preset labels are numbered keys. A preset index cannot select one of them
        /// without naming the property.
        /// </summary>
        public static string lblPreset1 => S();
        public static string lblPreset2 => S();
        public static string lblPreset3 => S();
        public static string lblPreset4 => S();
        public static string lblSameOnAllDisplay => S();
        public static string lblStandardMode => S();
        /// <summary>
        /// The lblstrHK keys differ only in their short suffixes. Match resource entries by the
        /// full name as it stands.
        /// </summary>
        public static string lblstrHKDB => S();
        public static string lblstrHKDC => S();
        /// <summary>
        /// The on and off hotkey captions are separate entries; the caller chooses one by the
        /// current state.
        /// </summary>
        public static string lblstrHKDemoModeOff => S();
        public static string lblstrHKDemoModeOn => S();
        public static string lblstrHKDG => S();
        public static string lblstrHKDH => S();
        public static string lblstrHKDMFSEnhancedVideoOff => S();
        public static string lblstrHKDMFSEnhancedVideoOn => S();
        public static string lblstrHKDS => S();
        public static string lblstrHKIB => S();
        public static string lblstrHKIC => S();
        public static string lblstrHKIG => S();
        public static string lblstrHKIH => S();
        public static string lblstrHKIS => S();
        public static string lblstrHKRD => S();
        public static string lblTheaterMode => S();
        public static string lblVectorAdaptive => S();
        public static string lblWeave => S();
        /// <summary>
        /// The KeyWord keys form their own group of entries, apart from the visible labels.
        /// </summary>
        public static string VideoAdvancedColorKeyWord => S();
        public static string VideoAllSettingsKeyWord => S();
        public static string VideoBasicColorKeyWord => S();
        public static string VideoBasicQualityKeyWord => S();
        public static string VideoDemoMode => S();
        public static string VideoOtherSettingsKeyWord => S();
        public static string VideoOverlayKeyWord => S();
        public static string VideoPresetsKeyWord => S();
        public static string VideoTransCodeKeyWord => S();
        public static string VQONDX11_CONTROL => S();
    }
}
