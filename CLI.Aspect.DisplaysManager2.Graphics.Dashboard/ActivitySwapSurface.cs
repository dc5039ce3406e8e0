/*
 * Swaps desktops of the surface selected on the canvas, either only their displays order or
 * together with their settings. The order-only mode, and the with-settings mode with exactly one
 * candidate, finish inside Start. With several candidates it enters a second step: non-candidate
 * surfaces are marked unavailable, candidate surfaces get mouse handlers and the palette is locked
 * until the user clicks a candidate or aborts. PutToInitialState undoes that setup by matching
 * canvas controls against CandidatesIndex_.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivitySwapSurface : Activity
    {
        /// <summary>
        /// Set at construction: true gives an order-only swap, false gives a swap with settings.
        /// </summary>
        private bool DisplaysOrderOnly_;

        /// <summary>
        /// First desktop of a pending multi-step swap, paired in surface_MouseUp with the surface
        /// the user releases on.
        /// </summary>
        private SGraphicsAdapter SwapedDesktop1_;

        private List<SGraphicsAdapter> SwapCandidates_;

        /// <summary>
        /// Holds candidate adapter indices as keys only, with each value equal to its key; it
        /// starts empty, so PutToInitialState finds no candidates if it runs before any swap
        /// begins.
        /// </summary>
        private Dictionary<int, int> CandidatesIndex_ = new Dictionary<int, int>();

        public ActivitySwapSurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
             PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
             DisplaysPalette displaysPalette, StringHolder1 stringHolder, bool displaysOrderOnly)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            DisplaysOrderOnly_ = displaysOrderOnly;
        }

        public override void Start()
        {
            // Stays true except when ExecuteSwapWithSettings starts the second step; an exception
            // also leaves it true, so the activity still finishes.
            bool sendOnFinished = true;

            try
            {
                if (DisplaysOrderOnly_)
                {
                    ExecuteSwapDisplaysOrderOnly();
                }
                else
                {
                    sendOnFinished = ExecuteSwapWithSettings();
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            if (sendOnFinished)
                SendOnFinished();
        }

        /// <summary>
        /// Should be called only in case of multi step process!
        /// </summary>
        public override void Abort()
        {
            PutToInitialState();
            SendOnFinished();
        }

        private bool ExecuteSwapWithSettings()
        {
            bool finished = true;
            SGraphicsAdapter graphicsAdapter = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface.Adapter;
            List<SGraphicsAdapter> swapCandidates = DmCCAAContext_.GetSwapCandidates(graphicsAdapter);
            // Example: one candidate swaps at once through the single-argument overload; three
            // candidates enter the multi-step path; zero candidates only log an error and return
            // true.
            if (swapCandidates.Count == 1)
            {
                DmCCAAContext_.SwapTwoDesktopsWithSettings(graphicsAdapter);
            }
            else if (swapCandidates.Count > 0)
            {
                ExecuteMultiStepSwap(graphicsAdapter, swapCandidates);
                finished = false;
            }
            else
            {
                LogMessages.LogError("No candidates for swaping");
            }
            return finished;
        }

        private void ExecuteMultiStepSwap(SGraphicsAdapter adapter, List<SGraphicsAdapter> swapCandidates)
        {
            SwapedDesktop1_ = adapter;
            SwapCandidates_ = swapCandidates;

            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowAbortButton = true;
            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepSwap.Text);

            // The palette stays locked and the detect button hidden until PutToInitialState
            // reverses both.
            DisplaysPalette_.Locked = true;
            PaletteInstructionArea_.ShowDetectButton = false;

            // Rebuilt for each multi-step swap from the candidates' Index values.
            CandidatesIndex_ = new Dictionary<int, int>();
            foreach (SGraphicsAdapter ga in swapCandidates)
            {
                CandidatesIndex_[ga.Index] = ga.Index;
            }          

            // Each canvas control is treated as a Surface: candidates get click handlers and all
            // others are marked unavailable.
            foreach (Surface surface in ContentPanel_.Canvas.Controls)
            {
                if (CandidatesIndex_.ContainsKey(surface.Adapter.Index))
                {
                    surface.MouseDown += new MouseEventHandler(surface_MouseDown);
                    surface.MouseUp += new MouseEventHandler(surface_MouseUp);
                }
                else
                {
                    surface.SurfaceUnavailable = true;
                }
            }
        }

        /// <summary>
        /// Turns StateModal off to make the pressed candidate the arranger's selection, then back
        /// on so the canvas stays modal for the rest of the step.
        /// </summary>
        private void surface_MouseDown(object sender, MouseEventArgs e)
        {
            SurfacesArranger surfacesArranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface selectedSurface = sender as Surface;
            surfacesArranger.StateModal = false;
            surfacesArranger.SelectedSurface = selectedSurface;
            surfacesArranger.StateModal = true;
        }

        private void surface_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Surface surfaceDesktop2 = sender as Surface;

                // Pairs the stored first desktop with the released surface; success and failure
                // both restore the UI and send OnFinished.
                DmCCAAContext_.SwapTwoDesktopsWithSettings(SwapedDesktop1_, surfaceDesktop2.Adapter);

                PutToInitialState();
                SendOnFinished();
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
                PutToInitialState();                
                SendOnFinished();
            }
        }

        /// <summary>
        /// Reverses ExecuteMultiStepSwap: handlers come off candidate surfaces and the rest become
        /// available again, using the same index set. Abort also calls it.
        /// </summary>
        private void PutToInitialState()
        {
            CanvasInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowAbortButton = false;
            CIAShowDefaultText();

            PaletteInstructionArea_.ShowDefaultText();

            DisplaysPalette_.Locked = false;
            PaletteInstructionArea_.ShowDetectButton = true;

            foreach (Surface surface in ContentPanel_.Canvas.Controls)
            {
                if (CandidatesIndex_.ContainsKey(surface.Adapter.Index))
                {
                    surface.MouseDown -= new MouseEventHandler(surface_MouseDown);
                    surface.MouseUp -= new MouseEventHandler(surface_MouseUp);
                }
                else
                {
                    surface.SurfaceUnavailable = false;
                }
            }
        }

        private void ExecuteSwapDisplaysOrderOnly()
        {
            SGraphicsAdapter graphicsAdapter = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface.Adapter;
            // Only the selected adapter is passed to the context for an order-only swap.
            DmCCAAContext_.SwapTwoDesktopsOrderOnly(graphicsAdapter);
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
    }
}
