/*
 * Makes the surface selected on the canvas the primary one and sends OnFinished, all inside Start.
 * Unlike the rotate activity, no apply call follows SetPrimary here. GetMenu returns a new empty
 * drop-down rather than null, and Abort does nothing.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivitySwitchPrimarySurface : Activity
    {
        public ActivitySwitchPrimarySurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, 
            PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override void Start()
        {
            // Expects the canvas to be a SurfacesArranger with a selected surface; without a try
            // block, an exception here skips SendOnFinished.
            SGraphicsAdapter graphicsAdapter = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface.Adapter;
            DmCCAAContext_.SetPrimary(graphicsAdapter);

            SendOnFinished();
        }

        public override void Abort()
        {
            
        }


        public override ToolStripDropDown GetMenu(object o)
        {
            return new ToolStripDropDown();
        }
    }
}
