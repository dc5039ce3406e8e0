/*
 * Provides the Displays Manager instructions, button captions, error, result and revert messages,
 * and rotation names. Nothing is kept between reads: each property calls S, which passes
 * typeof(DisplaysManager) and the property's name to the lookup.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the Displays Manager pages and activities; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class DisplaysManager
    {
        /// <summary>
        /// CallerMemberName sets key to the calling property's name. For example, NextButtonText is
        /// fetched as "NextButtonText" scoped to the DisplaysManager type.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(DisplaysManager), key);

        public static string ArrangeDesktopInstructionGeneral => S();
        public static string ArrangeDesktopInstructionKeyboard => S();
        public static string BackButtonText => S();
        public static string BezelWarningText => S();
        public static string CannotSelectDesktopTooltipTitle => S();
        /// <summary>
        /// The disable and set-primary errors are separate keys for each failure case. The caller
        /// chooses which one applies.
        /// </summary>
        public static string DisableDesktopErrorCurrentPrimary => S();
        public static string DisableDesktopSelectDesktop => S();
        public static string DisableSelectMoreThanOneDesktop => S();
        public static string DisableSelectOnlyOneDesktop => S();
        public static string DisplaysManagerDandDKeyWord => S();
        public static string DisplaysManagerDesktopPropertiesModeKeyWord => S();
        public static string DuplicateErrorText => S();
        /// <summary>
        /// Extend and Move each have their own error, result and reverted keys. A new activity
        /// follows the same pattern with new properties.
        /// </summary>
        public static string ExtendErrorText => S();
        public static string ExtendResultText => S();
        public static string ExtendRevertedText => S();
        /// <summary>
        /// The Generic keys are independent entries for pages that have no activity-specific text.
        /// </summary>
        public static string GenericErrorPageMessage => S();
        public static string GenericRelatedLinkMessage => S();
        public static string GenericResultPageMessage => S();
        public static string GenericRevertPageMessage => S();
        public static string MoveDisabledDisplayActivityText => S();
        public static string MoveEnabledDisplayActivityText => S();
        public static string MoveResultText => S();
        public static string MoveRevertedText => S();
        public static string NextButtonText => S();
        public static string RevertMessage => S();
        /// <summary>
        /// There are four orientation keys, one per direction. Mapping an orientation to its label
        /// has to name the property, since keys are not built at run time.
        /// </summary>
        public static string RotateActivityOrientationLandscape => S();
        public static string RotateActivityOrientationRotate180 => S();
        public static string RotateActivityOrientationRotateLeft => S();
        public static string RotateActivityOrientationRotateRight => S();
        public static string SetPrimaryErrorCurrentPrimary => S();
        public static string Tooltip_ContinueButton => S();
        public static string Tooltip_PreviousButton => S();
    }
}
