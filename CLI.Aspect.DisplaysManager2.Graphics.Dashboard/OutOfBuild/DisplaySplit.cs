/*
 * Draws numbered circular badges on a display that belongs to a network split group: one badge for
 * the display itself and one for each sibling, in a row from the top-left corner. DrawBadge works
 * out each badge's position and number, and DrawOneBadge paints it through the inherited GContext_
 * and DrawSurfaceText. The numbers start at the surfaceIndex passed in and go up by one per badge.
 */
using System;
using System.Drawing;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using LOG = VELVIVEX.LOG.Foundation.MessageLog;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class DisplaySplit : Display
    {
        private static readonly int BadgeSize = 20;

        private static readonly Point BadgeLocation = new Point(4, 4);

        private static readonly Size BadgeTextSize = new Size(26, 17);

        private static readonly Color ColourBadgeBack = Color.FromArgb(175, 48, 59, 149);

        private static readonly Color ColourBadgeFront = Color.White;

        /// <summary>
        /// Init's a new instance of the DisplaySplit class.
        /// </summary>
        public DisplaySplit(IDisplayManagerCCAAContext iDisplayManagerContext, DisplayInfo displayInfo) : base(iDisplayManagerContext, displayInfo)
        {
        }

        /// <summary>
        /// Draws the badge(s) for a display that is part of a network group.
        /// </summary>
        protected override void DrawBadge(int surfaceIndex)
        {
            // Split displays of any other type get no badges.
            if (DisplayInfo.DisplaySplitDisplay.Type == SplitDisplayType.Network)
            {
                // The step is 24 pixels, a 20-pixel badge plus a 4-pixel gap, so badges sit at x =
                // 4, 28, 52 and so on.
                int badgeXIncrement = BadgeSize + 4;

                var badgeLocation = BadgeLocation;

                // The post-increment makes the first badge show surfaceIndex and each sibling the
                // next number.
                DrawOneBadge(surfaceIndex++, BadgeSize, badgeLocation);

                foreach (DisplaySplitSibling displaySplitSibling in DisplayInfo.DisplaySplitDisplay.Siblings)
                {
                    // Point is a struct, so Offset moves only this local copy and leaves the
                    // static BadgeLocation unchanged.
                    badgeLocation.Offset(badgeXIncrement, 0);

                    DrawOneBadge(surfaceIndex++, BadgeSize, badgeLocation);
                }
            }
        }

        private void DrawOneBadge(int surfaceIndex, int badgeSize, Point location)
        {
            System.Drawing.Rectangle backgroundSurfaceRectangle = new System.Drawing.Rectangle(location.X, location.Y, badgeSize, badgeSize);

            Brush textForegroundBrush = new SolidBrush(ColourBadgeFront);

            Brush backgroundBackgroundBrush = new SolidBrush(ColourBadgeBack);

            Brush backgroundForegroundBrush = new SolidBrush(ColourBadgeFront);

            // With -1 the shadow rectangle grows by 1 pixel on each side, so a 20x20 badge at
            // (4,4) gets a 22x22 ring at (3,3).
            int shadowAdjustment = -1;

            float thickness = 3.0f;

            // The 26x17 text box is larger than the 20x20 badge, so the offsets are -3 and 1, and
            // the text may spill past the circle's sides.
            int xTextOffset = (backgroundSurfaceRectangle.Width - BadgeTextSize.Width) / 2;

            int yTextOffset = (backgroundSurfaceRectangle.Height - BadgeTextSize.Height) / 2;

            //offset the shadow ring ever so slightly for a better effect
            System.Drawing.Rectangle shadowSurfaceRectangle = new System.Drawing.Rectangle(backgroundSurfaceRectangle.Location.X + shadowAdjustment, backgroundSurfaceRectangle.Location.Y + shadowAdjustment, backgroundSurfaceRectangle.Width - (2 * shadowAdjustment), backgroundSurfaceRectangle.Width - (2 * shadowAdjustment));

            System.Drawing.Rectangle textSurfaceRectangle = new System.Drawing.Rectangle(backgroundSurfaceRectangle.Location.X + xTextOffset + 1, backgroundSurfaceRectangle.Location.Y + yTextOffset + 1, BadgeTextSize.Width, BadgeTextSize.Height);

            // Drawing order matters, since each step paints over the last: grey ring, filled
            // circle, white outline, then text.
            GContext_.DrawEllipse(new Pen(Color.Gray, 2.0f), shadowSurfaceRectangle);

            GContext_.FillEllipse(backgroundBackgroundBrush, backgroundSurfaceRectangle);

            GContext_.DrawEllipse(new Pen(backgroundForegroundBrush, thickness), backgroundSurfaceRectangle);

            DrawSurfaceText(textForegroundBrush, textSurfaceRectangle, surfaceIndex.ToString());
        }
    }
}
