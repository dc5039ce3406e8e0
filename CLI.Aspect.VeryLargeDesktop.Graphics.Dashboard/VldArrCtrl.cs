/*
 * Shows the displays taking part in a very large desktop as a grid of draggable tiles, and writes
 * a new participant order back when the user swaps two tiles. Populate picks the requested
 * participants from the adapter list and passes them, with the requested rows-by-columns string,
 * to ArrangeDisplays. ArrangeDisplays fits the grid to the control, either captures the desktop
 * into per-tile bitmaps or paints plain boxes, labels each tile and adds one DisplayNode per cell.
 * The mouse handlers drag a node and scroll the grid with the form's scrollbars; on release
 * RearrangeDisplays swaps it with the nearest node and puts the updated state through S_.IAspect.
 * displayNodes and displayItems_ share one order, indexed by each node's Index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
    internal sealed class VldArrCtrl : UserControl
    {
        /// <summary>
        /// Zero value used to build null window and device-context handles.
        /// </summary>
        internal static readonly int   NULL             = 0;
        /// <summary>
        /// Default tile size before scaling; ArrangeDisplays swaps the two when the mode's
        /// orientation is 90 or 270.
        /// </summary>
        internal static readonly int   NODE_WIDTH       = 80;
        internal static readonly int   NODE_HEIGHT      = 60;
        /// <summary>
        /// Smallest tile size allowed before ArrangeDisplays enlarges the tiles and turns on the
        /// scrollbars.
        /// </summary>
        internal static readonly int   MIN_NODE_WIDTH   = 40;
        internal static readonly int   MIN_NODE_HEIGHT  = 30;
        /// <summary>
        /// Grid position whose tile is drawn differently, cannot be dragged and is never chosen as
        /// a swap target.
        /// </summary>
        private  static readonly int   FIXED_NODE_INDEX = 0;

        /// <summary>
        /// Margin in pixels kept between the tiles and the control's edges, also used in the drop,
        /// scroll and clamp tests.
        /// </summary>
        private  static readonly int   GAP_SPACE        = 10;

        internal static readonly string FONT_NAME            = "Arial";
        /// <summary>
        /// The outline width of a tile label is its font size divided by this value, for example
        /// 105 / 30 = 3 pixels.
        /// </summary>
        internal static readonly int   FONT_BORDER_FRACTION = 30;

        /// <summary>
        /// Pixels scrolled per mouse-move event while a dragged node sits past an edge.
        /// </summary>
        internal static readonly int   SCROLL_DISTANCE  = 1;
        /// <summary>
        /// How far past an edge a dragged node must be before auto-scrolling starts; at zero the
        /// node must be entirely outside the control.
        /// </summary>
        internal static readonly int   SCROLL_GAP_SPACE = 0;

        /// <summary>
        /// Arrangement strings have the form rows 'x' columns, for example "2x3".
        /// </summary>
        private char[] ARRANGEMENT_STRING_SEPARATORS = { 'x' };

        private StringHolder    stringHolder;
        /// <summary>
        /// Desktop state from the last Populate call; RearrangeDisplays changes its Requested
        /// participants and writes it back.
        /// </summary>
        private SVeryLargeDesktop   S_;

        /// <summary>
        /// Position of the mouse inside the node at button-down, so the node keeps the same grab
        /// point while dragged.
        /// </summary>
        private int         offsetX;
        private int         offsetY;
        private Cursor      pointMove;
        private Cursor      pointStop;
        private bool        enableScrollbars = true;

        /// <summary>
        /// Grid size parsed from the requested arrangement; numRows may be reduced when there are
        /// fewer displays than cells.
        /// </summary>
        private int         numRows;
        private int         numColumns;

        /// <summary>
        /// Tiles in grid order; an item's position in this list equals its Index, which
        /// RearrangeDisplays keeps true after a swap.
        /// </summary>
        private List<DisplayNode>       displayNodes;
        /// <summary>
        /// Adapter info in the same order as displayNodes; the participant list written back is
        /// rebuilt from it.
        /// </summary>
        private List<VldUIAdapterInfo>  displayItems_;
        /// <summary>
        /// Node currently marked as selected, so the next button-down can clear its highlight.
        /// </summary>
        private DisplayNode             lastNode;
        /// <summary>
        /// Position the dragged node had at button-down; ScrollX and ScrollY shift it along with
        /// the content so a failed drop returns the node to the right spot.
        /// </summary>
        private Point                   lastLocation;
        /// <summary>
        /// Control size given to the constructor; ArrangeDisplays restores it before deciding
        /// whether scrollbars must take space from it.
        /// </summary>
        private int                     initialWidth;
        private int                     initialHeight;

        /// <summary>
        /// Scrollbars belong to the owning form; this control positions, sizes, shows and hides
        /// them.
        /// </summary>
        private HScrollBar              hScrollbar;
        private VScrollBar              vScrollbar;

        internal VldArrCtrl( StringHolder stringHolderIn, GUI_VeryLargeDesktop vldFormIn,
                            int x, int y, int width, int height )
        {
            // A null string holder is reported and construction stops before any member is set.
            if ( stringHolderIn == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolderIn");
                return;
            }

            // Any failure while building the control is logged rather than passed to the caller.
            try
            {
                InitializeComponent();
                VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

                stringHolder = stringHolderIn;
                S_ = null;

                // Loads the two cursors from resources stored alongside this type's namespace.
                pointMove = new Cursor( GetType(), "pointMove.cur" );
                pointStop = new Cursor( GetType(), "pointStop.cur" );

                displayItems_ = new List<VldUIAdapterInfo>();
                displayNodes  = new List<DisplayNode>();

                // Borrows the form's scrollbars; they must already exist on vldFormIn.
                hScrollbar = vldFormIn.HScrollbar;
                vScrollbar = vldFormIn.VScrollbar;

                Left   = x;
                Top    = y;
                Width  = width;
                Height = height;

                // Kept separately because ArrangeDisplays may shrink Width and Height to make room
                // for scrollbars.
                initialWidth   = width;
                initialHeight  = height;

                // Scrollbars start hidden; ArrangeDisplays shows them only when the grid does not
                // fit.
                hScrollbar.Visible = false;
                vScrollbar.Visible = false;

                // Places the horizontal bar along the bottom edge of the control's rectangle,
                // leaving room at the right for the vertical bar.
                hScrollbar.Left  = Left;
                hScrollbar.Top   = Top + initialHeight - hScrollbar.Height;
                hScrollbar.Width = initialWidth - vScrollbar.Width;

                // Places the vertical bar along the right edge, leaving room at the bottom for the
                // horizontal bar.
                vScrollbar.Left   = Left + initialWidth - vScrollbar.Width;
                vScrollbar.Top    = Top;
                vScrollbar.Height = initialHeight - hScrollbar.Height;
            }
            catch ( Exception ex )
            {
                // Construction failures are logged only, so the control may be left partly set up.
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// Rebuilds the grid for the given desktop state; with null input or an inactive desktop
        /// the tiles are removed instead.
        /// </summary>
        internal void Populate( SVeryLargeDesktop sVLD, VldUIAdapterInfo[] allAdaptersInfo,
                                ModeInfo currentDesktopMode, string currentDeviceName )
        {
            // For missing input, the existing tiles are cleared and the control repainted empty.
            if ( sVLD == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("sVLD");
                Controls.Clear();
                displayNodes.Clear();
                Invalidate(true);
                return;
            }

            if ( allAdaptersInfo == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("allAdaptersInfo");
                Controls.Clear();
                displayNodes.Clear();
                Invalidate(true);
                return;
            }

            // An inactive very large desktop shows no tiles.
            if ( ! sVLD.VeryLargeDesktop.Active )
            {
                Controls.Clear();
                displayNodes.Clear();
                Invalidate(true);
                return;
            }

            // Stored for RearrangeDisplays, which writes the changed state back through it.
            S_ = sVLD;

            displayItems_.Clear();

            // Each requested participant is a position in allAdaptersInfo, so displayItems_
            // follows participant order; for participants [2, 0] it holds adapter 2 then adapter
            // 0.
            for ( int i = 0; i < S_.VeryLargeDesktop.Control.Requested.CurrentParticipants.Count; i++ )
            {
                displayItems_.Add( allAdaptersInfo[S_.VeryLargeDesktop.Control.Requested.CurrentParticipants[i]] );
            }

            // The requested arrangement string sets the grid size, for example "2x3".
            ArrangeDisplays( displayItems_, S_.VeryLargeDesktop.Control.Requested.CurrentArrangements,
                currentDesktopMode, currentDeviceName );
        }

        /// <summary>
        /// Builds one DisplayNode per grid cell, scales the tiles to the control, chooses
        /// scrollbars, and fills each tile with a desktop capture or a plain box plus its display
        /// number.
        /// </summary>
        private void ArrangeDisplays( List<VldUIAdapterInfo> displayItems, string arrangement,
            ModeInfo currentDesktopMode, string currentDeviceName )
        {
	        // Parse errors and GDI or drawing failures are logged by the catch at the end.
	        try
            {
                // Splits at the first 'x' only; "2x3" gives ["2", "3"], and a string without 'x'
                // gives one part and leaves the grid unchanged.
                string[] stringArray = arrangement.Split( ARRANGEMENT_STRING_SEPARATORS, 2 );

                if ( stringArray.Length != 2 )
                {
                    return;
                }

                // For "2x3", numRows is 2 and numColumns is 3; text that is not a number throws
                // and is logged.
                numRows    = int.Parse( stringArray[0] );
                numColumns = int.Parse( stringArray[1] );

                int		numDisplayItems = displayItems.Count;

                // With more cells than displays, the row count is cut to whole rows: a 2x3 grid
                // with 4 displays becomes 4 / 3 = 1 row.
                if ( ( numColumns * numRows ) > numDisplayItems )
                {
                    numRows = numDisplayItems / numColumns;
                }

                // Default size of one cell in the non-capture layout, swapped for a rotated mode.
                int		searchWidth  = NODE_WIDTH;
                int		searchHeight = NODE_HEIGHT;

                if ( 270 == (int)currentDesktopMode.Orientation
                    ||  90 == (int)currentDesktopMode.Orientation )
			    {
				    searchWidth  = NODE_HEIGHT;
				    searchHeight = NODE_WIDTH;
			    }
	
                // Unscaled size of the whole grid, for example 3 × 80 by 2 × 60 = 240 by 120.
                int		arrBitmapWidth  = numColumns * searchWidth;
                int		arrBitmapHeight = numRows    * searchHeight;

                // Handles start as null; a null window handle in GetDC gives a DC for the whole
                // screen.
                IntPtr	hwndDesktop = new IntPtr( NULL );
                IntPtr	hdcSearch   = new IntPtr( NULL );
                IntPtr	hdcArrange  = new IntPtr( NULL );
                IntPtr	hbmArrange  = new IntPtr( NULL );

                int		deskX       = 0;
                int		deskY       = 0;

                User32API.DEVMODE	devMode;

                // Without a device name the screen DC is used and the capture begins at the mode's
                // desktop position; with a device name a DC for that device is created and the
                // capture starts at 0,0.
                if ( currentDeviceName == null )
                {
                    hdcSearch = User32API.GetDC( hwndDesktop );
                    deskX     = currentDesktopMode.XPos;
                    deskY     = currentDesktopMode.YPos;
                }
                else
                {
                    devMode   = new User32API.DEVMODE();
                    hdcSearch = Gdi32API.CreateDC( null, currentDeviceName, null, ref devMode );
                }

                // Transparent background mode on the source DC.
                Gdi32API.SetBkMode( hdcSearch, Gdi32API.Bk.TRANSPARENT );

                // While the desktop is spread (the current Status), each tile shows a live capture
                // of its screen region instead of a plain colored box.
                bool enableGraphicsSnapshot = S_.VeryLargeDesktop.Control.Current.Status;

		        // In capture mode the grid covers the mode's full resolution and each cell is one
		        // display's share of it.
		        if ( enableGraphicsSnapshot )
                {
                    // The whole mode resolution is captured, for example 3840 by 1080.
                    arrBitmapWidth  = currentDesktopMode.XRes;
                    arrBitmapHeight = currentDesktopMode.YRes;

                    searchWidth  = arrBitmapWidth  / numColumns;
                    searchHeight = arrBitmapHeight / numRows;

                    // For a 90 or 270 orientation, the cell size is taken from the swapped
                    // resolution and the bitmap dimensions are exchanged.
                    if ( 270 == (int)currentDesktopMode.Orientation
                        ||  90 == (int)currentDesktopMode.Orientation )
                    {
                        searchHeight = arrBitmapWidth  / numRows;
                        searchWidth  = arrBitmapHeight / numColumns;

                        int		temporary      = arrBitmapWidth;
                        arrBitmapWidth  = arrBitmapHeight;
                        arrBitmapHeight = temporary;
                    }
                    else
                    {
                        searchWidth  = arrBitmapWidth  / numColumns;
                        searchHeight = arrBitmapHeight / numRows;
                    }

                    // Copies the desktop region into an off-screen bitmap once; every cell is
                    // later cut from this copy.
                    hdcArrange = Gdi32API.CreateCompatibleDC( hdcSearch );
				    hbmArrange = Gdi32API.CreateCompatibleBitmap( hdcSearch, arrBitmapWidth, arrBitmapHeight );
				    Gdi32API.SelectObject( hdcArrange, hbmArrange );
                    Gdi32API.BitBlt( hdcArrange, 0, 0, arrBitmapWidth, arrBitmapHeight,
                                        hdcSearch, deskX, deskY, Gdi32API.RasterOps.SRCCOPY );
                }
			    else
                {
				    // Without capture both names refer to one DC, so it is released only once, at
				    // the end, through hdcSearch.
				    hdcArrange = hdcSearch;
                }

                float   widthReductionFactor  = 0;
                float   heightReductionFactor = 0;

                int     newNodeWidth  = 0;
                int     newNodeHeight = 0;
    
                // When the running arrangement differs from the requested one, the capture still
                // has the running grid, so its size is rescaled to the requested number of cells.
                if ( enableGraphicsSnapshot
                    && ( ( S_.VeryLargeDesktop.Control.Current.CurrentArrangements
                             != S_.VeryLargeDesktop.Control.Requested.CurrentArrangements ) ) )
                {
                    // Same "rows x columns" parsing as above, applied to the running arrangement.
                    string[] currentAxbArray = S_.VeryLargeDesktop.Control.Current.CurrentArrangements.Split(
                                                                  ARRANGEMENT_STRING_SEPARATORS, 2 );

				    int currNumRows    = int.Parse( currentAxbArray[0] );
				    int currNumColumns = int.Parse( currentAxbArray[1] );

                    // Cell size times requested cells: 3840 pixels over 2 running columns with 3
                    // requested gives 3840 / 2 × 3 = 5760.
                    arrBitmapWidth  = arrBitmapWidth  / currNumColumns * numColumns;
				    arrBitmapHeight = arrBitmapHeight / currNumRows    * numRows;

                    // Scale that fits the grid inside the control minus a margin on each side.
                    widthReductionFactor  = (float)(Width  - 2 * GAP_SPACE) / (float)arrBitmapWidth;
                    heightReductionFactor = (float)(Height - 2 * GAP_SPACE) / (float)arrBitmapHeight;

                    // The smaller factor is used for both axes so the grid fits both ways and
                    // keeps its proportions.
                    if ( heightReductionFactor < widthReductionFactor )
                    {
                        widthReductionFactor = heightReductionFactor;
                    }

                    // Each tile is one requested cell of the rescaled bitmap times the common
                    // factor, rounded down.
                    newNodeWidth  = (int)System.Math.Floor( widthReductionFactor
                                        * ( arrBitmapWidth  / numColumns ) );
                    newNodeHeight = (int)System.Math.Floor( widthReductionFactor
                                        * ( arrBitmapHeight / numRows ) );
                }
                else
                {
                    // Same fit without rescaling: a 500 by 300 control and a 240 by 120 grid give
                    // factors 2.0 and 2.33, so 2.0 is used.
                    widthReductionFactor  = (float)(Width  - 2 * GAP_SPACE) / (float)arrBitmapWidth;
                    heightReductionFactor = (float)(Height - 2 * GAP_SPACE) / (float)arrBitmapHeight;

                    if ( heightReductionFactor < widthReductionFactor )
                    {
                        widthReductionFactor = heightReductionFactor;
                    }

                    // Continuing the example, tiles become 160 by 120.
                    newNodeWidth  = (int)System.Math.Floor( widthReductionFactor * searchWidth );
                    newNodeHeight = (int)System.Math.Floor( widthReductionFactor * searchHeight );
                }

                arrBitmapWidth  = numColumns * newNodeWidth;    // Scale small images to fit background
			    arrBitmapHeight = numRows    * newNodeHeight;   // Scale small images to fit background

                // Centers the grid: (500 - 480) / 2 = 10 and (300 - 240) / 2 = 30.
                int beginX = ( Width  - arrBitmapWidth  ) / 2;
                int beginY = ( Height - arrBitmapHeight ) / 2;

                // Resets to the original size so a shrink for scrollbars from an earlier call does
                // not persist.
                Width      = initialWidth;
                Height     = initialHeight;

                hScrollbar.Visible = false;
                vScrollbar.Visible = false;

                if ( enableScrollbars )
                {
                    // Tiles smaller than the minimum are enlarged and the grid is allowed to
                    // overflow the control, with scrollbars to reach it.
                    bool cond1 = ( newNodeWidth  < MIN_NODE_WIDTH );
                    bool cond2 = ( newNodeHeight < MIN_NODE_HEIGHT );

                    if ( cond1 || cond2 )
                    {
                        // When both sides are too small, the larger factor is used so both
                        // minimums are met: 20 by 15 gives factors 2 and 2, making 40 by 30.
                        if ( cond1 && cond2 )
                        {
                            widthReductionFactor  = (float)MIN_NODE_WIDTH  / (float)newNodeWidth;
                            heightReductionFactor = (float)MIN_NODE_HEIGHT / (float)newNodeHeight;

                            if ( heightReductionFactor > widthReductionFactor )
                            {
                                widthReductionFactor = heightReductionFactor;
                            }
                        }
                        else if ( cond1 )
                        {
                            // Only the width is short: 20 by 40 gets factor 2 and becomes 40 by
                            // 80.
                            widthReductionFactor = (float)MIN_NODE_WIDTH / (float)newNodeWidth;
                        }
                        else
                        {
                            // Only the height is short; the height ratio becomes the single factor
                            // kept in widthReductionFactor.
                            widthReductionFactor = (float)MIN_NODE_HEIGHT / (float)newNodeHeight;
                        }

                        // One factor for both sides keeps the tile proportions.
                        newNodeWidth  = (int)System.Math.Floor( widthReductionFactor
                                                                        * newNodeWidth );
                        newNodeHeight = (int)System.Math.Floor( widthReductionFactor
                                                                        * newNodeHeight );

                        arrBitmapWidth  = numColumns * newNodeWidth;    // Scale small images to fit background
                        arrBitmapHeight = numRows    * newNodeHeight;   // Scale small images to fit background

                        // After enlarging, decides per axis whether the grid is now wider or
                        // taller than the control.
                        cond1 = ( arrBitmapWidth  > initialWidth  );
                        cond2 = ( arrBitmapHeight > initialHeight );

                        // Both axes overflow: the control gives up room to both bars and the grid
                        // starts at the margin so scrolling starts from the top-left.
                        if ( cond1 && cond2 )
                        {
                            Width         = initialWidth  - vScrollbar.Width;
                            Height        = initialHeight - hScrollbar.Height;

                            hScrollbar.Width   = initialWidth  - vScrollbar.Width;
                            // The scroll range is the overflow plus three margins; 800 pixels of
                            // grid in a 483-pixel control gives 800 - 483 + 30 = 347.
                            hScrollbar.Maximum = arrBitmapWidth  - Width  + 3 * GAP_SPACE;
                            // Scrolling starts at zero, so the node positions set below are their
                            // unscrolled positions.
                            hScrollbar.Value   = 0;
                            hScrollbar.Visible = true;

                            vScrollbar.Height  = initialHeight - hScrollbar.Height;
                            vScrollbar.Maximum = arrBitmapHeight - Height + 3 * GAP_SPACE;
                            vScrollbar.Value   = 0;
                            vScrollbar.Visible = true;

                            beginX = GAP_SPACE;
                            beginY = GAP_SPACE;
                        }
                        else if ( cond1 )
                        {
                            Width         = initialWidth;
                            Height        = initialHeight - hScrollbar.Height;

                            hScrollbar.Width   = initialWidth;
                            hScrollbar.Maximum = arrBitmapWidth - Width + 3 * GAP_SPACE;
                            hScrollbar.Value   = 0;
                            hScrollbar.Visible = true;

                            beginX = GAP_SPACE;
                            beginY = ( Height - arrBitmapHeight ) / 2;
                        }
                        else if ( cond2 )
                        {
                            Width         = initialWidth  - vScrollbar.Width;
                            Height        = initialHeight;

                            vScrollbar.Height  = initialHeight;
                            vScrollbar.Maximum = arrBitmapHeight - Height + 3 * GAP_SPACE;
                            vScrollbar.Value   = 0;
                            vScrollbar.Visible = true;

                            beginX = ( Width - arrBitmapWidth ) / 2;
                            beginY = GAP_SPACE;
                        }
                    }
                }

                // Old tiles are removed first; AddDisplayNode uses Controls.Count as the new
                // node's Index, so indexes restart at zero.
                Controls.Clear();
                displayNodes.Clear();

                bool bitmapFails = false;

                // Checks once whether a GDI+ bitmap can be made at tile size; if it cannot,
                // bitmapFails makes every cell stretch its capture instead of copying it 1:1 into
                // an image.
                if ( enableGraphicsSnapshot )
                {
                    IntPtr		hbmTest = Gdi32API.CreateCompatibleBitmap( hdcArrange, newNodeWidth, newNodeHeight );

                    try
                    {
                        Bitmap		imageTest = Image.FromHbitmap( hbmTest );
                        imageTest.Dispose();
                    }
                    catch
                    {
                        bitmapFails = true;
                    }

                    // The test bitmap is always deleted, whether or not the conversion worked.
                    Gdi32API.DeleteObject( hbmTest );
                }

                int		width  = DisplayNode.ImageWidth(newNodeWidth);
                int		height = DisplayNode.ImageHeight(newNodeHeight);

                // When full-size capture images work, each cell bitmap holds the whole captured
                // cell rather than the tile size.
                if ( enableGraphicsSnapshot && ! bitmapFails )
                {
                    width  = searchWidth;
                    height = searchHeight;
                }

                // Label font height is seven eighths of the shorter side: 160 by 120 gives 120 × 7
                // / 8 = 105.
                int		size = width;

                if ( height < size ) size = height;

                size = size * 7 / 8;

                int		fontSizeBorder = size / FONT_BORDER_FRACTION;
                string  numberString;

                // Row-major walk over the grid; each cell gets its own memory DC and bitmap.
                for ( int row = 0; row < numRows; row++ )
                {
                    for ( int col = 0; col < numColumns; col++ )
                    {
                        // This is the cell's origin inside the captured bitmap, which already
                        // starts at the desktop offset.
                        int x = col * searchWidth;
                        int y = row * searchHeight;

                        // Row 1, column 2 in a 3-column grid gives index 5, which selects the
                        // display item for this cell.
                        int index = row * numColumns + col;

                        // Per-cell drawing surface, released after AddDisplayNode returns.
                        IntPtr	hdcMem = Gdi32API.CreateCompatibleDC( hdcArrange );
                        IntPtr	hbmMem = Gdi32API.CreateCompatibleBitmap( hdcArrange, width, height );
                        Gdi32API.SelectObject( hdcMem, hbmMem );

                        if ( enableGraphicsSnapshot )
                        {
                            // Ordinary cells get a plain copy of their region of the capture; the
                            // fixed cell is combined with a brush.
                            if ( index != FIXED_NODE_INDEX )
                            {
                                if ( bitmapFails )
                                {
                                    // StretchBlt scales the captured cell into the cell bitmap.
                                    Gdi32API.StretchBlt( hdcMem, 0, 0, width, height,
                                                            hdcArrange, x, y, searchWidth, searchHeight, Gdi32API.RasterOps.SRCCOPY );
                                }
                                else
                                {
                                    // Copies the captured cell 1:1.
                                    Gdi32API.BitBlt( hdcMem, 0, 0, searchWidth, searchHeight,
                                                        hdcArrange, x, y, Gdi32API.RasterOps.SRCCOPY );
                                }
                            }
                            else
                            {
                                // MERGECOPY ANDs the source with the brush selected into the
                                // destination DC, so the fixed cell's capture is tinted by this
                                // brush color.
                                IntPtr	brush = Gdi32API.CreateSolidBrush( 0x00ff0080 );

                                IntPtr brushOld = Gdi32API.SelectObject( hdcMem, brush );

                                if ( bitmapFails )
                                {
                                    Gdi32API.StretchBlt( hdcMem, 0, 0, width, height,
                                                            hdcArrange, x, y, searchWidth, searchHeight,
                                                            Gdi32API.RasterOps.MERGECOPY );
                                }
                                else
                                {
                                    Gdi32API.BitBlt( hdcMem, 0, 0, searchWidth, searchHeight,
                                                        hdcArrange, x, y,
                                                        Gdi32API.RasterOps.MERGECOPY );
                                }

                                // Restores the previous brush before deleting the one created
                                // here.
                                Gdi32API.SelectObject( hdcMem, brushOld );
                                Gdi32API.DeleteObject( brush );
                            }
                        }
                        else
                        {
                            // No snapshot, simply draw empty boxes

                            User32API.RECT	rect = new User32API.RECT();
                            rect.left   = 0;
                            rect.top    = 0;
                            rect.right  = width;
                            rect.bottom = height;

                            // The fixed cell gets a different fill color from the others.
                            uint color = 0x00694a41;
                            if ( index == FIXED_NODE_INDEX )
                            {
                                color = 0x00746262;
                            }

                            // Created, selected, used to fill the cell, then deselected and
                            // deleted so no GDI brush is kept.
                            IntPtr hbrush     = Gdi32API.CreateSolidBrush( (int)color );
                            IntPtr hbrushPrev = Gdi32API.SelectObject( hdcMem, hbrush );
                            User32API.FillRect( hdcMem, ref rect, hbrush );
                            Gdi32API.SelectObject( hdcMem, hbrushPrev );
                            Gdi32API.DeleteObject( hbrush );
                        }

                        // Draw outline first, and then draw the text

                        IntPtr hFont     = Gdi32API.CreateFont( size, size * 15 / 36, 0, 0, 700, 0, 0, 0,
                                                                    Gdi32API.CharSet.ANSI,
                                                                    Gdi32API.OutPrecision.DEFAULT,
                                                                    Gdi32API.ClipPrecision.DEFAULT,
                                                                    Gdi32API.Quality.DEFAULT,
                                                                    ( Gdi32API.Pitch.DEFAULT | Gdi32API.Family.DONTCARE ),
                                                                    FONT_NAME );
                        // Keeps the DC's previous font so it can be restored before the DC is
                        // deleted.
                        IntPtr hFontPrev = Gdi32API.SelectObject( hdcMem, hFont );

                        Gdi32API.SIZE textExtent;
                        textExtent = new Gdi32API.SIZE();

                        Gdi32API.SetBkMode( hdcMem, Gdi32API.Bk.TRANSPARENT );
                        // Keeps the previous text color so it can be restored after both passes.
                        int preTextColor = Gdi32API.SetTextColor( hdcMem, ColorTranslator.ToWin32(Color.Black) );

                        // The label is the adapter's DisplayIndex, not the grid position.
                        int number = displayItems[index].DisplayIndex;

                        numberString = number.ToString();

                        // Measured so the text can be centered: a 40-pixel-wide number in a
                        // 160-pixel tile starts at (160 - 40) / 2 = 60.
                        Gdi32API.GetTextExtentPoint32( hdcMem, numberString,
                                                                numberString.Length, ref textExtent );

                        Gdi32API.TextOut( hdcMem, (width - textExtent.cx) / 2,
                                            (height - textExtent.cy) / 2, numberString, numberString.Length );

                        // The first font is not selected at this point, so it can be deleted
                        // before the second font replaces it.
                        Gdi32API.DeleteObject( hFont );

                        // Second pass font, smaller by the border on each dimension: 102 by 40
                        // when size is 105.
                        hFont = Gdi32API.CreateFont( size - fontSizeBorder, size * 15 / 36 - fontSizeBorder, 0, 0, 700, 0, 0, 0,
                                                        (uint)Gdi32API.CharSet.ANSI,
                                                        (uint)Gdi32API.OutPrecision.DEFAULT,
                                                        (uint)Gdi32API.ClipPrecision.DEFAULT,
                                                        (uint)Gdi32API.Quality.DEFAULT,
                                                        ( Gdi32API.Pitch.DEFAULT | Gdi32API.Family.DONTCARE ),
                                                        FONT_NAME );
                        Gdi32API.SelectObject( hdcMem, hFont );

                        uint textColor = 0x0080ffff;     // Yellow
                        if ( index == FIXED_NODE_INDEX )
                        {
                            textColor = 0x00ffffff;     // White
                        }
                        Gdi32API.SetTextColor( hdcMem, (int)textColor );

                        // Measured again because the smaller font gives a smaller extent, so this
                        // pass is centered on its own.
                        Gdi32API.GetTextExtentPoint32( hdcMem, numberString,
                                                        numberString.Length, ref textExtent );

                        Gdi32API.TextOut( hdcMem, (width - textExtent.cx) / 2,
                                                    (height - textExtent.cy) / 2, numberString,
                                                    numberString.Length );

                        // Restores opaque background mode and the earlier text color on the cell
                        // DC.
                        Gdi32API.SetBkMode( hdcMem, Gdi32API.Bk.OPAQUE );
                        Gdi32API.SetTextColor( hdcMem, preTextColor );

                        Gdi32API.SelectObject( hdcMem, hFontPrev );
                        Gdi32API.DeleteObject( hFont );

                        // image stays null unless a full-size capture is in use and the conversion
                        // succeeds.
                        Bitmap		image = null;

                        if ( enableGraphicsSnapshot && ! bitmapFails )
                        {
                            try
                            {
                                // FromHbitmap leaves the GDI bitmap with the caller, so hbmMem is
                                // still deleted after AddDisplayNode.
                                image = Image.FromHbitmap( hbmMem );
                            }
                            catch
                            {
                                // have to free hdcMem, hbmMem early.

                                bitmapFails = true;

                                // A capture larger than the tile is shrunk into a tile-sized
                                // bitmap and DC that replace the originals, so the deletions after
                                // AddDisplayNode free the new handles.
                                if ( ( width > newNodeWidth) || ( height > newNodeHeight ) )
                                {
                                    // if the graphics capture was too large, it needs to be shrunk
                                    IntPtr hdcMem2 = Gdi32API.CreateCompatibleDC( hdcArrange );
                                    IntPtr hbmMem2 = Gdi32API.CreateCompatibleBitmap( hdcArrange, newNodeWidth, newNodeHeight );
                                    Gdi32API.SelectObject( hdcMem2, hbmMem2 );

                                    Gdi32API.StretchBlt( hdcMem2, 0, 0, DisplayNode.ImageWidth(newNodeWidth), DisplayNode.ImageHeight(newNodeHeight),
                                        hdcMem, 0, 0, width, height, Gdi32API.RasterOps.SRCCOPY );

                                    Gdi32API.DeleteDC( hdcMem );
                                    Gdi32API.DeleteObject( hbmMem );

                                    hdcMem = hdcMem2;
                                    hbmMem = hbmMem2;
                                }
                            }
                        }

                        // Tiles are laid out from the grid origin in steps of one tile, for
                        // example beginX + 2 × 160 for column 2.
                        AddDisplayNode( displayItems[index].DisplayIndex, displayItems[index].FriendlyName,
                                        beginX + col * newNodeWidth, beginY + row * newNodeHeight,
                                        newNodeWidth, newNodeHeight, enableGraphicsSnapshot, bitmapFails, image, hdcMem );
                        // The cell DC lives only until AddDisplayNode returns.
                        Gdi32API.DeleteDC( hdcMem );
                        Gdi32API.DeleteObject( hbmMem );
                    }
                }

                // Only capture mode created its own arrange DC and bitmap; otherwise hdcArrange is
                // hdcSearch and is released below.
                if ( enableGraphicsSnapshot )
                {
                    Gdi32API.DeleteDC( hdcArrange );
                    Gdi32API.DeleteObject( hbmArrange );
                }

                // Releases the source DC the same way it was obtained: DeleteDC for CreateDC,
                // ReleaseDC for GetDC.
                if ( currentDeviceName != null )
                {
                    Gdi32API.DeleteDC( hdcSearch );
                }
                else
                {
                    User32API.ReleaseDC( hwndDesktop, hdcSearch );
                }

                // Repaints the control and its new child tiles.
                Invalidate( true );
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// Creates one tile, wires the drag handlers to it, and appends it to both the child
        /// controls and displayNodes.
        /// </summary>
        private void AddDisplayNode( int number, string name, int x, int y, int width, int height,
                                bool vldEnabled, bool bitmapFails, Bitmap image, IntPtr hdc )
        {
            try
            {
                DisplayNode  displayNode = new DisplayNode();

                displayNode.Number = number;
         
                // Passes the adapter's friendly name to DBUI.IDBForm.AddToolTip with the new node.
                DBUI.IDBForm.AddToolTip( displayNode, name );

                displayNode.Left   = x;
                displayNode.Top    = y;
                displayNode.Width  = width;
                displayNode.Height = height;

                // Initial position at scroll value zero; MouseDownHandler uses it to scroll the
                // node into view.
                displayNode.InitialX = x;
                displayNode.InitialY = y;

                // hdc is the cell DC, which the caller deletes right after this method returns.
                displayNode.InitializeGraphics( vldEnabled, bitmapFails, image, hdc );

                // Every tile goes through the same handlers, which find the tile through the
                // sender argument.
                displayNode.MouseDown += MouseDownHandler;
	            displayNode.MouseMove += MouseMoveHandler;
	            displayNode.MouseUp   += MouseUpHandler;

	            // Equals the grid index because ArrangeDisplays clears Controls before adding
	            // tiles in row-major order.
	            displayNode.Index  = Controls.Count;

                // Only the tile at FIXED_NODE_INDEX is fixed; it shows the stop cursor instead of
                // the move cursor.
                if ( displayNode.Index != FIXED_NODE_INDEX )
                {
                    displayNode.Movable = true;
                    displayNode.Cursor  = pointMove;
                }
                else
                {
                    displayNode.Movable = false;
                    displayNode.Cursor  = pointStop;
                }

                Controls.Add( displayNode );
                displayNodes.Add( displayNode );
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// On drop, swaps the dragged node with the nearest other node, or returns it to
        /// lastLocation when the drop is outside the margin or not closer to another node than to
        /// its own start.
        /// </summary>
        private void RearrangeDisplays( DisplayNode selectedNode, Point lastLocation )
        {
            try
            {
                // Nothing changes when the node was not moved, for example a plain click.
                if ( ( displayNodes.Count > 0 ) && ( selectedNode.Location != lastLocation ) )
                {
                    // The drop counts only if the node still overlaps the area inside the margin.
                    if ( ( selectedNode.Right  >= GAP_SPACE ) && ( selectedNode.Left < Width  - GAP_SPACE )
                        && ( selectedNode.Bottom >= GAP_SPACE ) && ( selectedNode.Top  < Height - GAP_SPACE ) )
                    {
                        // The distance between the first and last nodes is the starting threshold,
                        // so only nodes closer than that can be chosen.
                        DisplayNode  node     = displayNodes[0];
                        DisplayNode  testNode = displayNodes[displayNodes.Count - 1];

                        double       d = node.DistanceTo( testNode.Location );

                        node = selectedNode;    // --- initial guess

                        // Finds the node closest to the dropped node's position, as measured by
                        // DistanceTo, skipping the dropped node itself.
                        for ( int i = 0; i < displayNodes.Count; i++ )
                        {
                            if ( i != selectedNode.Index )
                            {
                                testNode = displayNodes[i];

                                double dTest = selectedNode.DistanceTo( testNode.Location );

                                if ( dTest < d )
                                {
                                    d = dTest;
                                    node = testNode;
                                }
                            }
                        }

                        // Swaps only if the target is not the fixed node and is nearer than the
                        // dragged node's own start; dragged 30 pixels with the nearest neighbor 50
                        // away, it snaps back.
                        if ( ( node.Index != FIXED_NODE_INDEX )
                            && ( ( d + 0 ) < selectedNode.DistanceTo( lastLocation ) ) )
                        {
                            // The dragged node takes the target's slot and the target moves to the
                            // dragged node's starting position.
                            selectedNode.Left = node.Left;
                            selectedNode.Top  = node.Top;

                            node.Left = lastLocation.X;
                            node.Top  = lastLocation.Y;

                            // Exchanges the two Index values, then stores each node at its new
                            // Index so displayNodes stays ordered by Index.
                            int			number       = selectedNode.Index;
                            selectedNode.Index = node.Index;
                            node.Index     = number;

                            displayNodes[node.Index]         = node;
                            displayNodes[selectedNode.Index] = selectedNode;

                            // Swaps the matching display items so displayItems_ keeps the same
                            // order as displayNodes.
                            VldUIAdapterInfo	displayItem = displayItems_[node.Index];

                            displayItems_[node.Index] = displayItems_[selectedNode.Index];
                            displayItems_[selectedNode.Index] = displayItem;

                            node.Invalidate();


                            // Builds a new requested state from the current one, replacing only
                            // the participant list.
                            VeryLargeDesktopInfo	vldInfo = new VeryLargeDesktopInfo( S_.VeryLargeDesktop.Control.Requested );


                            vldInfo.CurrentParticipants.Clear();

                            // Participants are rebuilt in the new grid order from each item's
                            // DEMIndex.
                            for ( int i = 0; i < displayItems_.Count; i++ )
                            {
                                vldInfo.CurrentParticipants.Add( displayItems_[i].DEMIndex );
                            }

                            S_.VeryLargeDesktop.Control.Requested = vldInfo;

                            // Stores the updated state and passes it to S_.IAspect.Put.
                            S_.IAspect.Put( S_ );
                        }
                        else
                        {
                            // Rejected drop: the node returns to where it was at button-down,
                            // shifted by any scrolling since then.
                            selectedNode.Left = lastLocation.X;
                            selectedNode.Top  = lastLocation.Y;
                        }
                    }
                    else
                    {
                        selectedNode.Left = lastLocation.X;
                        selectedNode.Top  = lastLocation.Y;
                    }

                    // Resets the cursor, which MouseMoveHandler may have changed to a pan cursor
                    // during the drag.
                    if ( selectedNode.Movable )
                    {
	                    selectedNode.Cursor = pointMove;
                    }
                    else
                    {
	                    selectedNode.Cursor = pointStop;
                    }

                    selectedNode.Invalidate();
                }
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// Starts a drag on a movable node with the left button, selects the node, and scrolls it
        /// into view when scrollbars are shown.
        /// </summary>
        internal void MouseDownHandler( object sender, MouseEventArgs e )
        {
            try
            {
                if ( e.Button != MouseButtons.Left )
                {
                    return;
                }

                DisplayNode	thisNode = sender as DisplayNode;

                if ( thisNode == null )
                {
                    return;
                }

                // Records the grab point and start position and captures the mouse so moves keep
                // arriving while the cursor leaves the node.
                if ( thisNode.Movable )
                {
                    offsetX = e.X;
                    offsetY = e.Y;
                    thisNode.Capture = true;
                    lastLocation = thisNode.Location;
                }

                // Clears the highlight on the previously selected node.
                if ( lastNode != null )
                {
                    lastNode.Selected = false;
                    lastNode.Invalidate();
                }

                if ( enableScrollbars )
                {
                    bool    horiz = hScrollbar.Visible;
                    bool    vert  = vScrollbar.Visible;

                    // Scrolls so the node sits one margin from the top-left: InitialX 500 with
                    // scroll value 100 puts it at 400, and ScrollX(390) moves it to 10.
                    // lastLocation was set first, so ScrollX shifts it along with the node.
                    if ( horiz || vert )
                    {
                        if ( horiz && vert )
                        {
                            ScrollX( thisNode.InitialX - hScrollbar.Value - GAP_SPACE );
                            ScrollY( thisNode.InitialY - vScrollbar.Value - GAP_SPACE );
                        }
                        else if ( horiz )
                        {
                            ScrollX( thisNode.InitialX - hScrollbar.Value - GAP_SPACE );
                        }
                        else
                        {
                            ScrollY( thisNode.InitialY - vScrollbar.Value - GAP_SPACE );
                        }
                    }
                }

                // Brings the node to the top of the z-order so it is drawn over the others while
                // dragged.
                lastNode = thisNode;
                thisNode.BringToFront();
                thisNode.Selected = true;
                thisNode.Invalidate();
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// Moves a captured, movable node with the mouse and starts auto-scrolling when the node is
        /// past an edge.
        /// </summary>
        internal void MouseMoveHandler( object sender, MouseEventArgs e )
        {
            try
            {
                if ( e.Button != MouseButtons.Left )
                {
                    return;
                }

                DisplayNode	thisNode = sender as DisplayNode;

                if ( thisNode == null )
                {
                    return;
                }

                if ( thisNode.Movable && thisNode.Capture )
                {
                    // Each flag tests one edge: right is set when the node lies wholly left of the
                    // control, left when it lies wholly to the right, bottom when it is above the
                    // top, and top when it is below the bottom.
                    bool	right  = ( thisNode.Right  <  SCROLL_GAP_SPACE );
                    bool	left   = ( thisNode.Left   >= Width  - SCROLL_GAP_SPACE );
                    bool	bottom = ( thisNode.Bottom <  SCROLL_GAP_SPACE );
                    bool	top    = ( thisNode.Top    >= Height - SCROLL_GAP_SPACE );

                    // Node above the top: scroll north, adding east or west for a corner, and show
                    // the matching pan cursor.
                    if ( bottom )
                    {
	                    if ( left )
                        {
		                    thisNode.Cursor = Cursors.PanNE;
		                    ScrollNorth( thisNode );
		                    ScrollEast( thisNode );
	                    }
                        else if ( right )
                        {
		                    thisNode.Cursor = Cursors.PanNW;
		                    ScrollNorth( thisNode );
		                    ScrollWest( thisNode );
	                    }
	                    else
                        {
		                    thisNode.Cursor = Cursors.PanNorth;
		                    ScrollNorth( thisNode );
	                    }
                    }
                    else if ( top )
                    {
	                    if ( left )
                        {
		                    thisNode.Cursor = Cursors.PanSE;
		                    ScrollSouth( thisNode );
		                    ScrollEast( thisNode );
	                    }
                        else if ( right )
                        {
		                    thisNode.Cursor = Cursors.PanSW;
		                    ScrollSouth( thisNode );
		                    ScrollWest( thisNode );
	                    }
	                    else
                        {
		                    thisNode.Cursor = Cursors.PanSouth;
		                    ScrollSouth( thisNode );
	                    }
                    }
                    else if ( left )
                    {
	                    thisNode.Cursor = Cursors.PanEast;
	                    ScrollEast( thisNode );
                    }
                    else if ( right )
                    {
	                    thisNode.Cursor = Cursors.PanWest;
	                    ScrollWest( thisNode );
                    }
                    else if ( thisNode.Movable )
                    {
	                    thisNode.Cursor = pointMove;
                    }
                    else
                    {
	                    thisNode.Cursor = pointStop;
                    }

	                // e is relative to the node, so adding the change from the grab point keeps
	                // the grab point under the cursor; grabbed at 10 and now at 14, the node moves
	                // 4 pixels.
	                thisNode.Left += e.X - offsetX;
	                thisNode.Top  += e.Y - offsetY;
	                thisNode.Invalidate();
                }
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

        /// <summary>
        /// Ends a drag with the left button: releases the mouse capture and lets RearrangeDisplays
        /// decide whether to swap.
        /// </summary>
        internal void MouseUpHandler( object sender, MouseEventArgs e )
        {
            try
            {
                if ( e.Button != MouseButtons.Left )
                {
                    return;
                }

                DisplayNode	thisNode = sender as DisplayNode;

                if ( thisNode == null )
                {
                    return;
                }

                if ( thisNode.Movable )
                {
                    thisNode.Capture = false;
                    RearrangeDisplays( thisNode, lastLocation );
                }
            }
            catch ( Exception ex )
            {
                LogMessages.Exception( ex );
            }
        }

	    /// <summary>
	    /// Scrolls all tiles horizontally by dx, clamped to the scrollbar range, and keeps
	    /// lastLocation in step.
	    /// </summary>
	    internal void ScrollX( int dx )
        {
		    int	x = hScrollbar.Value + dx;

		    // Past the minimum, dx is cut so the value stops exactly at the minimum.
		    if ( x < hScrollbar.Minimum )
            {
				dx = hScrollbar.Value - hScrollbar.Minimum;
                x  = hScrollbar.Minimum;
            }
		    else if ( x > hScrollbar.Maximum )
            {
				dx = hScrollbar.Maximum - hScrollbar.Value - GAP_SPACE;
                x  = hScrollbar.Maximum - GAP_SPACE;
            }

		    // Content moves opposite to the scroll direction: scrolling right by 190 moves every
		    // tile 190 pixels left.
		    foreach( DisplayNode node in displayNodes )
            {
			    node.Left -= dx;
            }

		    // Moves the drag start point with the content, so a rejected drop returns the node to
		    // its own slot.
		    lastLocation.X -= dx;

		    hScrollbar.Value = x;
        }

	    /// <summary>
	    /// Vertical version of ScrollX, with the same clamping and the same shift of lastLocation.
	    /// </summary>
	    internal void ScrollY( int dy )
        {
		    int	y = vScrollbar.Value + dy;

		    if ( y < vScrollbar.Minimum )
            {
				dy = vScrollbar.Value - vScrollbar.Minimum;
                y  = vScrollbar.Minimum;
            }
		    else if ( y > vScrollbar.Maximum )
            {
				dy = vScrollbar.Maximum - vScrollbar.Value - GAP_SPACE;
                y  = vScrollbar.Maximum - GAP_SPACE;
            }

		    foreach( DisplayNode node in displayNodes )
            {
			    node.Top -= dy;
            }

		    lastLocation.Y -= dy;

		    vScrollbar.Value = y;
        }

	    /// <summary>
	    /// Scrolls up one step while the first node, the top-left one, is above the top margin.
	    /// </summary>
	    internal void ScrollNorth( DisplayNode selectedNode )
        {
		    if ( ( selectedNode != null ) && ( displayNodes.Count > 0 ) )
            {
			    DisplayNode	topNode = displayNodes[0];

                if ( topNode.Top < GAP_SPACE )
			    {
				    ScrollY( -SCROLL_DISTANCE );
			    }
		    }
        }

	    /// <summary>
	    /// Scrolls down one step while the last node reaches the bottom margin; if that node is the
	    /// one being dragged, its start position is used instead of its current one.
	    /// </summary>
	    internal void ScrollSouth( DisplayNode selectedNode )
        {
		    if ( ( selectedNode != null ) && ( displayNodes.Count > 0 ) )
            {
			    DisplayNode	bottomNode = displayNodes[displayNodes.Count - 1];

			    int		value = bottomNode.Bottom;

			    if ( bottomNode == selectedNode )
			    {
				    value = lastLocation.Y + selectedNode.Height;
			    }

                if ( value >= Height - GAP_SPACE )
			    {
				    ScrollY( SCROLL_DISTANCE );
			    }
		    }
        }

	    /// <summary>
	    /// Scrolls right one step while the last node reaches the right margin, using the start
	    /// position when it is the dragged node.
	    /// </summary>
	    internal void ScrollEast( DisplayNode selectedNode )
        {
		    if ( ( selectedNode != null ) && ( displayNodes.Count > 0 ) )
            {
			    DisplayNode	rightNode = displayNodes[displayNodes.Count - 1];

			    int		value = rightNode.Right;

			    if ( rightNode == selectedNode )
			    {
				    value = lastLocation.X + selectedNode.Width;
			    }

                if ( value >= Width - GAP_SPACE )
			    {
				    ScrollX( SCROLL_DISTANCE );
			    }
		    }
        }

	    /// <summary>
	    /// Scrolls left one step while the first node lies left of the left margin, using the start
	    /// position when it is the dragged node.
	    /// </summary>
	    internal void ScrollWest( DisplayNode selectedNode )
        {
		    if ( ( selectedNode != null ) && ( displayNodes.Count > 0 ) )
            {
			    DisplayNode	leftNode = displayNodes[0];

			    int		value = leftNode.Left;

			    if ( leftNode == selectedNode )
			    {
				    value = lastLocation.X;
			    }

                if ( value < GAP_SPACE )
			    {
				    ScrollX( -SCROLL_DISTANCE );
			    }
		    }
        }

        #region  	// --- Disposal ---

        /// <summary>
        /// Disposes designer components, then drops references to the state, cursors, nodes and the
        /// borrowed scrollbars.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );

            stringHolder  = null;
            S_            = null;

            pointMove     = null;
            pointStop     = null;

            lastNode      = null;

            displayNodes  = null;

            hScrollbar    = null;
            vScrollbar    = null;
        }

        #endregion

        #region  	// --- Component Designer Generated Code ---

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer-made setup: applies this control's stored resources, sets DPI scaling and a
        /// gray background.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VldArrCtrl));
            this.SuspendLayout();
            // 
            // VldArrCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.Name = "VldArrCtrl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
