/*
 * Runs the display-group arrangement step as an activity. Start builds an ArrangeActions helper
 * over the shared UI pieces and runs it. If the arrange reports it is already done, or anything
 * throws, the finished event goes out at once. Otherwise the activity waits for the helper's
 * completion event, then restores the default instruction texts and the palette's display list
 * before signalling completion.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityArrangeDisplayGroup : Activity
    {
        #region Constructor & Finalizer

        public ActivityArrangeDisplayGroup(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }
        #endregion

        #region Private & Protected Methods

        public override void Start()
        {
            // Starts true so that an exception thrown before ExecuteArrange returns still ends the
            // activity through the finally block.
            Boolean sendOnFinishedNeeded = true;
            try
            {
                StartArrangeActions_ = new ArrangeActions(DmCCAAContext_, DmUIContext_, ContentPanel_, PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, false);
                // A true result means the arrange is already complete and listeners are notified
                // now. A false result means it continues later and completion arrives through
                // OnArrangingFinished.
                sendOnFinishedNeeded = StartArrangeActions_.ExecuteArrange();
                if (!sendOnFinishedNeeded)
                {
                    // The handler is subscribed only in the deferred case, so finally does not
                    // also call SendOnFinished on this path.
                    StartArrangeActions_.OnArrangingFinished += OnArrangingFinished;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and swallowed; finally still decides whether to notify
                // listeners.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(exc);
            }
            finally
            {
                if (sendOnFinishedNeeded)
                {
                    SendOnFinished();
                }
            }
        }

        /// <summary>
        /// There is no pending state to undo, so aborting does nothing.
        /// </summary>
        public override void Abort()
        {
        }
        public override ToolStripDropDown GetMenu(Object o)
        {
            ToolStripDropDown menu = null;
            return menu;
        }
        #endregion

        #region Event Handlers

        void OnArrangingFinished(object sender, ArrangingFinishedEventArgs e)
        {
            // The UI is reset before listeners hear the activity has finished.
            ShowInitialActivityState();
            // Unsubscribing stops the helper created by this Start from calling back into this
            // activity again.
            StartArrangeActions_.OnArrangingFinished -= OnArrangingFinished;
            SendOnFinished(); 
        }
        #endregion

        #region Private Methods

        void ShowInitialActivityState()
        {
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            PaletteInstructionArea_.ShowDefaultText();

            // Refills the palette with the display list returned by the context.
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
        }

        #endregion

        #region Properties

        /// <summary>
        /// A new helper is created on each Start. It is kept in a field so the completion handler
        /// can unsubscribe from it.
        /// </summary>
        private ArrangeActions StartArrangeActions_;

        #endregion
    }
}
