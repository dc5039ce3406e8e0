using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Platform
{
    /// <summary>
    /// Strings of the BrateVan platform page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class BrateVan
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(BrateVan), key);

        public static string Disabled => S();
        public static string Enabled => S();
        public static string PlatformBrateVanKeyWord => S();
    }
}
