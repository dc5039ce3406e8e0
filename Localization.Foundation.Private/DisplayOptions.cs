using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the display options page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DisplayOptions
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DisplayOptions), key);

        public static string DisplaysOptionsKeyWord => S();
    }
}
