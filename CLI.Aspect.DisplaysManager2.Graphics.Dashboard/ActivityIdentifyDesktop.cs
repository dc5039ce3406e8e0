/*
 * Identifies the desktop of the surface currently selected on the canvas by passing that surface's
 * adapter to an IdentifyToolsBox built on the display manager context. It then finishes at once,
 * whether or not identification succeeded.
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
    internal class ActivityIdentifyDesktop : Activity
    {
        #region Public methods

        public ActivityIdentifyDesktop(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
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
            IdentifyToolsBox IdentifyToolsBox = new IdentifyToolsBox(DmCCAAContext_);

            try
            {
                // If the canvas is not a SurfacesArranger, the as cast yields null and this line
                // throws; it also throws when no surface is selected, and in both cases the catch
                // below logs the error.
                Surface selectedSurface = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface;
                IdentifyToolsBox.IdentifyDesktop(selectedSurface.Adapter);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }

            // Runs after success and after a logged exception alike, so the activity always ends.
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
