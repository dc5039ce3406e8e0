/*
 * Rotates the surface selected on the canvas by the angle fixed at construction, applies the
 * change and finishes in a single step. Start expects the canvas to be a SurfacesArranger with a
 * selected surface. Start has no try block, so an exception from the lookup or the context reaches
 * the caller before SendOnFinished. Abort does nothing because there is no pending step.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityRotateSurface : Activity
    {
        #region Members

        /// <summary>
        /// Fixed for the life of the instance and passed to Rotate on every Start.
        /// </summary>
        private Angle Angle_;
        
        #endregion

        #region Constructor

        public ActivityRotateSurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder, 
            Angle angle)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            Angle_ = angle;
        }

        #endregion

        #region Methods

        public override void Start()
        {   
            SGraphicsAdapter graphicsAdapter = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface.Adapter;
            DmCCAAContext_.Rotate(graphicsAdapter, Angle_);
            // AutoApply runs right after Rotate, so the rotation is applied without a separate
            // step.
            DmCCAAContext_.AutoApply();

            SendOnFinished();
        }

        /// <summary>
        /// Should be called only in case of multi step process!
        /// </summary>
        public override void Abort()
        {
           
        }

        #endregion

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
    }
}
