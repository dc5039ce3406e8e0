/*
 * Sets up a hotkey-handling aspect. The static constructor fixes the aspect name and copies each
 * underscore-suffixed DM_Hotkey value into its matching static field. The instance constructor
 * passes that name and the given aspect to the base class, then gives the aspect an empty feature
 * list and no profile support.
 */
using System;

using VELVIVEX.CLI.Foundation;
using PRIRETIA.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
  [Serializable]
  public sealed partial class SHotkeysHandling : SAspect
  {
    /// <summary>
    /// The static constructor runs before this constructor, so AspectName is already set when it is
    /// passed to the base constructor.
    /// </summary>
    public SHotkeysHandling(IAspect iAspect_, out _Usability_ usabilityAspect_, out _boolean_ hasChanges_, out _boolean_ hasUpdated_) : base(AspectName, iAspect_, ref usabilityAspect_, ref hasChanges_, ref hasUpdated_)
    {
      //-> ASPECT INFO <-
      base._SFeatures = new SFeature[] { };

      base._SupportProfile = false;
    }

    static SHotkeysHandling()
    {
      SHotkeysHandling.AspectName = "HotkeysHandling";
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
    }
  }
}
