/*
 * Identifies all desktops at once with an IdentifyToolsBox built on the display manager context,
 * then finishes straight away, because there is nothing for the user to choose.
 */
#region Using directives

using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityIdentifyAllDesktops : Activity
    {
        #region Public methods

        public ActivityIdentifyAllDesktops(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        /// <summary>
        /// Returns false, so this activity does not ask for modal canvas entry.
        /// </summary>
        public override bool RequiresCanvasEnterModal
        {
            get
            {
                return false;
            }
        }

        public override void Start()
        {
            IdentifyToolsBox IdentifyToolsBox = new IdentifyToolsBox(DmCCAAContext_);

            try
            {
                IdentifyToolsBox.IdentifyAll();
            }
            catch (Exception exception)
            {
                // A failure while identifying is only logged, and the activity still finishes
                // below.
                LogMessages.Exception(exception);
            }

            SendOnFinished();
        }

        public override void Abort()
        {
            // Nothing to do during Abort.
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            // Returns an empty menu rather than null.
            return new ToolStripDropDown();
        }
        #endregion
    }
}
