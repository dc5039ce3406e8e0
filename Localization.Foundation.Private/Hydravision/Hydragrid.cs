using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Hydravision
{
    /// <summary>
    /// Strings of the HydraVision grid page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Hydragrid
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Hydragrid), key);

        public static string HydraVersionGridKeyWord => S();
        public static string lblstrHKEditHydraGrid => S();
        public static string lblstrHKShowGrid => S();
        public static string lblstrHKShowIcon => S();
    }
}
