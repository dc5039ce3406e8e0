/*
 * Paints a button as a diamond with its points at the middles of the client edges, with one point
 * rounded by a Bezier curve chosen by Rotation. OnPaint rebuilds the outline from ClientRectangle
 * at each paint. It draws the rounded side with a double-width pen and the straight sides with the
 * base width, then makes the joined outline the control's Region so only its interior shows and
 * takes clicks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public class BezelWidgetButton : Button
    {
        #region Constructor
        public BezelWidgetButton()
            : base() 
        { 
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Selects the rounded point: 0 is top, 90 right, 180 bottom and 270 left. The setter does
        /// not call Invalidate, so a change shows at the next paint.
        /// </summary>
        public int Rotation 
        { 
            get { return (Rotation_); } 
            set { Rotation_ = value; }
        }
        #endregion

        #region Properties
        private GraphicsPath BezelButtonPath_;
        /// <summary>
        /// Fraction of width and height that sets how far the curve's end points sit from the
        /// rounded point.
        /// </summary>
        private readonly float BezierOffset_ = 0.2f;
        private readonly int BezelButtonPathPixelWidth_ = 5;

        //Inialize to 0
        private int Rotation_ = 0;

        private Color PathColor_; 
        #endregion

        #region New Properties
        public Color PathColor
        {
            get { return (PathColor_); }
            set 
            { 
                PathColor_ = value; 
                Invalidate();
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Half of BezierOffset_, which is 0.1; it places the control points.
            float offset = BezierOffset_ / 2;

            base.OnPaint(pe);

            Rectangle rect = ClientRectangle;

            // Edge midpoints; on a 100x100 client area these are (0,50), (100,50), (50,100) and
            // (50,0).
            PointF start = new PointF(rect.X, rect.Y + rect.Height/2);
            PointF end   = new PointF(rect.X + rect.Width, rect.Y + rect.Height/2);
            PointF vend  = new PointF(rect.X + rect.Width/2, rect.Y + rect.Height);
            PointF vstart = new PointF(rect.X + rect.Width/2, rect.Y);
            PointF pA, pB, pC, pD;

            BezelButtonPath_ = new GraphicsPath();
            GraphicsPath path1 = new GraphicsPath();
            GraphicsPath path2 = new GraphicsPath();

            //Shift the points based on the degrees of Rotation
            switch (Rotation)
            { 
            // Rounds the top point. On 100x100, pA=(70,20), pB=(60,10), pC=(40,10) and pD=(30,20).
            // path1 runs from right-middle to (70,20), curves to (30,20), then goes to
            // left-middle, and path2 closes the shape through the bottom point.
            case 0:
                {
                    pA = new PointF(vstart.X + (rect.Width * BezierOffset_), vstart.Y + (rect.Height * BezierOffset_));
                    pB = new PointF(vstart.X + (rect.Width * offset), vstart.Y + (rect.Height * offset));
                    pC = new PointF(vstart.X - (rect.Width * offset), vstart.Y + (rect.Height * offset));
                    pD = new PointF(vstart.X - (rect.Width * BezierOffset_), vstart.Y + (rect.Height * BezierOffset_));

                    path1.AddLine(end, pA);
                    path1.AddBezier(pA, pB, pC, pD);
                    path1.AddLine(pD, start);

                    path2.AddLine(start, vend);
                    path2.AddLine(vend, end);
                    break;
                }
            // Rounds the right point. On 100x100, path1 runs from the bottom point to (80,70),
            // curves through (90,60) and (90,40) to (80,30), then goes to the top point.
            case 90:
                {
                    pA = new PointF(vstart.X + (rect.Width * (3 * offset)), vstart.Y + (rect.Height * ((3 * BezierOffset_) + offset)));
                    pB = new PointF(vstart.X + (rect.Width * (2*BezierOffset_)), vstart.Y + (rect.Height * (3*BezierOffset_)));
                    pC = new PointF(vstart.X + (rect.Width * (2*BezierOffset_)), vstart.Y + (rect.Height * (2*BezierOffset_)));
                    pD = new PointF(vstart.X + (rect.Width * (3 * offset)), vstart.Y + (rect.Height * (3 * offset)));

                    path1.AddLine(vend, pA);
                    path1.AddBezier(pA, pB, pC, pD);
                    path1.AddLine(pD, vstart);

                    path2.AddLine(vstart, start);
                    path2.AddLine(start, vend);
                    break;
                }
            // Mirrors case 0 by subtracting y from rect.Height, giving (70,80) and (30,80) on
            // 100x100. The curve runs from pD to pA so that path1 goes from left to right.
            case 180:
                {
                    pA = new PointF(vstart.X + (rect.Width * BezierOffset_), rect.Height - (vstart.Y + (rect.Height * BezierOffset_)));
                    pB = new PointF(vstart.X + (rect.Width * offset), rect.Height - (vstart.Y + (rect.Height * offset)));
                    pC = new PointF(vstart.X - (rect.Width * offset), rect.Height - (vstart.Y + (rect.Height * offset)));
                    pD = new PointF(vstart.X - (rect.Width * BezierOffset_), rect.Height - (vstart.Y + (rect.Height * BezierOffset_)));

                    path1.AddLine(start, pD);
                    path1.AddBezier(pD, pC, pB, pA);
                    path1.AddLine(pA, end);

                    path2.AddLine(end, vstart);
                    path2.AddLine(vstart, start);
                    break;
                }
            // Mirror of case 90 about the vertical centre line; it rounds the left point between
            // (20,70) and (20,30) on 100x100.
            case 270:
                {
                    pA = new PointF(vstart.X - (rect.Width * (3 * offset)), (vstart.Y + (rect.Height * ((3*BezierOffset_) + offset))));
                    pB = new PointF(vstart.X - (rect.Width * (2 * BezierOffset_)), (vstart.Y + (rect.Height * (3*BezierOffset_))));
                    pC = new PointF(vstart.X - (rect.Width * (2 * BezierOffset_)), (vstart.Y + (rect.Height * (2*BezierOffset_))));
                    pD = new PointF(vstart.X - (rect.Width * (3 * offset)), (vstart.Y + (rect.Height * (3*offset))));

                    path1.AddLine(vend, pA);
                    path1.AddBezier(pA, pB, pC, pD);
                    path1.AddLine(pD, vstart);

                    path2.AddLine(vstart, end);
                    path2.AddLine(end, vend);
                    break;
                }
            }

            //initialize GraphicsPath  
            BezelButtonPath_.AddPath(path1, true);
            // Passing true joins each figure to the previous one, and path1 ends where path2
            // starts and vice versa, so one closed outline results. A Rotation outside the four
            // cases leaves both paths empty.
            BezelButtonPath_.AddPath(path2, true);

            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            pe.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            Pen BPathPen = new Pen(PathColor_, BezelButtonPathPixelWidth_);
            Pen BPathPen2 = new Pen(PathColor_, BezelButtonPathPixelWidth_ * 2);

            //Paint the outline of the button
            pe.Graphics.DrawPath(BPathPen, path2);
            pe.Graphics.DrawPath(BPathPen2, path1);

            BPathPen.Dispose();
            BPathPen2.Dispose();

            //Set the Region of the button
            Region = new Region(BezelButtonPath_);
        }

        #region Override Base Properties
        /// <summary>
        /// Always empty, so no caption is painted over the shape.
        /// </summary>
        public override string Text
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Treats every key, Tab and the arrows included, as an input key, so it reaches the
        /// control's key events instead of moving focus.
        /// </summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return true;
        }
    }
}
