/*
 * Drives the disable-desktop page, where the user picks one or more non-primary surfaces in an
 * arranger and applies, disabling them through the display context. Whether several surfaces may
 * be picked is fixed once in the constructor by MGPUSLSSupported_, and most handlers branch on it.
 * The flags ShowResult_, ShowError_ and ShowRevert_ select which page Create returns, checked in
 * that order, with the editing model as the fallback. Start and End bracket a visit and reset all
 * page state. Apply moves to the result page and subscribes to the global Reverted event, whose
 * handler switches to the revert page and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Represents Disable Desktop Dashboard Aspect (Disable Desktop Menu)
    /// </summary>
    internal class ActivityDisableDesktop : IDisplayManagerActivity
    {
        IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        IRuntimeConnector IRuntimeConnector_;
        IGraphicsCaste iGraphicsCaste_;
        IDMGlobalAspectServices IDMGlobalAspectServices_;

        /// <summary>
        /// Set by Start and cleared by End; while it is set, AvailableOrInProgress keeps the page
        /// reachable and reacts to adapter changes.
        /// </summary>
        bool ActivityInProgress_;
        /// <summary>
        /// Set by surface selection or Select All when something can be disabled; End applies
        /// pending changes while it is set.
        /// </summary>
        bool HasUnappliedChanges_;
        DisableDesktopViewModel Model_;
        /// <summary>
        /// Page-selection flags that Create reads in the order result, error, revert; Start and End
        /// clear all three.
        /// </summary>
        private bool ShowResult_;
        private bool ShowError_;
        private bool ShowRevert_;
        /// <summary>
        /// Tracks the Reverted subscription so the handler is removed at most once, whether by the
        /// Reverted handler itself or by End.
        /// </summary>
        private bool RevertEventSubscribed_;
        /// <summary>
        /// Read once here. It chooses between single-surface selection through SelectedSurface and
        /// multi-surface selection through ListOfSelectedSurfaces.
        /// </summary>
        private bool MGPUSLSSupported_;

        public ActivityDisableDesktop(SGraphicsCaste sCaste, IDMGlobalAspectServices IDMGlobalAspectServices)
        {
            // The context constructor returns its runtime connector through the out parameter, and
            // UpdateConnector needs that connector to exist.
            var context = new DisplayManagerCCAANContext(out IRuntimeConnector_);
            IDisplayManagerCCAAContext_ = context;
            IDMGlobalAspectServices_ = IDMGlobalAspectServices;
            UpdateConnector(sCaste);

            iGraphicsCaste_ = (sCaste as SCaste).ICaste as IGraphicsCaste;
            // The support check runs after the connector has been updated with the initial caste.
            MGPUSLSSupported_ = IDisplayManagerCCAAContext_.IsMGPUSLSSupported();
        }

        /// <summary>
        /// Updates the connector whenever the graphics caste is updated
        /// </summary>
        private void UpdateConnector(SCaste caste)
        {
            // ICaste must be an HCaste, because its AdapterList is enumerated directly. Adapters
            // not of type SGraphicsAdapter become null entries through the as-cast.
            var sDisplayCaste = caste.ICaste as IGraphicsCaste;
            List<SGraphicsAdapter> sAdapters = new List<SGraphicsAdapter>();
            foreach (HAdapter hAdapter in (sDisplayCaste as HCaste).AdapterList)
            {
                sAdapters.Add(hAdapter.SAdapter as SGraphicsAdapter);
            }
            IRuntimeConnector_.Update(caste, sAdapters, sDisplayCaste as IGraphicsCaste);
        }

        private void UnsubscribeEvents()
        {
            if (RevertEventSubscribed_)
            {
                // The flag guards the removal, so a second call does nothing.
                IDMGlobalAspectServices_.Reverted -= this.IDMGlobalAspectServices__Reverted;
                RevertEventSubscribed_ = false;
            }
        }

        #region IDisplayManagerActivity Interface Regions

        public bool AllowShowWhenDirty
        {
            get { return false; }
        }

        public bool UseCustomButtons
        {
            get { return true; }
        }

        public bool HasUnappliedChanges
        {
            get { return HasUnappliedChanges_; }
        }

        public bool IsOnChangesRevertedView
        {
            get { return ShowRevert_; }
        }

        public bool IsOnErrorView
        {
            get { return ShowError_; }
        }

        public bool IsOnResultView
        {
            get { return ShowResult_; }
        }

        /// <summary>
        /// Gets a value indicating whether this aspect is available or not
        /// </summary>
        /// <param name="sGraphicsCaste">Graphics Caste object</param>
        /// <returns>true when more than one adapter is active</returns>
        public bool Available(SGraphicsCaste sGraphicsCaste)
        {
            // The connector is updated and notified before the adapter query, so the count
            // reflects the current caste.
            UpdateConnector(sGraphicsCaste);
            IRuntimeConnector_.SendGraphicsCasteValueChanged();

            IReadOnlyCollection<SGraphicsAdapter> activeAdapters;

            if (XGPPlatform.All == IDMGlobalAspectServices_.XGPPlatformType)
            {
                activeAdapters = IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters();
            }
            else
            {
                activeAdapters = IDisplayManagerCCAAContext_.GetActiveAdapters();
            }

             // At least two active adapters are needed; for example, two active adapters give true
             // and one gives false.
             bool IsAspectAvailable = activeAdapters.Count > 1;

            return IsAspectAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether aspect is available
        /// </summary>
        /// <param name="sGraphicsCaste">Graphics Caste object</param>
        /// <returns>Available state</returns>
        public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
        {
            var available = Available(sGraphicsCaste);

            // While the page is open, an aspect that is still available gets its controls reset.
            // If availability is lost and no result is showing, the page switches to the error
            // view and drops pending changes, so End does not apply them.
            if (ActivityInProgress_)
            {
                if (available == true)
                {
                    InitializeControls();
                }
                else if (ShowResult_ == false)
                {
                    ShowError_ = true;
                    HasUnappliedChanges_ = false;
                    Model_.RefreshAspectPage();
                }
            }

            // True is returned while in progress even when unavailable, so an open page stays
            // reachable to show the error view. For example, Available false with
            // ActivityInProgress_ true yields true.
            return available || ActivityInProgress_;
        }

        public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
        {
            UpdateConnector(sGraphicsCaste);
        }

        /// <summary>
        /// Resets the page state and the controls.
        /// </summary>
        public void Start()
        {
            // Every visit starts on the editing page with nothing pending; InitializeControls also
            // clears any selection left in an existing model.
            ActivityInProgress_ = true;
            HasUnappliedChanges_ = false;
            ShowResult_ = false;
            ShowError_ = false;
            ShowRevert_ = false;
            InitializeControls();
        }

        /// <summary>
        /// Applies pending changes unless the dashboard is closing, then resets the page state.
        /// </summary>
        /// <param name="IsDashboardClosing">Dashboard is closing</param>
        public void End(bool IsDashboardClosing)
        {
            // Pending changes are applied when leaving for another page, but not when the
            // dashboard itself is closing. For example, selecting a surface and then leaving for
            // another page disables the selected surface.
            if (HasUnappliedChanges_ && !IsDashboardClosing)
            {
                DoApply();
            }
    
            ActivityInProgress_ = false;
            HasUnappliedChanges_ = false;
            ShowResult_ = false;
            ShowError_ = false;
            ShowRevert_ = false;
            // Removes any Reverted subscription left from Apply, so a later revert no longer
            // drives this page.
            UnsubscribeEvents();
        }

        /// <summary>
        /// Resets the runtime connector.
        /// </summary>
        public void Destroy()
        {
            IRuntimeConnector_.Reset();
        }

        /// <summary>
        /// Creates the page to display for the main aspect.
        /// </summary>
        /// <returns>Disable Desktop Page</returns>
        public DBPageViewModel Create()
        {
            // After Apply, the result page is shown with the Extend, Duplicate, Detect, Arrange
            // Desktops and Disable Desktop leaves registered.
            if (ShowResult_)
            {
                string[] selectedLeafsPath = new string[] { 
                    GlobalDisplaysManager.LEAF_Extend,
                    GlobalDisplaysManager.LEAF_Duplicate,
                    GlobalDisplaysManager.LEAF_Detect,
                    GlobalDisplaysManager.LEAF_ArrangeDesktops,
                    GlobalDisplaysManager.LEAF_DisableDesktop,
                };
                IDMGlobalAspectServices_.AddRelatedLeafNodes(this, selectedLeafsPath);
                return new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericResultPageMessage, IDisplayManagerCCAAContext_);
            }
            else if (ShowError_)
            {
                string[] selectedLeafsPath = new string[] { 
                    GlobalDisplaysManager.LEAF_Extend,
                    GlobalDisplaysManager.LEAF_Duplicate,
                    GlobalDisplaysManager.LEAF_Detect,
                    GlobalDisplaysManager.LEAF_ArrangeDesktops,
                    GlobalDisplaysManager.LEAF_DisableDesktop,
                };
                IDMGlobalAspectServices_.AddRelatedLeafNodes(this, selectedLeafsPath);
                return new DBGenericErrorPageViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericErrorPageMessage);
            }
            else if (ShowRevert_)
            {
                string[] selectedLeafsPath = new string[] { 
                    GlobalDisplaysManager.LEAF_Extend,
                    GlobalDisplaysManager.LEAF_Duplicate,
                    GlobalDisplaysManager.LEAF_Detect,
                    GlobalDisplaysManager.LEAF_ArrangeDesktops,
                    GlobalDisplaysManager.LEAF_DisableDesktop,
                };
                IDMGlobalAspectServices_.AddRelatedLeafNodes(this, selectedLeafsPath);
                return new RevertWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericRevertPageMessage, IDisplayManagerCCAAContext_);
            }
            else
            {
                // The editing model is built once and reused. Apply and Discard become the two
                // custom buttons, and the Select All and Clear All commands are attached only in
                // multi-surface mode.
                if (Model_ == null)
                {
                    Model_ = new DisableDesktopViewModel(IDisplayManagerCCAAContext_, ArrangerSurfaceSelectionChanged, IdentifyAll_Command_Execute);

                    Model_.Custom_Button_1_Text = VELVIVEX.Localization.Foundation.Private.Dashboard.Alt_ApplyChanges;
                    Model_.Custom_Button_1_Tooltip = VELVIVEX.Localization.Foundation.Private.Dashboard.ApplyChangesToolTip;
                    Model_.Custom_Button_1_Visibility = Visibility.Visible;
                    Model_.Custom_Button_1_Command = new RelayCommand(Apply_Command_Execute);
                    Model_.Custom_Button_1_ControlTemplate = DBUI.FindResource("ActionGreenButton") as ControlTemplate;

                    Model_.Custom_Button_2_Text = VELVIVEX.Localization.Foundation.Private.Dashboard.Alt_DiscardChanges;
                    Model_.Custom_Button_2_Tooltip = VELVIVEX.Localization.Foundation.Private.Dashboard.DiscardChangesToolTip;
                    Model_.Custom_Button_2_Visibility = Visibility.Visible;
                    Model_.Custom_Button_2_Command = new RelayCommand(Discard_Command_Execute);

                    if (MGPUSLSSupported_)
                    {
                        Model_.SelectAll_Command = new RelayCommand(SelectAll_Command_Execute);
                        Model_.ClearAll_Command = new RelayCommand(ClearAll_Command_Execute);
                    }
                }
                // Passing null registers no related leaf nodes for the editing page.
                IDMGlobalAspectServices_.AddRelatedLeafNodes(this, null);
                return Model_;
            }
        }
        #endregion

        private void ArrangerSurfaceSelectionChanged(object sender, SurfaceSelectionChangedEventArgs e)
        {
            // A null new selection is ignored.
            if (e.NewSelection != null)
            {
                if (!MGPUSLSSupported_)
                {
                    // In single-surface mode, a non-primary pick enables Apply and Discard and
                    // marks changes pending. Picking the primary shows the error message and
                    // restores the previous selection, leaving the buttons as they were.
                    if (!e.NewSelection.Primary)
                    {
                        Model_.Custom_Button_1_IsEnabled = true;
                        Model_.Custom_Button_2_IsEnabled = true;
                        Model_.ErrorMessageVisibility = Visibility.Collapsed;
                        HasUnappliedChanges_ = true;
                    }
                    else
                    {
                        Model_.ErrorMessage = VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisableDesktopErrorCurrentPrimary;
                        Model_.ErrorMessageVisibility = Visibility.Visible;
                        Model_.SelectedSurface = e.OldSelection;
                    }
                }
                else
                {
                    if (MGPUSLSSupported_)
                    {
                        if (!e.NewSelection.Primary)
                        {
                            // In multi-surface mode, the buttons and the pending flag follow
                            // whether ListOfSelectedSurfaces holds any entries. For example, with
                            // an empty list they are disabled and nothing is pending.
                            if (0 < Model_.ListOfSelectedSurfaces.Count)
                            {
                                Model_.Custom_Button_1_IsEnabled = true;
                                Model_.Custom_Button_2_IsEnabled = true;
                                Model_.ErrorMessageVisibility = Visibility.Collapsed;
                                HasUnappliedChanges_ = true;
                            }
                            else
                            {
                                Model_.Custom_Button_1_IsEnabled = false;
                                Model_.Custom_Button_2_IsEnabled = false;
                                HasUnappliedChanges_ = false;
                            }
                        }
                        else
                        {
                            // Choosing the primary still shows the error and restores the previous
                            // single selection. The buttons follow the current list, so earlier
                            // picks stay applicable.
                            Model_.ErrorMessage = VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisableDesktopErrorCurrentPrimary;
                            Model_.ErrorMessageVisibility = Visibility.Visible;
                            if (Model_.ListOfSelectedSurfaces.Count == 0)
                            {
                                Model_.Custom_Button_1_IsEnabled = false;
                                Model_.Custom_Button_2_IsEnabled = false;
                                HasUnappliedChanges_ = false;
                            }
                            else
                            {
                                Model_.Custom_Button_1_IsEnabled = true;
                                Model_.Custom_Button_2_IsEnabled = true;
                                HasUnappliedChanges_ = true;
                            }
                            Model_.SelectedSurface = e.OldSelection;
                        }
                    }
                }
            }
        }

        private void IdentifyAll_Command_Execute(object param)
        {
            if (XGPPlatform.All == IDMGlobalAspectServices_.XGPPlatformType)
            {
                new IdentifyWPFWindow(IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters());
            }
            else
            {
                new IdentifyWPFWindow(IDisplayManagerCCAAContext_.GetActiveAdapters()); 
            }
        }

        private void SelectAll_Command_Execute(object param)
        {
            // Only enables the buttons and marks changes pending when the model already holds a
            // non-empty surface list; the list itself is not changed here.
            if (Model_ != null && Model_.ListOfSelectedSurfaces != null && 0 < Model_.ListOfSelectedSurfaces.Count)
            {
                    Model_.Custom_Button_1_IsEnabled = true;
                    Model_.Custom_Button_2_IsEnabled = true;
                    HasUnappliedChanges_ = true;
            }
        }

        private void ClearAll_Command_Execute(object param)
        {
            // Clear All and Discard both reset through InitializeControls, which empties and nulls
            // the surface list and disables the buttons.
            InitializeControls();
        }

        private void Apply_Command_Execute(object param)
        {
            // ShowResult_ is set first so the final refresh renders the result page. The Reverted
            // subscription is made before DoApply, so a revert raised from then on reaches this
            // page.
            ShowResult_ = true;
            IDMGlobalAspectServices_.Reverted += this.IDMGlobalAspectServices__Reverted;
            RevertEventSubscribed_ = true;
            DoApply();
            // Resetting the controls after applying clears HasUnappliedChanges_, so End does not
            // apply the same change again.
            InitializeControls();
            Model_.RefreshAspectPage();
        }

        private void DoApply()
        {
            if (!MGPUSLSSupported_)
            {
                // The primary surface is never disabled here, and nothing happens when no surface
                // is selected.
                if (Model_.SelectedSurface != null && !Model_.SelectedSurface.Primary)
                {
                    SGraphicsAdapter CCCAdapter = Model_.SelectedSurface.Adapter;

                    // When Utilities.OSVersion as an int is at least 5, an adapter with a mapped
                    // DisplayType.WD display is disabled without revert. Below that,
                    // DisableSurface is always used.
                    if (5 <= (int)Utilities.OSVersion)
                    {
                        if (!AnyWirelessDisplay(CCCAdapter))
                        {
                            IDisplayManagerCCAAContext_.DisableSurface(CCCAdapter);
                        }
                        else
                        {
                            IDisplayManagerCCAAContext_.DisableSurfaceNoRevert(CCCAdapter);
                        }
                    }
                    else
                    {
                        IDisplayManagerCCAAContext_.DisableSurface(CCCAdapter);
                    }
                }
            }
            else
            {
                if (MGPUSLSSupported_)
                {
                    if (Model_.ListOfSelectedSurfaces != null && 0 < Model_.ListOfSelectedSurfaces.Count)
                    {
                        List<SGraphicsAdapter> CCCAdapters = new List<SGraphicsAdapter>();

                        // Only surfaces that are both selected and not primary are collected. For
                        // example, a selected primary A, a selected B and an unselected C give
                        // just B's adapter.
                        foreach (Surface s in Model_.ListOfSelectedSurfaces)
                        {
                            if (!s.Primary && s.Selected)
                            {
                                CCCAdapters.Add(s.Adapter);
                            }
                        }

                        if (0 < CCCAdapters.Count)
                        {
                            // All collected adapters are disabled in one call and then applied
                            // once: AutoApplyNoRevert if any of them has a mapped DisplayType.WD
                            // display, otherwise AutoApply.
                            IDisplayManagerCCAAContext_.DisableMultipleSurfaces(CCCAdapters);

                            bool individualApplyPending = false;
                            foreach (SGraphicsAdapter sa in CCCAdapters)
                            {
                                // The loop stops at the first adapter that reports true, so the
                                // flag ends true if any adapter does.
                                individualApplyPending = AnyWirelessDisplay(sa);
                                if (individualApplyPending == true)
                                {
                                    break;
                                }
                            }

                            if (individualApplyPending == false)
                            {
                                IDisplayManagerCCAAContext_.AutoApply();
                            }
                            else
                            {
                                IDisplayManagerCCAAContext_.AutoApplyNoRevert();
                            }
                        }
                    }
                }
            }
        }

        private bool AnyWirelessDisplay(SGraphicsAdapter sa)
        {
            bool result = false;
            try
            {
                int dispId = -1;
                // Only the first available display of type DisplayType.WD is considered. Its
                // DisplayIndex is then looked for among the requested mapping's display IDs.
                ReadOnlyCollection<DisplayInfo> availableDisplays = sa.DisplaysManagerInfo.GetAvailableDisplays();
                foreach (var availableDisplay in availableDisplays)
                {
                    if (availableDisplay.DisplayShowType == DisplayType.WD)
                    {
                        dispId = availableDisplay.DisplayIndex;
                        break;
                    }
                }

                if (dispId != -1)
                {
                    for (int j = 0; j < sa.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; j++)
                    {
                        MapInfo mi = sa.DisplaysManagerInfo.Mapping.Control.Requested;
                        // For example, a DisplayType.WD display with index 3 and requested IDs 1
                        // and 3 give true; requested IDs 1 and 2 give false.
                        if (mi.DisplayIDList[j].DisplayIndex == dispId) //WD found
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            // Any exception while reading displays or the mapping is swallowed and leaves the
            // result false, so the caller takes the DisableSurface or AutoApply path.
            return result;
        }

        private void IDMGlobalAspectServices__Reverted(object sender, EventArgs e)
        {
            // Switches from the result page to the revert page and removes this handler's own
            // subscription, clearing the flag so End does not try again.
            ShowResult_ = false;
            ShowRevert_ = true;
            if (RevertEventSubscribed_)
            {
                IDMGlobalAspectServices_.Reverted -= this.IDMGlobalAspectServices__Reverted;
                RevertEventSubscribed_ = false;
            }
            Model_.RefreshAspectPage();
        }


        private void Discard_Command_Execute(object param)
        {
            InitializeControls();
        }

        private void InitializeControls()
        {
            // Can run before Create has built the model; in that case only the pending flag is
            // reset.
            HasUnappliedChanges_ = false;
            if (Model_ != null)
            {
                Model_.Custom_Button_1_IsEnabled = false;
                Model_.Custom_Button_2_IsEnabled = false;
                Model_.ErrorMessageVisibility = Visibility.Collapsed;
                Model_.SelectedSurface = null;
                // The select and clear panel is shown only in multi-surface mode.
                Model_.SelectClearButtonsPanel_Visibility = MGPUSLSSupported_ ? Visibility.Visible : Visibility.Collapsed;

                if (MGPUSLSSupported_)
                {
                    if (Model_.ListOfSelectedSurfaces != null)
                    {
                        // The list is cleared and then set to null, so later readers must handle a
                        // null list; SelectAll and DoApply check for null before counting.
                        Model_.ListOfSelectedSurfaces.Clear();
                        Model_.ListOfSelectedSurfaces = null;
                    }
                }
            }
        }
    }
}
