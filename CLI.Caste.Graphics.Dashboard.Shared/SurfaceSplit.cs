/*
 * Draws one dashboard surface for an adapter in split display, where a single control shows a main
 * area and a shadow area for the adapter's first split sibling. UpdateSplitDisplaySettings reads
 * the split mode and siblings from the display manager context, widens the reported resolution by
 * the sibling's requested X resolution and stores the shadow's share of that width. OnSizeChanged
 * turns that share into the MainSurface and ShadowSurface rectangles. The button layout, divider
 * and badge drawing then read those rectangles, and each area gets a numbered circle, the shadow
 * one showing the sibling's surface index.
 */
using System;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public sealed class SurfaceSplit : Surface
    {
        /// <summary>
        /// Extra width added to the reported resolution for the shadow area; only Width is ever set
        /// nonzero, to the sibling's requested X resolution in HDT mode.
        /// </summary>
        private Size ShadowResolutionOffset = new Size(0, 0);
        /// <summary>
        /// Share of the widened resolution taken by the shadow area; stays at (1, 1) until
        /// UpdateSplitDisplaySettings sees a sibling and a positive resolution.
        /// </summary>
        private SizeF ShadowResolutionRatio = new SizeF(1, 1);
        /// <summary>
        /// Surface index of the first split sibling, shown in the shadow badge; -1 until a sibling
        /// is found.
        /// </summary>
        private int ShadowSurfaceIndex = -1;
        /// <summary>
        /// UpdateProperties stores the new adapter before UpdateSplitDisplaySettings reads
        /// this.Adapter, so the split settings follow the passed value.
        /// </summary>
        override public SGraphicsAdapter Adapter
        {
            get
            {
                return SurfaceAdapter_;
            }
            set
            {
                UpdateProperties(value);
                UpdateSplitDisplaySettings();
                // The visual state is refreshed and a repaint requested only after the split
                // settings are reread, so both see the new mode and sibling.
                UpdateVisualState();
                Invalidate();
            }
        }
        /// <summary>
        /// The getter returns a copy of the stored resolution widened by the shadow offset, so
        /// callers see main plus shadow; the setter stores the unwidened value. Example: 1920 wide
        /// with a 1280 offset reads back as 3200.
        /// </summary>
        override public Rectangle Resolution
        {
            get
            {
                Rectangle resolution = new Rectangle(SurfaceResolution_.Location, SurfaceResolution_.Size);
                resolution.Width += ShadowResolutionOffset.Width;
                return resolution;
            }

            set
            {
                SurfaceResolution_ = value;
            }
        }
        /// <summary>
        /// Split mode of the active display; only SDM_RADEON_HDT and SDM_CLONE change the layout,
        /// and other values leave both rectangles as they were.
        /// </summary>
        private SplitDisplayMode SDMode;
        /// <summary>
        /// Client-space areas for the adapter itself and for its sibling; zero-sized until
        /// OnSizeChanged runs with an adapter set.
        /// </summary>
        private Rectangle MainSurface;
        private Rectangle ShadowSurface;

        #region Constructors

        public SurfaceSplit(
            IDisplayManagerCCAAContext iDisplayManagerContext,
            IUIContext iDisplayManagerUIContext,
            SGraphicsAdapter Adapter,
            StringHolder1 stringHolder)
            : base(
                  iDisplayManagerContext,
                  iDisplayManagerUIContext,
                  Adapter,
                  stringHolder)
        {
            // The rectangles start empty so any drawing before the first size change uses zero
            // areas; the split settings are then read through this.Adapter.
            MainSurface = new Rectangle(0, 0, 0, 0);
            ShadowSurface = new Rectangle(0, 0, 0, 0);

            UpdateSplitDisplaySettings();

            return;
        }

        #endregion

        #region Private

        /// <summary>
        /// Only the first sibling is used. Whenever the sibling list is non-empty the offset is
        /// reset before the switch, so moving from HDT to clone drops the old width. The ratio is
        /// computed after the offset is set, and Resolution already includes that offset, so the
        /// ratio is offset / (own width + offset): 1280 / (1920 + 1280) = 0.4. The height ratio is
        /// 0 because the height offset stays 0. With no siblings the previous offset, ratio and
        /// index are kept.
        /// </summary>
        private void UpdateSplitDisplaySettings()
        {
            SDMode = IDisplayManagerCCAAContext_.GetSplitDisplayMode(IDisplayManagerCCAAContext_.GetActiveDisplay(this.Adapter));

            ReadOnlyCollection<SGraphicsAdapter> AdapterSplitDisplaySiblings = IDisplayManagerCCAAContext_.GetAdapterSplitDisplaySiblings(this.Adapter);

            if (0 < AdapterSplitDisplaySiblings.Count)
            {
                ShadowResolutionOffset = new Size(0, 0);

                if (null != AdapterSplitDisplaySiblings[0])
                {
                    // Set the resolution offset value so that the shadow rect is offset properly.
                    switch (SDMode)
                    {
                        case SplitDisplayMode.SDM_RADEON_HDT:
                            {
                                ShadowResolutionOffset.Width += AdapterSplitDisplaySiblings[0].DisplaysManagerInfo.Mode.Control.Requested.XRes;
                                break;
                            }
                        case SplitDisplayMode.SDM_CLONE:
                            {
                                break;
                            }
                    }

                    // Both checks guard the division; with a zero width or height the earlier
                    // ratio is kept.
                    if (0 < this.Resolution.Width)
                    {
                        if (0 < this.Resolution.Height)
                        {
                            ShadowResolutionRatio = new SizeF(
                                (float)ShadowResolutionOffset.Width / (float)Resolution.Width,
                                (float)ShadowResolutionOffset.Height / (float)Resolution.Height);
                        }
                    }

                    this.ShadowSurfaceIndex = AdapterSplitDisplaySiblings[0].SurfaceIndex;
                }
            }

            return;
        }

        /// <summary>
        /// With no adapter the method returns before base.OnSizeChanged, so the base handler does
        /// not run either. In HDT mode the main width is the control width times (1 - ratio): at
        /// 500 pixels and a ratio of 0.4, main covers 0 to 300 and shadow 300 to 500. Clone mode
        /// splits at half, and the shadow takes the odd pixel. The rectangles are rebuilt before
        /// the base handler runs.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (null == Adapter)
            {
                return;
            }

            switch (SDMode)
            {
                case SplitDisplayMode.SDM_RADEON_HDT:
                    {
                        var width = (int)(Size.Width * (1 - ShadowResolutionRatio.Width));
                        MainSurface = new Rectangle(0, 0, width, Size.Height);
                        ShadowSurface = new Rectangle(width, 0, Size.Width - width, Size.Height);
                        break;
                    }
                case SplitDisplayMode.SDM_CLONE:
                    {
                        var width = Size.Width / 2;
                        MainSurface = new Rectangle(0, 0, width, Size.Height);
                        ShadowSurface = new Rectangle(width, 0, Size.Width - width, Size.Height);
                        break;
                    }
            }

            base.OnSizeChanged(e);

            return;
        }

        /// <summary>
        /// Resets the location of the buttons
        /// </summary>
        protected override void UpdateButtonLocations()
        {
            // Buttons are 22-pixel squares inset 5 pixels and measured from MainSurface rather
            // than the whole control, so the right-aligned ones stay inside the main area; with a
            // 300-pixel main area the menu button sits at x = 273.
            const int Size = 22;
            const int Buffer = 5;

            PrimaryButton_.Location = new Point(Buffer, Buffer);
            MenuButton_.Location = new Point(MainSurface.Width - Buffer - Size, Buffer);
            // The clone button uses a 24-pixel boundary and sits 2 pixels further in from the main
            // area's right edge and from the bottom of InternalSize: x = 271 for a 300-pixel main
            // area.
            CloneButton_.Location = new Point(MainSurface.Width - Buffer - Size - 2, InternalSize.Height - Buffer - Size - 2);

            PrimaryButton_.Boundary = new Rectangle(PrimaryButton_.Location, new Size(Size, Size));
            MenuButton_.Boundary = new Rectangle(MenuButton_.Location, new Size(Size, Size));
            CloneButton_.Boundary = new Rectangle(CloneButton_.Location, new Size(24, 24));
            return;
        }

        /// <summary>
        /// Paints the dashed divider between the main and the shadow surface.
        /// </summary>
        protected override void DrawGrid()
        {
            // The divider is drawn only in HDT mode, at the shadow area's left edge, with a
            // 2.5-pixel pen; its ends are inset (int)(2.5 * 1.25) = 3 pixels at top and bottom.
            const float DividerPadding = 2.5f;

            using (var gridPen = new Pen(System.Drawing.Color.White, DividerPadding))
            {
                gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                switch (SDMode)
                {
                    case SplitDisplayMode.SDM_RADEON_HDT:
                        {
                            GraphicsContext_.DrawLine(
                                gridPen,
                                new Point(ShadowSurface.X, ShadowSurface.Y + (int)(DividerPadding * 1.25)),
                                new Point(ShadowSurface.X, ShadowSurface.Height - (int)(DividerPadding * 1.25)));
                            break;
                        }
                    case SplitDisplayMode.SDM_CLONE:
                        {
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            return;
        }

        /// <summary>
        /// Badges are drawn only when no desktop image is shown and no arrangement is in progress,
        /// and each area's rectangle is shrunk by one pixel before centering. The fill alpha is 255
        /// times DesktopOpacity_ but never below 200, so at opacity 0.5 (127) it is 200. The main
        /// badge shows Index with a 0.4 circle and ring divisor 15; the shadow badge shows
        /// ShadowSurfaceIndex, which is -1 without a sibling, with a 0.6 circle and divisor 8.
        /// </summary>
        protected override void DrawBadge()
        {
            if ((false == AllowDesktopImage) && (false == Arranging_))
            {
                var surfaceRect = new Rectangle(MainSurface.X, MainSurface.Y, MainSurface.Width - 1, MainSurface.Height - 1);

                using (var whiteBrush = new SolidBrush(System.Drawing.Color.White))
                {
                    using (var darkBlueBrush = new SolidBrush(System.Drawing.Color.FromArgb(Math.Max((int)(255 * DesktopOpacity_), 200), 55, 68, 152)))
                    {
                        using (var whiteTextBrush = new SolidBrush(System.Drawing.Color.White))
                        {
                            DrawCircle(
                                whiteBrush,
                                darkBlueBrush,
                                whiteTextBrush,
                                surfaceRect,
                                this.Index.ToString(),
                                0.4f,
                                0.25f,
                                15);
                        }
                    }
                }

                surfaceRect = new Rectangle(ShadowSurface.X, ShadowSurface.Y, ShadowSurface.Width - 1, ShadowSurface.Height - 1);

                using (var whiteBrush = new SolidBrush(System.Drawing.Color.White))
                {
                    using (var darkBlueBrush = new SolidBrush(System.Drawing.Color.FromArgb(Math.Max((int)(255 * DesktopOpacity_), 200), 55, 68, 152)))
                    {
                        using (var whiteTextBrush = new SolidBrush(System.Drawing.Color.White))
                        {
                            DrawCircle(
                                whiteBrush,
                                darkBlueBrush,
                                whiteTextBrush,
                                surfaceRect,
                                this.ShadowSurfaceIndex.ToString(),
                                0.6f,
                                0.45f,
                                8);
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// The circle is centred in outsideRect with radius scaleFactorCircle times the smaller
        /// half-extent; the ring pen width is that half-extent divided by circleFactor, and the
        /// text square uses scaleFactorText. Example: a 299 by 399 rectangle at the origin gives
        /// centre (149, 199) by integer division, half-extent 149, main radius 59.6, ring width
        /// about 9.9 and a text square 74.5 wide. Any exception is logged and swallowed, so a
        /// failed badge does not stop the rest of the paint.
        /// </summary>
        private void DrawCircle(
            Brush outsideBrush,
            Brush insideBrush,
            Brush textBrush,
            Rectangle outsideRect,
            string text,
            float scaleFactorCircle,
            float scaleFactorText,
            int circleFactor)
        {
            try
            {
                // Find the center point.
                Point CenterPoint = new Point(outsideRect.X + (outsideRect.Width / 2), outsideRect.Y + (outsideRect.Height / 2));

                // Figure out the smaller number between X and Y.
                float smaller = Math.Min(CenterPoint.X - outsideRect.X, CenterPoint.Y - outsideRect.Y);

                // Setup the inside rect.
                var insideRect = new RectangleF(
                    CenterPoint.X - (scaleFactorCircle * smaller),
                    CenterPoint.Y - (scaleFactorCircle * smaller),
                    scaleFactorCircle * smaller * 2,
                    scaleFactorCircle * smaller * 2);

                GraphicsContext_.FillEllipse(insideBrush, insideRect);
                GraphicsContext_.DrawEllipse(new Pen(outsideBrush, smaller / circleFactor), insideRect);

                var textRect = new RectangleF(
                    CenterPoint.X - (scaleFactorText * smaller),
                    CenterPoint.Y - (scaleFactorText * smaller),
                    scaleFactorText * smaller * 2,
                    scaleFactorText * smaller * 2);

                DrawSurfaceText(textBrush, textRect, text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Renders the text into a bitmap sized to the text square, then draws that bitmap at the
        /// measured text's top-left, so the text lands centred in the square. The bitmap size is
        /// truncated to int, and a square under one pixel wide makes the Bitmap constructor throw,
        /// which DrawCircle logs.
        /// </summary>
        private void DrawSurfaceText(Brush textBrush, RectangleF boundingRect, string text)
        {
            using (Image RotateImage = new Bitmap((int)boundingRect.Width, (int)boundingRect.Height))
            {
                System.Drawing.Graphics RotateGraphics = System.Drawing.Graphics.FromImage(RotateImage);

                // Setup the string formatting to be in the center.
                using (StringFormat Format = new StringFormat())
                {
                    Format.Alignment = StringAlignment.Center;
                    Format.LineAlignment = StringAlignment.Center;

                    // Make the font dependent upon the surface size.  We try to make it fit
                    // within the bounds of the surface.  However, this is not an exact science :)
                    Font SurfaceFont = new Font("Segoe UI", (float)boundingRect.Height / this.Index.ToString().Length, FontStyle.Bold, GraphicsUnit.Pixel);

                    try
                    {
                        // Determine the size of the string.
                        var textSize = GraphicsContext_.MeasureString(
                            text,
                            SurfaceFont,
                            new SizeF(boundingRect.Width, boundingRect.Height),
                            Format);

                        // boundingRect becomes the measured text box centred in the original
                        // square; its origin places the bitmap, and its size bounds the string
                        // drawn inside it.
                        boundingRect = new RectangleF(
                            boundingRect.Left + ((boundingRect.Width - textSize.Width) / 2),
                            boundingRect.Top + ((boundingRect.Height - textSize.Height) / 2),
                            textSize.Width,
                            textSize.Height);

                        // Draw the string into the central position.
                        RotateGraphics.DrawString(
                            text,
                            SurfaceFont,
                            textBrush,
                            new RectangleF(0, 0, boundingRect.Width, boundingRect.Height),
                            Format);
                    }
                    finally
                    {
                        if (null != SurfaceFont)
                        {
                            SurfaceFont.Dispose();
                        }
                    }
                }

                // Draw the surface number.
                GraphicsContext_.DrawImage(RotateImage, boundingRect.X, boundingRect.Y);

                RotateGraphics.Dispose();
            }

            return;
        }

        #endregion
    }
}
