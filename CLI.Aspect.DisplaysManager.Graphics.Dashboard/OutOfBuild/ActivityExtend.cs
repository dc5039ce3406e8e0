/*
 * Runs the display "extend" action by choosing one of two sub-activities and passing every
 * lifecycle call and view-state query on to it. The constructor builds a display-manager context
 * that hands back its runtime connector through an out parameter, loads the caste's adapters into
 * that connector, and creates the sub-activities in a fixed order. The sub-activity without a
 * candidate extends as soon as it starts, while the one with a candidate shows a display list and
 * extends only when its first custom button runs. Both sub-activities share the parent's context
 * and services, and both call back into the parent's UpdateConnector, so all three share one
 * connector state. A caller checks AvailableOrInProgress before Start, calls End afterwards, and
 * calls Destroy last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal partial class ActivityExtend : IDisplayManagerActivity
    {
        #region Data members
        /// <summary>
        /// Both sub-activities add these leaf names to the related-leaf list when they show their
        /// result page.
        /// </summary>
        internal const string LEAF_DesktopProperties = "Leaf_Mode";
        internal const string LEAF_DesktopColour = "Leaf_DisplaysColour2";
        /// <summary>
        /// Both sub-activities share this context, which is created once in the constructor; the
        /// same call fills RuntimeConnector_ through its out parameter.
        /// </summary>
        IDisplayManagerCCAAContext DmContext_;
        IRuntimeConnector RuntimeConnector_;
        IDMGlobalAspectServices DmServices_;
        /// <summary>
        /// The sub-activity that drives the dashboard page. It is null before a selection succeeds
        /// and after End, and while it is null the view-state properties read false and Create
        /// returns null.
        /// </summary>
        IDisplayManagerActivity SubActivity_;
        /// <summary>
        /// Order matters here: SelectSubActivity takes the first entry that reports available or in
        /// progress, so the no-candidate path wins whenever both qualify.
        /// </summary>
        IEnumerable<IDisplayManagerActivity> SubActivities_;
        #endregion
 
        #region Constructor
        public ActivityExtend(SGraphicsCaste sCaste, IDMGlobalAspectServices dmServices)
        {
            DmServices_ = dmServices;
            DmContext_ = new DisplayManagerCCAANContext(out RuntimeConnector_);

            this.UpdateConnector(sCaste);

            this.SubActivities_ = new List<IDisplayManagerActivity>() {
                   new ActivityExtendNoCandidate(this, DmContext_, DmServices_),
                   new ActivityExtendWithCandidate(this, DmContext_, DmServices_)
            };

            this.SelectSubActivity(sCaste);
        }
        #endregion

        #region Current Activity implementation
        public bool AllowShowWhenDirty
        {
            get { return false; }
        }
        /// <summary>
        /// Returns true when at least one sub-activity reports available. Unlike
        /// AvailableOrInProgress, it neither reloads the connector nor changes the selection.
        /// </summary>
        public bool Available(SGraphicsCaste sGraphicsCaste)
        {
            foreach (IDisplayManagerActivity activity in this.SubActivities_)
            {
                if (activity.Available(sGraphicsCaste))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads the connector and keeps the current sub-activity while it still reports
        /// available or in progress; otherwise it selects again. It then notifies listeners of the
        /// caste change. The result says whether any sub-activity is selected now, so after End has
        /// cleared the selection, one call selects from scratch.
        /// </summary>
        public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
        {
            this.UpdateConnector(sGraphicsCaste);

            if (this.SubActivity_ == null || !this.SubActivity_.AvailableOrInProgress(sGraphicsCaste))
            {
                this.SelectSubActivity(sGraphicsCaste);
            }

            // This notification goes out on every call, after the selection step, whether or not
            // the sub-activity changed.
            this.RuntimeConnector_.SendGraphicsCasteValueChanged();

            return this.SubActivity_ != null;
        }

        public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
        {
            this.UpdateConnector(sGraphicsCaste);
        }

        /// <summary>
        /// Needs a selected sub-activity: with SubActivity_ null this throws
        /// NullReferenceException, so AvailableOrInProgress must have returned true first.
        /// </summary>
        public void Start()
        {
            this.SubActivity_.Start();
        }

        public void End(bool IsDashboardClosing)
        {
            this.SubActivity_.End(IsDashboardClosing);
            // Clearing the selection makes the next AvailableOrInProgress call pick a sub-activity
            // afresh.
            this.SubActivity_ = null;
        }

        /// <summary>
        /// Destroys both sub-activities, not only the selected one, and then resets the shared
        /// connector.
        /// </summary>
        public void Destroy()
        {
            foreach (var activity in this.SubActivities_)
            {
                activity.Destroy();
            }

            this.RuntimeConnector_.Reset();
        }

        public DBPageViewModel Create()
        {
            if (SubActivity_ == null)
            {
                return null;
            }

            return this.SubActivity_.Create();
        }

        public bool IsOnResultView
        {
            get { return this.SubActivity_ != null && this.SubActivity_.IsOnResultView; }
        }

        public bool IsOnErrorView
        {
            get { return this.SubActivity_ != null && this.SubActivity_.IsOnErrorView; }
        }

        public bool IsOnChangesRevertedView
        {
            get { return this.SubActivity_ != null && this.SubActivity_.IsOnChangesRevertedView; }
        }

        public bool UseCustomButtons
        {
            get { return this.SubActivity_ != null && this.SubActivity_.UseCustomButtons; }
        }

        public bool HasUnappliedChanges
        {
            get { return this.SubActivity_ != null && this.SubActivity_.HasUnappliedChanges; }
        }

        /// <summary>
        /// Collects the SAdapter of each HAdapter in the caste's adapter list and passes them, with
        /// the caste, to the connector. ICaste must be an HCaste: otherwise the as-cast yields null
        /// and reading AdapterList throws. An SAdapter that is not an SGraphicsAdapter goes into
        /// the list as null.
        /// </summary>
        private void UpdateConnector(SCaste caste)
        {
            var newCaste = caste.ICaste as IGraphicsCaste;
            var newActiveAdapters = new List<SGraphicsAdapter>();
            foreach (HAdapter hAdapter in (newCaste as HCaste).AdapterList)
            {
                newActiveAdapters.Add(hAdapter.SAdapter as SGraphicsAdapter);
            }
            this.RuntimeConnector_.Update(caste, newActiveAdapters, newCaste);
        }

        private void SelectSubActivity(SGraphicsCaste sGraphicsCaste)
        {
            // Yields null when no sub-activity qualifies, which leaves the parent with nothing to
            // start.
            this.SubActivity_ = this.SubActivities_.FirstOrDefault((x) => { return x.AvailableOrInProgress(sGraphicsCaste); });
        }
        #endregion

        #region Implementation classes
        partial class ActivityExtendNoCandidate : IDisplayManagerActivity
        {
            /// <summary>
            /// This path extends to Candidate_ as soon as Start runs, then shows the result page.
            /// It switches to the reverted page if the global services raise Reverted.
            /// </summary>
            IDisplayManagerCCAAContext DmContext_;
            IDMGlobalAspectServices DmServices_;
            /// <summary>
            /// Start casts this to DisplayInfo, and that cast throws InvalidOperationException on
            /// an empty nullable, so Candidate_ must hold a value before Start.
            /// </summary>
            DisplayInfo? Candidate_;
            /// <summary>
            /// Built once in the constructor and reused as the result page; Start and OnRevert
            /// refresh it.
            /// </summary>
            DBPageViewModel ViewModel_;
            /// <summary>
            /// True from Start until End. It keeps this sub-activity selected by the parent even
            /// after Available turns false.
            /// </summary>
            bool ActivityInProgress_;
            ActivityExtend Activity_;

            public ActivityExtendNoCandidate(ActivityExtend parent, IDisplayManagerCCAAContext context, IDMGlobalAspectServices dmServices)
            {
                Activity_ = parent;
                DmContext_ = context;
                DmServices_ = dmServices;
                ViewModel_ = new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericResultPageMessage, DmContext_);
            }

            public bool AllowShowWhenDirty
            {
                get { return false; }
            }
            public bool IsOnResultView
            {
                get;
                private set;
            }

            public bool IsOnErrorView
            {
                get;
                private set;
            }

            public bool IsOnChangesRevertedView
            {
                get;
                private set;
            }

            public bool UseCustomButtons
            {
                get { return false; }
            }

            public bool HasUnappliedChanges
            {
                get { return false; }
            }

            /// <summary>
            /// Returns true while a run is in progress even if Available has turned false, so the
            /// parent does not switch sub-activities partway through a run.
            /// </summary>
            public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
            {
                return this.Available(sGraphicsCaste) || this.ActivityInProgress_;
            }

            public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
            {
                Activity_.UpdateConnector(sGraphicsCaste);
            }

            /// <summary>
            /// The result flag is set and Reverted is hooked before Extend and AutoApply, so a
            /// revert reported after the apply reaches OnRevert and replaces the result page.
            /// </summary>
            public void Start()
            {
                ActivityInProgress_ = true;
                IsOnResultView = true;
                this.DmServices_.Reverted += new EventHandler(OnRevert);
                DmContext_.Extend((DisplayInfo)Candidate_);
                DmContext_.AutoApply();
                this.ViewModel_.RefreshAspectPage();
            }

            public void End(bool IsDashboardClosing)
            {
                this.ActivityInProgress_ = false;
                IsOnResultView = false;
                IsOnErrorView = false;
                IsOnChangesRevertedView = false;
                // Removing a new delegate over the same method and target detaches the earlier
                // subscription. If OnRevert has already detached it, this removal does nothing.
                this.DmServices_.Reverted -= new EventHandler(OnRevert);         
            }

            public void Destroy()
            {
            }

            /// <summary>
            /// Picks the page from the view flags, checking result, then error, then reverted. It
            /// registers a matching set of related leaf nodes with the services before returning
            /// the page.
            /// </summary>
            public DBPageViewModel Create()
            {
                if (IsOnResultView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] { GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_ArrangeDesktops, 
                            GlobalDisplaysManager.LEAF_ChangeMannerToCloned, 
                            ActivityExtend.LEAF_DesktopProperties, 
                            ActivityExtend.LEAF_DesktopColour,
                            GlobalDisplaysManager.LEAF_DisableDesktop, 
                    });

                    return ViewModel_;
                }
                else if (IsOnErrorView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] { GlobalDisplaysManager.LEAF_Detect, 
                            GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_Duplicate
                        });

                    return new DBGenericErrorPageViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericErrorPageMessage);
                }
                else if (IsOnChangesRevertedView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] { GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_Duplicate, 
                            GlobalDisplaysManager.LEAF_Rotate,
                            GlobalDisplaysManager.LEAF_SLSCreate
                        });
                    return new RevertWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericRevertPageMessage, DmContext_);
                }
                else
                {
                    // Reached when no view flag is set, for example before Start or after End; the
                    // caller gets null.
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Error: Extend activity no candidate in inconsistent state!");
                    return null;
                }
            }

            /// <summary>
            /// Detaches itself so that it runs at most once per subscription. It then swaps the
            /// result flag for the reverted flag and refreshes, so Create returns the revert page.
            /// </summary>
            private void OnRevert(object sender, EventArgs args)
            {
                DmServices_.Reverted -= new EventHandler(OnRevert);
                IsOnResultView = false;
                IsOnErrorView = false;
                IsOnChangesRevertedView = true;
                this.ViewModel_.RefreshAspectPage();
            }

        } // ActivityExtendNoCandidate 
        partial class ActivityExtendWithCandidate : IDisplayManagerActivity
        {
            /// <summary>
            /// This path lists the displays and lets the user pick one, then extends to it only
            /// when the first custom button runs; the second button drops the choice. The enabled
            /// state of the apply button also serves as the unapplied-changes flag.
            /// </summary>
            IDisplayManagerCCAAContext DmContext_;
            IDMGlobalAspectServices DmServices_;
            ExtendViewModel ViewModel_;
            bool ActivityInProgress_;
            ActivityExtend Activity_;

            public ActivityExtendWithCandidate(ActivityExtend parent, IDisplayManagerCCAAContext context, IDMGlobalAspectServices dmServices)
            {
                Activity_ = parent;
                DmContext_ = context;
                DmServices_ = dmServices;

                ViewModel_ = new ExtendViewModel();
                // Button 1 applies the selected display, and button 2 discards the selection.
                ViewModel_.Custom_Button_1_Command = new RelayCommand(CustomApply_Execute);
                ViewModel_.Custom_Button_2_Command = new RelayCommand(CustomDiscard_Execute);
            }

            public bool AllowShowWhenDirty
            {
                get { return false; }
            }

            public bool IsOnResultView
            {
                get;
                private set;
            }

            public bool IsOnErrorView
            {
                get;
                private set;
            }

            public bool IsOnChangesRevertedView
            {
                get;
                private set;
            }

            /// <summary>
            /// While the selection page is showing (in progress with no view flag set), losing
            /// availability moves to the error view and disables both buttons. Once a result, error
            /// or reverted page is up, the flags stay as they are. The method returns true for the
            /// whole run.
            /// </summary>
            public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
            {
                bool newAvailable = this.Available(sGraphicsCaste);

                if (this.ActivityInProgress_ && !this.IsOnResultView && !this.IsOnErrorView
                    && !this.IsOnChangesRevertedView && !newAvailable)
                {
                    this.IsOnErrorView = true;
                    this.SetCustomButtonsEnabled(false);
                    this.ViewModel_.RefreshAspectPage();
                }

                return (newAvailable || this.ActivityInProgress_);
            }

            public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
            {
                Activity_.UpdateConnector(sGraphicsCaste);
            }

            /// <summary>
            /// Clears every view flag so that Create returns the selection page, with no display
            /// selected and both buttons disabled.
            /// </summary>
            public void Start()
            {
                this.ActivityInProgress_ = true;
                this.IsOnResultView = false;
                this.IsOnErrorView = false;
                this.IsOnChangesRevertedView = false;
                this.ViewModel_.SelectedDisplay = null;
                this.SetCustomButtonsEnabled(false);
            }

            public void End(bool IsDashboardClosing)
            {
                // Leaving with a pending selection applies it, unless the whole dashboard is
                // closing; in that case the selection is dropped.
                if (this.HasUnappliedChanges && !IsDashboardClosing)
                {
                    this.CustomApply_Execute(null);
                }
                // Detaches the handler that CustomApply_Execute attached. This does nothing if
                // OnRevert already removed it or if no apply happened.
                this.DmServices_.Reverted -= new EventHandler(OnRevert);
                this.ActivityInProgress_ = false;
                this.IsOnResultView = false;
                this.IsOnErrorView = false;
                this.IsOnChangesRevertedView = false;
            }

            public void Destroy()
            {
                this.ViewModel_.Destroy();
            }

            /// <summary>
            /// Uses the same three pages and leaf sets as the no-candidate path, except that the
            /// result page is a new view model on each call. With no flag set, it registers null
            /// leaf nodes and returns the selection view model.
            /// </summary>
            public DBPageViewModel Create()
            {
                if (this.IsOnResultView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] {
                            GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_ArrangeDesktops, 
                            GlobalDisplaysManager.LEAF_ChangeMannerToCloned, 
                            ActivityExtend.LEAF_DesktopProperties, 
                            ActivityExtend.LEAF_DesktopColour,
                            GlobalDisplaysManager.LEAF_DisableDesktop, 
                    });
                    return new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericResultPageMessage, DmContext_);
                }
                else if (this.IsOnErrorView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] { GlobalDisplaysManager.LEAF_Detect, 
                            GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_Duplicate
                        });

                    return new DBGenericErrorPageViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericErrorPageMessage);
                }
                else if (this.IsOnChangesRevertedView)
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, new string[] { GlobalDisplaysManager.LEAF_Extend, 
                            GlobalDisplaysManager.LEAF_Duplicate, 
                            GlobalDisplaysManager.LEAF_Rotate,
                            GlobalDisplaysManager.LEAF_SLSCreate
                    });

                    return new RevertWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericRevertPageMessage, DmContext_);
                }
                else
                {
                    DmServices_.AddRelatedLeafNodes(Activity_, null);

                    return this.ViewModel_;
                }
            }

            public bool UseCustomButtons
            {
                get { return true; }
            }

            public bool HasUnappliedChanges
            {
                // Reads the enabled state of the apply button. This class sets it to true only
                // when a display item is selected, so it stays true until the next apply, discard,
                // revert, Start or list rebuild.
                get { return (this.ViewModel_ != null) ? this.ViewModel_.Custom_Button_1_IsEnabled : false; }
            }

            /// <summary>
            /// Rebuilds the display list from nothing and then disables both buttons, so after a
            /// rebuild HasUnappliedChanges reads false until a display is picked.
            /// </summary>
            private void UpdateViewModel(IEnumerable<DisplayInfo> displays)
            {
                this.ViewModel_.Displays.Clear();
                foreach (var display in displays)
                {
                    var deviceState = new DefaultDeviceStateInfo();

                    // The default audio and communication flags are looked up only for an
                    // audio-capable display whose AdapterIndex is not -1 and whose DisplayStatus
                    // is true. Every other display keeps an unset DefaultDeviceStateInfo.
                    if (this.DmContext_.IsDisplayAudioCapable(display)
                    && display.AdapterIndex != -1
                    && display.DisplayStatus)
                    {
                        if (this.DmContext_.IsDefaultAudioDevice(display))
                        {
                            deviceState.IsDefaultAudioDevice = true;
                        }

                        if (this.DmContext_.IsDefaultCommunicationDevice(display))
                        {
                            deviceState.IsDefaultCommunicationDevice = true;
                        }
                    }

                    var extendViewModel = new DBDisplayPaletteItemViewModel(display, this.DmContext_);
                    extendViewModel.DisplayIsEnabled = true;
                    extendViewModel.DisplayCheckmarkVisibility = Visibility.Visible;
                    extendViewModel.DefaultDeviceStateInfo = deviceState;
                    // Selecting the item enables both buttons, and that is what marks a pending
                    // change.
                    extendViewModel.DisplayIsSelectedCommand = new RelayCommand((_) => { this.SetCustomButtonsEnabled(true); });

                    this.ViewModel_.Displays.Add(extendViewModel);
                }
                this.SetCustomButtonsEnabled(false);
            }

            /// <summary>
            /// Disables the buttons first so that HasUnappliedChanges reads false from here on. It
            /// then hooks Reverted, sets the result flag and extends to the selected display.
            /// SelectedDisplay must be set, and End calls this only while the apply button is
            /// enabled, which follows a selection.
            /// </summary>
            private void CustomApply_Execute(object d)
            {
                this.SetCustomButtonsEnabled(false);
                this.DmServices_.Reverted += new EventHandler(OnRevert);
                this.IsOnResultView = true;

                DisplayInfo info = this.ViewModel_.SelectedDisplay.DisplayInfo;
                this.DmContext_.Extend(info);
                this.DmContext_.AutoApply();
                this.ViewModel_.RefreshAspectPage();
            }

            private void CustomDiscard_Execute(object d)
            {
                this.SetCustomButtonsEnabled(false);
                // Disabling the buttons and clearing the selection together leave nothing for End
                // to apply.
                this.ViewModel_.SelectedDisplay = null;
            }

            /// <summary>
            /// Runs once for each apply that hooked it. It detaches itself, disables the buttons
            /// and moves to the reverted page.
            /// </summary>
            private void OnRevert(object sender, EventArgs args)
            {
                this.SetCustomButtonsEnabled(false);
                this.DmServices_.Reverted -= new EventHandler(OnRevert);
                this.IsOnResultView = false;
                this.IsOnErrorView = false;
                this.IsOnChangesRevertedView = true;
                this.ViewModel_.RefreshAspectPage();
            }

            private void SetCustomButtonsEnabled(bool state)
            {
                if (this.ViewModel_ != null)
                {
                    this.ViewModel_.Custom_Button_1_IsEnabled = state;
                    this.ViewModel_.Custom_Button_2_IsEnabled = state;
                }
            }

        }// ActivityExtendWithCandidate
        #endregion
    } // ActivityExtend
} // namespace
