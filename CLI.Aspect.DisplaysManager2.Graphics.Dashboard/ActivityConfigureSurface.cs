/*
 * Opens the mode configuration view for the surface selected on the canvas, then finishes at once.
 * Start reads the selected surface from the content panel's canvas and takes that surface's
 * adapter index. It asks the shared DB form for the aspect's "Mode" view. Like the display
 * activity, it needs no modal canvas and Abort has nothing to undo.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    class ActivityConfigureSurface : Activity
    {
        #region FIELDS
        private IDBForm IDBForm_;
        #endregion FIELDS

        #region CONSTRUCTORS
        public ActivityConfigureSurface(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        { }
        #endregion CONSTRUCTORS

        #region PROPERTIES
        public override bool RequiresCanvasEnterModal
        {
            get { return false; }
        }
        #endregion PROPERTIES

        #region METHODS
        public override void Start()
        {
            // The canvas is expected to be a SurfacesArranger with a selected surface; the as-cast
            // gives null for any other canvas type.
            SurfacesArranger sa = ContentPanel_.Canvas as SurfacesArranger;
            Surface selectedSurface = sa.SelectedSurface;
            SGraphicsAdapter sAdapter = selectedSurface.Adapter;

            //CST BCD mode
            IDBForm_ = DBUI.IDBForm;
            // Unlike the display activity, the view key here is the form's own aspect name, and
            // the last argument names the "Mode" view.
            IDBForm_.SelectCurrentView(UserType.OS, IDBForm_.CasteName, sAdapter.Index.ToString(), IDBForm_.AspectName, "Mode");

            SendOnFinished();
        }
        public override void Abort()
        { }
        /// <summary>
        /// An empty drop-down means no context menu items for this activity.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown menu = new ToolStripDropDown();
            return menu;
        }
        #endregion METHODS
    }
}
