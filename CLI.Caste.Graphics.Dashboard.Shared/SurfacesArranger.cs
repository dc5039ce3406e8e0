/*
 * Shows each active desktop as a Surface laid out to one shared scale, and turns mouse and
 * keyboard input into selection changes and proposed moves. RefreshContent rebuilds the surfaces
 * from the context's active adapters, reusing surfaces by adapter index. LayoutSurfaces then
 * computes the scale and offset that ToCanvas and ToOs share to convert between OS and canvas
 * coordinates. A drag or a run of arrow keys moves a surface on the canvas only; when it ends,
 * Moved converts the drop back to OS coordinates, snaps it to the nearest other desktop and raises
 * OnSurfacePositionChanged.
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
    /// The Displays Manager's canvas: every active desktop as a Surface, to scale and placed as the OS places them.
    /// A click selects a surface; dragging one (with the mouse, or the arrow keys) proposes a new place for its desktop,
    /// next to the nearest other desktop, and tells it through OnSurfacePositionChanged. While StateModal the selection
    /// stays as an activity set it.
    /// </summary>
    public class SurfacesArranger : UserControl
    {
        /// <summary>
        /// Canvas pixels moved per arrow-key press; in OS pixels this is 4 divided by the scale.
        /// </summary>
        private const int KeyboardStep = 4;
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        private IUIContext IUIContext_;
        private StringHolder1 StringHolder_;
        private Surface SelectedSurface_;
        /// <summary>
        /// Set by a left press that may start a drag, and cleared on release.
        /// </summary>
        private Surface Dragged_;
        /// <summary>
        /// Canvas coordinates of the press; DragOrigin_ holds the surface's location at that
        /// moment.
        /// </summary>
        private Point DragStart_;
        private Point DragOrigin_;
        /// <summary>
        /// True from the first arrow key down until an arrow key up, so one series of presses makes
        /// a single move.
        /// </summary>
        private bool KeyboardRepositioning_;
        private Point KeyboardOrigin_;
        /// <summary>
        /// The union of all desktops in OS coordinates. Scale_ is canvas pixels per OS pixel, and
        /// Offset_ is the canvas place of the box's top-left corner; LayoutSurfaces sets all three,
        /// and ToCanvas and ToOs use them.
        /// </summary>
        private Rectangle Bounds_;
        private float Scale_ = 1f;
        private Point Offset_;
        private Surface.SelectedVisualStyles SurfaceSelectedStyle_ = SurfaceBase.SelectedVisualStyles.Border;

        public event EventHandler<SurfaceSelectionChangedEventArgs> OnSurfaceSelectionChanged;
        public event EventHandler<SurfaceMovedEventArgs> OnSurfacePositionChanged;
        public event EventHandler OnRepositioningWithMouseStart;
        public event EventHandler OnRepositioningWithMouseEnd;
        public event EventHandler OnRepositioningWithKeyboardStart;
        public event EventHandler OnRepositioningWithKeyboardEnd;

        public SurfacesArranger(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext, StringHolder1 stringHolder)
        {
            SurfaceRepositioningAllowed = true;
            // A tenth kept free on each side leaves 80 percent of the canvas for the desktops.
            HorizontalMargins = 0.1f;
            VerticalMargins = 0.1f;
            BackColor = Display.ColourDefault;
            Dock = DockStyle.Fill;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // Builds the surfaces at once when a context is given.
            SetContext(iDisplayManagerContext, iUIContext, stringHolder);
        }

        /// <summary>While modal only an activity sets the selection (the user's clicks leave it).</summary>
        public bool StateModal { get; set; }
        public bool SurfaceRepositioningAllowed { get; set; }
        /// <summary>Desktops are read from the adapters' current modes (else the requested ones).</summary>
        public bool UseCurrentValue { get; set; }
        /// <summary>The share of the width (height) kept free on each side.</summary>
        public float HorizontalMargins { get; set; }
        public float VerticalMargins { get; set; }
        public bool MoveSelectionWithFocus { get; set; }
        public bool DisplayHoveredStyle { get; set; }
        public bool DisplayFocusStyle { get; set; }
        /// <summary>Surfaces are laid out again when the canvas changes size.</summary>
        public bool SupportResizing { get; set; }
        /// <summary>A click on a selected surface unselects it.</summary>
        public bool ToggleStyleSelection { get; set; }
        /// <summary>A click selects a surface beside those already selected.</summary>
        public bool MultipleSurfaceSelection { get; set; }

        public SurfaceBase.SelectedVisualStyles SurfaceSelectedStyle
        {
            get { return SurfaceSelectedStyle_; }
            set
            {
                SurfaceSelectedStyle_ = value;
                // Existing surfaces take the new style at once; RefreshContent gives it to new
                // ones.
                foreach (Surface surface in Surfaces)
                {
                    surface.SelectedStyle = value;
                }
            }
        }

        /// <summary>The surface selected last (null when none is).</summary>
        public Surface SelectedSurface
        {
            get { return SelectedSurface_; }
            set
            {
                // Ignored while modal. The selection is set as not made by the user, so it never
                // toggles or adds to other selections.
                if (!StateModal)
                {
                    Select(value, false);
                }
            }
        }

        public void SetContext(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext, StringHolder1 stringHolder)
        {
            IDisplayManagerCCAAContext_ = iDisplayManagerContext;
            IUIContext_ = iUIContext;
            StringHolder_ = stringHolder;
            if (null != IDisplayManagerCCAAContext_)
            {
                RefreshContent();
            }
        }

        /// <summary>
        /// Lists the child controls that are surfaces, lazily; callers that add or remove controls
        /// copy the list first.
        /// </summary>
        private IEnumerable<Surface> Surfaces
        {
            get
            {
                foreach (Control control in Controls)
                {
                    if (control is Surface)
                    {
                        yield return (Surface)control;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the active desktops again: a surface per desktop (kept where its adapter stays), placed to scale; the
        /// selection stays on its desktop, else the primary desktop is selected.
        /// </summary>
        public void RefreshContent()
        {
            // Runs on the control's thread; a call from another thread is marshalled there and
            // waits for it.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshContent));
                return;
            }
            // The selection is remembered by adapter index, because surfaces may be replaced; -1
            // means nothing is selected.
            int selectedIndex = null == SelectedSurface_ || null == SelectedSurface_.Adapter ? -1 : SelectedSurface_.Adapter.Index;
            var existing = new Dictionary<int, Surface>();
            // Copied to a list so the loop does not depend on Controls. A second surface with the
            // same index replaces the first in the map.
            foreach (Surface surface in new List<Surface>(Surfaces))
            {
                existing[surface.Adapter.Index] = surface;
            }
            SuspendLayout();
            Surface selected = null, primary = null;
            var kept = new List<Surface>();
            foreach (SGraphicsAdapter adapter in IDisplayManagerCCAAContext_.GetActiveAdapters())
            {
                Surface surface;
                if (existing.TryGetValue(adapter.Index, out surface))
                {
                    existing.Remove(adapter.Index);
                    // UseCurrentValue is set first so that the Adapter setter reads the new
                    // adapter's desktop from the right mode.
                    surface.UseCurrentValue = UseCurrentValue;
                    surface.Adapter = adapter;
                }
                else
                {
                    // Event handlers are attached only here, once in each surface's life.
                    surface = new Surface(IDisplayManagerCCAAContext_, IUIContext_, adapter, StringHolder_) { UseCurrentValue = UseCurrentValue };
                    surface.MouseDown += Surface_MouseDown;
                    surface.MouseMove += Surface_MouseMove;
                    surface.MouseUp += Surface_MouseUp;
                    surface.KeyDown += Surface_KeyDown;
                    surface.KeyUp += Surface_KeyUp;
                    surface.GotFocus += Surface_GotFocus;
                    Controls.Add(surface);
                }
                surface.SelectedStyle = SurfaceSelectedStyle_;
                surface.DisplayHoveredStyle = DisplayHoveredStyle;
                surface.DisplayFocusStyle = DisplayFocusStyle;
                // Tab order follows the desktop numbers.
                surface.TabIndex = adapter.SurfaceIndex;
                kept.Add(surface);
                if (adapter.Index == selectedIndex) selected = surface;
                // If several surfaces report primary, the last one wins.
                if (surface.Primary) primary = surface;
            }
            // Surfaces left in the map belong to adapters that are no longer active; they are
            // removed and disposed.
            foreach (Surface gone in existing.Values)
            {
                Controls.Remove(gone);
                gone.Dispose();
            }
            // The layout runs while layout is suspended, so all new bounds take effect together on
            // ResumeLayout.
            LayoutSurfaces();
            ResumeLayout();
            // If the earlier desktop is still there and selected, nothing changes and no event
            // fires. Otherwise the field is cleared first, so the event reports no old surface.
            // The selection then goes to the remembered desktop, else the primary; with neither,
            // Select(null) unselects all.
            if (null == selected || !selected.Selected)
            {
                SelectedSurface_ = null;
                Select(selected ?? primary, false);
            }
        }

        /// <summary>Scale and offset that fit the bounding box of all desktops inside the margins, centred.</summary>
        private void LayoutSurfaces()
        {
            bool first = true;
            foreach (Surface surface in Surfaces)
            {
                Bounds_ = first ? surface.Resolution : Rectangle.Union(Bounds_, surface.Resolution);
                first = false;
            }
            // With no surfaces, or an empty box or canvas, the earlier scale and offset are kept.
            if (first || Bounds_.Width <= 0 || Bounds_.Height <= 0 || ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                return;
            }
            // Example: a 1000 x 500 canvas with 0.1 margins leaves 800 x 400. Two 1920 x 1080
            // desktops side by side make a 3840 x 1080 box, so the scale is min(800/3840,
            // 400/1080) = 0.2083. The box is drawn 800 x 225, and the offset is (100, 137).
            float width = ClientSize.Width * (1 - 2 * HorizontalMargins), height = ClientSize.Height * (1 - 2 * VerticalMargins);
            Scale_ = Math.Min(width / Bounds_.Width, height / Bounds_.Height);
            Offset_ = new Point((int)((ClientSize.Width - Bounds_.Width * Scale_) / 2), (int)((ClientSize.Height - Bounds_.Height * Scale_) / 2));
            foreach (Surface surface in Surfaces)
            {
                Rectangle r = surface.Resolution;
                // Each side is at least one pixel, so a tiny desktop stays visible.
                surface.Bounds = new Rectangle(ToCanvas(r.Location), new Size(Math.Max(1, (int)(r.Width * Scale_)), Math.Max(1, (int)(r.Height * Scale_))));
            }
        }

        private Point ToCanvas(Point os)
        {
            // OS to canvas: in the example above, (1920, 0) maps to (100 + 400, 137) = (500, 137).
            return new Point(Offset_.X + (int)((os.X - Bounds_.X) * Scale_), Offset_.Y + (int)((os.Y - Bounds_.Y) * Scale_));
        }

        private Point ToOs(Point canvas)
        {
            // The inverse, rounded to the nearest OS pixel. At scale 0.2083 one canvas pixel is
            // about 4.8 OS pixels, so a round trip can shift a place by a few pixels.
            return new Point(Bounds_.X + (int)Math.Round((canvas.X - Offset_.X) / Scale_), Bounds_.Y + (int)Math.Round((canvas.Y - Offset_.Y) / Scale_));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The layout is redone on every size change.
            LayoutSurfaces();
        }

        private void Select(Surface surface, bool byUser)
        {
            // Kept to decide whether the selection event must fire.
            Surface old = SelectedSurface_;
            // A user click on an already selected surface, with ToggleStyleSelection set,
            // unselects it and leaves no selected surface, even if others stay selected.
            if (byUser && null != surface && surface.Selected && ToggleStyleSelection)
            {
                surface.Selected = false;
                SelectedSurface_ = null;
            }
            else
            {
                // Every other surface is unselected, unless the user is adding to a multiple
                // selection.
                if (!(byUser && MultipleSurfaceSelection))
                {
                    foreach (Surface other in Surfaces)
                    {
                        if (other != surface && other.Selected) other.Selected = false;
                    }
                }
                if (null != surface) surface.Selected = true;
                SelectedSurface_ = surface;
            }
            // Fires only when the last selected surface changed, so reselecting the same surface
            // raises nothing.
            if (old != SelectedSurface_ && null != OnSurfaceSelectionChanged)
            {
                OnSurfaceSelectionChanged(this, new SurfaceSelectionChangedEventArgs(old, SelectedSurface_));
            }
        }

        private void Surface_GotFocus(object sender, EventArgs e)
        {
            if (MoveSelectionWithFocus && !StateModal)
            {
                // Gaining focus counts as a user selection, so the toggle and multiple rules
                // apply.
                Select((Surface)sender, true);
            }
        }

        private void Surface_MouseDown(object sender, MouseEventArgs e)
        {
            Surface surface = (Surface)sender;
            // Only the left button does anything, and nothing happens while the canvas or the
            // surface is modal.
            if (e.Button != MouseButtons.Left || StateModal || surface.SurfaceModal)
            {
                return;
            }
            Select(surface, true);
            // Focus lets the arrow keys reach this surface's KeyDown.
            surface.Focus();
            // A drag needs at least two active desktops.
            if (SurfaceRepositioningAllowed && IDisplayManagerCCAAContext_.GetActiveAdapters().Count > 1)
            {
                Dragged_ = surface;
                // The press point goes from surface to canvas coordinates through the screen,
                // because the surface itself moves during the drag.
                DragStart_ = PointToClient(surface.PointToScreen(e.Location));
                DragOrigin_ = surface.Location;
            }
        }

        private void Surface_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves on other surfaces, or with no drag, are ignored.
            if (null == Dragged_ || sender != Dragged_)
            {
                return;
            }
            Point now = PointToClient(Dragged_.PointToScreen(e.Location));
            Point moved = new Point(DragOrigin_.X + now.X - DragStart_.X, DragOrigin_.Y + now.Y - DragStart_.Y);
            // Before the surface first moves, motion under 3 pixels (x plus y) is ignored, so a
            // click with a small shake is not a drag; for example, 1 right and 1 down is 2.
            if (Dragged_.Location == DragOrigin_ && Math.Abs(now.X - DragStart_.X) + Math.Abs(now.Y - DragStart_.Y) < 3)
            {
                return;
            }
            // The start event is raised on the first real move, while the surface is still at its
            // origin.
            if (Dragged_.Location == DragOrigin_ && null != OnRepositioningWithMouseStart)
            {
                OnRepositioningWithMouseStart(this, EventArgs.Empty);
            }
            // Only the canvas place changes; the OS position is worked out on release.
            Dragged_.Location = moved;
        }

        private void Surface_MouseUp(object sender, MouseEventArgs e)
        {
            Surface surface = Dragged_;
            // Cleared first so later moves do nothing. A release without a move raises no events.
            Dragged_ = null;
            if (null == surface || surface.Location == DragOrigin_)
            {
                return;
            }
            if (null != OnRepositioningWithMouseEnd)
            {
                OnRepositioningWithMouseEnd(this, EventArgs.Empty);
            }
            // The end event comes before Moved snaps the surface and reports the new place.
            Moved(surface, DragOrigin_);
        }

        private void Surface_KeyDown(object sender, KeyEventArgs e)
        {
            Surface surface = (Surface)sender;
            Size step;
            switch (e.KeyCode)
            {
                case Keys.Left: step = new Size(-KeyboardStep, 0); break;
                case Keys.Right: step = new Size(KeyboardStep, 0); break;
                case Keys.Up: step = new Size(0, -KeyboardStep); break;
                case Keys.Down: step = new Size(0, KeyboardStep); break;
                // Other keys are left to the default handling.
                default: return;
            }
            // Only the selected surface moves, and only when repositioning is allowed, the canvas
            // is not modal and at least two desktops are active.
            if (StateModal || !SurfaceRepositioningAllowed || surface != SelectedSurface_ || IDisplayManagerCCAAContext_.GetActiveAdapters().Count < 2)
            {
                return;
            }
            if (!KeyboardRepositioning_)
            {
                KeyboardRepositioning_ = true;
                // The origin is taken once per series, so auto-repeated key downs add up into one
                // move.
                KeyboardOrigin_ = surface.Location;
                if (null != OnRepositioningWithKeyboardStart)
                {
                    OnRepositioningWithKeyboardStart(this, EventArgs.Empty);
                }
            }
            // Each press moves the surface by KeyboardStep canvas pixels; nothing is snapped until
            // key up.
            surface.Location += step;
            // Marks the key as handled so it is not processed further.
            e.Handled = true;
        }

        private void Surface_KeyUp(object sender, KeyEventArgs e)
        {
            // Any arrow key up ends the series, even while another arrow is held.
            if (!KeyboardRepositioning_ || !(e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                return;
            }
            KeyboardRepositioning_ = false;
            if (null != OnRepositioningWithKeyboardEnd)
            {
                OnRepositioningWithKeyboardEnd(this, EventArgs.Empty);
            }
            // As with a mouse drop, the end event is raised before the move is snapped.
            Moved((Surface)sender, KeyboardOrigin_);
        }

        /// <summary>
        /// A surface was put at a new place on the canvas: its desktop's new OS place touches the nearest other desktop on
        /// the side it was moved to (the OS keeps desktops side by side), overlapping it as far as the drop allows.
        /// </summary>
        private void Moved(Surface surface, Point oldCanvasLocation)
        {
            // Example: another desktop sits at (0, 0), sized 1920 x 1080, and a 1920 x 1080
            // desktop is dropped at (1500, 200). The centres differ by dx = 1500 and dy = 200.
            // Since 1500 x 1080 exceeds 200 x 1920, it goes to the right side, as dx > 0, giving x
            // = 1920 and y = 200, already within -1079 to 1079.
            Rectangle moving = surface.Resolution;
            Point dropped = ToOs(surface.Location);
            // With no other surface, the drop place is kept as it is.
            Point recommended = dropped;
            double nearest = double.MaxValue;
            foreach (Surface other in Surfaces)
            {
                if (other == surface) continue;
                Rectangle r = other.Resolution;
                // Centre-to-centre offset of the dropped desktop from the other one, in OS pixels;
                // the squared distance is enough to find the nearest.
                double dx = (dropped.X + moving.Width / 2.0) - (r.X + r.Width / 2.0), dy = (dropped.Y + moving.Height / 2.0) - (r.Y + r.Height / 2.0);
                double distance = dx * dx + dy * dy;
                // On equal distances, the first surface found stays the nearest.
                if (distance >= nearest) continue;
                nearest = distance;
                // Compares dx and dy, each weighted by the other desktop's size, to pick a side:
                // left or right when the offset points more across than down relative to that
                // desktop's shape.
                if (Math.Abs(dx) * r.Height >= Math.Abs(dy) * r.Width)
                {
                    // Edge to edge on the left or right, with y limited so that at least one row
                    // of the two desktops overlaps.
                    recommended = new Point(dx < 0 ? r.Left - moving.Width : r.Right, Clamp(dropped.Y, r.Top - moving.Height + 1, r.Bottom - 1));
                }
                else
                {
                    // The same above or below, with x limited so that at least one column
                    // overlaps.
                    recommended = new Point(Clamp(dropped.X, r.Left - moving.Width + 1, r.Right - 1), dy < 0 ? r.Top - moving.Height : r.Bottom);
                }
            }
            // The surface jumps on the canvas to the snapped place.
            surface.Location = ToCanvas(recommended);
            if (null != OnSurfacePositionChanged)
            {
                // Listeners get the old OS place (rounded, because it comes from the canvas
                // origin), the dropped place and the recommended one.
                OnSurfacePositionChanged(this, new SurfaceMovedEventArgs(surface, ToOs(oldCanvasLocation), dropped, recommended));
            }
        }

        private static int Clamp(int value, int low, int high)
        {
            // A value below low gives low, and one above high gives high: Clamp(5, 0, 3) is 3.
            return Math.Max(low, Math.Min(high, value));
        }
    }
}
