/*
 * Switches the adapter that drives the display selected in the palette to extended manner and
 * applies the change at once. Start reads the palette selection, asks the context for the adapter
 * of that enabled display, and either requests the cloned-to-extended change or, for a display
 * spanning group, shows a dismissable hint. No dialog or event is waited on, so the whole activity
 * runs inside Start.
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
    /// <summary>
    /// Ends in the same call. OnFinished is always raised once Start returns, whatever the outcome.
    /// </summary>
    internal class ActivityChangeMannerToExtended : Activity
    {
        #region Constructor & Finalizer

        public ActivityChangeMannerToExtended(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder) :
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }
        #endregion

        public override void Start()
        {
            try
            {
                Display display = DisplaysPalette_.SelectedItem;
                if (display != null)
                {
                    // With no adapter found for the display, nothing is changed or logged, yet the
                    // activity still finishes.
                    SGraphicsAdapter adapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                    if (adapter != null)
                    {
                        // SLS groups cannot be changed here and get a hint instead. Every other
                        // manner is sent through the cloned-to-extended change.
                        if (DmCCAAContext_.GetManner(adapter) == Mannerism.DisplaySpanningGroup)
                        {
                            ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED);
                        }
                        else
                        {
                            DmCCAAContext_.MannerChangeFromClonedToExtended(display.DisplayInfo);
                            // Nothing else in this activity commits the staged manner change, so
                            // it is applied right after the request.
                            DmCCAAContext_.AutoApply();
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("ActivityChangeMannerToExtended - No display selected");
                }
            }
            catch (Exception exc)
            {
                // Errors from the context calls are logged and swallowed, so the caller of Start
                // never sees them.
                LogMessages.Exception(exc);
            }
            // Raised outside the try, so errors and the no-selection case still end the activity.
            SendOnFinished();
        }

        /// <summary>
        /// Start has finished before it returns, so there is no pending work to cancel.
        /// </summary>
        public override void Abort()
        {
        }

        public override ToolStripDropDown GetMenu(Object o)
        {
            // No context menu is offered during this activity.
            return null;
        }
    }
}
