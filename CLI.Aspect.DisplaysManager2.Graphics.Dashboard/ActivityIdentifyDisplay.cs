/*
 * Identifies the display selected in the palette, but only when the context finds an adapter for
 * it as an enabled display. A missing selection or a missing adapter is only logged as an error.
 * In every case, including a thrown exception, the activity finishes at once.
 */
#region Using directives

using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityIdentifyDisplay : Activity
    {
        #region Public methods

        public ActivityIdentifyDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override bool RequiresCanvasEnterModal
        {
            get
            {
                return false;
            }
        }

        public override void Start()
        {
            try
            {
                Display selectedDisplay = DisplaysPalette_.SelectedItem;
                // A null selection is logged instead of letting the DisplayInfo access throw.
                if (selectedDisplay != null)
                {
                    // A null adapter means the display is not treated as enabled, so no
                    // identification is attempted and only an error is logged.
                    if (DmCCAAContext_.GetAdapterForEnabledDisplay(selectedDisplay.DisplayInfo) != null)
                    {
                        IdentifyToolsBox IdentifyToolsBox = new IdentifyToolsBox(DmCCAAContext_);
                        IdentifyToolsBox.IdentifyDisplay(selectedDisplay.DisplayInfo);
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
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }


            // Reached after success, after either logged error and after a caught exception, so
            // the activity always ends.
            SendOnFinished();
        }

        public override void Abort()
        {
            // Nothing to do during Abort.
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            // Returns null, so this activity offers no context menu.
            return null;
        }

        #endregion
    }
}
