/*
 * Sets the aspect's name and its hotkey values once per type, in the static constructor, which
 * runs before any instance exists; the instance constructor passes AspectName to its base, so that
 * name is always in place by then.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Attributes;

using ErrorCode = VELVIVEX.CLI.Foundation.ErrorCode;
using pEvent = VELVIVEX.LOG.Foundation.Provider;


namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared {
    public sealed partial class SHotkeysHandling {
        static SHotkeysHandling() {
            AspectName = "HotkeysHandling";

            // Each hotkey value is copied from the member of the same name with a trailing
            // underscore, and every following assignment follows the same pattern.
            DM_Hotkey_Rotate0 =                   DM_Hotkey_Rotate0_;
            DM_Hotkey_Rotate90 =                  DM_Hotkey_Rotate90_;
            DM_Hotkey_Rotate180 =                 DM_Hotkey_Rotate180_;
            DM_Hotkey_Rotate270 =                 DM_Hotkey_Rotate270_;
            DM_Hotkey_ToggleRotation0_180 =       DM_Hotkey_ToggleRotation0_180_;
            DM_Hotkey_SwapDisplayMapping =        DM_Hotkey_SwapDisplayMapping_;
            DM_Hotkey_SwitchAmongstDisplay =      DM_Hotkey_SwitchAmongstDisplay_;
            DM_Hotkey_DisableAllNonPrimary =      DM_Hotkey_DisableAllNonPrimary_;
            DM_Hotkey_EnableClone =               DM_Hotkey_EnableClone_;
            DM_Hotkey_EnableExtended =            DM_Hotkey_EnableExtended_;
            DM_Hotkey_SwitchAmongstPanelScalingModes =
                                                  DM_Hotkey_SwitchAmongstPanelScalingModes_;
            DM_Hotkey_TogglePossibleModes =       DM_Hotkey_TogglePossibleModes_;

            // These two entries are grouped apart from the display-mapping ones above but are
            // copied the same way.
            DM_Hotkey_PC_Standard_black_white =   DM_Hotkey_PC_Standard_black_white_;
            DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;
        }  // SHotkeysHandling
    }  // SHotkeysHandling
}  // namespace
