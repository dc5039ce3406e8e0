/*
 * Returns the texts of the display property pages, including custom resolution editing, timing
 * standard names and split display hotkeys. Every getter calls S with no argument, so its name
 * together with the DeviceProperty type forms the lookup.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the display property pages (custom resolutions, scaling, split display); each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceProperty
    {
        /// <summary>
        /// key comes from CallerMemberName. For example, SaveButton resolves as "SaveButton" under
        /// typeof(DeviceProperty); renaming the property alters the requested key.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceProperty), key);

        public static string CustomResHeaderText => S();
        /// <summary>
        /// The three deletion warnings (normal mode, SLS modes, not deletable) are separate
        /// entries, and the caller chooses among them.
        /// </summary>
        public static string DeleteModeWarningText => S();
        public static string DeleteSLSModesWarningText => S();
        public static string DeviceColorCorrectionKeyWord => S();
        public static string DeviceCustomResolutionsKeyWord => S();
        public static string DeviceDisplayScalingKeyWord => S();
        public static string DeviceImageScalingKeyWord => S();
        public static string DeviceOverdriveKeyWord => S();
        public static string DeviceSplitDisplayKeyWord => S();
        public static string FreeSyncTT => S();
        public static string FrequencyMeasure => S();
        public static string InterlacedText => S();
        public static string lblDisableSplitViewHotkey => S();
        public static string lblEnableSplitViewHotkey => S();
        public static string lblToggleSplitDisplayHotkey => S();
        public static string NewCustomResolution => S();
        public static string NotDeletableModeWarningText => S();
        /// <summary>
        /// Each pair of opposite values (negative/positive polarity, interlaced/progressive) uses
        /// two independent keys.
        /// </summary>
        public static string PolarityNegText => S();
        public static string PolarityPosText => S();
        public static string ProgressiveText => S();
        public static string ReplaceModeWarningText => S();
        public static string SaveButton => S();
        public static string TimerMsgText => S();
        public static string TimerWarningText => S();
        /// <summary>
        /// There is one key per timing standard name. Adding a standard requires both a property
        /// and a resource entry.
        /// </summary>
        public static string TimingStandardCUSTOMText => S();
        public static string TimingStandardCVTRBText => S();
        public static string TimingStandardCVTText => S();
        public static string TimingStandardDMTText => S();
        public static string TimingStandardGTFText => S();
        public static string VerifyButton => S();
        public static string VerifyButtonTooltip => S();
    }
}
