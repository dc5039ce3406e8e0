using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Hydravision
{
    /// <summary>
    /// Strings of the HydraVision desktop manager page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeskMan
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeskMan), key);

        public static string HydraVersionDeskManKeyWord => S();
        public static string lblstrHKEnablePreserveAPS => S();
    }
}
