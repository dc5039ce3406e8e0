/*
 * Paints a button as a diamond with its points at the middles of the client edges and all four
 * points rounded by Bezier curves. OnPaint rebuilds the outline from ClientRectangle at each paint
 * and strokes it with a 3-pixel pen in PathColor. It then sets the outline as the control's Region
 * so only the interior shows and takes clicks. Caption text is suppressed and every key counts as
 * input.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public class DisplayButton : Button
    {
        #region Constructor
        public DisplayButton()
            : base() 
        { 
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Setting it invalidates the control so the outline repaints in the new colour.
        /// </summary>
        public Color PathColor 
        { 
            get { return (PathColor_); } 
            set 
            { 
                PathColor_ = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Defaults to Next; the setter only stores the value and does not repaint.
        /// </summary>
        public DisplayButtonType DisplayButtonType
        {
            get { return (DisplayButtonType_); }
            set { DisplayButtonType_ = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fractions of width and height: the higher one sets where each corner's curve starts and
        /// ends, and the lower one sets its control points.
        /// </summary>
        private readonly float BezierLowerOffset_ = 0.05F;
        private readonly float BezierHigherOffset_ = 0.10F;
        private readonly int DisplayButtonPathPixelWidth_ = 3;
        
        private Color PathColor_;

        private DisplayButtonType DisplayButtonType_ = DisplayButtonType.Next;
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = ClientRectangle;

            PointF Start = new PointF(rect.X, rect.Y + rect.Height / 2);
            PointF End = new PointF(rect.X + rect.Width, rect.Y + rect.Height / 2);
            PointF vEnd = new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height);
            PointF vStart = new PointF(rect.X + rect.Width / 2, rect.Y);

            PointF pA1, pB1, pC1, pD1;
            PointF pA2, pB2, pC2, pD2;
            PointF pA3, pB3, pC3, pD3;
            PointF pA4, pB4, pC4, pD4;

            GraphicsPath path = new GraphicsPath();

            // Corner curves for the top, right, bottom and left points. On 100x100 the top curve
            // spans (60,10) to (40,10) with controls at (55,5) and (45,5), and the right curve
            // spans (90,40) to (90,60).
            pA1 = new PointF(vStart.X + (rect.Width * BezierHigherOffset_), vStart.Y + (rect.Height * BezierHigherOffset_));
            pB1 = new PointF(vStart.X + (rect.Width * BezierLowerOffset_), vStart.Y + (rect.Height * BezierLowerOffset_));
            pC1 = new PointF(vStart.X - (rect.Width * BezierLowerOffset_), vStart.Y + (rect.Height * BezierLowerOffset_));
            pD1 = new PointF(vStart.X - (rect.Width * BezierHigherOffset_), vStart.Y + (rect.Height * BezierHigherOffset_));

            pA2 = new PointF(End.X - (rect.Width * BezierHigherOffset_), End.Y + (rect.Height * BezierHigherOffset_));
            pB2 = new PointF(End.X - (rect.Width * BezierLowerOffset_), End.Y + (rect.Height * BezierLowerOffset_));
            pC2 = new PointF(End.X - (rect.Width * BezierLowerOffset_), End.Y - (rect.Height * BezierLowerOffset_));
            pD2 = new PointF(End.X - (rect.Width * BezierHigherOffset_), End.Y - (rect.Height * BezierHigherOffset_));

            // Bottom corner: y is mirrored by subtracting from rect.Height, giving (60,90) and
            // (40,90) on 100x100.
            pA3 = new PointF(vStart.X + (rect.Width * BezierHigherOffset_), rect.Height - (vStart.Y + (rect.Height * BezierHigherOffset_)));
            pB3 = new PointF(vStart.X + (rect.Width * BezierLowerOffset_), rect.Height - (vStart.Y + (rect.Height * BezierLowerOffset_)));
            pC3 = new PointF(vStart.X - (rect.Width * BezierLowerOffset_), rect.Height - (vStart.Y + (rect.Height * BezierLowerOffset_)));
            pD3 = new PointF(vStart.X - (rect.Width * BezierHigherOffset_), rect.Height - (vStart.Y + (rect.Height * BezierHigherOffset_)));

            pA4 = new PointF(Start.X + (rect.Width * BezierHigherOffset_), Start.Y + (rect.Height * BezierHigherOffset_));
            pB4 = new PointF(Start.X + (rect.Width * BezierLowerOffset_), Start.Y + (rect.Height * BezierLowerOffset_));
            pC4 = new PointF(Start.X + (rect.Width * BezierLowerOffset_), Start.Y - (rect.Height * BezierLowerOffset_));
            pD4 = new PointF(Start.X + (rect.Width * BezierHigherOffset_), Start.Y - (rect.Height * BezierHigherOffset_));

            // Runs top, right, bottom, left: each line joins one curve's end to the next curve's
            // start, and the last curve returns to pA1, closing the outline.
            path.AddLine(pA1, pD2);
            path.AddBezier(pD2, pC2, pB2, pA2);
            path.AddLine(pA2, pA3);
            path.AddBezier(pA3, pB3, pC3, pD3);
            path.AddLine(pD3, pA4);
            path.AddBezier(pA4, pB4, pC4, pD4);
            path.AddLine(pD4, pD1);
            path.AddBezier(pD1, pC1, pB1, pA1);

            Pen BPathPen = new Pen(PathColor_, DisplayButtonPathPixelWidth_);

            // No smoothing mode is set here, so the outline is drawn with the Graphics defaults.
            e.Graphics.DrawPath(BPathPen, path);

            BPathPen.Dispose();

            //Set the Region of the button
            Region = new Region(path);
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
        /// Treats every key, Tab and the arrows included, as an input key so it reaches the
        /// control's key events instead of moving focus.
        /// </summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return true;
        }
    }
}
