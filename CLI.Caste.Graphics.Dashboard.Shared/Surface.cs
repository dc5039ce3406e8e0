/*
 * Surface is a Windows Forms control that draws one desktop with state flags layered on it and
 * opens its menu from the mouse or keyboard. Setting a flag through its property invalidates the
 * control, so the next paint shows it; DesktopColour and DrawMarks turn the flags into a fill
 * colour and overlays drawn on GraphicsContext_. The mouse handlers track hover and the menu
 * button, and ShowMenu gets the menu from the UI context's menu provider.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// A desktop on the arranger that the user selects, drags and opens the menu of (the menu button or a right click ask
    /// the page's menu provider for this surface's menu). Activities mark it unavailable (greyed, not a target), marked
    /// for destruction (crossed out) or highlight one cell of its display group's grid.
    /// </summary>
    public class Surface : SurfaceBase
    {
        private bool Selected_;
        private bool SurfaceUnavailable_;
        private bool MarkedForDestruction_;
        private bool Hovered_;
        /// <summary>
        /// -1 means no cell is highlighted; DrawMarks draws a cell only for values of 0 and up.
        /// </summary>
        private int GridPositionToHighlight_ = -1;
        /// <summary>
        /// A flags value tested with bitwise and, so styles combine; by default a selected surface
        /// gets only a border.
        /// </summary>
        private SelectedVisualStyles SelectedStyle_ = SelectedVisualStyles.Border;

        public Surface(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext, SGraphicsAdapter adapter, StringHolder1 stringHolder)
            : base(iDisplayManagerContext, iUIContext, adapter, stringHolder)
        {
        }

        public bool Selected
        {
            get { return Selected_; }
            set
            {
                Selected_ = value;
                // Only selecting brings the surface to the front; deselecting leaves its z-order
                // as it is.
                if (value && (SelectedStyle_ & SelectedVisualStyles.Bring_To_Front) != 0)
                {
                    BringToFront();
                }
                Invalidate();
            }
        }

        /// <summary>How the surface shows that it is selected (the arranger's SurfaceSelectedStyle).</summary>
        public SelectedVisualStyles SelectedStyle { get { return SelectedStyle_; } set { SelectedStyle_ = value; Invalidate(); } }
        /// <summary>Not a target of the activity in progress: drawn grey.</summary>
        public bool SurfaceUnavailable { get { return SurfaceUnavailable_; } set { SurfaceUnavailable_ = value; Invalidate(); } }
        /// <summary>The activity in progress would remove this desktop: drawn crossed out.</summary>
        public bool MarkedForDestruction { get { return MarkedForDestruction_; } set { MarkedForDestruction_ = value; Invalidate(); } }
        /// <summary>The cell (row by row) of the display group's grid drawn highlighted, or -1.</summary>
        public int GridPositionToHighlight { get { return GridPositionToHighlight_; } set { GridPositionToHighlight_ = value; Invalidate(); } }
        /// <summary>The surface's place in a grid of surfaces (column, row).</summary>
        public Point GridPosition { get; set; }
        /// <summary>While modal the surface takes no mouse action of its own (no menu, no hover).</summary>
        public bool SurfaceModal { get; set; }
        /// <summary>
        /// Lets the hover colour in DesktopColour appear; DisplayFocusStyle likewise lets DrawMarks
        /// draw the focus rectangle.
        /// </summary>
        public bool DisplayHoveredStyle { get; set; }
        public bool DisplayFocusStyle { get; set; }

        protected override Color DesktopColour
        {
            get
            {
                // Unavailable takes precedence, so a hovered unavailable surface still shows
                // ColourUnavailable.
                if (SurfaceUnavailable_)
                {
                    return ColourUnavailable;
                }
                return Hovered_ && DisplayHoveredStyle ? ControlPaint.Light(ColourDesktop) : ColourDesktop;
            }
        }

        protected override void DrawMarks(Rectangle desktop)
        {
            if (GridPositionToHighlight_ >= 0)
            {
                XY grid = Grid;
                // Cells are numbered row by row. For a 3 by 2 grid and cell 4, column = 4 % 3 = 1
                // and row = 4 / 3 = 1; on a 300 by 200 control the cell is at (100, 100), 100 by
                // 100.
                int column = GridPositionToHighlight_ % grid.X, row = GridPositionToHighlight_ / grid.X;
                Rectangle cell = new Rectangle(Width * column / grid.X, Height * row / grid.Y, Width / grid.X, Height / grid.Y);
                // Alpha 120 of 255 keeps the desktop visible under the orange.
                using (var highlight = new SolidBrush(Color.FromArgb(120, Color.Orange)))
                {
                    GraphicsContext_.FillRectangle(highlight, cell);
                }
            }
            if (MarkedForDestruction_)
            {
                using (var cross = new Pen(Color.Red, 4))
                {
                    // The two diagonals cross the desktop rectangle from corner to corner.
                    GraphicsContext_.DrawLine(cross, desktop.Left, desktop.Top, desktop.Right, desktop.Bottom);
                    GraphicsContext_.DrawLine(cross, desktop.Right, desktop.Top, desktop.Left, desktop.Bottom);
                }
            }
            if (Selected_)
            {
                // Inset keeps the 3-pixel line inside the desktop rectangle rather than centred on
                // its edge.
                using (var border = new Pen(Color.Orange, 3) { Alignment = PenAlignment.Inset })
                {
                    // Both the Border and the Clone style draw the same orange border.
                    if ((SelectedStyle_ & (SelectedVisualStyles.Border | SelectedVisualStyles.Clone)) != 0)
                    {
                        GraphicsContext_.DrawRectangle(border, desktop);
                    }
                    if ((SelectedStyle_ & SelectedVisualStyles.ResizeHandle) != 0)
                    {
                        // A 7 by 7 square in the desktop's bottom-right corner.
                        GraphicsContext_.FillRectangle(Brushes.Orange, desktop.Right - 7, desktop.Bottom - 7, 7, 7);
                    }
                }
                // The shadow is filled after the border and handle, so it darkens them along with
                // the desktop.
                if ((SelectedStyle_ & SelectedVisualStyles.Shadow) != 0)
                {
                    using (var shadow = new SolidBrush(Color.FromArgb(60, Color.Black)))
                    {
                        GraphicsContext_.FillRectangle(shadow, desktop);
                    }
                }
            }
            else
            {
                // An unselected surface gets a thin white outline instead.
                GraphicsContext_.DrawRectangle(Pens.White, desktop);
            }
            if (Focused && DisplayFocusStyle)
            {
                // Inset 4 pixels from the client edges so the focus rectangle sits inside the
                // surface.
                ControlPaint.DrawFocusRectangle(GraphicsContext_, Rectangle.Inflate(ClientRectangle, -4, -4));
            }
        }

        /// <summary>
        /// A modal surface never becomes hovered, so it never takes the lighter hover colour.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); Hovered_ = !SurfaceModal; Invalidate(); }
        /// <summary>
        /// Clears the menu button's mouse state so it doesn't stay highlighted once the pointer has
        /// left.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); Hovered_ = false; MenuButton_.ResetMouseStatus(); Invalidate(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool over = MenuButton_.Boundary.Contains(e.Location);
            // Repaints only when the pointer crosses the button's boundary, not on every move.
            if (over != MenuButton_.MouseOver)
            {
                MenuButton_.MouseOver = over;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A right click anywhere or a left click on the menu button opens the menu, unless the
            // surface is modal or arranging; SurfaceGrow overrides this to take left clicks as
            // grid picks while arranging.
            if (!SurfaceModal && !Arranging_ && (e.Button == MouseButtons.Right || (e.Button == MouseButtons.Left && MenuButton_.Boundary.Contains(e.Location))))
            {
                ShowMenu(e.Location);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                // Reporting the arrow keys as input keys makes the control receive them instead of
                // Windows Forms using them to move focus.
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // The Apps key and Shift+F10 are the keyboard ways to open a context menu; the menu
            // then opens at the menu button's bottom-right corner.
            if (!SurfaceModal && (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Shift)))
            {
                ShowMenu(new Point(MenuButton_.Boundary.Right, MenuButton_.Boundary.Bottom));
            }
        }

        /// <summary>The page's menu for this surface, where the menu provider has one.</summary>
        private void ShowMenu(Point location)
        {
            // With no UI context, no provider or no menu for this surface, nothing is shown.
            IMenuProvider provider = null == IUIContext_ ? null : IUIContext_.GetMenuProvider();
            ToolStripDropDown menu = null == provider ? null : provider.GetMenu(this);
            if (null != menu)
            {
                // The location is in this control's client coordinates.
                menu.Show(this, location);
            }
        }
    }
}
