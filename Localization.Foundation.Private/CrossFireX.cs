using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the CrossFireX page and its hotkeys; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class CrossFireX
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(CrossFireX), key);

        public static string lbStrHKDisableCFX => S();
        public static string lbStrHKEnableCFX => S();
        public static string lbStrHKToggleCFX => S();
        public static string lbStrMenuText => S();
        public static string PowerExpressCrossFireXKeyWord => S();
    }
}
