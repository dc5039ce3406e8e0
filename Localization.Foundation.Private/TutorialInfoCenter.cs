/*
 * Returns the captions of the information centre fields, such as versions, IDs, desktop area and
 * refresh rate. Every read resolves through S with typeof(TutorialInfoCenter) and the property's
 * own name as key.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the information centre page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class TutorialInfoCenter
    {
        /// <summary>
        /// CallerMemberName sets key to the caller's name. For example, lblstrHz resolves as
        /// "lblstrHz" under the TutorialInfoCenter type.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(TutorialInfoCenter), key);

        public static string InformationInfoCenterKeyWord => S();
        public static string lblstrBIOSDate => S();
        public static string lblstrBIOSPartNum => S();
        public static string lblstrBIOSVersion => S();
        public static string lblstrCatalystVersion => S();
        public static string lblstrChipSet => S();
        public static string lblstrColourDepth => S();
        public static string lblstrDesktopArea => S();
        public static string lblstrDeviceID => S();
        public static string lblstrDriverPackageVersion => S();
        public static string lblstrDriverVersion => S();
        /// <summary>
        /// The unit caption lblstrHz is its own entry apart from lblstrRefreshRate, so the label
        /// and the unit can be translated separately.
        /// </summary>
        public static string lblstrHz => S();
        public static string lblstrRefreshRate => S();
        public static string lblstrRotation => S();
        public static string lblstrSubVendorID => S();
    }
}
