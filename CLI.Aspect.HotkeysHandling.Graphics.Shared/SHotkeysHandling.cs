/*
 * Defines a hotkey-handling aspect type and an interface for receiving hotkey actions as strings.
 * Both constructors hand setup to the SAspect base and then give the aspect an empty feature list.
 * The static constructor sets the aspect name and the DM_Hotkey_ values once per type.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
	#region Interface Definition
	public interface IHotkeysHandlingAspect
	{
		void OnHotkeysHandling(string hotkeysAction_);
	}
	#endregion

	[Serializable]
	public sealed partial class SHotkeysHandling : SAspect
	{
		#region Construction
		/// <summary>
		/// The usability value and both change trackers come out of the base constructor; this
		/// overload adds only the empty Features array.
		/// </summary>
		public SHotkeysHandling(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
								ProfileControllingOptions profileOptions, bool nulldriver)
							: base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
		{
			Features = new Feature[]
			{
			};
		}

		/// <summary>
		/// Features is replaced with a fresh empty array, so the copy never ends up sharing the
		/// array of old.
		/// </summary>
		public SHotkeysHandling(SHotkeysHandling old) : base(old)
		{
			Features = new Feature[]
			{
			};
		}
		#endregion

		/// <summary>
		/// The runtime runs this before any instance is built, so AspectName is already set when
		/// the constructors pass it to the base.
		/// </summary>
		static SHotkeysHandling()
		{
			AspectName = "HotkeysHandling";

			// Each DM_Hotkey_ field takes its value from the counterpart of the same name with a
			// trailing underscore.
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
			DM_Hotkey_Toggle_CrossDisplayMode = DM_Hotkey_Toggle_CrossDisplayMode_;
		}
	}
}
