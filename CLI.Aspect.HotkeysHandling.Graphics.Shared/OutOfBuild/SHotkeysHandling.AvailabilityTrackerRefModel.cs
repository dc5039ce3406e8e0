/*
 * Sets up the HotkeysHandling aspect as an SAspect that reports no features and no profile
 * support. The static constructor runs before any instance is built, so AspectName and the hotkey
 * fields are already set when the instance constructor passes that name to the base.
 */
#region ========================================================== USING ==========================================================

using System;
using System.Runtime.InteropServices;
using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
  [Serializable]
  public sealed partial class SHotkeysHandling : global::VELVIVEX.CLI.Foundation.SAspect
  {
    /// <summary>
    /// The four flags go by ref straight to the base constructor, so whatever it writes reaches the
    /// caller.
    /// </summary>
    public SHotkeysHandling(IAspect iAspect_, [Out] ref _bool_ availableAspect_, [Out] ref _bool_ supportedAspect_, [Out] ref _boolean_ hasChanges_, [Out] ref _boolean_ hasUpdated_)
      : base(AspectName, iAspect_, ref availableAspect_, ref supportedAspect_, ref hasChanges_, ref hasUpdated_)
    {
      // The feature array is empty, not null, and profile support is off.
      _SFeatures = new SFeature[] {}; _supportProfile = false;
    }

    static SHotkeysHandling()
    {
      AspectName = "HotkeysHandling";
      // Each DM_Hotkey field here takes the value of the field with the same name plus a trailing
      // underscore.
      DM_Hotkey_Rotate0 = DM_Hotkey_Rotate0_;
      DM_Hotkey_Rotate90 = DM_Hotkey_Rotate90_;
      DM_Hotkey_Rotate180 = DM_Hotkey_Rotate180_;
      DM_Hotkey_Rotate270 = DM_Hotkey_Rotate270_;
      DM_Hotkey_ToggleRotation0_180 = DM_Hotkey_ToggleRotation0_180_;
      DM_Hotkey_SwapDisplayMapping = DM_Hotkey_SwapDisplayMapping_;
      DM_Hotkey_SwitchAmongstDisplay = DM_Hotkey_SwitchAmongstDisplay_;
      DM_Hotkey_DisableAllNonPrimary = DM_Hotkey_DisableAllNonPrimary_;
      DM_Hotkey_EnableClone = DM_Hotkey_EnableClone_;
      DM_Hotkey_SwitchAmongstPanelScalingModes = DM_Hotkey_SwitchAmongstPanelScalingModes_;
      DM_Hotkey_TogglePossibleModes = DM_Hotkey_TogglePossibleModes_;
    }
  }

}
