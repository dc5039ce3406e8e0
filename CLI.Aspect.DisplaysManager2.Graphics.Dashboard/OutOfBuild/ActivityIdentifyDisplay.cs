/*
 * Identifies the display selected in the displays palette and then finishes within Start.
 * Identification happens only when there is a selection and the context returns an adapter for it;
 * each failed check is logged instead. The canvas is not made modal, and the activity has nothing
 * to abort.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Identifies the display selected in the displays palette
    /// </summary>
    internal class ActivityIdentifyDisplay : Activity
    {
        public override bool RequiresCanvasEnterModal
        {
            get
            {
                // Identify operations should not enter a modal state
                return false;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityIdentifyDisplay(IDisplayManagerCCAAContext dmContext
            , IDisplayManagerUIContext dmUIContext
            , ContentPanel contentPanel
            , PaletteInstructionArea paletteInstructionArea
            , CanvasInstructionArea canvasInstructionArea
            , DisplaysPalette displaysPalette
            , StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override void Start()
        {
            try
            {
                // May be null when nothing is selected in the palette, which is handled by the
                // check below.
                Display SelectionToIdentify = DisplaysPalette_.SelectedItem;

                if (null != SelectionToIdentify)
                {
                    // A null result means the context found no adapter for the display, and
                    // identification is skipped with a logged error.
                    SGraphicsAdapter SelectionAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(SelectionToIdentify.DisplayInfo);

                    if (null != SelectionAdapter)
                    {
                        IdentifyToolsBox IdentificationToolBox = new IdentifyToolsBox(DmCCAAContext_);
                        IdentificationToolBox.IdentifyDisplay(SelectionToIdentify.DisplayInfo);
                    }
                    else
                    {
                        LogMessages.LogError("IdentifyAll display - no adapter");
                    }
                }
                else
                {
                    LogMessages.LogError("No display selected");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // Runs after every outcome, including logged errors and caught exceptions.
            SendOnFinished();
        }

        public override void Abort()
        {
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            // This activity offers no context menu.
            return null;
        }
    }
}
