using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the log-off and credential prompts; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class User
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(User), key);

        public static string AcceptButtonText => S();
        public static string CredentialDialogMessage => S();
        public static string LogOffButtonText => S();
        public static string LogOffMessageBoxText => S();
        public static string LogOffMessageBoxTitle => S();
        public static string SecLogonServiceNotRunningMessage => S();
        public static string SecLogonServiceTitle => S();
    }
}
