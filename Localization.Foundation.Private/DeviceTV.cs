using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the TV pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceTV
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceTV), key);

        public static string DeviceTVAdjustmentKeyWord => S();
        public static string DeviceTVFormatsKeyWord => S();
        public static string DeviceTVImageQualityKeyWord => S();
    }
}
