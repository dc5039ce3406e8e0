/*
 * Swaps the selected canvas surface's adapter with another adapter, either by display order only
 * or together with its settings. A constructor flag chooses between the two. The order-only swap
 * and a settings swap with exactly one candidate finish inside Start. With two or more candidates
 * the activity locks the palette, makes only candidate surfaces clickable and waits. Releasing the
 * mouse on a candidate performs the swap, or Abort cancels. Both paths end in PutToInitialState,
 * which undoes the UI changes made in ExecuteMultiStepSwap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Activity swap surface.
    /// </summary>
    internal class ActivitySwapSurface : Activity
    {
        #region constructors

        public ActivitySwapSurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                          PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                          DisplaysPalette displaysPalette, StringHolder1 stringHolder, Boolean displaysOrderOnly)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            DisplaysOrderOnly_ = displaysOrderOnly;
        }

        #endregion constructors

        #region overrides

        public override void Start()
        {
            bool SendFinishedInStart = true;

            try
            {
                if (DisplaysOrderOnly_)
                {
                    ExecuteSwapDisplaysOrderOnly();
                }
                else
                {
                    // The path with several candidates returns false, which hands the finish to
                    // surface_MouseUp or Abort.
                    SendFinishedInStart = ExecuteSwapWithSettings();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            if (SendFinishedInStart)
            {
                SendOnFinished();
            }
        }

        public override void Abort()
        {
            PutToInitialState();
            SendOnFinished();
        }

        #endregion overrides

        #region 'Swap displays positions'

        /// <summary>
        /// Returns whether Start should finish now. It returns true for zero candidates, after
        /// logging an error, and for exactly one candidate, which is swapped at once through the
        /// two-argument overload. It returns false when two or more candidates need a user click.
        /// </summary>
        private bool ExecuteSwapWithSettings()
        {
            bool SendFinishedInStart = true;

            SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface surface = arranger.SelectedSurface;
            SGraphicsAdapter graphicsAdapter = surface.Adapter;

            List<SGraphicsAdapter> swapCandidates = DmCCAAContext_.GetSwapCandidates(graphicsAdapter);
            if (swapCandidates.Count == 1)
            {
                DmCCAAContext_.SwapTwoDesktopsWithSettings(graphicsAdapter, true);
            }
            else
            {
                if (swapCandidates.Count > 0)
                {
                    ExecuteMultiStepSwap(graphicsAdapter, swapCandidates);
                    SendFinishedInStart = false;
                }
                else
                {
                    LogMessages.LogError("No candidates for swaping");
                }
            }
            return SendFinishedInStart;
        }

        /// <summary>
        /// Stores the first adapter for surface_MouseUp, locks the palette and hides its detect
        /// button. Each canvas surface is then marked: candidate surfaces get mouse handlers and
        /// all others become SurfaceUnavailable.
        /// </summary>
        private void ExecuteMultiStepSwap(SGraphicsAdapter adapter, List<SGraphicsAdapter> swapCandidates)
        {
            SwapedDesktop1_ = adapter;
            SwapCandidates_ = swapCandidates;

            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowAbortButton = true;

            CanvasInstructionArea_.ShowText(StringHolder_.lblCIASecondStepSwap.Text);

            DisplaysPalette_.Locked = true;
            PaletteInstructionArea_.ShowDetectButton = false;

            // Used as a set of candidate adapter indexes, with each key equal to its value. For
            // example, candidates with indexes 1 and 3 give {1:1, 3:3}, so only surfaces on
            // adapter 1 or 3 become clickable.
            CandidatesIndex_ = new Dictionary<Int32, Int32>();
            foreach (SGraphicsAdapter sga in swapCandidates)
            {
                CandidatesIndex_[sga.Index] = sga.Index;
            }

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
        /// Pressing a candidate makes it the arranger's selected surface. StateModal is false
        /// during the assignment and is set to true afterwards whatever it was before.
        /// </summary>
        private void surface_MouseDown(Object sender, MouseEventArgs e)
        {
            SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface mouseDownSurface = sender as Surface;
            arranger.StateModal = false;
            arranger.SelectedSurface = mouseDownSurface;
            arranger.StateModal = true;
        }

        /// <summary>
        /// Releasing the mouse over a candidate swaps its adapter with SwapedDesktop1_ and ends the
        /// activity. If that throws, the error is logged and the same restore and finish run, so
        /// the UI does not stay in the second-step state.
        /// </summary>
        private void surface_MouseUp(Object sender, MouseEventArgs e)
        {
            try
            {
                SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
                Surface mouseUpSurface = sender as Surface;

                DmCCAAContext_.SwapTwoDesktopsWithSettings(SwapedDesktop1_, mouseUpSurface.Adapter, true);

                PutToInitialState();
                SendOnFinished();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
                PutToInitialState();
                SendOnFinished();
            }
        }

        /// <summary>
        /// Reverses ExecuteMultiStepSwap by walking the same CandidatesIndex_: surfaces that got
        /// handlers lose them, and the others become available again. Removing a new delegate
        /// instance works because C# delegate removal matches by target and method.
        /// </summary>
        private void PutToInitialState()
        {
            CanvasInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowAbortButton = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();

            DisplaysPalette_.Locked = false;
            PaletteInstructionArea_.ShowDetectButton = true;

            // If Abort runs before any multi-step swap, the dictionary is empty, so no handlers
            // are removed and every surface is set available.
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

        #endregion 'Swap displays positions'

        #region 'Swap displays orders'

        /// <summary>
        /// Swaps only the display order of the selected surface's adapter. This never needs a
        /// second step, so Start finishes right after it.
        /// </summary>
        private void ExecuteSwapDisplaysOrderOnly()
        {
            SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface surface = arranger.SelectedSurface;
            SGraphicsAdapter graphicsAdapter = surface.Adapter;

            DmCCAAContext_.SwapTwoDesktopsOrderOnly(graphicsAdapter, true);
        }

        #endregion 'Swap displays orders'

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        #endregion Unused

        /// <summary>
        /// Set at construction; true makes Start use the order-only swap.
        /// </summary>
        private Boolean DisplaysOrderOnly_;
        private SGraphicsAdapter SwapedDesktop1_;
        /// <summary>
        /// Initialised empty so that PutToInitialState works even when ExecuteMultiStepSwap never
        /// ran.
        /// </summary>
        private Dictionary<Int32, Int32> CandidatesIndex_ = new Dictionary<Int32, Int32>();
        private List<SGraphicsAdapter> SwapCandidates_;
    }
}
