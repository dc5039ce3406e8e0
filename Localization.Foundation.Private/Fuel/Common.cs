using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the Fuel caste; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Common
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Common), key);

        public static string FriendlyAdapterName => S();
    }
}
