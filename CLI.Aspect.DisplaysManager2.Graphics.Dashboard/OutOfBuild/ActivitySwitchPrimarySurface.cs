/*
 * Makes the adapter of the surface selected on the canvas the primary one through the context,
 * then finishes within Start. The method makes no auto-apply call of its own, and Abort has
 * nothing to undo.
 */
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;


using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivitySwitchPrimarySurface : Activity
    {
        #region constructors

        public ActivitySwitchPrimarySurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                                      PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                                      DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion constructors

        #region overrides

        public override void Start()
        {
            // The canvas is used as a SurfacesArranger to reach its SelectedSurface. The adapter
            // of that surface is passed to SetPrimary.
            SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface surface = arranger.SelectedSurface;
            SGraphicsAdapter adapterToRotate = surface.Adapter;
            DmCCAAContext_.SetPrimary(adapterToRotate);

            SendOnFinished();
        }

        public override void Abort()
        {
        }

        #endregion overrides

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown tsddMenu = new ToolStripDropDown();
            return tsddMenu;
        }

        #endregion Unused
    }
}
