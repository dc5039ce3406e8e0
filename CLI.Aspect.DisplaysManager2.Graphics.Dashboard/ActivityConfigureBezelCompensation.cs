/*
 * Runs bezel compensation for the adapter of the surface selected on the canvas, handing the work
 * to BezelCompensateActions. Start subscribes to context value changes before running it; if the
 * run reports it finished at once, or throws, the activity finishes and unsubscribes right away,
 * otherwise it waits for the actions' Finished event. While waiting, each value change re-reads
 * the adapter, and if it no longer qualifies, the actions are ended, the adapter is written back,
 * changes are applied without revert and the activity finishes. Each ending path detaches the
 * value-change handler.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityConfigureBezelCompensation : Activity
    {
        #region Private Variables
        /// <summary>
        /// Surface selected when the activity started; only its adapter is used.
        /// </summary>
        private Surface SelectedSurface_ = null;
        private BezelCompensateActions BezelCompensateActions_ = null;
        /// <summary>
        /// Replaced with a freshly read copy on each value change.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_ = null;
        #endregion

        #region Constructor

        public ActivityConfigureBezelCompensation(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                  PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                  DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override void Start()
        {
            bool finished = true;

            DmCCAAContext_.GetPresentAdapters();

            SurfacesArranger canvas = this.ContentPanel_.Canvas as SurfacesArranger;
            // The canvas must be a SurfacesArranger with a selected surface when Start runs.
            SelectedSurface_ = canvas.SelectedSurface;

            SGraphicsAdapter_ = SelectedSurface_.Adapter;

            // Subscribed before the run so changes made while it runs are seen.
            DmCCAAContext_.OnGraphicsCasteValueChanges += DmContext__OnGraphicsCasteValueChanges;

            try
            {
                            
                BezelCompensateActions_ = new BezelCompensateActions(DmCCAAContext_, DmUIContext_, ContentPanel_, PaletteInstructionArea_, CanvasInstructionArea_,
                                                                     DisplaysPalette_, StringHolder_, false, false);                                     
                finished = BezelCompensateActions_.ExecuteBezelCompensation();
                if (finished == false)
                {                    
                    // If Start finishes at once, the change handler is detached when it finishes.
                    BezelCompensateActions_.Finished += new EventHandler(BezelCompensate_Finished);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                finished = true;
            }
            finally
            {
                // finished stays false only when the run is still pending, in which case Finished
                // will end the activity later.
                if (finished)
                {
                    SendOnFinished();
                    DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;
                }
            }
        }

        public override void Abort()
        {
        }
        #endregion

        #region Menu
        /// <summary>
        /// No context menu: returns null.
        /// </summary>
        public override System.Windows.Forms.ToolStripDropDown GetMenu(object o)
        {
            System.Windows.Forms.ToolStripDropDown contextMenu = null;
            return contextMenu;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Stops compensation when a value change leaves the adapter unfit for it. Nulling the
        /// actions field afterwards makes any later Finished call, which compares its sender to
        /// this field, do nothing.
        /// </summary>
        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            if (SGraphicsAdapter_ != null)
            {
                SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;

                // Validity is checked on the re-read SGraphicsAdapter_.
                if (BezelCompensateActions_ != null && !IsValidSLSforBezel(SGraphicsAdapter_))
                {
                    BezelCompensateActions_.EndBezelCompensation();
                    BezelCompensateActions_.Finished -= new EventHandler(BezelCompensate_Finished);
                    BezelCompensateActions_ = null;

                    ShowInitialActivityState();
                    // The re-read adapter is written back before AutoApplyNoRevert applies it.
                    SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);

                    DmCCAAContext_.AutoApplyNoRevert();

                    SendOnFinished();

                    DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;

                }
            }

        }

        /// <summary>
        /// Acts only for the current actions instance, so events from an ended run are ignored.
        /// </summary>
        private void BezelCompensate_Finished(object sender, EventArgs args)
        {
            if (sender == BezelCompensateActions_)
            {
                ShowInitialActivityState();
                BezelCompensateActions_.Finished -= new EventHandler(BezelCompensate_Finished);
                SendOnFinished();

                DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;


            }
        }

        #region Utilities

        private void ShowInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        /// <summary>
        /// True only when the adapter and context exist, the adapter's desktop is SLS, the OS enum
        /// value is later than OS_TYPE_VISTA, and the context reports bezel support.
        /// </summary>
        private bool IsValidSLSforBezel(SGraphicsAdapter sga)
        {
            bool ret = false;
            if (sga != null && DmCCAAContext_ != null && DmCCAAContext_.IsSLSDesktop(sga) && (int)Utilities.OSVersion > (int)Utilities.OSType.OS_TYPE_VISTA && DmCCAAContext_.GetBezelSupport(sga))
                ret = true;

            return ret;
        }


        #endregion


        #endregion

    }
}
