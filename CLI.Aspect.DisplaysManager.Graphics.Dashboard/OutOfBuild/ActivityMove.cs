/*
 * Moves a desktop from an enabled display to a disabled one. It asks a shared context to replace
 * one display with the other and then applies the change. ActivityMove keeps a list of two inner
 * activities and forwards every interface call to the one held as current. SelectAvailableActivity
 * picks that activity in list order. The first inner activity applies a replacement at once when
 * exactly one candidate exists. The second shows a page where the user picks a disabled display
 * and an enabled display, then applies or discards the choice. Both inner classes read the outer
 * instance's private context, connector and services. UpdateConnector feeds the connector the
 * current caste and adapter list at construction, on each availability poll and on each caste
 * value change.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Windows;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	using DisplaysManager = VELVIVEX.Localization.Foundation.Private.DisplaysManager;
	using Dashboard = VELVIVEX.Localization.Foundation.Private.Dashboard;

	#region ActivityMove
	/// <summary>
	/// Acts as a single activity to its caller and delegates to whichever inner activity is
	/// current. CurrentActivity_ can be null, so every forwarding member checks it first.
	/// </summary>
	class ActivityMove : IDisplayManagerActivity
	{
		#region ActivityMove Members

		/// <summary>
		/// Order matters here. The context constructor assigns IRuntimeConnector_ through its out
		/// parameter, and UpdateConnector needs that field. Both inner constructors read
		/// IDisplayManagerCCAAContext_, so they must run after it is set. MoveActivityNoCandidate
		/// is added first, which gives it priority in SelectAvailableActivity.
		/// </summary>
		public ActivityMove( SGraphicsCaste sCaste, IDMGlobalAspectServices dMGlobalAspectServices )
		{
			DMGlobalAspectServices_ = dMGlobalAspectServices;
			IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext( out IRuntimeConnector_ );
			UpdateConnector( sCaste );

			//create avaialble Move Activity
			Activities_.Add( new MoveActivityNoCandidate( this ) );
			Activities_.Add( new MoveActivityWithCandidate( this ) );
			// With no activity to skip, this picks the first inner activity that reports
			// available, or null when neither does.
			CurrentActivity_ = SelectAvailableActivity( sCaste, null );
		}

		#endregion

		#region IDisplayManagerActivity Members

		public bool AllowShowWhenDirty
		{
			get { return false; }
		}

		/// <summary>
		/// This property and the four state properties below forward to the current activity and
		/// report false when none is selected.
		/// </summary>
		public bool UseCustomButtons
		{
			get
			{
				bool ret = false;
				if ( CurrentActivity_ != null )
				{
					ret = CurrentActivity_.UseCustomButtons;
				}

				return ret;
			}
		}

		public bool HasUnappliedChanges
		{
			get
			{
				bool ret = false;
				if ( CurrentActivity_ != null )
				{
					ret = CurrentActivity_.HasUnappliedChanges;
				}

				return ret;
			}
		}

		public bool IsOnChangesRevertedView
		{
			get
			{
				bool ret = false;
				if ( CurrentActivity_ != null )
				{
					ret = CurrentActivity_.IsOnChangesRevertedView;
				}

				return ret;
			}
		}

		public bool IsOnErrorView
		{
			get
			{
				bool ret = false;
				if ( CurrentActivity_ != null )
				{
					ret = CurrentActivity_.IsOnErrorView;
				}

				return ret;
			}
		}

		public bool IsOnResultView
		{
			get
			{
				bool ret = false;
				if ( CurrentActivity_ != null )
				{
					ret = CurrentActivity_.IsOnResultView;
				}

				return ret;
			}
		}

		/// <summary>
		/// Returns true as soon as any inner activity reports available. Unlike
		/// AvailableOrInProgress, it neither refreshes the connector nor changes CurrentActivity_.
		/// </summary>
		public bool Available( SGraphicsCaste sGraphicsCaste )
		{
			// allow to start only if ativity avaialble
			foreach ( IDisplayManagerActivity activity in Activities_ )
			{
				if ( activity.Available( sGraphicsCaste ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The connector is refreshed first so the inner checks see the current caste. An activity
		/// in progress answers true and is kept. Otherwise another activity is chosen, skipping
		/// only the current one. Example: the current no-candidate activity finds a second
		/// candidate while idle, so its check fails and the with-candidate activity is tried
		/// instead.
		/// </summary>
		public bool AvailableOrInProgress( SGraphicsCaste sGraphicsCaste )
		{
			bool ret = false;
			UpdateConnector( sGraphicsCaste );

			if ( CurrentActivity_ != null )
			{
				ret = CurrentActivity_.AvailableOrInProgress( sGraphicsCaste );
			}

			if ( !ret )
			{
				CurrentActivity_ = SelectAvailableActivity( sGraphicsCaste, CurrentActivity_ );
			}
			// The value-changed notice goes out on every poll, whether or not the current activity
			// changed.
			IRuntimeConnector_.SendGraphicsCasteValueChanged();
			// Callers learn availability only through whether some activity is now current.
			return ( CurrentActivity_ != null );
		}

		/// <summary>
		/// Only refreshes the connector; the current activity is reselected on the next
		/// AvailableOrInProgress call.
		/// </summary>
		public void CasteValueChanged( SGraphicsCaste sGraphicsCaste )
		{
			UpdateConnector( sGraphicsCaste );
		}

		public void Start()
		{
			if ( CurrentActivity_ != null )
			{
				CurrentActivity_.Start();
			}
		}

		/// <summary>
		/// The closing flag is passed through so the current activity can skip applying a pending
		/// move while the dashboard closes.
		/// </summary>
		public void End( bool IsDashboardClosing )
		{
			if ( CurrentActivity_ != null )
			{
				CurrentActivity_.End( IsDashboardClosing );
			}
		}

		/// <summary>
		/// Resets the shared connector. The inner Destroy methods are empty and are not called from
		/// here.
		/// </summary>
		public void Destroy()
		{
			IRuntimeConnector_.Reset();
		}

		/// <summary>
		/// Returns null when no inner activity is current.
		/// </summary>
		public DBPageViewModel Create()
		{
			DBPageViewModel model = null;
			if ( CurrentActivity_ != null )
			{
				model = CurrentActivity_.Create();
			}

			return model;
		}
		#endregion

		#region Private Functions

		/// <summary>
		/// Compared with the integer value of Utilities.OSVersion. At or above it, a replacement
		/// whose checked display has type WD is applied with AutoApplyNoRevert instead of
		/// AutoApply.
		/// </summary>
		private const int OS_VISTA = 5;
		/// <summary>
		/// When the services report this platform type, every display query below uses the LANLETRA
		/// GPU variants instead of the generic ones.
		/// </summary>
		private const XGPPlatform XGPPlatformType = XGPPlatform.Hybrid;

		/// <summary>
		/// List order is selection priority: the no-candidate activity is tried before the
		/// with-candidate one.
		/// </summary>
		private List<IDisplayManagerActivity> Activities_ = new List<IDisplayManagerActivity>();
		private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
		private IRuntimeConnector IRuntimeConnector_;
		/// <summary>
		/// Null whenever no inner activity was available at the last selection.
		/// </summary>
		private IDisplayManagerActivity CurrentActivity_ = null;
		private IDMGlobalAspectServices DMGlobalAspectServices_;

		// select any avaialble activity that is availale
		private IDisplayManagerActivity SelectAvailableActivity( SGraphicsCaste sGraphicsCaste, IDisplayManagerActivity skipActivity )
		{
			IDisplayManagerActivity ret = null;
			// The first activity in list order, other than skipActivity, whose
			// AvailableOrInProgress is true wins. For the with-candidate activity that call also
			// rebuilds its candidate table.
			foreach ( IDisplayManagerActivity activity in Activities_ )
			{
				if ( skipActivity == null || ( activity != skipActivity ) )
				{
					if ( activity.AvailableOrInProgress( sGraphicsCaste ) )
					{
						ret = activity;
						break;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Collects each adapter of the caste's graphics view as an SGraphicsAdapter and hands the
		/// caste, this list and the graphics caste to the connector. Every caller passes an
		/// SGraphicsCaste.
		/// </summary>
		private void UpdateConnector( SCaste caste )
		{
			IGraphicsCaste gCaste = caste.ICaste as IGraphicsCaste;
			List<SGraphicsAdapter> graphicsAdapters = new List<SGraphicsAdapter>();

			foreach ( HAdapter target in ( gCaste as HCaste ).AdapterList )
			{
				graphicsAdapters.Add( target.SAdapter as SGraphicsAdapter );
			}

			IRuntimeConnector_.Update( caste, graphicsAdapters, gCaste );
		}
		#endregion

		#region MoveActivityWithCandidate
		/// <summary>
		/// Lets the user pair a disabled display with an enabled one. Start builds both palettes. A
		/// pick in one palette re-filters the other. Custom button 1 applies the replacement, and
		/// custom button 2 restarts the selection. Three page flags decide which page Create
		/// returns.
		/// </summary>
		class MoveActivityWithCandidate : IDisplayManagerActivity
		{
			#region MoveActivityWithCandidate Members

			public MoveActivityWithCandidate( ActivityMove activity )
			{
				Activity_ = activity;
				// The model shares the outer context, and its command opens the identify window
				// through Identify_Execute.
				Model_ = new MoveViewModel( Activity_.IDisplayManagerCCAAContext_, new RelayCommand( new Action<Object>( Identify_Execute ) ) );
			}

			#endregion

			#region IDisplayManagerActivity Members

			public bool AllowShowWhenDirty
			{
				get { return false; }
			}

			public bool UseCustomButtons
			{
				get { return true; }
			}

			/// <summary>
			/// Button 1 is enabled only while both a disabled and an enabled display are selected,
			/// so this also means a complete, unapplied pair exists.
			/// </summary>
			public bool HasUnappliedChanges
			{
				get { return Model_.Custom_Button_1_IsEnabled; }
			}

			public bool IsOnChangesRevertedView
			{
				get { return ActivityOnChangesRevertedPage_; }
			}

			public bool IsOnErrorView
			{
				get { return ActivityOnErrorPage_; }
			}

			public bool IsOnResultView
			{
				get { return ActivityOnResultPage_; }
			}

			public bool Available( SGraphicsCaste sGraphicsCaste )
			{
				return CheckAvailable( sGraphicsCaste );
			}

			/// <summary>
			/// While idle, the result is a fresh availability check. Once started, the result stays
			/// true, and the check only decides whether the selection page must give way to the
			/// error page.
			/// </summary>
			public bool AvailableOrInProgress( SGraphicsCaste sGraphicsCaste )
			{
				bool ret = ActivityInProgress_;

				bool available = true;

				// Outcome pages are left alone: the table and the availability are refreshed only
				// when idle or still on the selection page.
				if ( !ActivityInProgress_ ||
					( ( ActivityOnResultPage_ == false )
					&& ( ActivityOnErrorPage_ == false )
					&& ( ActivityOnChangesRevertedPage_ == false ) ) )
				{
					UpdateHastable();
					available = CheckAvailable( sGraphicsCaste );
				}

				if ( ActivityInProgress_ == false )
				{
					ret = available;
				}
				else
				{
					// leave the result page as is, even if there is no more candidate
					if ( !ActivityOnResultPage_ &&
						!ActivityOnErrorPage_ &&
						!ActivityOnChangesRevertedPage_ &&
						!available )
					{
						ActivityOnErrorPage_ = true;
						ShowButtonsDiscardApply();
						Model_.RefreshAspectPage();
					}
				}

				// Still on the selection page, so both palettes are rebuilt from the current
				// displays. A palette whose visibility flips counts as a change. Example: two
				// enabled candidates drop to one, the enabled palette goes from Visible to
				// Collapsed, and the error page is shown.
				if ( ActivityInProgress_ &&
					( ActivityOnResultPage_ == false )
					&& ( ActivityOnErrorPage_ == false )
					&& ( ActivityOnChangesRevertedPage_ == false ) )
				{
					// update available items
					Visibility visibilityOnDisabledDisplays = Model_.DisabledDisplaysVisibility;
					UpdateAvailableDisabledDisplays();
					bool changedOfDisabledDisplays = ( visibilityOnDisabledDisplays != Model_.DisabledDisplaysVisibility );

					Visibility visibilityOnEnabledDisplays = Model_.EnabledDisplaysVisibility;
					UpdateAvailableEnabledDisplays();
					bool changedOfEnabledDisplays = ( visibilityOnEnabledDisplays != Model_.EnabledDisplaysVisibility );

					// update button status
					Model_.Custom_Button_1_IsEnabled = ( SelectedDisabledDisplay_.DisplayName != null && SelectedEnabledDisplay_.DisplayName != null );
					// Button 2 (discard) follows the enabled-side selection here; button 1 (apply)
					// above needs both sides.
					Model_.Custom_Button_2_IsEnabled = ( SelectedEnabledDisplay_.DisplayName != null )? true : false;

					// Change Custom buttons
					if ( changedOfDisabledDisplays || changedOfEnabledDisplays )
					{
						ActivityOnErrorPage_ = true;
						ShowButtonsDiscardApply();
						Model_.RefreshAspectPage();
					}
				}

				return ret;
			}

			public void CasteValueChanged( SGraphicsCaste sGraphicsCaste )
			{
				Activity_.UpdateConnector( sGraphicsCaste );
			}

			/// <summary>
			/// Resets both selections, all page flags and the first-pick mode, then rebuilds
			/// everything. UpdateHastable must run before UpdateAvailableEnabledDisplays, because
			/// the enabled palette is filtered through that table.
			/// </summary>
			public void Start()
			{
				ActivityInProgress_ = true;

				SelectedDisabledDisplay_ = new DisplayInfo();
				SelectedEnabledDisplay_ = new DisplayInfo();

				Model_.EnabledDisplaysAreaText = DisplaysManager.MoveEnabledDisplayActivityText;
				Model_.DisabledDisplaysAreaText = DisplaysManager.MoveDisabledDisplayActivityText;
				ActivityOnResultPage_ = false;
				ActivityOnErrorPage_ = false;
				ActivityOnChangesRevertedPage_ = false;
				FirstSelect_ = UserSelectedMode.NotSelected;

				UpdateHastable();
				UpdateAvailableDisabledDisplays();
				UpdateAvailableEnabledDisplays();
				// Each call installs fresh commands on both custom buttons.
				ShowButtonsDiscardApply();
			}

			/// <summary>
			/// Ends the activity and, when a complete pair is still pending and the dashboard is
			/// not closing, applies it. It follows the same steps as ApplyPressed, except that it
			/// does not subscribe to Reverted.
			/// </summary>
			public void End( bool IsDashboardClosing )
			{
				ActivityInProgress_ = false;

				// create result page
				// if we need to revert, there is a revert page showing
				// otherwise the result and error page will be shown,
				// the same time the move action is applied in the back
				if ( Model_.Custom_Button_1_IsEnabled && !IsDashboardClosing )
				{
					if ( ( SelectedDisabledDisplay_.DisplayName != null ) && ( SelectedEnabledDisplay_.DisplayName != null ) )
					{
						Model_.Custom_Button_1_IsEnabled = false;
						Model_.Custom_Button_2_IsEnabled = false;
						ActivityOnResultPage_ = true;
						Model_.RefreshAspectPage();

						Activity_.IDisplayManagerCCAAContext_.Replace( SelectedDisabledDisplay_, SelectedEnabledDisplay_ );

						// At or above OS_VISTA, the type of the selected disabled display picks
						// the apply method; below it, AutoApply is always used.
						if ( (int)Utilities.OSVersion >= OS_VISTA )
						{
							if ( SelectedDisabledDisplay_.DisplayShowType == DisplayType.WD )
							{
								Activity_.IDisplayManagerCCAAContext_.AutoApplyNoRevert();
							}
							else
							{
								Activity_.IDisplayManagerCCAAContext_.AutoApply();
							}
						}
						else
						{
							Activity_.IDisplayManagerCCAAContext_.AutoApply();
						}
					}
					else
					{
						LogMessages.LogError( "MoveActivityWithCandidates no candidate found" );
					}
				}
			}

			public void Destroy()
			{
			}

			/// <summary>
			/// Pages are chosen in this precedence: result, then error, then reverted, then the
			/// selection model. The three outcome pages register the related leaf nodes, while the
			/// selection page passes null.
			/// </summary>
			public DBPageViewModel Create()
			{
				if ( ActivityOnResultPage_ == true )
				{
					Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, new string[] { GlobalDisplaysManager.LEAF_Move, GlobalDisplaysManager.LEAF_Duplicate, GlobalDisplaysManager.LEAF_Extend, GlobalDisplaysManager.LEAF_ArrangeDesktops } );
					return new ResultWithSurfacesArrangerViewModel( DisplaysManager.MoveResultText, Activity_.IDisplayManagerCCAAContext_ );
				}

				if ( ActivityOnErrorPage_ == true )
				{
					Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, new string[] { GlobalDisplaysManager.LEAF_Move, GlobalDisplaysManager.LEAF_Duplicate, GlobalDisplaysManager.LEAF_Extend, GlobalDisplaysManager.LEAF_ArrangeDesktops } );
					return new DBGenericErrorPageViewModel( DisplaysManager.DuplicateErrorText );
				}

				if ( ActivityOnChangesRevertedPage_ == true )
				{
					Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, new string[] { GlobalDisplaysManager.LEAF_Move, GlobalDisplaysManager.LEAF_Duplicate, GlobalDisplaysManager.LEAF_Extend, GlobalDisplaysManager.LEAF_ArrangeDesktops } );
					return new RevertWithSurfacesArrangerViewModel( DisplaysManager.MoveRevertedText, Activity_.IDisplayManagerCCAAContext_ );
				}

				Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, null );
				return Model_;
			}
			#endregion

			#region Private Functions
			/// <summary>
			/// Counts replacement candidates over all disabled displays and stops as soon as the
			/// total exceeds one. Example: disabled D1 and D2 each have one candidate, so the total
			/// after D2 is 2 and the result is true. A single disabled display with a single
			/// candidate gives false, which is exactly the case MoveActivityNoCandidate accepts.
			/// </summary>
			private bool CheckAvailable( SGraphicsCaste sGraphicsCaste )
			{
				// available when there is more than one candidate in total,
				// or more than one disabled side has a candidate
				bool ret = false;
				int totalCount = 0;
				int oneCandidateDisabledDisplayNO = 0;

				List<DisplayInfo> disabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplaysAttachedToAMDGPU();
				}
				else
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplays();
				}

				foreach ( DisplayInfo displayInfo in disabledDisplays )
				{
					List<DisplayInfo> displays = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( displayInfo );
					totalCount = totalCount + displays.Count;
					// disabled side has at least 2 candidates
					if ( totalCount > 1 )
					{
						ret = true;
						break;
					}

					// at least one disabled side has one candidate
					if ( displays.Count >= 1 )
					{
						oneCandidateDisabledDisplayNO++;
					}

					if ( ( oneCandidateDisabledDisplayNO > 1 ) || totalCount > 1 )
					{
						ret = true;
						break;
					}
				}

				return ret;
			}

			/// <summary>
			/// Tracks which palette the user picked from first. Start resets it, and
			/// OnEnabledDisplaySelected sets SelectedEnableDisplayFirst.
			/// </summary>
			private enum UserSelectedMode
			{
				SelectedDisableDisplayFirst = 0,
				SelectedEnableDisplayFirst = 1,
				NotSelected = 0
			}

			/// <summary>
			/// Button 1 is apply, drawn with the ActionGreenButton template from the dashboard
			/// resources; button 2 is discard.
			/// </summary>
			private void ShowButtonsDiscardApply()
			{
				// apply
				Model_.ShowCustomButton( DBPageViewModel.CUSTOM_BUTTON_1, false, Dashboard.Alt_ApplyChanges, Dashboard.ApplyChangesToolTip, new RelayCommand( new Action<Object>( ApplyPressed ) ) );
				Model_.Custom_Button_1_ControlTemplate = DBUI.FindResource( "ActionGreenButton" ) as System.Windows.Controls.ControlTemplate;

				// discard
				Model_.ShowCustomButton( DBPageViewModel.CUSTOM_BUTTON_2, false, Dashboard.Alt_DiscardChanges, Dashboard.DiscardChangesToolTip, new RelayCommand( new Action<Object>( DiscardPressed ) ) );
			}

			/// <summary>
			/// Discarding re-runs Start, which clears both selections and rebuilds the palettes
			/// from current displays.
			/// </summary>
			private void DiscardPressed( Object obj )
			{
				// redo the work
				Start();
			}

			/// <summary>
			/// Disables both buttons and moves to the result page before replacing. The Reverted
			/// handler is attached before AutoApply, so a revert raised during or after the apply
			/// reaches this activity. Without both selections, it only logs.
			/// </summary>
			private void ApplyPressed( Object obj )
			{
				if ( ( SelectedDisabledDisplay_.DisplayName != null ) && ( SelectedEnabledDisplay_.DisplayName != null ) )
				{
					Model_.Custom_Button_1_IsEnabled = false;
					Model_.Custom_Button_2_IsEnabled = false;
					ActivityOnResultPage_ = true;
					Activity_.DMGlobalAspectServices_.Reverted += new EventHandler( DMGlobalAspectServices__Reverted );
					Model_.RefreshAspectPage();

					Activity_.IDisplayManagerCCAAContext_.Replace( SelectedDisabledDisplay_, SelectedEnabledDisplay_ );
					// Same apply rule as in End: WD on the selected disabled display uses
					// AutoApplyNoRevert at or above OS_VISTA.
					if ( (int)Utilities.OSVersion >= OS_VISTA )
					{
						if ( SelectedDisabledDisplay_.DisplayShowType == DisplayType.WD )
						{
							Activity_.IDisplayManagerCCAAContext_.AutoApplyNoRevert();
						}
						else
						{
							Activity_.IDisplayManagerCCAAContext_.AutoApply();
						}
					}
					else
					{
						Activity_.IDisplayManagerCCAAContext_.AutoApply();
					}
				}
				else
				{
					LogMessages.LogError( "MoveActivityWithCandidates no candidate found" );
				}
			}

			/// <summary>
			/// Detaches itself so one apply yields at most one switch. Removing a new delegate for
			/// the same method and target removes the earlier subscription. It then swaps the
			/// result page for the reverted page.
			/// </summary>
			private void DMGlobalAspectServices__Reverted( object sender, EventArgs e )
			{
				Activity_.DMGlobalAspectServices_.Reverted -= new EventHandler( DMGlobalAspectServices__Reverted );
				ActivityOnChangesRevertedPage_ = true;
				ActivityOnResultPage_ = false;
				Model_.RefreshAspectPage();
			}

			private void UpdateAvailableDisabledDisplays()
			{
				UpdateAvailableDisabledDisplays( false );
			}

			/// <summary>
			/// Lists every disabled display that has at least one candidate. Without
			/// selectionChanged, all such displays are listed and none is preselected. After an
			/// enabled pick, only disabled displays that accept the selected enabled display are
			/// listed, unless nothing is selected on the enabled side.
			/// </summary>
			private void UpdateAvailableDisabledDisplays( bool selectionChanged )
			{
				int totalCount = 0;
				bool isSelectedDisabledDisplayIsAvailable = false;

				List<DisplayInfo> disabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplaysAttachedToAMDGPU();
				}
				else
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplays();
				}
				List<DBDisplayPaletteItemViewModel> availableDisplayActivityModelList =
					new List<DBDisplayPaletteItemViewModel>( disabledDisplays.Count );

				foreach ( DisplayInfo displayInfo in disabledDisplays )
				{
					List<DisplayInfo> displays = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( displayInfo );
					if ( displays.Count >= 1 )
					{
						totalCount++;
						if ( !selectionChanged )
						{
							// generate new model
							DBDisplayPaletteItemViewModel model = GenerateADisplayModel( displayInfo, "DisabledGroup", OnDisabledDisplaySelected );
							availableDisplayActivityModelList.Add( model );
						}
						else
						{
							// change available model, always show if only one can be displaying, otherwise show
							// matched only
							if (
								FirstSelect_ == UserSelectedMode.NotSelected ||
								( SelectedEnabledDisplay_.DisplayName == null ) ||
								( SelectedEnabledDisplay_.DisplayName != null && IsADisplayOnADisplayList( SelectedEnabledDisplay_, displays ) ) )
							{
								// generate new model
								DBDisplayPaletteItemViewModel model = GenerateADisplayModel( displayInfo, "DisabledGroup", OnDisabledDisplaySelected );
								// These are the disabled displays that list the selected enabled
								// display as a candidate. Example: enabled E appears only under
								// disabled D2, so the result is [D2] and D2 is preselected when
								// the loop reaches it.
								List<DisplayInfo> canadiates = GetCanadiateToBeRepalced( SelectedEnabledDisplay_, EnabledCandiatesOfDisabledDisplayListList_ );

								if ( ( canadiates.Count == 1 ) && IsTheSameDisplay( canadiates[ 0 ], displayInfo ) )
								{
									model.DisplayIsSelected = true;
									SelectedDisabledDisplay_ = model.DisplayInfo;
									isSelectedDisabledDisplayIsAvailable = true;
								}

								// An existing disabled selection is kept only if it is listed
								// again; any other entry is shown unselected.
								if (
									( canadiates.Count >= 1 ) &&
									( SelectedDisabledDisplay_.DisplayName != null ) &&
									IsTheSameDisplay( SelectedDisabledDisplay_, displayInfo ) )
								{
									model.DisplayIsSelected = true;
									isSelectedDisabledDisplayIsAvailable = true;
								}
								else
								{
									model.DisplayIsSelected = false;
								}
								availableDisplayActivityModelList.Add( model );
							}
						}
					}
				}

				// A selection that was not listed this pass is cleared, which leaves DisplayName
				// null.
				if ( !isSelectedDisabledDisplayIsAvailable )
				{
					SelectedDisabledDisplay_ = new DisplayInfo();
				}

				Model_.AvailableDisabledDisplays = new System.Collections.ObjectModel.ObservableCollection<DBDisplayPaletteItemViewModel>( availableDisplayActivityModelList );
				// The palette is shown only when more than one disabled display has a candidate.
				// The count includes displays left out by the filter.
				Model_.DisabledDisplaysVisibility = ( totalCount > 1 )? Visibility.Visible : Visibility.Collapsed;
			}

			/// <summary>
			/// A click on the already selected display is ignored. Otherwise the selection follows
			/// the model's checked state, and the enabled palette is re-filtered against it.
			/// </summary>
			private void OnDisabledDisplaySelected( DBDisplayPaletteItemViewModel displayModel )
			{
				if ( !IsTheSameDisplay( displayModel.DisplayInfo, SelectedDisabledDisplay_ ) )
				{
					if ( FirstSelect_ == UserSelectedMode.NotSelected )
					{
						FirstSelect_ = UserSelectedMode.NotSelected;
					}

					if ( displayModel.DisplayIsSelected )
					{
						SelectedDisabledDisplay_ = displayModel.DisplayInfo;
					}
					else
					{
						SelectedDisabledDisplay_ = new DisplayInfo();
					}

					UpdateAvailableEnabledDisplays( true );

					// update button status
					Model_.Custom_Button_1_IsEnabled = ( SelectedDisabledDisplay_.DisplayName != null && SelectedEnabledDisplay_.DisplayName != null );
					Model_.Custom_Button_2_IsEnabled = ( SelectedDisabledDisplay_.DisplayName != null ) ? true : false;
				}
			}

			/// <summary>
			/// Rebuilds the map from each disabled display to its candidate list. Hashtable.Add
			/// throws on a key already present, and the Clear call above empties the map before
			/// each rebuild.
			/// </summary>
			private void UpdateHastable()
			{
				// get the list the candiate for each disabled side
				EnabledCandiatesOfDisabledDisplayListList_.Clear();

				List<DisplayInfo> disabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplaysAttachedToAMDGPU();
				}
				else
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplays();
				}

				foreach ( DisplayInfo disabledDisplayInfo in disabledDisplays )
				{
					List<DisplayInfo> displays = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( disabledDisplayInfo );
					EnabledCandiatesOfDisabledDisplayListList_.Add( disabledDisplayInfo, displays );
				}
			}

			private void UpdateAvailableEnabledDisplays()
			{
				UpdateAvailableEnabledDisplays( false );
			}

			/// <summary>
			/// Lists every enabled display that is a candidate of at least one disabled display,
			/// marking default audio and communication roles only for audio-capable displays. After
			/// a disabled pick, the list narrows to candidates of that display, unless the enabled
			/// side was picked first or nothing is selected.
			/// </summary>
			private void UpdateAvailableEnabledDisplays( bool selectionChanged )
			{
				int totalCount = 0;
				bool isSelectedEnabledDisplayIsAvailable = false;

				List<DisplayInfo> enabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					// The returned collection is copied into a new list before the loop.
					enabledDisplays = new List<DisplayInfo>( Activity_.IDisplayManagerCCAAContext_.GetEnabledDisplaysAttachedToAMDGPU() );
				}
				else
				{
					enabledDisplays = new List<DisplayInfo>( Activity_.IDisplayManagerCCAAContext_.GetEnabledDisplays() );
				}

				List<DBDisplayPaletteItemViewModel> availableDisplayActivityModelList =
					new List<DBDisplayPaletteItemViewModel>( enabledDisplays.Count );

				foreach ( DisplayInfo displayInfo in enabledDisplays )
				{
					DefaultDeviceStateInfo deviceState = new DefaultDeviceStateInfo();
					if ( Activity_.IDisplayManagerCCAAContext_.IsDisplayAudioCapable( displayInfo ) )
					{
						if ( Activity_.IDisplayManagerCCAAContext_.IsDefaultAudioDevice( displayInfo ) )
						{
							deviceState.IsDefaultAudioDevice = true;
						}
						if ( Activity_.IDisplayManagerCCAAContext_.IsDefaultCommunicationDevice( displayInfo ) )
						{
							deviceState.IsDefaultCommunicationDevice = true;
						}
					}
					List<DisplayInfo> candidateList = GetCanadiateToBeRepalced( displayInfo, EnabledCandiatesOfDisabledDisplayListList_ );
					if ( candidateList.Count >= 1 )
					{
						totalCount++;
						if ( !selectionChanged )
						{
							// generate new model
							DBDisplayPaletteItemViewModel model = GenerateADisplayModel( displayInfo, "EnabledGroup", OnEnabledDisplaySelected );
							model.DefaultDeviceStateInfo = deviceState;
							availableDisplayActivityModelList.Add( model );
						}
						else
						{
							if (
								( FirstSelect_ == UserSelectedMode.SelectedEnableDisplayFirst ) ||
								( SelectedDisabledDisplay_.DisplayName == null ) ||
								( SelectedDisabledDisplay_.DisplayName != null && IsADisplayOnADisplayList( SelectedDisabledDisplay_, candidateList ) ) )
							{
								// generate new model
								DBDisplayPaletteItemViewModel model = GenerateADisplayModel( displayInfo, "EnabledGroup", OnEnabledDisplaySelected );
								// Unlike the disabled-side pass, candidates here come straight
								// from the context for the selected disabled display, not from the
								// table. A single candidate that matches this display is
								// preselected.
								List<DisplayInfo> canadiates = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( SelectedDisabledDisplay_ );

								if ( ( canadiates.Count == 1 ) && IsTheSameDisplay( canadiates[ 0 ], displayInfo ) )
								{
									model.DisplayIsSelected = true;
									SelectedEnabledDisplay_ = model.DisplayInfo;
									isSelectedEnabledDisplayIsAvailable = true;
								}

								if (
									( canadiates.Count >= 1 ) &&
									( SelectedEnabledDisplay_.DisplayName != null ) &&
									IsTheSameDisplay( SelectedEnabledDisplay_, displayInfo ) )
								{
									model.DisplayIsSelected = true;
									isSelectedEnabledDisplayIsAvailable = true;
								}
								else
								{
									model.DisplayIsSelected = false;
								}

								model.DefaultDeviceStateInfo = deviceState;
								availableDisplayActivityModelList.Add( model );
							}
						}
					}
				}

				// A selection that was not listed this pass is cleared.
				if ( !isSelectedEnabledDisplayIsAvailable )
				{
					SelectedEnabledDisplay_ = new DisplayInfo();
				}

				Model_.AvailableEnabledDisplays = new System.Collections.ObjectModel.ObservableCollection<DBDisplayPaletteItemViewModel>( availableDisplayActivityModelList );
				// The palette is shown only when more than one enabled display can be replaced.
				Model_.EnabledDisplaysVisibility = ( totalCount > 1 )? Visibility.Visible : Visibility.Collapsed;
			}

			/// <summary>
			/// Reverse lookup over the table: it returns every key whose candidate list contains
			/// displayInfo, using List.Contains and so DisplayInfo equality. Example: with
			/// {D1:[E1,E2], D2:[E2]}, E2 yields D1 and D2, while E1 yields D1. Order follows
			/// Hashtable enumeration.
			/// </summary>
			private List<DisplayInfo> GetCanadiateToBeRepalced( DisplayInfo displayInfo, Hashtable enabledCandiatesOfDisabledDisplayListList )
			{
				List<DisplayInfo> ret = new List<DisplayInfo>();

				foreach ( DisplayInfo enabledDisplayInfo in enabledCandiatesOfDisabledDisplayListList.Keys )
				{
					List<DisplayInfo> displayInfoList = enabledCandiatesOfDisabledDisplayListList[ enabledDisplayInfo ] as List<DisplayInfo>;

					if ( displayInfoList.Contains( displayInfo ) )
					{
						ret.Add( enabledDisplayInfo );
					}
				}

				return ret;
			}

			/// <summary>
			/// The first pick here marks the enabled side as picked first, which later keeps the
			/// whole enabled palette listed. The disabled palette is then re-filtered against the
			/// new selection.
			/// </summary>
			private void OnEnabledDisplaySelected( DBDisplayPaletteItemViewModel displayModel )
			{
				if ( !IsTheSameDisplay( displayModel.DisplayInfo, SelectedEnabledDisplay_ ) )
				{
					if ( FirstSelect_ == UserSelectedMode.NotSelected )
					{
						FirstSelect_ = UserSelectedMode.SelectedEnableDisplayFirst;
					}

					if ( displayModel.DisplayIsSelected )
					{
						SelectedEnabledDisplay_ = displayModel.DisplayInfo;
					}
					else
					{
						SelectedEnabledDisplay_ = new DisplayInfo();
					}

					UpdateAvailableDisabledDisplays( true );

					// update button status
					Model_.Custom_Button_1_IsEnabled = ( SelectedDisabledDisplay_.DisplayName != null && SelectedEnabledDisplay_.DisplayName != null );
					Model_.Custom_Button_2_IsEnabled = ( SelectedEnabledDisplay_.DisplayName != null ) ? true : false;
				}
			}

			/// <summary>
			/// Matching uses IsTheSameDisplay rather than DisplayInfo equality.
			/// </summary>
			private bool IsADisplayOnADisplayList( DisplayInfo displaySelected, List<DisplayInfo> displayList )
			{
				bool ret = false;
				foreach ( DisplayInfo d in displayList )
				{
					if ( IsTheSameDisplay( d, displaySelected ) )
					{
						ret = true;
						break;
					}
				}

				return ret;
			}

			/// <summary>
			/// Two displays match when the display index and the bus, device and function numbers
			/// of their DisplayID are all equal.
			/// </summary>
			private bool IsTheSameDisplay( DisplayInfo A, DisplayInfo B )
			{
				// compare DisplayID since it is immutable, cannot be changed once discovered
				if ( A.DisplayID.DisplayIndex == B.DisplayID.DisplayIndex )
				{
					if ( A.DisplayID.BDFInfo.BusNo == B.DisplayID.BDFInfo.BusNo )
					{
						if ( A.DisplayID.BDFInfo.FunctionNo == B.DisplayID.BDFInfo.FunctionNo )
						{
							if ( A.DisplayID.BDFInfo.DeviceNo == B.DisplayID.BDFInfo.DeviceNo )
							{
								if ( A.DisplayID.DisplayIndex == B.DisplayID.DisplayIndex )
								{
									return true;
								}
							}
						}
					}
				}

				return false;
			}

			/// <summary>
			/// Opens an identify window over the active adapters, using the GPU-specific list on
			/// the hybrid platform. The window object is not kept.
			/// </summary>
			private void Identify_Execute( Object o )
			{
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					new IdentifyWPFWindow( Activity_.IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters() );
				}
				else
				{
					new IdentifyWPFWindow( Activity_.IDisplayManagerCCAAContext_.GetActiveAdapters() );
				}
			}

			/// <summary>
			/// Each palette has its own radio group name, so at most one item per palette is
			/// checked. The item's command calls back into the matching selection handler.
			/// </summary>
			private DBDisplayPaletteItemViewModel GenerateADisplayModel( DisplayInfo displayInfo, String groupName, Action<DBDisplayPaletteItemViewModel> DisplaySelected )
			{
				return new DBDisplayPaletteItemViewModel(
					displayInfo
					, Activity_.IDisplayManagerCCAAContext_ )
				{
					DisplayCheckmarkVisibility = Visibility.Visible,
					DisplayIsSelectedCommand = new RelayCommand<DBDisplayPaletteItemViewModel>( DisplaySelected ),
					DisplayRadioGroupName = groupName
				};
			}
			#endregion

			/// <summary>
			/// Stays at NotSelected until a pick is recorded.
			/// </summary>
			private UserSelectedMode FirstSelect_;
			private ActivityMove Activity_;
			private bool ActivityInProgress_;
			private MoveViewModel Model_ = null;
			/// <summary>
			/// An empty DisplayInfo whose DisplayName is null means nothing is selected; every
			/// null-name test in this class relies on that.
			/// </summary>
			private DisplayInfo SelectedDisabledDisplay_ = new DisplayInfo();
			private DisplayInfo SelectedEnabledDisplay_ = new DisplayInfo();
			/// <summary>
			/// Keys are disabled displays and values are their candidate lists; it is rebuilt by
			/// UpdateHastable.
			/// </summary>
			private Hashtable EnabledCandiatesOfDisabledDisplayListList_ = new Hashtable();
			/// <summary>
			/// These three flags choose the page in Create; Start clears them all.
			/// </summary>
			private bool ActivityOnResultPage_;
			private bool ActivityOnErrorPage_;
			private bool ActivityOnChangesRevertedPage_;
		}
		#endregion

		#region MoveActivityNoCandidate
		/// <summary>
		/// Handles the case where exactly one candidate exists over all disabled displays. Start
		/// applies that replacement at once, and the activity then shows only the result or
		/// reverted page.
		/// </summary>
		class MoveActivityNoCandidate : IDisplayManagerActivity
		{
			#region MoveActivityNoCandidate Members
			public MoveActivityNoCandidate( ActivityMove activity )
			{
				Activity_ = activity;
				// A single result page is built here and returned by every Create until a revert
				// occurs.
				ResultPage_ = new ResultWithSurfacesArrangerViewModel( DisplaysManager.MoveResultText, Activity_.IDisplayManagerCCAAContext_ );
			}

			#endregion

			#region IDisplayManagerActivity Members

			public bool AllowShowWhenDirty
			{
				get { return false; }
			}

			public bool UseCustomButtons
			{
				get { return false; }
			}

			public bool HasUnappliedChanges
			{
				get { return false; }
			}

			public bool IsOnChangesRevertedView
			{
				get { return ActivityOnChangesRevertedPage_; }
			}

			public bool IsOnErrorView
			{
				get { return false; }
			}

			public bool IsOnResultView
			{
				get { return IsOnResultPage_; }
			}

			public bool Available( SGraphicsCaste sGraphicsCaste )
			{
				return CheckAvailable( sGraphicsCaste );
			}

			/// <summary>
			/// Once started, the activity stays available; only when idle does the candidate count
			/// decide.
			/// </summary>
			public bool AvailableOrInProgress( SGraphicsCaste sGraphicsCaste )
			{
				bool ret = ActivityInProgress_;
				if ( !ret )
				{
					ret = CheckAvailable( sGraphicsCaste );
				}

				return ret;
			}

			public void CasteValueChanged( SGraphicsCaste sGraphicsCaste )
			{
				Activity_.UpdateConnector( sGraphicsCaste );
			}

			/// <summary>
			/// Scans all disabled displays and remembers the last one with exactly one candidate.
			/// The replacement is applied only when exactly one such display was found. The result
			/// page flag is set first, even when only an error is logged.
			/// </summary>
			public void Start()
			{
				ActivityInProgress_ = true;
				IsOnResultPage_ = true;
				ActivityOnChangesRevertedPage_ = false;
				int totalCount = 0;
				DisplayInfo candidate = new DisplayInfo();
				DisplayInfo selectedCandidate = new DisplayInfo();
				List<DisplayInfo> disabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplaysAttachedToAMDGPU();
				}
				else
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplays();
				}
				foreach ( DisplayInfo displayInfo in disabledDisplays )
				{
					List<DisplayInfo> displays = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( displayInfo );
					if ( displays.Count == 1 )
					{
						selectedCandidate = displayInfo;
						candidate = displays[ 0 ];
						totalCount++;
					}
				}
				// we check to be double sure
				if ( totalCount == 1 )
				{
					if ( ( selectedCandidate.DisplayName != null ) && ( candidate.DisplayName != null ) )
					{
						Activity_.DMGlobalAspectServices_.Reverted += new EventHandler( DMGlobalAspectServices__Reverted );
						Activity_.IDisplayManagerCCAAContext_.Replace( selectedCandidate, candidate );

						// At or above OS_VISTA, the type of the enabled candidate, not the
						// disabled display, picks AutoApplyNoRevert for WD.
						if ( (int)Utilities.OSVersion >= OS_VISTA )
						{
							if ( candidate.DisplayShowType == DisplayType.WD )
							{
								Activity_.IDisplayManagerCCAAContext_.AutoApplyNoRevert();
							}
							else
							{
								Activity_.IDisplayManagerCCAAContext_.AutoApply();
							}
						}
						else
						{
							Activity_.IDisplayManagerCCAAContext_.AutoApply();
						}
					}
					else
					{
						LogMessages.LogError( "MoveActivityNoCandidate no candidate found" );
					}
				}
				else if ( totalCount == 0 )
				{
					LogMessages.LogError( "MoveActivityNoCandidate no candidate found" );
				}
				else
				{
					LogMessages.LogError( "MoveActivityNoCandidate two many candidates found" );
				}
			}

			/// <summary>
			/// Only clears the in-progress flag; the page flags keep their values until the next
			/// Start or revert.
			/// </summary>
			public void End( bool IsDashboardClosing )
			{
				ActivityInProgress_ = false;
			}

			public void Destroy()
			{
			}

			/// <summary>
			/// Both branches register the same leaf nodes. The reused result page is returned
			/// unless a revert has occurred.
			/// </summary>
			public DBPageViewModel Create()
			{
				if ( ActivityOnChangesRevertedPage_ == true )
				{
					Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, new string[] { GlobalDisplaysManager.LEAF_Move, GlobalDisplaysManager.LEAF_Duplicate, GlobalDisplaysManager.LEAF_Extend, GlobalDisplaysManager.LEAF_ArrangeDesktops } );
					return new RevertWithSurfacesArrangerViewModel( DisplaysManager.MoveRevertedText, Activity_.IDisplayManagerCCAAContext_ );
				}
				else
				{
					Activity_.DMGlobalAspectServices_.AddRelatedLeafNodes( Activity_, new string[] { GlobalDisplaysManager.LEAF_Move, GlobalDisplaysManager.LEAF_Duplicate, GlobalDisplaysManager.LEAF_Extend, GlobalDisplaysManager.LEAF_ArrangeDesktops } );
					return ResultPage_;
				}
			}
			#endregion


			#region Private Functions

			/// <summary>
			/// Detaches itself, then swaps the result page for the reverted page and refreshes it.
			/// </summary>
			private void DMGlobalAspectServices__Reverted( object sender, EventArgs e )
			{
				Activity_.DMGlobalAspectServices_.Reverted -= DMGlobalAspectServices__Reverted;
				IsOnResultPage_ = false;
				ActivityOnChangesRevertedPage_ = true;
				ResultPage_.RefreshAspectPage();
			}

			/// <summary>
			/// True exactly when the candidate count over all disabled displays is one. Example: D1
			/// has none and D2 has [E1], so the total is 1 and the result is true. D1 [E1] and D2
			/// [E1] reach a total of 2 and stop. Together with the other CheckAvailable, a total of
			/// one selects this activity, more than one selects the other, and zero selects
			/// neither.
			/// </summary>
			private bool CheckAvailable( SGraphicsCaste sGraphicsCaste )
			{
				// check for disabled neither for
				// enabled sides to have at least 2 candidates respectively and
				// only 1 disabled side that can be replace
				const int valid_count = 1;

				bool ret = false;
				int totalCount = 0;
				int oneCandidateDisabledDisplayNO = 0;
				List<DisplayInfo> disabledDisplays;
				if ( XGPPlatformType == Activity_.DMGlobalAspectServices_.XGPPlatformType )
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplaysAttachedToAMDGPU();
				}
				else
				{
					disabledDisplays = Activity_.IDisplayManagerCCAAContext_.GetDisabledDisplays();
				}

				foreach ( DisplayInfo displayInfo in disabledDisplays )
				{
					List<DisplayInfo> displays = Activity_.IDisplayManagerCCAAContext_.GetReplaceCandidates( displayInfo );
					totalCount = totalCount + displays.Count;
					// disabled side has at least 2 candidates
					if ( totalCount > 1 )
					{
						ret = false;
						break;
					}
					else if ( displays.Count == valid_count )
					{
						oneCandidateDisabledDisplayNO++;
					}

					if ( oneCandidateDisabledDisplayNO > 1 )
					{
						ret = false;
						break;
					}
				}

				if ( ( oneCandidateDisabledDisplayNO == 1 ) && ( totalCount == 1 ) )
				{
					ret = true;
				}

				return ret;
			}
			#endregion

			/// <summary>
			/// Set in the constructor and used to reach the outer context, services and connector.
			/// </summary>
			private ActivityMove Activity_;
			private bool ActivityInProgress_;
			private ResultWithSurfacesArrangerViewModel ResultPage_ = null;
			private bool IsOnResultPage_ = false;
			private bool ActivityOnChangesRevertedPage_;
		}
		#endregion
	}
	#endregion
}
