using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the Fets page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Fets
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Fets), key);

        public static string FuelFetsKeyWord => S();
    }
}
