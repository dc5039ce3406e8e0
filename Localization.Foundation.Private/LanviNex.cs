using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the LanviNex page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class LanviNex
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(LanviNex), key);

        public static string InformationLanviNexKeyWord => S();
    }
}
