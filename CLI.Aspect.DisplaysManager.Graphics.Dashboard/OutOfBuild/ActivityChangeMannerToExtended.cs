/*
 * Runs a one-step activity that asks the display-manager context to move one display of a
 * two-display setup from cloned to extended manner, and applies it immediately on Start. The
 * availability check chooses the display that Start hands to MannerChangeFromClonedToExtended, so
 * a successful check must come first. Once started, Create serves the shared result page until the
 * global services raise Reverted; after that, Create serves a revert page. End detaches the
 * handler and clears every view flag. Caste callbacks only refresh the runtime connector behind
 * the private context.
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

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
   using DisplaysManager = VELVIVEX.Localization.Foundation.Private.DisplaysManager;

   internal class ActivityChangeMannerToExtended : IDisplayManagerActivity
   {
      #region Local Data            

      /// <summary>
      /// Both the total display count and the enabled display count must equal this value for the
      /// activity to be available.
      /// </summary>
      private const int LIMITED_NUMBER_DISPLAYS = 2;

      private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
      private IRuntimeConnector IRuntimeConnector_;
      private IDMGlobalAspectServices IDMGlobalAspectServices_;

      /// <summary>
      /// Built in the constructor. Create reuses it for the result view and the default view, and
      /// the revert handler refreshes it.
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
      public ActivityChangeMannerToExtended(SGraphicsCaste sCaste, IDMGlobalAspectServices iDMGlobalAspectServices)
      {
         this.ActivityInProgress_ = false;
         this.IsOnResultView = false;
         this.IsOnChangesRevertedView = false;
         this.IsOnErrorView = false;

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
      /// Starts as an empty DisplayInfo and is replaced only when an availability check succeeds.
      /// Start passes it to the context.
      /// </summary>
      DisplayInfo dispInfoToExtended_ = new DisplayInfo();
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
      /// The argument is not read. The result depends on the connector state left by the last
      /// UpdateConnector call.
      /// </summary>
      public bool Available(SGraphicsCaste sGraphicsCaste)
      {
         return IsChangeFromClonedToExtendedActivityAvailable();
      }

      /// <summary>
      /// Updates the connector and signals the change before checking. While in progress, the check
      /// is skipped and the stored display stays as it is.
      /// </summary>
      public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
      {
         this.UpdateConnector(sGraphicsCaste);
         this.IRuntimeConnector_.SendGraphicsCasteValueChanged();

         return ActivityInProgress_ || this.Available(sGraphicsCaste);
      }

      /// <summary>
      /// Refreshes the connector only, without the change signal that AvailableOrInProgress sends.
      /// </summary>
      public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
      {
         UpdateConnector(sGraphicsCaste);
      }

      /// <summary>
      /// The subscription, in-progress flag and result view are set before the change is applied.
      /// An exception from the context leaves them set and is only logged. A null context leaves
      /// the activity idle.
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
               this.IDisplayManagerCCAAContext_.MannerChangeFromClonedToExtended(this.dispInfoToExtended_);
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
      /// The page is chosen by the first set flag in the order result, reverted, error. The
      /// reverted branch registers the same leaf nodes that the clone activity registers on its
      /// result page.
      /// </summary>
      public DBPageViewModel Create()
      {
         if (this.IsOnResultView)
         {
            this.IDMGlobalAspectServices_.AddRelatedLeafNodes(this,
               new string[]{
            GlobalDisplaysManager.LEAF_ArrangeDesktops,
            GlobalDisplaysManager.LEAF_ChangeMannerToCloned,
            "Leaf_Mode",
            "Leaf_DisplaysColour2",
            GlobalDisplaysManager.LEAF_DisableDesktop
               });
            return this.ResultPage_;
         }
         else if (this.IsOnChangesRevertedView)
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
         IGraphicsCaste castePolymorphic = caste.ICaste as IGraphicsCaste;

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
      /// Requires exactly two displays in total, both enabled. It picks the first display whose
      /// adapter manner is Cloned, which the context permits to change, and which is not the
      /// preferred one. Any exception counts as unavailable.
      /// </summary>
      private bool IsChangeFromClonedToExtendedActivityAvailable()
      {
         bool result = false;
         try
         {
            if (this.IDisplayManagerCCAAContext_ != null)
            {
               // Displays to check
               List<DisplayInfo> displaysFoundLanletraGpu;
               // On the XgpLanletra platform type, both counts come from the GPU-attached display
               // queries; otherwise they come from all displays. Example: three displays fail
               // here, and two displays with one disabled fail the enabled count.
               if (XGPPlatform.XgpLanletra == this.IDMGlobalAspectServices_.XGPPlatformType)
               {
                   displaysFoundLanletraGpu = new List<DisplayInfo>(IDisplayManagerCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
               }
               else
               {
                   displaysFoundLanletraGpu = new List<DisplayInfo>(IDisplayManagerCCAAContext_.GetAllDisplays());
               }

               if (LIMITED_NUMBER_DISPLAYS == displaysFoundLanletraGpu.Count)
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

                        // This check has no primary-adapter test and no candidate count, unlike
                        // the clone activity. If no display qualifies, the result stays false and
                        // the previously stored display is kept.
                        if (sgaToExtended != null && (Mannerism.Cloned == this.IDisplayManagerCCAAContext_.GetManner(sgaToExtended)) &&
                            this.IDisplayManagerCCAAContext_.CanChangeMannerFromClonedToExtended(disp) &&
                            !this.IDisplayManagerCCAAContext_.IsPrefered(disp))
                        {
                           this.dispInfoToExtended_ = disp;
                           result = true;

                           break;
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

      /// <summary>
      /// Called from Start only. The flag guard keeps a second Start from attaching the handler
      /// twice.
      /// </summary>
      private void SubcribeEvent()
      {
         if (this.IDMGlobalAspectServices_ != null && !this.HasSubcribedEvent_)
         {
            this.IDMGlobalAspectServices_.Reverted += this.ActivityChange_Reverted;

            this.HasSubcribedEvent_ = true;
         }
      }

      /// <summary>
      /// Called from End and from the revert handler. The flag guard makes a second call do
      /// nothing.
      /// </summary>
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
      /// Detaches itself, so later reverts are ignored until the next Start. It then swaps the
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
