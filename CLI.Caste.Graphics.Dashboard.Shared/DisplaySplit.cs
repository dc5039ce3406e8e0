namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared {
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using eI = VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo;
    using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
    using System.Drawing;

    /// <summary>
    /// Display control for dashboard
    /// </summary>
    internal class DisplaySplit : Display {

        /// <summary>
        /// Each badge is a square of this many pixels; the gap between badges in a row is this plus
        /// 4.
        /// </summary>
        private static readonly int BadgeSize = 20;
        private static readonly Point BadgeLocation = new Point(4, 4);
        private static readonly Size BadgeTextSize = new Size(26, 17);
        private static readonly Color ColourBadgeBack = Color.FromArgb(175, 48, 59, 149);
        private static readonly Color ColourBadgeFront = Color.White;

        /// <summary>
        ///  Initializes a new instance of the <see cref="DisplaySplit"/> class.
        /// </summary>
        /// <param name="iDisplayManagerContext">display manager context</param>
        /// <param name="displayInfo">display info</param>
        public DisplaySplit(IDisplayManagerCCAAContext iDisplayManagerContext, eI displayInfo) : base(iDisplayManagerContext, displayInfo) {
        }

        /// <summary>
        /// Draw the surface badge overlay on surfaces that are in split mode
        /// </summary>
        /// <param name="surfaceIndex">primary surface number</param>
        protected override void DrawBadge(int surfaceIndex) {
            // Only sibling splits get badges: the primary surface first, then one per sibling,
            // numbered upward from the given surface index.
            if (DisplayInfo.DisplaySplitDisplay.Type == SplitDisplayType.Siblings) {    // don't show badge on multi-screen
                // With a 20 pixel badge, each next badge starts 24 pixels to the right, leaving a
                // 4 pixel gap.
                int offsetIncrement = BadgeSize + 4;
                // Point is a struct, so offsetting this copy leaves the static location unchanged
                // for the next draw.
                Point origin = BadgeLocation;
                // The post-increment means the first sibling gets surfaceIndex + 1, the second +
                // 2, and so on.
                DrawOneBadge(surfaceIndex++, BadgeSize, origin);
                foreach (DisplaySplitSibling sibling in DisplayInfo.DisplaySplitDisplay.Siblings) {
                    origin.Offset(offsetIncrement, 0);
                    DrawOneBadge(surfaceIndex++, BadgeSize, origin);
                }
            }
        }

        /// <summary>
        /// Draw a single badge
        /// </summary>
        /// <param name="surfaceIndex">surface number</param>
        /// <param name="badgeSize">size of badge</param>
        /// <param name="location">origin of badge</param>
        private void DrawOneBadge(int surfaceIndex, int badgeSize, Point location) {
            /*********************************** BADGE ************************************/
            //Outline slightly larger so we get a gray border (so that we can see it 
            // against lighter surface backgrounds)
            Rectangle badgeRect = new Rectangle(location.X, location.Y, badgeSize, badgeSize);
            Brush largeBrush = new SolidBrush(ColourBadgeFront);
            Brush backBrush = new SolidBrush(ColourBadgeBack);
            Brush circleBrush = new SolidBrush(ColourBadgeFront);
            // A negative adjust makes the outline rectangle grow outward: for a 20 pixel badge at
            // (4,4) it becomes 22 by 22 at (3,3).
            int ellipseAdjust = -1;
            float ellipseWidth = 3.0f;

            //Adjust the text so it's in the centre of the Badge
            int adjustWidth = ((badgeRect.Width - BadgeTextSize.Width) / 2);
            // Text box is larger than the badge, so these go negative: (20 - 26) / 2 = -3 and (20
            // - 17) / 2 = -1, both rounding toward zero.
            int adjustHeight = ((badgeRect.Height - BadgeTextSize.Height) / 2);

            Rectangle badgeEllipseRect = new Rectangle(badgeRect.Location.X + ellipseAdjust, badgeRect.Location.Y + ellipseAdjust, badgeRect.Width - (2 * ellipseAdjust), badgeRect.Width - (2 * ellipseAdjust)); //Circles are always a square!
            Rectangle badgeNumberRect = new Rectangle(badgeRect.Location.X + adjustWidth + 1, badgeRect.Location.Y + adjustHeight + 1, BadgeTextSize.Width, BadgeTextSize.Height);

            // The gray ring is drawn first so the fill and white ring cover its inner part,
            // leaving a thin gray edge outside.
            GContext_.DrawEllipse(new Pen(Color.Gray, 2), badgeEllipseRect); //Gray outline means we can always see it
            GContext_.FillEllipse(backBrush, badgeRect);
            GContext_.DrawEllipse(new Pen(circleBrush, ellipseWidth), badgeRect);
            DrawSurfaceText( largeBrush, badgeNumberRect, surfaceIndex.ToString());
        }
    }
}
