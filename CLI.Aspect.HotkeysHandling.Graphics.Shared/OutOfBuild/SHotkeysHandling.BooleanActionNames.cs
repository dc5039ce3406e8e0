/*
 * Declares a serializable aspect registered under AspectName, plus static Boolean flags each
 * seeded from the same-named field ending in an underscore. Both constructors defer to the base
 * aspect, then set Features to an empty array.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using IHV = VELVIVEX.CLI.Foundation.InputHandling.Vocabulary;
using OHV = VELVIVEX.CLI.Foundation.OutputHandling.Vocabulary;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
    [Serializable]
    public sealed class SHotkeysHandling : SAspect
    {
        #region [.vocabulary.]
        /// <summary>
        /// Writable, so the value in place when a constructor runs is the name passed to the base;
        /// changing it later does not affect instances already built.
        /// </summary>
        public static String AspectName = "HotkeysHandling";

        /// <summary>
        /// Static, so one value is shared by all instances; the flags below follow the same
        /// pattern.
        /// </summary>
        public static Boolean DM_Hotkey_Rotate0 = DM_Hotkey_Rotate0_;

        public static Boolean DM_Hotkey_Rotate90 = DM_Hotkey_Rotate90_;

        public static Boolean DM_Hotkey_Rotate180 = DM_Hotkey_Rotate180_;

        public static Boolean DM_Hotkey_Rotate270 = DM_Hotkey_Rotate270_;
        
        public static Boolean DM_Hotkey_ToggleRotation0_180 = DM_Hotkey_ToggleRotation0_180_;

        public static Boolean DM_Hotkey_SwapDisplayMapping = DM_Hotkey_SwapDisplayMapping_;

        public static Boolean DM_Hotkey_SwitchAmongstDisplay = DM_Hotkey_SwitchAmongstDisplay_;

        public static Boolean DM_Hotkey_DisableAllNonPrimary = DM_Hotkey_DisableAllNonPrimary_;
        
        public static Boolean DM_Hotkey_EnableClone = DM_Hotkey_EnableClone_;
        
        public static Boolean DM_Hotkey_EnableExtended = DM_Hotkey_EnableExtended_;

        public static Boolean DM_Hotkey_SwitchAmongstPanelScalingModes = DM_Hotkey_SwitchAmongstPanelScalingModes_;

        public static Boolean DM_Hotkey_TogglePossibleModes = DM_Hotkey_TogglePossibleModes_;

        public static Boolean DM_Hotkey_PC_Standard_black_white = DM_Hotkey_PC_Standard_black_white_;

        public static Boolean DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;

        public static Boolean DM_Hotkey_Toggle_CrossDisplayMode = DM_Hotkey_Toggle_CrossDisplayMode_;
    
        #endregion
        /// <summary>
        /// The base constructor must assign the three out values before this constructor returns.
        /// </summary>
        public SHotkeysHandling(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, Boolean nulldriver):
        base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Zero-length array, so the aspect exposes no features.
            Features = new Feature[0] {};
        }

        public SHotkeysHandling(SHotkeysHandling old):
        base(old)
        {
            // Features is set afresh here whatever base(old) copied, so this instance does not
            // reuse old's array.
            Features = new Feature[0] { };
        }
    }
}
