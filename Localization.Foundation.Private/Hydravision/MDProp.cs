using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Hydravision
{
    /// <summary>
    /// Strings of the HydraVision multi-desktop properties page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class MDProp
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(MDProp), key);

        public static string HydraVersionMDPropKeyWord => S();
        public static string lblstrHKEnableShowIcon => S();
        public static string lblstrHKMousewheel => S();
    }
}
