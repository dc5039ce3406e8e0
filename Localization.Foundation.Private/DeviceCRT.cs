using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the CRT pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DeviceCRT
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DeviceCRT), key);

        public static string DeviceCRTAdjustmentKeyWord => S();
        public static string DeviceCRTAttributesKeyWord => S();
    }
}
