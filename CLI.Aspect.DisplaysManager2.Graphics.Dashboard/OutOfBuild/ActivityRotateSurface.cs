/*
 * Rotates the adapter of the surface selected on the canvas by the Angle given at construction,
 * then auto-applies and finishes. All of this happens within Start. Abort has nothing pending to
 * undo, so it does nothing.
 */
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;



namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityRotateSurface : Activity
    {
        #region constructors

        public ActivityRotateSurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                          PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                          DisplaysPalette displaysPalette, StringHolder1 stringHolder, Angle angle)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            Angle_ = angle;
        }

        #endregion constructors

        #region overrides

        public override void Start()
        {
            // The canvas is used as a SurfacesArranger so that its SelectedSurface can be read.
            // The adapter behind that surface is what gets rotated.
            SurfacesArranger arranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface surface = arranger.SelectedSurface;
            SGraphicsAdapter adapterToRotate = surface.Adapter;
            DmCCAAContext_.Rotate(adapterToRotate, Angle_);
            DmCCAAContext_.AutoApply();

            SendOnFinished();
        }

        public override void Abort()
        {
        }

        #endregion overrides

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        #endregion Unused

        /// <summary>
        /// Set once by the constructor and used unchanged by every Start call.
        /// </summary>
        private Angle Angle_;
    }
}
