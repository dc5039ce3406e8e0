using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the CPU power states page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class CPUPStates
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(CPUPStates), key);

        public static string CPUStatesKeyWord => S();
        public static string Maximum => S();
        public static string Minimum => S();
    }
}
