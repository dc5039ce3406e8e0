/*
 * Runs the desktop-arranging page of the displays dashboard. It keeps a private display-manager
 * context fed with the latest graphics caste. It reports itself available while more than one
 * adapter is active, and Create returns either an arranger view model or an error page. Caste data
 * reaches the runtime connector behind that context from the constructor, from Available, and from
 * newer castes in CasteValueChanged. When a surface is dragged, the position handler rebuilds a
 * DMInfo entry for every present adapter, with the moved adapter's requested position replaced,
 * and asks the context to recalculate the layout. Start and End reset the in-progress, dirty and
 * error flags that Create and AvailableOrInProgress read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
   using DisplaysManager = VELVIVEX.Localization.Foundation.Private.DisplaysManager;

   internal class ActivityArrangeDesktops : IDisplayManagerActivity
   {
      #region Local Variables

      /// <summary>
      /// Context created in the constructor. Adapter queries and layout recalculation go through
      /// it, and the arranger view model is bound to it.
      /// </summary>
      private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
      /// <summary>
      /// Connector handed out by the context's constructor. UpdateConnector feeds it caste data and
      /// Destroy resets it.
      /// </summary>
      private IRuntimeConnector IRuntimeConnector_;
      /// <summary>
      /// Null when the constructor's caste has an ICaste that is not an IGraphicsCaste.
      /// </summary>
      private IGraphicsCaste iGraphicsCaste_;
      private IDMGlobalAspectServices IDMGlobalAspectServices_;

      /// <summary>
      /// Caste most recently pushed to the connector. CasteValueChanged compares each incoming
      /// caste with it, so only newer castes mark the page dirty.
      /// </summary>
      private SCaste latestSCaste;

      private bool ActivityInProgress_;
      private bool HasUnappliedChanges_;

      /// <summary>
      /// Created by the first Create call that is not on the error path, and reused after that.
      /// InitializeControls and the surface handlers write its instruction text.
      /// </summary>
      private ArrangeDesktopsViewModel Model_;
      /// <summary>
      /// Set when the activity is in progress but no longer available. Create then returns the
      /// generic error page instead of the arranger.
      /// </summary>
      private bool ShowError_;

      #endregion

      #region Constructor

      public ActivityArrangeDesktops(SGraphicsCaste sCaste, IDMGlobalAspectServices dMGlobalAspectServices)
      {
         // Create a new instance of Display Manager CCAA with specific connector implementation
         this.IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out this.IRuntimeConnector_);
         // Must follow the context creation, because UpdateConnector writes into the connector
         // that the context constructor has just assigned.
         this.UpdateConnector(sCaste);

         this.iGraphicsCaste_ = sCaste.ICaste as IGraphicsCaste;
         this.IDMGlobalAspectServices_ = dMGlobalAspectServices;
      }

      #endregion

      #region Private methods
      /// <summary>
      /// Records the caste as latest and collects the SAdapter of each HAdapter as an
      /// SGraphicsAdapter. It then passes the caste, that list and the graphics view to the
      /// connector. The ICaste must also be an HCaste, since the cast result is dereferenced
      /// directly.
      /// </summary>
      private void UpdateConnector(SCaste caste)
      {
         this.latestSCaste = caste;
         var castePolymorphic = caste.ICaste as IGraphicsCaste;
         List<SGraphicsAdapter> list = new List<SGraphicsAdapter>();
         foreach (HAdapter item in (castePolymorphic as HCaste).AdapterList)
         {
            list.Add(item.SAdapter as SGraphicsAdapter);
         }

         this.IRuntimeConnector_.Update(caste, list, castePolymorphic);
      }

      /// <summary>
      /// Clears the dirty flag and restores the general instruction text. Model_ must already
      /// exist, so Create has to have run first.
      /// </summary>
      private void InitializeControls()
      {
         this.HasUnappliedChanges_ = false;
         this.Model_.InstructionMessage = DisplaysManager.ArrangeDesktopInstructionGeneral;
      }
      #endregion

      #region IDisplayManagerActivity members
      public bool AllowShowWhenDirty => false;

      public bool UseCustomButtons => false;

      /// <summary>
      /// Set by CasteValueChanged when a newer caste arrives. Cleared by Start, End,
      /// InitializeControls and the unavailable branch of AvailableOrInProgress.
      /// </summary>
      public bool HasUnappliedChanges
      {
         get
         {
            return this.HasUnappliedChanges_;
         }
      }

      public bool IsOnChangesRevertedView => false;

      public bool IsOnErrorView
      {
         get
         {
            return this.ShowError_;
         }
      }

      public bool IsOnResultView => false;

      /// <summary>
      /// Refreshes the connector and signals a caste change before counting, so the count reflects
      /// this caste. On the XgpLanletra platform type only the LANLETRA-specific active adapters
      /// are counted. Two or more active adapters return true; one or none return false.
      /// </summary>
      public bool Available(SGraphicsCaste sGraphicsCaste)
      {
         this.UpdateConnector(sGraphicsCaste);
         this.IRuntimeConnector_.SendGraphicsCasteValueChanged();
         ReadOnlyCollection<SGraphicsAdapter> activeAdapterList;

         if(XGPPlatform.XgpLanletra == this.IDMGlobalAspectServices_.XGPPlatformType)
         {
            activeAdapterList = this.IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters();
         }
         else
         {
            activeAdapterList = this.IDisplayManagerCCAAContext_.GetActiveAdapters();
         }

         bool availability = activeAdapterList.Count > 1;
         return availability;
      }

      /// <summary>
      /// While the activity runs, availability is re-checked. If it still holds, the dirty flag and
      /// instruction are reset; otherwise the error view is switched on and the model is asked to
      /// refresh. The result stays true while in progress, even when unavailable.
      /// </summary>
      public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
      {
         bool availability = this.Available(sGraphicsCaste);

         if (this.ActivityInProgress_)
         {
            if (availability)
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

         return availability || this.ActivityInProgress_;
      }

      public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
      {
         // Null castes and castes not newer than latestSCaste are ignored, so a repeated notice
         // for the same caste neither dirties the page nor re-sends the change signal.
         if (sGraphicsCaste != null && sGraphicsCaste.IsNewerThan(this.latestSCaste))
         {
            this.HasUnappliedChanges_ = true;
            this.UpdateConnector(sGraphicsCaste);
            this.IRuntimeConnector_.SendGraphicsCasteValueChanged();
         }
      }

      /// <summary>
      /// The error flag must be cleared here, because otherwise Create would keep returning the
      /// error page on the next run.
      /// </summary>
      public void Start()
      {
         this.ActivityInProgress_ = true;
         this.HasUnappliedChanges_ = false;
         this.ShowError_ = false;

         this.InitializeControls();
      }

      /// <summary>
      /// Only the flags are cleared. The model and connector stay, so a later Start reuses them
      /// until Destroy resets the connector.
      /// </summary>
      public void End(bool IsDashboardClosing)
      {
         this.ActivityInProgress_ = false;
         this.HasUnappliedChanges_ = false;
         this.ShowError_ = false;
      }

      public void Destroy()
      {
         this.IRuntimeConnector_.Reset();
      }

      /// <summary>
      /// On the error path, leaf nodes for extend, duplicate, detect and change-to-extended are
      /// registered and a fresh error page is returned. Otherwise the arranger model is built once,
      /// wired to the three surface handlers and the identify command, and returned after
      /// AddRelatedLeafNodes is called with no list.
      /// </summary>
      public DBPageViewModel Create()
      {
         if (this.ShowError_)
         {
            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this, 
               new string[]{
            GlobalDisplaysManager.LEAF_Extend,
            GlobalDisplaysManager.LEAF_Duplicate,
            GlobalDisplaysManager.LEAF_Detect,
            GlobalDisplaysManager.LEAF_ChangeMannerToExtended
               });

            return new DBGenericErrorPageViewModel(DisplaysManager.GenericErrorPageMessage);
         }
         else
         {
            if (this.Model_ == null)
            {
               this.Model_ = new ArrangeDesktopsViewModel(this.IDisplayManagerCCAAContext_,
                   new EventHandler<SurfaceMovedEventArgs>(this.SurfacesArranger_OnSurfacePositionChanged),
                   new EventHandler(this.SurfacesArranger_OnRepositioningWithKeyboardStart),
                   new EventHandler(this.SurfacesArranger_OnRepositioningWithKeyboardEnd),
                   new Action<object>(this.IdentifyAll_Command_Execute)
                   );
            }

            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this);

            return this.Model_;
         }
      }

      /// <summary>
      /// Picks the adapter list the same way Available does: LANLETRA-specific active adapters on
      /// the XgpLanletra platform type, all active adapters otherwise.
      /// </summary>
      private void IdentifyAll_Command_Execute(object param)
      {
         if (XGPPlatform.XgpLanletra == this.IDMGlobalAspectServices_.XGPPlatformType)
         {
            IdentifyWPFWindow identifyWindow = new IdentifyWPFWindow(this.IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters());
         }
         else
         {
            IdentifyWPFWindow identifyWindow = new IdentifyWPFWindow(this.IDisplayManagerCCAAContext_.GetActiveAdapters());
         }
      }
      #endregion

      #region Surface event handlers
      /// <summary>
      /// Adapters are matched to the moved surface by Index. Example: if adapter 1 is dropped with
      /// a recommended location of (1920, 0), its entry carries XPos 1920, YPos 0 and the moved
      /// flag. The other present adapters keep their current requested modes with the flag false.
      /// </summary>
      private void SurfacesArranger_OnSurfacePositionChanged(object sender, SurfaceMovedEventArgs e)
      {
         SAdapter movedAdapter = e.Surface.Adapter;

         List<DMInfo> gpuAdaptersToDMInfo = new List<DMInfo>();
         List<DMInfo> gpuUpdatedAdaptersToDMInfo = null;

         bool isChangePositionRequestMovedAdapter = false;
         foreach (SGraphicsAdapter sga in this.IDisplayManagerCCAAContext_.GetPresentAdapters())
         {
            DisplaysManagerInfo displayManagerInfo = sga.DisplaysManagerInfo;
            var dmModForAdapt = displayManagerInfo.Mode.Control.Requested;

            // Reset for each adapter so only the adapter matching the moved surface's index is
            // flagged.
            isChangePositionRequestMovedAdapter = false;
            if (sga.Index == movedAdapter.Index)
            {
               Point recommendedOsLocation = e.RecommendedOsLlocation;
               dmModForAdapt.XPos = recommendedOsLocation.X;
               dmModForAdapt.YPos = e.RecommendedOsLlocation.Y;
               isChangePositionRequestMovedAdapter = true;
            }

            DMInfo gpuToDMInfo = new DMInfo(sga.Index, sga.OSAdapterIndex, sga.Present, sga.Active,
              displayManagerInfo.Primary.Control.Current, dmModForAdapt, displayManagerInfo.Mapping.Control.Current,
              isChangePositionRequestMovedAdapter);

            // Collect every present adapter
            gpuAdaptersToDMInfo.Add(gpuToDMInfo);
         }

         // When the context refuses the recalculation, the arranger is asked to refresh from the
         // context's state.
         if (!this.IDisplayManagerCCAAContext_.RequestRecalculateDisplayArrangement(
                                                                                    gpuAdaptersToDMInfo,
                                                                                    out gpuUpdatedAdaptersToDMInfo, true))
         {
            this.Model_.RefreshArrangerMethod();
         }
      }

      /// <summary>
      /// Keyboard repositioning shows the keyboard instruction at start, and this handler restores
      /// the general one at the end.
      /// </summary>
      private void SurfacesArranger_OnRepositioningWithKeyboardEnd(object sender, EventArgs e)
      {
         this.Model_.InstructionMessage = DisplaysManager.ArrangeDesktopInstructionGeneral;
      }

      private void SurfacesArranger_OnRepositioningWithKeyboardStart(object sender, EventArgs e)
      {
         this.Model_.InstructionMessage = DisplaysManager.ArrangeDesktopInstructionKeyboard;
      }
      #endregion
   }
}
