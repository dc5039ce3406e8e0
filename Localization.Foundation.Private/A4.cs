using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the A4 page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class A4
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(A4), key);

        public static string SearchKeyWord => S();
    }
}
