/*
 * Supplies the PowerXpress page texts, including state names, their tooltips, fixed-scheme
 * messages and hotkey captions. Each property calls S, which combines the PowerXpress type with
 * the property's name for a new lookup on every read.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the PowerXpress pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class PowerXpress
    {
        /// <summary>
        /// key is filled in from the calling member's name. For example, PXStatus asks for
        /// "PXStatus" under typeof(PowerXpress).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(PowerXpress), key);

        public static string And => S();
        public static string lblAppPath => S();
        public static string lblAppVersion => S();
        /// <summary>
        /// The NoPowerSource variant is a separate entry from lblFixedSchemeText; the caller
        /// chooses between them.
        /// </summary>
        public static string lblFixedSchemeNoPowerSourceText => S();
        public static string lblFixedSchemeText => S();
        public static string lblHKTransitToDiscreteGPU => S();
        public static string lblHKTransitToIntegratedGPU => S();
        /// <summary>
        /// Each state has a label key and a matching lblTT tooltip key. A new state needs both
        /// properties.
        /// </summary>
        public static string lblNotAssignedState => S();
        public static string lblPerformanceState => S();
        public static string lblPowerSavingState => S();
        public static string lblPowerXpressHybrid => S();
        public static string lblstrMenuName => S();
        public static string lblTTNotAssignedState => S();
        public static string lblTTPerformanceState => S();
        public static string lblTTPowerSavingState => S();
        public static string PXSettings => S();
        public static string PXStatus => S();
    }
}
