/*
 * Paints a speech-bubble shape on a TableLayoutPanel: a rounded light blue header band, a white
 * body below it with rounded bottom corners, and a pointer dropping below the body. OnPaint builds
 * both outlines from the client rectangle, the corner offset and CornerLocation, then fills and
 * strokes them. It then clips the control to their combined Region, rebuilding it only when the
 * rectangle or corner point changes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	public class CustomToolTipPanel : TableLayoutPanel
	{
		/// <summary>
		/// Only X is read when painting; it moves the pointer right by that many pixels.
		/// </summary>
		public Point CornerLocation
		{
            get
            {
                return CornerPoint_;
            }
			set
			{
                CornerPoint_ = value;
			}
		}

		/// <summary>
		/// Each corner curve spans twice this (20 px) along each edge, and the header band is three
		/// times it (30 px) tall.
		/// </summary>
		readonly float BezierOffset_ = 10f; // Offset for corner rounding
        Point CornerPoint_ = new Point();
        Rectangle RegionRect_ = Rectangle.Empty;
        Point RegionCorner_ = new Point();

		protected override void OnPaint(PaintEventArgs pe)
		{
			var rect = this.ClientRectangle;
			base.OnPaint(pe);

			// With a 200 x 100 client area, widthOffset is 20 and heightOffset is 10; the pointer
			// is twice widthOffset wide and heightOffset tall.
			var widthOffset = (float)(rect.Width * 0.1);
			var heightOffset = (float)(rect.Height * 0.1);

			// The body stops at 90% of the height so the pointer tip can reach the full height
			// beneath it.
			Rectangle newRect = new Rectangle(rect.X, rect.Y, rect.Width, (int)(rect.Height - heightOffset));
			PointF topLeft = new PointF(newRect.X, newRect.Y);
			PointF bottomRight = new PointF(newRect.Width, newRect.Height);
			PointF bottomLeft = new PointF(newRect.X, newRect.Height);
			PointF topRight = new PointF(newRect.Width, newRect.Y);

			GraphicsPath region = new GraphicsPath();
			GraphicsPath triangle = new GraphicsPath();
			GraphicsPath reg = new GraphicsPath();

			// For each corner, points 2 and 4 are the curve ends at twice the offset and points 1
			// and 3 are its control points.
			PointF topLeft1 = new PointF(topLeft.X + BezierOffset_, topLeft.Y);
			PointF topLeft2 = new PointF(topLeft.X + BezierOffset_ * 2, topLeft.Y);
			PointF topLeft3 = new PointF(topLeft.X, topLeft.Y + BezierOffset_);
			PointF topLeft4 = new PointF(topLeft.X, topLeft.Y + BezierOffset_ * 2);

			PointF topRight1 = new PointF(topRight.X - BezierOffset_, topLeft.Y);
			PointF topRight2 = new PointF(topRight.X - BezierOffset_ * 2, topLeft.Y);
			PointF topRight3 = new PointF(topRight.X, topLeft.Y + BezierOffset_);
			PointF topRight4 = new PointF(topRight.X, topLeft.Y + BezierOffset_ * 2);

			PointF bottomLeft1 = new PointF(bottomLeft.X + BezierOffset_, bottomLeft.Y);
			PointF bottomLeft2 = new PointF(bottomLeft.X + BezierOffset_ * 2, bottomLeft.Y);
			PointF bottomLeft3 = new PointF(bottomLeft.X, bottomLeft.Y - BezierOffset_);
			PointF bottomLeft4 = new PointF(bottomLeft.X, bottomLeft.Y - BezierOffset_ * 2);

			PointF bottomRight1 = new PointF(bottomRight.X - BezierOffset_, bottomRight.Y);
			PointF bottomRight2 = new PointF(bottomRight.X - BezierOffset_ * 2, bottomRight.Y);
			PointF bottomRight3 = new PointF(bottomRight.X, bottomRight.Y - BezierOffset_);
			PointF bottomRight4 = new PointF(bottomRight.X, bottomRight.Y - BezierOffset_ * 2);

			#region Corner Decision

			PointF middleLeft;
			PointF middleRight;

            // Both branches give the same point when X is 0. In the 200 x 100 example, middleLeft
            // is (40, 90), the tip is (20, 100) and middleFarRight is (60, 90).
            if(CornerPoint_.X == 0)
			{
				middleLeft = new PointF(bottomLeft2.X + widthOffset, bottomLeft2.Y);	//Normal
			} else {
				middleLeft = new PointF(bottomLeft2.X + widthOffset + CornerPoint_.X, bottomLeft2.Y);	//Corner
			}

            middleRight = new PointF(middleLeft.X - widthOffset, (int)(newRect.Height + heightOffset));

			PointF middleFarRight = new PointF(middleLeft.X + widthOffset, middleLeft.Y);

			#endregion

			// The header's bottom edge sits three offsets down, and the body starts there so the
			// two paths share that edge.
			PointF topLeft3Minus = new PointF(topLeft4.X, topLeft4.Y + BezierOffset_);
			PointF topRight3Minus = new PointF(topRight4.X, topRight4.Y + BezierOffset_);

			region.AddLine(topLeft3Minus, topLeft4);
			region.AddBezier(topLeft4, topLeft3, topLeft1, topLeft2);
			region.AddLine(topLeft2, topRight2);
			region.AddBezier(topRight2, topRight1, topRight3, topRight4);
			region.AddLine(topRight4, topRight3Minus);
			region.AddLine(topRight3Minus, topLeft3Minus);

			SolidBrush fillRegionBrush = new SolidBrush(Color.FromArgb(199, 216, 226));
			pe.Graphics.FillPath(fillRegionBrush, region);
			pe.Graphics.DrawPath(new Pen(Color.Black, 2), region);

			// The body runs down the left side, round the bottom-left corner, out through the
			// pointer, round the bottom-right corner and back up the right side.
			triangle.AddLine(topLeft3Minus, bottomLeft4);
			triangle.AddBezier(bottomLeft4, bottomLeft3, bottomLeft1, bottomLeft2);
            triangle.AddLine(bottomLeft2, middleLeft);
			triangle.AddLine(middleLeft, middleRight);
            triangle.AddLine(middleRight, middleFarRight);
			triangle.AddLine(middleFarRight, bottomRight2);
            triangle.AddBezier(bottomRight2, bottomRight1, bottomRight3, bottomRight4);
			triangle.AddLine(bottomRight4, topRight3Minus);

			pe.Graphics.FillPath(Brushes.White, triangle);
			pe.Graphics.DrawPath(new Pen(Color.Black, 2), triangle);

			// Both outlines go into one path so the Region covers the header, the body and the
			// pointer tip below newRect.
			reg.AddPath(triangle, true);
			reg.AddPath(region, true);
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			pe.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
            // The region is set after drawing when the size or pointer changes, so the next paint is clipped to the bubble.
            if (this.Region == null || rect != RegionRect_ || CornerPoint_ != RegionCorner_)
            {
                RegionRect_ = rect;
                RegionCorner_ = CornerPoint_;
                this.Region = new Region(reg);
            }
		}
	}
}
