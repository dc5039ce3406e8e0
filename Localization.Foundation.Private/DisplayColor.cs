using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the display colour page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DisplayColor
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DisplayColor), key);

        public static string DisplaysManagerDesktopPropertiesColorKeyWord => S();
        public static string lblStrHKActionReactivatePRIRETIAControls => S();
    }
}
