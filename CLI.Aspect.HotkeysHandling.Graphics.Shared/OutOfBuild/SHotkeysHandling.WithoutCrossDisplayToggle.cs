/*
 * Defines a serializable aspect whose static constructor sets the aspect name and fills the static
 * hotkey fields once, before any instance exists. Both instance constructors then hand
 * construction to the base aspect and leave the instance with an empty feature list.
 */
namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using System;

    [Serializable]
    public sealed class SHotkeysHandling : SAspect
    {
        static SHotkeysHandling()
        {
            // Set here so the name is in place before the first instance constructor passes
            // AspectName to the base.
            AspectName = "HotkeysHandling";
            // Each hotkey field takes the value of its underscore-suffixed counterpart; these
            // assignments run only once per application domain.
            DM_Hotkey_Rotate0 = DM_Hotkey_Rotate0_;
            DM_Hotkey_Rotate90 = DM_Hotkey_Rotate90_;
            DM_Hotkey_Rotate180 = DM_Hotkey_Rotate180_;
            DM_Hotkey_Rotate270 = DM_Hotkey_Rotate270_;
            DM_Hotkey_ToggleRotation0_180 = DM_Hotkey_ToggleRotation0_180_;
            DM_Hotkey_SwapDisplayMapping = DM_Hotkey_SwapDisplayMapping_;
            DM_Hotkey_SwitchAmongstDisplay = DM_Hotkey_SwitchAmongstDisplay_;
            DM_Hotkey_DisableAllNonPrimary = DM_Hotkey_DisableAllNonPrimary_;
            DM_Hotkey_EnableClone = DM_Hotkey_EnableClone_;
            DM_Hotkey_EnableExtended = DM_Hotkey_EnableExtended_;
            DM_Hotkey_SwitchAmongstPanelScalingModes = DM_Hotkey_SwitchAmongstPanelScalingModes_;
            DM_Hotkey_TogglePossibleModes = DM_Hotkey_TogglePossibleModes_;
            DM_Hotkey_PC_Standard_black_white = DM_Hotkey_PC_Standard_black_white_;
            DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;
        }

        /// <summary>
        /// The out parameters go to the base constructor as out, so whatever values it assigns
        /// there are what the caller receives.
        /// </summary>
        public SHotkeysHandling(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver) : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // An empty array rather than null, so readers of Features see zero entries.
            base.Features = new Feature[0];
        }

        public SHotkeysHandling(SHotkeysHandling old) : base(old)
        {
            // Whatever base(old) left in Features is replaced, so copies also start with no
            // features.
            base.Features = new Feature[0];
        }
    }
}
