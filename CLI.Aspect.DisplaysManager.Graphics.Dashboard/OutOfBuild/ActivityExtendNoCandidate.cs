/*
 * Runs the extend step when the target display is already known. Start extends onto Candidate_,
 * applies the change at once and refreshes the page, so this activity never holds unapplied
 * changes. Create picks one of three pages from the view flags, each with its own set of related
 * leaf links, and logs and returns null when no flag is set. A Reverted event from the services is
 * subscribed in Start and dropped in OnRevert or End; when it fires, it switches the activity to
 * the reverted page.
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
using System.Windows.Forms;
using System.Windows;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	class ActivityExtendNoCandidate : IDisplayManagerActivity
	{
		private IDisplayManagerCCAAContext DmContext_;
		private IDMGlobalAspectServices DmServices_;
		/// <summary>
		/// Nullable, but Start reads its Value, so it must hold a display before Start runs.
		/// </summary>
		private DisplayInfo? Candidate_;
		private DBPageViewModel ViewModel_;
		private bool ActivityInProgress_ = false;
		private ActivityExtend Activity_;

		public ActivityExtendNoCandidate(ActivityExtend parent, IDisplayManagerCCAAContext context, IDMGlobalAspectServices dmServices)
		{
			Activity_ = parent;
			DmContext_ = context;
			DmServices_ = dmServices;

			// One result page is built here and reused. Create returns this same instance on the
			// result view, and Start and OnRevert refresh it.
			ViewModel_ = new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.ExtendResultText, DmContext_);
		}

		public bool IsOnResultView { get; private set; }
		public bool IsOnErrorView { get; private set; }
		public bool IsOnChangesRevertedView { get; private set; }
		public bool UseCustomButtons => false;
		public bool HasUnappliedChanges => false;

		public void Start()
		{
			ActivityInProgress_ = true;
			IsOnResultView = true;
			// Subscribed before the change is applied, so a later revert of this extend moves the
			// activity to the reverted page.
			DmServices_.Reverted += OnRevert;
			DmContext_.Extend(Candidate_.Value);
			// The change is applied straight after Extend with no confirmation step, which is why
			// HasUnappliedChanges is fixed at false.
			DmContext_.AutoApply();
			ViewModel_.RefreshAspectPage();

		}

		public void End()
		{
			ActivityInProgress_ = false;
			IsOnResultView = false;
			IsOnErrorView = false;
			IsOnChangesRevertedView = false;
			DmServices_.Reverted -= OnRevert;
		}

		public void Destroy()
		{
		}
		/// <summary>
		/// The flags are checked in the order result, error, reverted, and the first one that is
		/// set decides the page.
		/// </summary>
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
				return ViewModel_;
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
				// Reached when no view flag is set, for example after End has cleared them all.
				// The caller then gets null.
				LogMessages.LogError("Error: Extend activity no candidate in inconsistent state!");
				return null;
			}
		}

		private void OnRevert(object sender, EventArgs args)
		{
			// The handler removes itself, so further Reverted events are ignored until Start
			// subscribes again.
			DmServices_.Reverted -= OnRevert;
			IsOnResultView = false;
			IsOnErrorView = false;
			IsOnChangesRevertedView = true;
			ViewModel_.RefreshAspectPage();
		}
	}
}
