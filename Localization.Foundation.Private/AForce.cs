using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the AForce page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class AForce
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(AForce), key);

        public static string LANLETRA_Link => S();
        public static string LegalAgreement_Text => S();
        public static string PerformanceAForceKeyWord => S();
        public static string PerformanceModes_Text => S();
    }
}
