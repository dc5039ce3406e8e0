/*
 * Supplies the labels for display kinds, connector types, desktop modes and hotkey names that
 * several Dashboard pages share. Each read resolves afresh through S, using the DashboardShared
 * type and the name of the property being read. Adding a label takes a new property plus a
 * resource entry spelled exactly like it.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the display kinds, connectors and display hotkeys shared by the Dashboard pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DashboardShared
    {
        /// <summary>
        /// CallerMemberName turns each getter's own name into key. Reading lblTV, for example,
        /// requests "lblTV" scoped to typeof(DashboardShared).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DashboardShared), key);

        public static string lblAnalog => S();
        public static string lblClone => S();
        public static string lblComposite => S();
        /// <summary>
        /// There is one connector key per connector kind. Code that maps a connector value to a
        /// label has to name the matching property, because keys are fixed at compile time.
        /// </summary>
        public static string lblConnectorType_DP => S();
        public static string lblConnectorType_DVI => S();
        public static string lblConnectorType_HDMI => S();
        public static string lblCRT => S();
        public static string lblCV => S();
        public static string lblDFP => S();
        public static string lblDisabledDisplay => S();
        public static string lblDTV => S();
        public static string lblExtended => S();
        public static string lblEyefinityDuplicate => S();
        public static string lblHotkey_DisableAllNonPrimary => S();
        public static string lblHotkey_EnableClone => S();
        public static string lblHotkey_EnableExtended => S();
        public static string lblHotkey_Microsoft_MCE_black_white => S();
        public static string lblHotkey_PC_Standard_black_white => S();
        /// <summary>
        /// Each rotation angle has its own key. A label cannot be built from the angle number
        /// through these properties, so 90 has to be mapped to lblHotkey_Rotate90 explicitly.
        /// </summary>
        public static string lblHotkey_Rotate0 => S();
        public static string lblHotkey_Rotate180 => S();
        public static string lblHotkey_Rotate270 => S();
        public static string lblHotkey_Rotate90 => S();
        public static string lblHotkey_SwapDisplayMapping => S();
        public static string lblHotkey_SwitchAmongstDisplay => S();
        public static string lblHotkey_SwitchAmongstPanelScalingModes => S();
        public static string lblHotkey_TogglePossibleModes => S();
        public static string lblHotkey_ToggleRotation0_180 => S();
        public static string lblHStretch => S();
        public static string lblLCD => S();
        public static string lblSingle => S();
        public static string lblSVideo => S();
        public static string lblTV => S();
        public static string lblVStretch => S();
    }
}
