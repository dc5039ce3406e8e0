using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the video converter's page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Transcode
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Transcode), key);

        public static string TooltipText => S();
    }
}
