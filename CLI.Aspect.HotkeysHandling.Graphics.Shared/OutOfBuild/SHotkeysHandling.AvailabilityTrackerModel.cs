/*
 * Defines a serializable aspect for hotkey handling. On type initialization it sets the aspect
 * name and copies each DM_Hotkey_ value from its underscore-suffixed counterpart. Each instance
 * then passes that name to the base aspect, which fills the four out flags, and declares no
 * features and no profile support.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
	[Serializable]
	public sealed class SHotkeysHandling
		: SAspect
	{
		#region Dependent Data

		/// <summary>
		/// This static constructor runs before any instance is created, so AspectName is already
		/// set when the constructor passes it to base.
		/// </summary>
		static SHotkeysHandling()
		{
			AspectName = "HotkeysHandling";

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
			DM_Hotkey_PC_Standard_black_white = DM_Hotkey_PC_Standard_black_white_;
			DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;
		}

		#endregion

		public SHotkeysHandling(IAspect iAspect_, out _bool_ availableAspect_, out _bool_ supportedAspect_, out _boolean_ hasChanges_, out _boolean_ hasUpdated_)
			: base(AspectName, iAspect_, out availableAspect_, out supportedAspect_, out hasChanges_, out hasUpdated_)
		{
			// An empty array rather than null, so the aspect holds zero features.
			_SFeatures = new SFeature[] { };

			// Profiles are not supported by this aspect.
			_supportProfile = false;
		}
	}
}
