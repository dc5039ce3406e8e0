using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// One display in the displays palette: its name, whether it shows a desktop (then the badge of that
    /// desktop's number) or is free to use (Available), the menu hot spot in its top right corner.
    /// </summary>
    public class Display : UserControl
    {
        public static readonly Color ColourDefault = Color.FromArgb(140, 140, 140);
        public static readonly Size DisplaySize = new Size(86, 64);
        public static readonly int MenuHotSpotSize = 16;
        public static readonly Point MenuHotSpotLocation = new Point(DisplaySize.Width - MenuHotSpotSize - 2, 2);
        private static readonly Color ColourScreen = Color.FromArgb(55, 68, 152);
        private static readonly Color ColourFree = Color.FromArgb(90, 90, 90);

        protected IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        protected System.Drawing.Graphics GContext_;
        private DisplayInfo DisplayInfo_;
        private bool Selected_;
        private bool Marked4Destruction_;

        public DisplayInfo DisplayInfo { get { return DisplayInfo_; } }
        /// <summary>Connected and on no desktop: it can extend, clone or replace.</summary>
        public bool Available { get; private set; }
        /// <summary>Shown though not connected.</summary>
        public bool IsGhostDisplay { get { return !DisplayInfo_.DisplayStatus; } }
        /// <summary>While locked (an activity runs) the palette doesn't move the selection.</summary>
        public bool Locked { get; set; }
        public bool Selected { get { return Selected_; } set { Selected_ = value; Invalidate(); } }
        /// <summary>Drawn crossed out: the activity in progress would take this display off its desktop.</summary>
        public bool Marked4Destruction { get { return Marked4Destruction_; } set { Marked4Destruction_ = value; Invalidate(); } }

        public Display(IDisplayManagerCCAAContext iDisplayManagerContext, DisplayInfo displayInfo)
        {
            IDisplayManagerCCAAContext_ = iDisplayManagerContext;
            DisplayInfo_ = displayInfo;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Size = DisplaySize;
            Margin = new Padding(3);
            BackColor = ColourDefault;
            AccessibleName = displayInfo.DisplayName;
            UpdateProperties();
        }

        /// <summary>Reads again whether the display shows a desktop (each desktop's adapter lists the display as its own).</summary>
        public void UpdateProperties()
        {
            Available = !IsGhostDisplay && null != IDisplayManagerCCAAContext_
                && !IDisplayManagerCCAAContext_.GetEnabledDisplays().Any(enabled => enabled.DisplayIndex == DisplayInfo_.DisplayIndex);
            Invalidate();
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new DisplayAccessibility(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GContext_ = e.Graphics;
            Rectangle screen = new Rectangle(2, 2, Width - 5, Height - 5);
            using (var back = new SolidBrush(Available || IsGhostDisplay ? ColourFree : ColourScreen))
            {
                GContext_.FillRectangle(back, screen);
            }
            using (var frame = new Pen(Selected_ ? Color.Orange : Color.White, Selected_ ? 3 : 1))
            {
                GContext_.DrawRectangle(frame, screen);
            }
            if (!Available && !IsGhostDisplay && null != IDisplayManagerCCAAContext_)
            {
                SGraphicsAdapter adapter = IDisplayManagerCCAAContext_.GetAdapterForEnabledDisplay(DisplayInfo_);
                if (null != adapter)
                {
                    DrawBadge(adapter.SurfaceIndex);
                }
            }
            using (var text = new SolidBrush(Color.White))
            {
                DrawSurfaceText(text, new Rectangle(4, Height / 2, Width - 8, Height / 2 - 4), DisplayInfo_.DisplayName ?? string.Empty);
                // the menu hot spot: a small down arrow
                Point m = MenuHotSpotLocation;
                GContext_.FillPolygon(text, new[] { new Point(m.X + 3, m.Y + 5), new Point(m.X + MenuHotSpotSize - 3, m.Y + 5), new Point(m.X + MenuHotSpotSize / 2, m.Y + MenuHotSpotSize - 4) });
            }
            if (Marked4Destruction_)
            {
                using (var cross = new Pen(Color.Red, 3))
                {
                    GContext_.DrawLine(cross, screen.Left, screen.Top, screen.Right, screen.Bottom);
                    GContext_.DrawLine(cross, screen.Right, screen.Top, screen.Left, screen.Bottom);
                }
            }
            if (Focused)
            {
                ControlPaint.DrawFocusRectangle(GContext_, ClientRectangle);
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        /// <summary>The number of the desktop the display shows, in a circle at the top left.</summary>
        protected virtual void DrawBadge(int surfaceIndex)
        {
            Rectangle badge = new Rectangle(4, 4, 20, 20);
            using (var back = new SolidBrush(Color.FromArgb(175, 48, 59, 149)))
            using (var ring = new Pen(Color.White, 2))
            using (var text = new SolidBrush(Color.White))
            {
                GContext_.FillEllipse(back, badge);
                GContext_.DrawEllipse(ring, badge);
                DrawSurfaceText(text, badge, surfaceIndex.ToString());
            }
        }

        /// <summary>Text centred in a rectangle, in a font that fits its height.</summary>
        protected void DrawSurfaceText(Brush brush, Rectangle rect, string text)
        {
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var font = new Font(Font.FontFamily, Math.Max(6f, Math.Min(rect.Height * 0.6f, 11f)), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                GContext_.DrawString(text, font, brush, rect, format);
            }
        }
    }
}
