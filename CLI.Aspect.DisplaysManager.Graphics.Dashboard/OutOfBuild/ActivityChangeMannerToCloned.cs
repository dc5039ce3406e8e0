/*
 * Runs a one-step activity that asks the display-manager context to put one display of a
 * two-display setup into cloned manner, and applies that change as soon as it starts. The
 * availability check also stores the display and the clone target that Start later passes to the
 * context. Start therefore relies on an earlier availability check having succeeded. After Start
 * the activity shows its result page. A Reverted event from the global services then moves it to
 * the reverted view, and End clears everything again. Caste callbacks only refresh the runtime
 * connector behind the private context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
   using DisplaysManager = VELVIVEX.Localization.Foundation.Private.DisplaysManager;

   internal class ActivityChangeMannerToCloned : IDisplayManagerActivity
   {
      #region Local Data            
      /// <summary>
      /// Both the total display count and the enabled display count must equal this value. Any
      /// other count makes the activity unavailable.
      /// </summary>
      private const int LIMITED_NUMBER_DISPLAYS = 2;

      private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
      private IRuntimeConnector IRuntimeConnector_;
      private IDMGlobalAspectServices IDMGlobalAspectServices_;

      /// <summary>
      /// Stays null until an availability check finds exactly one candidate adapter. Start passes
      /// it to ChangeMannerToCloned.
      /// </summary>
      private SGraphicsAdapter sgaToCloned_;

      /// <summary>
      /// Built in the constructor. Create reuses it for both the result view and the default view,
      /// and the revert handler refreshes it.
      /// </summary>
      private ResultWithSurfacesArrangerViewModel ResultPage_;

      private bool ActivityInProgress_;
      /// <summary>
      /// Lets SubcribeEvent attach the Reverted handler at most once, and lets UnsubcribeEvent
      /// detach it only when it is attached.
      /// </summary>
      private bool HasSubcribedEvent_;
      #endregion

      #region Constructor
      public ActivityChangeMannerToCloned(SGraphicsCaste sCaste, IDMGlobalAspectServices iDMGlobalAspectServices)
      {
         this.ActivityInProgress_ = false;
         this.IsOnResultView = false;
         this.IsOnChangesRevertedView = false;
         this.IsOnErrorView = false;
         this.HasSubcribedEvent_ = false;

         this.IDMGlobalAspectServices_ = iDMGlobalAspectServices;

         // Create a new instance of Display Manager CCAA with specific connector implementation
         this.IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out this.IRuntimeConnector_);
         // Runs after the context is created, because it writes into the connector returned
         // through the out parameter.
         UpdateConnector(sCaste);

         this.ResultPage_ = new ResultWithSurfacesArrangerViewModel(DisplaysManager.GenericResultPageMessage, this.IDisplayManagerCCAAContext_);
      }
      #endregion

      #region Local Data
      /// <summary>
      /// Starts as an empty DisplayInfo and is overwritten each time an availability check
      /// succeeds.
      /// </summary>
      DisplayInfo dispInfoToCloned_ = new DisplayInfo();
      #endregion

      #region Properties
      public bool AllowShowWhenDirty => false;

      public bool UseCustomButtons => false;

      /// <summary>
      /// Always false, because Start applies the change itself through AutoApply.
      /// </summary>
      public bool HasUnappliedChanges => false;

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
      #endregion

      #region IDisplayManagerActivity Methods
      /// <summary>
      /// The argument is not read. The check uses whatever connector state the last UpdateConnector
      /// call left behind.
      /// </summary>
      public bool Available(SGraphicsCaste sGraphicsCaste)
      {
         return IsChangeFromExtendedToClonedActivityAvailable();
      }

      /// <summary>
      /// Updates the connector and signals the change before checking. While in progress, the check
      /// is short-circuited, so the stored display and target are not re-chosen.
      /// </summary>
      public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
      {
         this.UpdateConnector(sGraphicsCaste);
         this.IRuntimeConnector_.SendGraphicsCasteValueChanged();

         return ActivityInProgress_ || this.Available(sGraphicsCaste);
      }

      /// <summary>
      /// Refreshes the connector only, without the change signal or any view-state update.
      /// </summary>
      public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
      {
         UpdateConnector(sGraphicsCaste);
      }

      /// <summary>
      /// The subscription, in-progress flag and result view are set before the change is applied.
      /// If ChangeMannerToCloned or AutoApply throws, those stay set and the exception is only
      /// logged. A null context skips everything, and the activity stays idle.
      /// </summary>
      public void Start()
      {
         try
         {
            if (this.IDisplayManagerCCAAContext_ != null)
            {
               SubcribeEvent();
               ActivityInProgress_ = true;
               this.IsOnResultView = true;
               this.IDisplayManagerCCAAContext_.ChangeMannerToCloned(this.dispInfoToCloned_, this.sgaToCloned_);
               this.IDisplayManagerCCAAContext_.AutoApply();
            }
         }
         catch (Exception ex)
         {
            LogMessages.Exception(ex);
         }
      }

      /// <summary>
      /// Clearing every view flag sends the next Create to its default branch.
      /// </summary>
      public void End(bool IsDashboardClosing)
      {
         UnsubcribeEvent();
         this.ActivityInProgress_ = false;
         this.IsOnResultView = false;
         this.IsOnChangesRevertedView = false;
         this.IsOnErrorView = false;
      }

      public void Destroy()
      {
         this.IRuntimeConnector_.Reset();
      }

      /// <summary>
      /// The page is chosen by the first set flag in the order result, reverted, error. Each branch
      /// registers its own related leaf nodes. The reverted and error pages are new objects on
      /// every call, while the result page is reused.
      /// </summary>
      public DBPageViewModel Create()
      {
         if (this.IsOnResultView)
         {
            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
               new string[]{
            GlobalDisplaysManager.LEAF_ChangeMannerToExtended,
            GlobalDisplaysManager.LEAF_SetPreferred,
            "Leaf_Mode",
            GlobalDisplaysManager.LEAF_DisableDisplay,
            "Leaf_DFP_ColorCorrection",
            "Leaf_CRT_ColorCorrection",
            "Leaf_LCD_ColorCorrection",
            "Leaf_CV_ColorAdjustments",
            "Leaf_TV_CC"
               });
            return this.ResultPage_;
         }
         else if (this.IsOnChangesRevertedView)
         {
            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
               new string[]{
            GlobalDisplaysManager.LEAF_ArrangeDesktops,
            GlobalDisplaysManager.LEAF_DisableDesktop,
            GlobalDisplaysManager.LEAF_ChangeMannerToCloned
               });
            return new RevertWithSurfacesArrangerViewModel(DisplaysManager.GenericRevertPageMessage, this.IDisplayManagerCCAAContext_);
         }
         else if (this.IsOnErrorView)
         {
            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
               new string[]{
            GlobalDisplaysManager.LEAF_Detect
                  });
            return new DBGenericErrorPageViewModel(DisplaysManager.GenericErrorPageMessage);
         }
         else
         {
            if (this.ResultPage_ == null)
            {
               this.ResultPage_ = new ResultWithSurfacesArrangerViewModel(DisplaysManager.GenericResultPageMessage,
                                                                              this.IDisplayManagerCCAAContext_);
            }

            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this);

            return this.ResultPage_;
         }
      }
      #endregion

      #region Private Methods
      /// <summary>
      /// The ICaste must also be an HCaste, since the cast result is dereferenced. The null check
      /// guards only the connector call.
      /// </summary>
      private void UpdateConnector(SCaste caste)
      {
         var castePolymorphic = caste.ICaste as IGraphicsCaste;
         List<SGraphicsAdapter> list = new List<SGraphicsAdapter>();

         foreach (HAdapter item in (castePolymorphic as HCaste).AdapterList)
         {
            list.Add(item.SAdapter as SGraphicsAdapter);
         }

         if (this.IRuntimeConnector_ != null)
         {
            this.IRuntimeConnector_.Update(caste, list, castePolymorphic);
         }
      }

      /// <summary>
      /// On the XgpLanletra platform type, both counts come from the GPU-attached display queries;
      /// otherwise they come from all displays. Example: three displays fail the first count, and
      /// two displays with one disabled fail the second. Any exception logs and returns false.
      /// </summary>
      private bool IsChangeFromExtendedToClonedActivityAvailable()
      {
         bool result = false;
         try
         {
            if (this.IDisplayManagerCCAAContext_ != null)
            {
               // List of displays to check
               List<DisplayInfo> displaysConnectedToLanletraGpu;
               if (XGPPlatform.XgpLanletra == this.IDMGlobalAspectServices_.XGPPlatformType)
               {
                   displaysConnectedToLanletraGpu = new List<DisplayInfo>(this.IDisplayManagerCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
               }
               else
               {
                   displaysConnectedToLanletraGpu = new List<DisplayInfo>(this.IDisplayManagerCCAAContext_.GetAllDisplays());
               }

               if (LIMITED_NUMBER_DISPLAYS == displaysConnectedToLanletraGpu.Count)
               {
                  List<DisplayInfo> displaysEnabled;
                  if (XGPPlatform.XgpLanletra == this.IDMGlobalAspectServices_.XGPPlatformType)
                  {
                      displaysEnabled = new List<DisplayInfo>(IDisplayManagerCCAAContext_.GetEnabledDisplaysAttachedToAMDGPU());
                  }
                  else
                  {
                      displaysEnabled = new List<DisplayInfo>(IDisplayManagerCCAAContext_.GetEnabledDisplays());
                  }

                  if (LIMITED_NUMBER_DISPLAYS == displaysEnabled.Count)
                  {
                     SGraphicsAdapter sgaToExtended;

                     foreach (DisplayInfo disp in displaysEnabled)
                     {
                        sgaToExtended = this.IDisplayManagerCCAAContext_.GetAdapterForEnabledDisplay(disp);

                        // A display qualifies only if its adapter exists, is not primary and is in
                        // Extended manner.
                        if (sgaToExtended != null && !this.IDisplayManagerCCAAContext_.IsAdapterPrimary(sgaToExtended) &&
                            this.IDisplayManagerCCAAContext_.GetManner(sgaToExtended) == Mannerism.Extended)
                        {
                           bool hasOnePossibility = true;

                           List<SGraphicsAdapter> candidates = this.IDisplayManagerCCAAContext_.GetCandidatesForMannerChangeToCloned(disp, out hasOnePossibility);

                           // Zero or several candidates skip this display and the loop tries the
                           // next one. The first display with exactly one candidate wins.
                           if (candidates.Count == 1)
                           {
                              // The target is a new SGraphicsAdapter built from the candidate,
                              // stored together with its display.
                              this.sgaToCloned_ = new SGraphicsAdapter(candidates[0]);
                              this.dispInfoToCloned_ = disp;
                              result = true;

                              break;
                           }
                        }
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            result = false;
            LogMessages.Exception(ex);
         }

         return result;
      }

      private void SubcribeEvent()
      {
         if (this.IDMGlobalAspectServices_ != null && !this.HasSubcribedEvent_)
         {
            this.IDMGlobalAspectServices_.Reverted += this.ActivityChange_Reverted;

            this.HasSubcribedEvent_ = true;
         }
      }

      private void UnsubcribeEvent()
      {
         if (this.IDMGlobalAspectServices_ != null && this.HasSubcribedEvent_)
         {
            this.IDMGlobalAspectServices_.Reverted -= this.ActivityChange_Reverted;

            this.HasSubcribedEvent_ = false;
         }
      }

      #endregion

      #region Revert Event Handlers
      /// <summary>
      /// Detaches itself, so further reverts are ignored until the next Start. It then swaps the
      /// result view for the reverted view and asks the result page to refresh.
      /// </summary>
      void ActivityChange_Reverted(object sender, EventArgs e)
      {
         UnsubcribeEvent();

         this.IsOnResultView = false;
         this.IsOnChangesRevertedView = true;

         if (ResultPage_ != null)
         {
            ResultPage_.RefreshAspectPage();
         }
      }
      #endregion
   }
}
