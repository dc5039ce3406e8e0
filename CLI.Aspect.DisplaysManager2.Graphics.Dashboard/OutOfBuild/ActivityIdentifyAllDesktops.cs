/*
 * Identifies all desktops through an IdentifyToolsBox built on the context and then finishes at
 * once. It does not put the canvas into a modal state, and it has nothing to abort.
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
    /// This activity identifies all the Desktops
    /// </summary>
    internal class ActivityIdentifyAllDesktops : Activity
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
        public ActivityIdentifyAllDesktops(IDisplayManagerCCAAContext dmContext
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
            IdentifyToolsBox IdentificationToolBox = new IdentifyToolsBox(DmCCAAContext_);
            try
            {
                // A failure is only logged. SendOnFinished below runs either way, so the activity
                // never stays open.
                IdentificationToolBox.IdentifyAll();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            SendOnFinished();
        }

        /// <summary>
        /// Start completes synchronously, so there is no pending state to undo here.
        /// </summary>
        public override void Abort()
        {
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            // Returns an empty but non-null menu.
            ToolStripDropDown toolStripDropDown = new ToolStripDropDown();

            return toolStripDropDown;
        }
    }
}
