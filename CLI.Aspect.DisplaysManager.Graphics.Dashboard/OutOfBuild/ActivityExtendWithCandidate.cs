/*
 * Lets the user pick the display to extend onto before anything is applied. The view model's two
 * custom buttons act as Apply and Discard. They are enabled by a palette selection and disabled
 * after apply, discard, revert or a fresh Start, and their enabled state is what
 * HasUnappliedChanges reports. Apply extends onto the selected display, auto-applies, subscribes
 * to Reverted and switches to the result page. A revert then switches to the reverted page, and
 * Create shows the picker page whenever no view flag is set.
 */
using System;
using VELVIVEX.Foundation.Errors;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation.Client.Controls;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	class ActivityExtendWithCandidate : IDisplayManagerActivity
	{
		private IDisplayManagerCCAAContext DmContext_;
		private IDMGlobalAspectServices DmServices_;
		private ExtendViewModel ViewModel_;
		private bool ActivityInProgress_ = false;
		ActivityExtend Activity_;

		public ActivityExtendWithCandidate(ActivityExtend parent, IDisplayManagerCCAAContext context, IDMGlobalAspectServices dmServices)
		{
			Activity_ = parent;
			DmContext_ = context;
			DmServices_ = dmServices;
			// Button 1 applies the selected display and button 2 discards the selection.
			ViewModel_ = new ExtendViewModel()
			{
				Custom_Button_1_Command = new RelayCommand(CustomApply_Execute),
				Custom_Button_2_Command = new RelayCommand(CustomDiscard_Execute)
			};
		}

		#region IDisplayManagerActivity Interface
		public bool IsOnResultView { get; private set; }
		public bool IsOnErrorView { get; private set; }
		public bool IsOnChangesRevertedView { get; private set; }

		public void Start()
		{
			ActivityInProgress_ = true;
			// Clearing the selection and disabling the buttons means each run starts with nothing
			// pending.
			ViewModel_.SelectedDisplay = null;
			SetCustomButtonsEnabled(false);
		}

		public void End()
		{
			DmServices_.Reverted -= OnRevert;
			ActivityInProgress_ = false;
			IsOnResultView = false;
			IsOnErrorView = false;
			IsOnChangesRevertedView = false;

			// Checked after the view flags are cleared. Discarding only clears the selection and
			// the buttons, since nothing reaches the context before Apply.
			if (HasUnappliedChanges)
			{
				// revert any changes
				CustomDiscard_Execute(null);	// Cancel
			}
		}

		public void Destroy()
		{
			ViewModel_.Destroy();
		}

		public DBPageViewModel Create()
		{
			if (IsOnResultView == true)
			{
				DmServices_.AddRelatedLeafNodes(Activity_, new string[] {
					GlobalDisplaysManager.LEAF_ArrangeDesktops,
					GlobalDisplaysManager.LEAF_ChangeMannerToCloned,
					"Leaf_Mode",
					"Leaf_DisplaysColour2",
					GlobalDisplaysManager.LEAF_DisableDesktop
				});
				return new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.ExtendResultText, DmContext_);
			}
			else if (IsOnErrorView == true)
			{
				DmServices_.AddRelatedLeafNodes(Activity_, new string[] {
					GlobalDisplaysManager.LEAF_Detect,
					GlobalDisplaysManager.LEAF_Extend,
					GlobalDisplaysManager.LEAF_Duplicate
				});
				return new DBGenericErrorPageViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.ExtendErrorText);
			}
			else if (IsOnChangesRevertedView == true)
			{
				DmServices_.AddRelatedLeafNodes(Activity_, new string[] {
					GlobalDisplaysManager.LEAF_Extend,
					GlobalDisplaysManager.LEAF_Duplicate,
					GlobalDisplaysManager.LEAF_Rotate,
					GlobalDisplaysManager.LEAF_SLSCreate
				});
				return new RevertWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.ExtendRevertedText, DmContext_);
			}
			else
			{
				// A null leaf list gives the picker page no related links.
				DmServices_.AddRelatedLeafNodes(Activity_, null);
				//no arrows
				return ViewModel_;
			}
		}

		public bool UseCustomButtons => true;
		/// <summary>
		/// True only while button 1 is enabled, that is after a palette click and before apply,
		/// discard or revert.
		/// </summary>
		public bool HasUnappliedChanges => ViewModel_ != null && ViewModel_.Custom_Button_1_IsEnabled == true;
		#endregion

		#region Private Methods
		/// <summary>
		/// Rebuilds the palette from the given displays. Every item is enabled and shows a
		/// checkmark, and selecting any item enables both buttons. The buttons end up disabled
		/// until the next click.
		/// </summary>
		private void UpdateViewModel(IEnumerable<DisplayInfo> displays)
		{
			ViewModel_.Displays.Clear();
			foreach (DisplayInfo display in displays)
			{
				var item = new DBDisplayPaletteItemViewModel(display, DmContext_);
				item.DisplayIsEnabled = true;
				item.DisplayCheckmarkVisibility = Visibility.Visible;
				item.DisplayIsSelectedCommand = new RelayCommand((obj) => SetCustomButtonsEnabled(true));
				ViewModel_.Displays.Add(item);
			}
			SetCustomButtonsEnabled(false);
		}

		private void CustomApply_Execute(object d)
		{
			// Disabling first also makes HasUnappliedChanges false, so a later End will not
			// discard a change that has already been applied.
			SetCustomButtonsEnabled(false);
			DmServices_.Reverted += OnRevert;
			IsOnResultView = true;
			// Uses the display the user picked in the palette. Apply is enabled only after such a
			// pick.
			DisplayInfo displayCandidate = ViewModel_.SelectedDisplay.DisplayInfo;
			DmContext_.Extend(displayCandidate);
			DmContext_.AutoApply();
			ViewModel_.RefreshAspectPage();
		}

		private void CustomDiscard_Execute(object d)
		{
			SetCustomButtonsEnabled(false);
			ViewModel_.SelectedDisplay = null;
		}

		private void OnRevert(object sender, EventArgs args)
		{
			// Disabling the buttons makes the reverted state report no unapplied changes.
			SetCustomButtonsEnabled(false);
			DmServices_.Reverted -= OnRevert;
			IsOnResultView = false;
			IsOnErrorView = false;
			IsOnChangesRevertedView = true;
			ViewModel_.RefreshAspectPage();
		}

		private void SetCustomButtonsEnabled(bool state)
		{
			if (ViewModel_ != null)
			{
				ViewModel_.Custom_Button_1_IsEnabled = state;
				ViewModel_.Custom_Button_2_IsEnabled = state;
			}
		}
		#endregion
	}
}
