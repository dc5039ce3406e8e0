/*
 * Lets the user choose a display surface that is not primary in an arranger view and make its
 * adapter the primary one; the action is offered only when more than one adapter is active. Each
 * availability check reloads the runtime connector from the caste, notifies listeners and counts
 * the active adapters, using the LANLETRA adapter list on that platform type. Selecting a surface
 * marks a pending change and enables the apply and discard buttons. Apply sets the primary and
 * shows the result page, and End applies any pending change unless the dashboard is closing.
 * Create builds a page according to ShowResult_ and ShowError_, and the selection view model is
 * built lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal class ActivitySetPrimary : IDisplayManagerActivity
    {
        #region Data members
        /// <summary>
        /// Holds the same leaf name as ActivityExtend.LEAF_DesktopProperties and is listed among
        /// the related leaves on the result page.
        /// </summary>
        internal const string LEAF_DesktopProperties = "Leaf_Mode";

        IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        IRuntimeConnector IRuntimeConnector_;
        IGraphicsCaste iGraphicsCaste_;
        IDMGlobalAspectServices IDMGlobalAspectServices_;
        /// <summary>
        /// True from Start until End; while it is set, AvailableOrInProgress resets the controls or
        /// shows the error.
        /// </summary>
        bool ActivityInProgress_;
        /// <summary>
        /// A non-primary selection sets this. InitializeControls, the unavailable path and End
        /// clear it, and End reads it to decide whether to apply.
        /// </summary>
        bool HasUnappliedChanges_;
        SetPrimaryViewModel Model_;
        /// <summary>
        /// Create checks this before ShowError_, so the result page wins if both are set.
        /// </summary>
        bool ShowResult_;
        bool ShowError_;
        #endregion

        #region Constructor, destructor
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Object is stored and disposed in Destroy method")]
        public ActivitySetPrimary(SGraphicsCaste sCaste, IDMGlobalAspectServices dMGlobalAspectServices)
        {
            // The context hands its runtime connector back through the out parameter, and
            // UpdateConnector uses that connector, so this assignment must come first.
            this.IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out this.IRuntimeConnector_);
            this.IDMGlobalAspectServices_ = dMGlobalAspectServices;
            this.UpdateConnector(sCaste);
            this.iGraphicsCaste_ = sCaste.ICaste as IGraphicsCaste;
        }
        #endregion

        #region Current Activity implementation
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
            get { return this.HasUnappliedChanges_; }
        }

        public bool IsOnChangesRevertedView
        {
            get { return false; }
        }

        public bool IsOnErrorView
        {
            get { return this.ShowError_; }
        }

        public bool IsOnResultView
        {
            get { return this.ShowResult_; }
        }

        /// <summary>
        /// Has side effects: every call reloads the connector and sends a change notification. For
        /// example, two active adapters give Count 2 &gt; 1 and so true, while a single adapter
        /// gives false.
        /// </summary>
        public bool Available(SGraphicsCaste sGraphicsCaste)
        {
            this.UpdateConnector(sGraphicsCaste);
            this.IRuntimeConnector_.SendGraphicsCasteValueChanged();

            // need two adapters to set primary
            var activeAdapters = (XGPPlatform.LANLETRA == this.IDMGlobalAspectServices_.XGPPlatformType) ?
                this.IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters() :
                this.IDisplayManagerCCAAContext_.GetActiveAdapters();
            var retVal = (activeAdapters.Count > 1);

            return retVal;
        }

        public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
        {
            var available = this.Available(sGraphicsCaste);

            // Each call made during a run while still available resets the controls, which drops a
            // pending selection and disables the buttons. When availability is lost, the error
            // page replaces it and nothing is left to apply. Model_ must already exist, because
            // that path dereferences it.
            if (this.ActivityInProgress_)
            {
                if (available)
                {
                    this.InitializeControls();
                }
                else
                {
                    this.ShowError_ = true;
                    this.HasUnappliedChanges_ = false;
                    this.Model_.RefreshAspectPage();
                }
            }

            return available || ActivityInProgress_;
        }

        public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
        {
            this.UpdateConnector(sGraphicsCaste);
        }

        public void Start()
        {
            this.ActivityInProgress_ = true;
            this.HasUnappliedChanges_ = false;
            this.ShowResult_ = false;
            this.ShowError_ = false;
            this.InitializeControls();
        }

        public void End(bool IsDashboardClosing)
        {
            if (this.HasUnappliedChanges_ && !IsDashboardClosing)
            {
                this.DoApply();
            }
            ActivityInProgress_ = false;
            this.HasUnappliedChanges_ = false;
            this.ShowResult_ = false;
            this.ShowError_ = false;
        }

        public void Destroy()
        {
            this.IRuntimeConnector_.Reset();
        }

        public DBPageViewModel Create()
        {
            if (this.ShowResult_)
            {
                this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
                    new string[] {
                        GlobalDisplaysManager.LEAF_SetPrimary
                        ,GlobalDisplaysManager.LEAF_ArrangeDesktops
                        ,GlobalDisplaysManager.LEAF_DisableDesktop
                        ,LEAF_DesktopProperties
                    });

                return new ResultWithSurfacesArrangerViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericResultPageMessage
                    , this.IDisplayManagerCCAAContext_);
            }
            else if (this.ShowError_)
            {
                this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
                    new string[] {
                        GlobalDisplaysManager.LEAF_Detect,
                        GlobalDisplaysManager.LEAF_Extend,
                        GlobalDisplaysManager.LEAF_SetPrimary
                    });

                return new DBGenericErrorPageViewModel(VELVIVEX.Localization.Foundation.Private.DisplaysManager.GenericErrorPageMessage);
            }
            else
            {
                // Built on the first call only and then reused, so its buttons, handlers and
                // commands are wired once.
                if (this.Model_ == null)
                {
                    this.Model_ = new SetPrimaryViewModel(this.IDisplayManagerCCAAContext_
                    , this.ArrangerSurfaceSelectionChanged
                    , this.IdentifyAll_Command_Execute);

                    this.Model_.Custom_Button_1_Text = VELVIVEX.Localization.Foundation.Private.Dashboard.Alt_ApplyChanges;
                    this.Model_.Custom_Button_1_Tooltip = VELVIVEX.Localization.Foundation.Private.Dashboard.ApplyChangesToolTip;
                    this.Model_.Custom_Button_1_Visibility = Visibility.Visible;
                    this.Model_.Custom_Button_1_Command = new RelayCommand(Apply_Command_Execute);
                    // The as-cast leaves the template null if the resource is not a
                    // ControlTemplate.
                    this.Model_.Custom_Button_1_ControlTemplate = DBUI.FindResource("ActionGreenButton") as System.Windows.Controls.ControlTemplate;
                    this.Model_.Custom_Button_2_Text = VELVIVEX.Localization.Foundation.Private.Dashboard.Alt_DiscardChanges;
                    this.Model_.Custom_Button_2_Tooltip = VELVIVEX.Localization.Foundation.Private.Dashboard.DiscardChangesToolTip;
                    this.Model_.Custom_Button_2_Visibility = Visibility.Visible;
                    this.Model_.Custom_Button_2_Command = new RelayCommand(Discard_Command_Execute);
                }

                this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this, null);

                return Model_;
            }
        }
        #endregion

        #region Implementation helper
        /// <summary>
        /// Drops the pending flag even before the view model exists. Its other resets run only
        /// after Create has built Model_.
        /// </summary>
        void InitializeControls()
        {
            this.HasUnappliedChanges_ = false;
            if (this.Model_ != null)
            {
                this.Model_.Custom_Button_1_IsEnabled = false;
                this.Model_.Custom_Button_2_IsEnabled = false;
                this.Model_.ErrorMessageVisibility = Visibility.Collapsed;
                this.Model_.SelectedSurface = null;
            }
        }

        /// <summary>
        /// Collects adapters the same way ActivityExtend.UpdateConnector does: ICaste must be an
        /// HCaste, and any SAdapter that is not an SGraphicsAdapter enters the list as null.
        /// </summary>
        void UpdateConnector(SCaste caste)
        {
            var newCaste = caste.ICaste as IGraphicsCaste;
            var newActiveAdapters = new List<SGraphicsAdapter>();
            foreach (HAdapter hAdapter in (newCaste as HCaste).AdapterList)
            {
                newActiveAdapters.Add(hAdapter.SAdapter as SGraphicsAdapter);
            }
            this.IRuntimeConnector_.Update(caste, newActiveAdapters, newCaste);
        }

        #endregion

        #region DBPageViewModel event handling
        /// <summary>
        /// A null NewSelection is ignored. Choosing the current primary shows the error but leaves
        /// the buttons and HasUnappliedChanges_ untouched, so an earlier pending choice stays
        /// pending.
        /// </summary>
        void ArrangerSurfaceSelectionChanged(object sender, SurfaceSelectionChangedEventArgs e)
        {
            // A new surface has been selected in the Arranger.
            // If the new surface is not the primary one, enable the apply and discard buttons.
            // Otherwise, display an error message and restore the previous selection.

            if (e.NewSelection != null)
            {
                if (!e.NewSelection.Primary)
                {
                    this.Model_.Custom_Button_1_IsEnabled = true;
                    this.Model_.Custom_Button_2_IsEnabled = true;
                    this.Model_.ErrorMessageVisibility = Visibility.Collapsed;
                    this.HasUnappliedChanges_ = true;
                }
                else
                {
                    this.Model_.ErrorMessage = VELVIVEX.Localization.Foundation.Private.DisplaysManager.SetPrimaryErrorCurrentPrimary;
                    this.Model_.ErrorMessageVisibility = Visibility.Visible;
                    // restore the previous selection
                    this.Model_.SelectedSurface = e.OldSelection;
                }
            }
        }
        /// <summary>
        /// Picks the adapter list the same way Available does, so the identify window covers the
        /// same adapters that were counted.
        /// </summary>
        private void IdentifyAll_Command_Execute(object param)
        {
            if (XGPPlatform.LANLETRA == this.IDMGlobalAspectServices_.XGPPlatformType)
            {
                new IdentifyWPFWindow(this.IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters());
            }
            else
            {
                new IdentifyWPFWindow(this.IDisplayManagerCCAAContext_.GetActiveAdapters());
            }
        }

        /// <summary>
        /// ShowResult_ is set before applying and the controls are reset afterwards, so the
        /// refreshed page is the result page with no pending change left.
        /// </summary>
        void Apply_Command_Execute(object param)
        {
            this.ShowResult_ = true;
            this.DoApply();
            this.InitializeControls();
            this.Model_.RefreshAspectPage();
        }

        /// <summary>
        /// Does nothing unless a surface is selected, that surface is not already primary, and its
        /// adapter can be primary. In the skip cases the caller gets no signal.
        /// </summary>
        void DoApply()
        {
            if (this.Model_.SelectedSurface != null && !this.Model_.SelectedSurface.Primary)
            {
                SGraphicsAdapter adapter = this.Model_.SelectedSurface.Adapter;
                if (this.IDisplayManagerCCAAContext_.CanBePrimary(adapter))
                {
                    this.IDisplayManagerCCAAContext_.SetPrimary(adapter);
                }
            }
        }

        /// <summary>
        /// Only the selection, buttons and pending flag are reset; no display setting changes
        /// before DoApply.
        /// </summary>
        void Discard_Command_Execute(object param)
        {
            this.InitializeControls();
        }

        #endregion

    } // ActivitySetPrimary
} // namespace
