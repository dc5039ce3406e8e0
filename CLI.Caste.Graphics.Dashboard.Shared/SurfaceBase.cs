/*
 * Draws one graphics adapter's desktop as a double-buffered control. UpdateProperties reads the
 * desktop rectangle from the adapter's current or requested mode. OnPaint fills the background and
 * then calls DrawGrid, DrawBadge, DrawButtons and DrawMarks in that order, each of which a
 * subclass can override. The Graphics of the running paint is kept in a field so those draw
 * methods share it. Button rectangles are recomputed on every size change and whenever the adapter
 * changes, and nothing is drawn while no adapter is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// A desktop drawn to scale: the rectangle of one graphics adapter's desktop (its mode's position and size), its number
    /// in a badge, a display group's grid, the primary, menu and clone buttons. The arranger places it; Surface adds the
    /// user's selection and marks, SurfaceGrow the display group's zoomed view.
    /// </summary>
    public class SurfaceBase : UserControl
    {
        /// <summary>How a selected surface shows it.</summary>
        [Flags]
        public enum SelectedVisualStyles
        {
            /// <summary>
            /// None, 0, means no style; the others are single bits so they combine, for example
            /// Border | Shadow is 5.
            /// </summary>
            None = 0,
            Border = 1,
            Bring_To_Front = 2,
            Shadow = 4,
            ResizeHandle = 8,
            Clone = 16,
            /// <summary>
            /// All five bits together, 31.
            /// </summary>
            SELECTED_ALL = Border | Bring_To_Front | Shadow | ResizeHandle | Clone
        }

        /// <summary>
        /// The badge circle uses the same red, green and blue values, written out directly.
        /// </summary>
        protected static readonly Color ColourDesktop = Color.FromArgb(55, 68, 152);
        protected static readonly Color ColourUnavailable = Color.FromArgb(110, 110, 110);

        protected IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        protected IUIContext IUIContext_;
        protected StringHolder1 StringHolder_;
        protected SGraphicsAdapter SurfaceAdapter_;
        protected Rectangle SurfaceResolution_;
        /// <summary>
        /// This is valid only during OnPaint, which stores it for the draw methods it calls; it
        /// must not be used after the paint ends.
        /// </summary>
        protected System.Drawing.Graphics GraphicsContext_;
        protected SurfaceButton PrimaryButton_ = new SurfaceButton();
        protected SurfaceButton MenuButton_ = new SurfaceButton();
        protected SurfaceButton CloneButton_ = new SurfaceButton();
        /// <summary>
        /// While true, the badge's resolution text and the menu arrow are not drawn.
        /// </summary>
        protected bool Arranging_;
        /// <summary>
        /// Scales the alpha of the background fill; 1.0 draws it opaque.
        /// </summary>
        protected float DesktopOpacity_ = 1.0f;
        private readonly List<int> PickedGridsList_ = new List<int>();
        private bool UseCurrentValue_;

        public SurfaceBase(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext, SGraphicsAdapter adapter, StringHolder1 stringHolder)
        {
            IDisplayManagerCCAAContext_ = iDisplayManagerContext;
            IUIContext_ = iUIContext;
            StringHolder_ = stringHolder;
            // Double buffering, with all painting done in OnPaint, keeps the layered shapes from
            // flickering. Selectable lets the surface take focus.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            // The adapter is read before UpdateVisualState, which needs it to decide whether the
            // primary button shows.
            UpdateProperties(adapter);
            UpdateVisualState();
        }

        /// <summary>The desktop's adapter; setting it reads the desktop again.</summary>
        public virtual SGraphicsAdapter Adapter
        {
            get { return SurfaceAdapter_; }
            // Setting the adapter re-reads the mode, moves the buttons and repaints.
            set { UpdateProperties(value); UpdateVisualState(); Invalidate(); }
        }

        /// <summary>The desktop's place and size on the OS desktop, in pixels.</summary>
        public virtual Rectangle Resolution
        {
            get { return SurfaceResolution_; }
            // Setting this only stores the rectangle. No repaint follows, and the next
            // UpdateProperties overwrites it from the mode.
            set { SurfaceResolution_ = value; }
        }

        /// <summary>Whether the desktop is read from the adapter's current mode (else its requested one).</summary>
        public bool UseCurrentValue
        {
            get { return UseCurrentValue_; }
            // Re-reads the resolution from the other mode at once, without repainting. With no
            // adapter, nothing is read.
            set { UseCurrentValue_ = value; UpdateProperties(SurfaceAdapter_); }
        }

        /// <summary>The desktop's number, as the OS and the badges show it.</summary>
        public int Index { get { return null == SurfaceAdapter_ ? -1 : SurfaceAdapter_.SurfaceIndex; } }
        /// <summary>
        /// False without an adapter or a context; otherwise the context decides.
        /// </summary>
        public bool Primary { get { return null != SurfaceAdapter_ && null != IDisplayManagerCCAAContext_ && IDisplayManagerCCAAContext_.IsAdapterPrimary(SurfaceAdapter_); } }
        public Mannerism Mannerism { get { return IDisplayManagerCCAAContext_.GetManner(SurfaceAdapter_); } }
        /// <summary>
        /// Needs an adapter, because Mode reads it without a null check.
        /// </summary>
        public Angle Orientation { get { return Mode.Orientation; } }
        /// <summary>The grid cells (row by row) picked in order while a display group is arranged.</summary>
        public List<int> PickedGridsList { get { return PickedGridsList_; } }
        /// <summary>Whether the desktop's picture is drawn in place of its plain colour.</summary>
        public bool AllowDesktopImage { get; set; }
        public Size InternalSize { get { return ClientSize; } }

        /// <summary>The surface as drawn now.</summary>
        public Bitmap SurfaceBitmap
        {
            get
            {
                // Bitmap needs both sides to be at least 1, so a control that is not yet sized
                // still gives a 1 x 1 picture.
                Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return bitmap;
            }
        }

        /// <summary>The display group's grid (columns, rows), or 1 x 1.</summary>
        protected XY Grid
        {
            get
            {
                XY grid = new XY { X = 1, Y = 1 };
                // Only a desktop the context reports as SLS has a grid. The current grid is used
                // even when UseCurrentValue is false.
                if (null != SurfaceAdapter_ && null != IDisplayManagerCCAAContext_ && IDisplayManagerCCAAContext_.IsSLSDesktop(SurfaceAdapter_))
                {
                    XY slsGrid = SurfaceAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid;
                    // A grid with a zero or negative side is ignored, and 1 x 1 is kept.
                    if (slsGrid.X > 0 && slsGrid.Y > 0)
                    {
                        grid = slsGrid;
                    }
                }
                return grid;
            }
        }

        protected ModeInfo Mode
        {
            get
            {
                // Picks the current or the requested mode; the adapter must not be null.
                return UseCurrentValue_ ? SurfaceAdapter_.DisplaysManagerInfo.Mode.Control.Current : SurfaceAdapter_.DisplaysManagerInfo.Mode.Control.Requested;
            }
        }

        protected void UpdateProperties(SGraphicsAdapter adapter)
        {
            SurfaceAdapter_ = adapter;
            if (null != adapter)
            {
                ModeInfo mode = Mode;
                // XPos and YPos place the desktop on the OS desktop, and XRes and YRes size it.
                SurfaceResolution_ = new Rectangle(mode.XPos, mode.YPos, mode.XRes, mode.YRes);
                // The desktop number names the control for accessibility tools.
                AccessibleName = Index.ToString();
            }
        }

        protected void UpdateVisualState()
        {
            PrimaryButton_.Visible = Primary;
            UpdateButtonLocations();
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new SurfaceAccessibility(this);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The buttons keep their corners as the surface is resized, and Invalidate repaints
            // with the new layout.
            UpdateButtonLocations();
            Invalidate();
        }

        /// <summary>Primary button top left, menu button top right, clone button bottom right.</summary>
        protected virtual void UpdateButtonLocations()
        {
            // Example with a 200 x 120 client: primary at (5, 5), menu at (173, 5), and clone at
            // (171, 91) sized 24. The clone therefore ends at (195, 115), 5 pixels from the edges,
            // like the menu button.
            const int Size = 22;
            const int Buffer = 5;
            PrimaryButton_.Location = new Point(Buffer, Buffer);
            MenuButton_.Location = new Point(InternalSize.Width - Buffer - Size, Buffer);
            CloneButton_.Location = new Point(InternalSize.Width - Buffer - Size - 2, InternalSize.Height - Buffer - Size - 2);
            PrimaryButton_.Boundary = new Rectangle(PrimaryButton_.Location, new Size(Size, Size));
            MenuButton_.Boundary = new Rectangle(MenuButton_.Location, new Size(Size, Size));
            CloneButton_.Boundary = new Rectangle(CloneButton_.Location, new Size(24, 24));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Kept so the draw methods below can use the Graphics of this paint.
            GraphicsContext_ = e.Graphics;
            // Without an adapter the surface stays as the base class painted it.
            if (null == SurfaceAdapter_)
            {
                return;
            }
            // Covers all but the last column and row; the same rectangle is passed to DrawMarks.
            Rectangle desktop = new Rectangle(0, 0, Width - 1, Height - 1);
            // Opacity sets the alpha: 0.5 gives (int)127.5, which is 127. DesktopColour lets a
            // subclass change the colour.
            using (var back = new SolidBrush(Color.FromArgb((int)(255 * DesktopOpacity_), DesktopColour)))
            {
                GraphicsContext_.FillRectangle(back, desktop);
            }
            // Each step draws over the ones before, so the badge covers the grid lines and the
            // buttons and marks come last.
            DrawGrid();
            DrawBadge();
            DrawButtons();
            DrawMarks(desktop);
        }

        protected virtual Color DesktopColour { get { return ColourDesktop; } }

        /// <summary>The lines between a display group's displays.</summary>
        protected virtual void DrawGrid()
        {
            XY grid = Grid;
            using (var pen = new Pen(Color.White, 1.5f))
            {
                // The loops start at 1 and stop before the count, so only inner lines are drawn.
                // Three columns in 300 pixels give lines at x = 100 and 200, and a 1 x 1 grid
                // draws none.
                for (int column = 1; column < grid.X; column++)
                {
                    int x = Width * column / grid.X;
                    GraphicsContext_.DrawLine(pen, x, 0, x, Height);
                }
                for (int row = 1; row < grid.Y; row++)
                {
                    int y = Height * row / grid.Y;
                    GraphicsContext_.DrawLine(pen, 0, y, Width, y);
                }
            }
        }

        /// <summary>The desktop's number in a circle in its middle, its resolution beneath.</summary>
        protected virtual void DrawBadge()
        {
            // The diameter is half the shorter side, at least 8: a 160 x 90 surface gives 45.
            int diameter = Math.Max(8, Math.Min(Width, Height) / 2);
            Rectangle circle = new Rectangle((Width - diameter) / 2, (Height - diameter) / 2, diameter, diameter);
            // The alpha is never below 200, so the badge stays visible on a faded desktop. The
            // ring is diameter/15 wide and the digits are 0.45 of the diameter tall: 3 and 20.25
            // pixels for a 45-pixel circle.
            using (var back = new SolidBrush(Color.FromArgb(Math.Max((int)(255 * DesktopOpacity_), 200), 55, 68, 152)))
            using (var ring = new Pen(Color.White, Math.Max(1f, diameter / 15f)))
            using (var white = new SolidBrush(Color.White))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var font = new Font(Font.FontFamily, diameter * 0.45f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var small = new Font(Font.FontFamily, 10f, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                GraphicsContext_.FillEllipse(back, circle);
                GraphicsContext_.DrawEllipse(ring, circle);
                GraphicsContext_.DrawString(Index.ToString(), font, white, circle, format);
                // The resolution text is left out while arranging.
                if (!Arranging_)
                {
                    // The band runs from the circle's bottom to the control's bottom, and Math.Max
                    // keeps its height from going negative.
                    Rectangle below = new Rectangle(0, circle.Bottom, Width, Math.Max(0, Height - circle.Bottom));
                    GraphicsContext_.DrawString(SurfaceResolution_.Width + " x " + SurfaceResolution_.Height, small, white, below, format);
                }
            }
        }

        /// <summary>The primary mark (a star) and the menu arrow.</summary>
        protected virtual void DrawButtons()
        {
            using (var white = new SolidBrush(Color.White))
            {
                // The star is drawn only when the button is visible and the desktop is still
                // primary at paint time.
                if (PrimaryButton_.Visible && Primary)
                {
                    Rectangle b = PrimaryButton_.Boundary;
                    PointF[] star = new PointF[10];
                    for (int i = 0; i < 10; i++)
                    {
                        // Ten points 36 degrees apart, starting straight up at -90 degrees. Even
                        // points lie on the outer radius, half the button width, and odd points at
                        // 40 percent of it, which makes a five-pointed star; with the 22-pixel
                        // button the radii are 11 and 4.4.
                        double angle = Math.PI * i / 5 - Math.PI / 2;
                        float radius = (i % 2 == 0 ? b.Width : b.Width * 0.4f) / 2f;
                        star[i] = new PointF(b.X + b.Width / 2f + radius * (float)Math.Cos(angle), b.Y + b.Height / 2f + radius * (float)Math.Sin(angle));
                    }
                    GraphicsContext_.FillPolygon(white, star);
                }
                if (MenuButton_.Visible && !Arranging_)
                {
                    Rectangle m = MenuButton_.Boundary;
                    // A downward triangle inset from the button's edges, orange while the mouse is
                    // over the button.
                    GraphicsContext_.FillPolygon(MenuButton_.MouseOver ? Brushes.Orange : white,
                        new[] { new Point(m.X + 4, m.Y + 7), new Point(m.Right - 4, m.Y + 7), new Point(m.X + m.Width / 2, m.Bottom - 6) });
                }
            }
        }

        /// <summary>What Surface adds: selection, marks.</summary>
        protected virtual void DrawMarks(Rectangle desktop)
        {
        }
    }
}
