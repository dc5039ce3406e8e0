/*
 * Positions a dashboard flyout popup so it stays on the monitor that holds it, and rearranges its
 * inner grid to match. The placement callback registered in the constructor calls PlacePopup,
 * which checks the right and bottom screen edges. It then calls SetGridColumn to swap the icon and
 * menu columns, and SetGridRow to swap the header and menu rows and cap the menu's scroll height.
 * The returned offset aligns the popup's right or bottom edge with the target's when the layout
 * was mirrored or flipped. Named template elements that are not found are skipped.
 */
#region Using Directives
using System.Windows.Controls.Primitives;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows.Forms;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;
#endregion

#region Namespace
namespace VELVIVEX.CLI.Component.Dashboard
{
#region DBLeftColumnFlyoutPopup Class
    /// <summary>
    /// DBLeftColumnFlyoutPopup extends the Popup class to provide DashboardView's use of MenuFlyout style.
    /// </summary>
    public class DBLeftColumnFlyoutPopup : System.Windows.Controls.Primitives.Popup
    {
        #region public DBLeftColumnFlyoutPopup()

        /// <summary>
        /// Create a new instance of the DBLeftColumnFlyoutPopup class.
        /// </summary>
        public DBLeftColumnFlyoutPopup()
        {
            // WPF calls this delegate for custom placement, so every placement pass both computes
            // the offset and rewrites the grid layout.
            this.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(PlacePopup);
        }
        #endregion
        #region public CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize,Point offset)
        /// <summary>
        /// Sets the position of the Popup based on the position of the PlacementTarget
        /// </summary>
        /// <param name="popupSize">Rectangle with the popup's default dimensions</param>
        /// <param name="targetSize">Rectangle with the target's default dimensions</param>
        /// <param name="offset">Offset aplied by the control</param>
        /// <returns>Returns a placement array with 1 position entry</returns>
        public CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
        {
            // bMirror records that the menu opens leftwards and bFlip that it opens upwards;
            // together they pick one of four offsets at the end.
            bool bMirror = false;
            bool bFlip = false;
            // Screen coordinates of this element's origin. They are truncated to int because the
            // WinForms Screen lookup takes a pixel point.
            Point targetPoint = this.PointToScreen(new Point(0, 0));
    
            Screen targetScreen = Screen.FromPoint(new System.Drawing.Point((int)targetPoint.X,(int)targetPoint.Y));

            // Right-edge overflow test. For example, origin X 1800 plus popup width 300 gives
            // 2100, past a screen spanning 0 to 1920. The icon then goes to column 1, the menu to
            // column 0, and the popup is mirrored.
            int adjustedGridX = (int)(targetPoint.X + popupSize.Width);
            if (targetScreen.Bounds.X + targetScreen.Bounds.Width < adjustedGridX)
            {
                SetGridColumn(1, 0);
                bMirror = true;
            }
            else
            {
                SetGridColumn(0, 1);
            }
            // When the menu scroller has content to scroll, the gap between its viewport height
            // and scrollable height is converted to pixels and added to the projected bottom edge
            // before the overflow test.
            int adjustedGridY = (int)(targetPoint.Y + popupSize.Height);
            ScrollViewer viScroller = FindName("MenuScrollViewer") as ScrollViewer;
            if (null != viScroller && viScroller.ScrollableHeight > 0)
            {
                adjustedGridY += ((IWPFWindow)DBUI.IDBForm).PointsToPixels(viScroller.ViewportHeight - viScroller.ScrollableHeight);
            }
            // Bottom overflow has three outcomes. If the whole popup fits above the origin, it
            // flips upwards with no cap. Otherwise, if the origin is in the upper half of the
            // screen, it stays below with a capped height. Otherwise it flips upwards, capped to
            // the space above.
            if (targetScreen.Bounds.Y + targetScreen.Bounds.Height < adjustedGridY)
            {
                if (targetScreen.Bounds.Y < targetPoint.Y - popupSize.Height)
                {
                    SetGridRow(1, 0, double.PositiveInfinity);
                    bFlip = true;
                }
                else if (targetPoint.Y < targetScreen.Bounds.Y + targetScreen.Bounds.Height / 2)
                {
                    // Space in pixels from the target's bottom to the screen bottom, converted
                    // with PixelsToPoints before it becomes the scroller's MaxHeight. E.g. a
                    // screen spanning 0 to 1080, origin Y 300 and target height 40 give 740
                    // pixels.
                    double topHeight = ((IWPFWindow)DBUI.IDBForm).PixelsToPoints(targetScreen.Bounds.Y + targetScreen.Bounds.Height - (int)targetPoint.Y - (int)targetSize.Height);
                    SetGridRow(0, 1, topHeight);
                }
                else
                {
                    // Space from the screen top down to the origin, converted the same way, caps
                    // the upward-opening menu.
                    double bottomHeight = ((IWPFWindow)DBUI.IDBForm).PixelsToPoints((int)targetPoint.Y - targetScreen.Bounds.Y);
                    SetGridRow(1, 0, bottomHeight);
                    bFlip = true;
                }
            }
            else
            {
                // No bottom overflow: the header goes on top, the menu below, with no height cap.
                SetGridRow(0, 1, double.PositiveInfinity);
            }

            /// Default Offset
            CustomPopupPlacement finalPlacement = new CustomPopupPlacement(new Point(0,0),PopupPrimaryAxis.None);

            // Mirroring shifts X by target width minus popup width so the right edges line up;
            // flipping shifts Y the same way for the bottom edges. For a 40-wide target and a
            // 200-wide popup, X becomes -160.
            if(bMirror && !bFlip)
            {
                finalPlacement = new CustomPopupPlacement(new Point(targetSize.Width - popupSize.Width,0),PopupPrimaryAxis.None);
            }
            else if(!bMirror && bFlip)
            {
                finalPlacement = new CustomPopupPlacement(new Point(0,targetSize.Height - popupSize.Height),PopupPrimaryAxis.None);
            }
            else if(bMirror && bFlip)
            {
                finalPlacement = new CustomPopupPlacement(new Point(targetSize.Width - popupSize.Width,targetSize.Height - popupSize.Height),PopupPrimaryAxis.None);
            }

            return new CustomPopupPlacement [] { finalPlacement };
        }
        #endregion
        #region private void SetGridColumn(int IconColumn, int MenuColumn)
        /// <summary>
        /// Sets up the popup's layout based on column location
        /// </summary>
        /// <param name="IconColumn">Column with Icon</param>
        /// <param name="MenuColumn">Column with menu</param>
        private void SetGridColumn(int IconColumn, int MenuColumn)
        {
            // PopupGrid must define at least two columns, since PlacePopup passes the indexes 0
            // and 1 in either order.
            Grid PopupGrid = FindName("PopupGrid") as Grid;
            if(null != PopupGrid)
            {
                Binding LayoutRootWidthBinding = new Binding("ActualWidth");
                LayoutRootWidthBinding.ElementName = "LayoutRoot";
                // Width, MinWidth and MaxWidth of the icon column are all bound to LayoutRoot's
                // ActualWidth, which pins the column to exactly that width.
                BindingOperations.SetBinding(PopupGrid.ColumnDefinitions[IconColumn],ColumnDefinition.WidthProperty,LayoutRootWidthBinding);
                BindingOperations.SetBinding(PopupGrid.ColumnDefinitions[IconColumn],ColumnDefinition.MinWidthProperty,LayoutRootWidthBinding);
                BindingOperations.SetBinding(PopupGrid.ColumnDefinitions[IconColumn],ColumnDefinition.MaxWidthProperty,LayoutRootWidthBinding);

                // Clearing the menu column's bindings removes the pinning a previous call with
                // swapped columns put there; the column then takes the remaining star width.
                BindingOperations.ClearBinding(PopupGrid.ColumnDefinitions[MenuColumn],ColumnDefinition.WidthProperty);
                BindingOperations.ClearBinding(PopupGrid.ColumnDefinitions[MenuColumn],ColumnDefinition.MinWidthProperty);
                BindingOperations.ClearBinding(PopupGrid.ColumnDefinitions[MenuColumn],ColumnDefinition.MaxWidthProperty);
                PopupGrid.ColumnDefinitions[MenuColumn].Width = new GridLength(1,GridUnitType.Star);
            }

            StackPanel MenuPanel = FindName("MenuPanel") as StackPanel;
            if(null != MenuPanel)
            {
                // Only the menu panel is moved between columns here.
                Grid.SetColumn(MenuPanel,MenuColumn);
            }
        }
        #endregion
        #region private void SetGridRow(int HeaderRow, int MenuRow, double MenuScrollHeight)
        /// <summary>
        /// Sets up the popup's layout based on row location
        /// </summary>
        /// <param name="HeaderRow">Row with header</param>
        /// <param name="MenuRow">Row with menu</param>
        /// <param name="MenuScrollHeight">Scroll height constraint for menu container</param>
        private void SetGridRow(int HeaderRow, int MenuRow, double MenuScrollHeight)
        {
            ScrollViewer MenuScrollViewer = FindName("MenuScrollViewer") as ScrollViewer;
            if(null != MenuScrollViewer)
            {
                // Positive infinity from PlacePopup removes the cap; a finite value makes the menu
                // scroll within the available screen space.
                MenuScrollViewer.MaxHeight = MenuScrollHeight;
            }

            Grid PopupGrid = FindName("PopupGrid") as Grid;
            if (null != PopupGrid)
            {
                Binding LayoutRootHeightBinding = new Binding("ActualHeight");
                LayoutRootHeightBinding.ElementName = "LayoutRoot";
                // The header row's minimum height tracks LayoutRoot's ActualHeight while its
                // nominal height is 30, so the row gets whichever is larger.
                BindingOperations.SetBinding(PopupGrid.RowDefinitions[HeaderRow], RowDefinition.MinHeightProperty, LayoutRootHeightBinding);
                PopupGrid.RowDefinitions[HeaderRow].Height = new GridLength(30);

                // This undoes the minimum-height binding that a previous call with swapped rows
                // placed on this row.
                BindingOperations.ClearBinding(PopupGrid.RowDefinitions[MenuRow], RowDefinition.MinHeightProperty);
                PopupGrid.RowDefinitions[MenuRow].Height = new GridLength(1, GridUnitType.Star);
            }

            Border DefaultBorder = FindName("DefaultBorder") as Border;
            if (DefaultBorder != null)
            {
                // The header's background border, header border and header panel all move to the
                // header row, and the menu panel moves to the other row.
                Grid.SetRow(DefaultBorder, HeaderRow);
            }

            Border HeaderBorder = FindName("HeaderBorder") as Border;
            if (HeaderBorder != null)
            {
                Grid.SetRow(HeaderBorder, HeaderRow);
            }

            StackPanel HeaderPanel = FindName("HeaderPanel") as StackPanel;
            if (HeaderPanel != null)
            {
                Grid.SetRow(HeaderPanel, HeaderRow);
            }

            StackPanel MenuPanel = FindName("MenuPanel") as StackPanel;
            if (MenuPanel != null)
            {
                Grid.SetRow(MenuPanel, MenuRow);
            }

            Border MenuBorder = FindName("MenuBorder") as Border;
            Border DefaultMenuBorder = FindName("DefaultMenuBorder") as Border;
            Border TopBorder = FindResource("TopHeaderBorder") as Border;
            Border BottomBorder = FindResource("BottomHeaderBorder") as Border;

            // The borders are restyled only when all six are found. HeaderRow 0 takes its
            // thickness and corners from the TopHeaderBorder resource; any other row takes them
            // from BottomHeaderBorder.
            if (MenuBorder != null && DefaultMenuBorder != null && TopBorder != null && BottomBorder != null && DefaultBorder != null && HeaderBorder != null)
            {
                switch (HeaderRow)
                {
                    case 0:
                        MenuBorder.BorderThickness = TopBorder.BorderThickness;
                        DefaultMenuBorder.BorderThickness = TopBorder.BorderThickness;
                        DefaultBorder.CornerRadius = TopBorder.CornerRadius;
                        HeaderBorder.CornerRadius = TopBorder.CornerRadius;
                        break;
                    default:
                        MenuBorder.BorderThickness = BottomBorder.BorderThickness;
                        DefaultMenuBorder.BorderThickness = BottomBorder.BorderThickness;
                        DefaultBorder.CornerRadius = BottomBorder.CornerRadius;
                        HeaderBorder.CornerRadius = BottomBorder.CornerRadius;
                        break;
                }
            }
        }
        #endregion
    }
#endregion
}
#endregion
