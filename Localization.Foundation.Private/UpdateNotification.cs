using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the update notification; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class UpdateNotification
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(UpdateNotification), key);

        public static string NotAvailableText => S();
        public static string UpdateNotificationKeyWord => S();
    }
}
