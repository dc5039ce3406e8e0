using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Hydravision
{
    /// <summary>
    /// Strings of the HydraVision multiple desktops page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class MultiDesk
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(MultiDesk), key);

        public static string HydraVersionMultiDeskKeyWord => S();
        public static string lblstrHKNextDesktop => S();
        public static string lblstrHKPreviousDesktop => S();
        public static string lblstrHKSwitchToDesktop1 => S();
        public static string lblstrHKMoveAllToDesktop1 => S();
    }
}
