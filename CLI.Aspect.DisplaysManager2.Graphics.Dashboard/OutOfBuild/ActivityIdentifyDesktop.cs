/*
 * Identifies the desktop belonging to the adapter of the surface selected in the canvas, and then
 * finishes straight away. The canvas is not made modal, Abort does nothing, and GetMenu returns an
 * empty drop-down.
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
    /// Identifies desktops related to the surface that contains the display
    /// selected in the surface panel
    /// </summary>
    internal class ActivityIdentifyDesktop : Activity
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
        public ActivityIdentifyDesktop(IDisplayManagerCCAAContext dmContext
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
                // The as cast yields null when the canvas is not a SurfacesArranger. That null, or
                // a missing selected surface, raises a NullReferenceException, which is caught and
                // logged below.
                Surface SelectedSurface = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface;
                IdentificationToolBox.IdentifyDesktop(SelectedSurface.Adapter);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // Runs after both success and failure, so the activity always finishes within Start.
            SendOnFinished();
        }

        public override void Abort()
        {
        }

        /// <summary>
        /// Returns an empty but non-null menu.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown toolStripDropDown = new ToolStripDropDown();

            return toolStripDropDown;
        }
    }
}
