using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the profile manager that other pages use; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class ProfileManager
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(ProfileManager), key);

        public static string AllFiles => S();
    }
}
