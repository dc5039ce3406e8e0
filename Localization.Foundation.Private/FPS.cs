using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the frame rate page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class FPS
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(FPS), key);

        public static string FPSACDesktopCheckboxText => S();
        public static string FPSACDesktopTooltipText => S();
        public static string FPSACMobileCheckboxText => S();
        public static string FPSACMobileTooltipText => S();
        public static string FPSKeyWord => S();
    }
}
