/*
 * Lets the user drag a rectangle inside a fixed-size drawing area and snaps its position to a grid
 * of integer indices. DisplayAdjustmentObject holds the ranges, the current indices and the
 * current pixel size and offset. ScreenAdjustmentsControl turns indices into pixels and back,
 * using a step size and an origin computed from the draw area. A left mouse down inside the red
 * rectangle starts a drag; each move clamps the pixel position, converts it to an index and tells
 * the form handle only when the index changes, and mouse up ends the drag. When enabled, each
 * paint reports the center in control coordinates and draws the maximum-size outline in white and
 * the current-size outline in red, both on the same center.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// Pixel offsets kept in disAdjustObj are relative to nOriginX/nOriginY, so control coordinates
    /// are offset plus origin. The step sizes and origin must be recalculated whenever the ranges
    /// change.
    /// </summary>
    internal class ScreenAdjustmentsControl : UserControl
    {
        /// <summary>
        /// Shared drag state: the ranges, the current indices, the pixel size, and the pixel offset
        /// of the rectangle center from the origin.
        /// </summary>
        public DisplayAdjustmentObject disAdjustObj;

        /// <summary>
        /// Receives the start, change and done notifications of a drag, plus the center position on
        /// each enabled paint.
        /// </summary>
        public IScreenAdjustmentControl frmHandle;

        /// <summary>
        /// Size of the drawing area in pixels. The constructor also sizes the control to it, so the
        /// step size and origin match what is shown.
        /// </summary>
        private readonly int scrDrawAreaWidth;
        private readonly int scrDrawAreaHeight;

        //  Origin
        private int nOriginX;
        private int nOriginY;

        //  StepSize
        private double nStepSizeX;
        private double nStepSizeY;

        /// <summary>
        /// Offset from the rectangle center to the point grabbed at mouse down, so the rectangle
        /// does not jump to center itself under the pointer while dragging.
        /// </summary>
        private int nDifPosAndClickX;
        private int nDifPosAndClickY;

        private System.ComponentModel.Container components;

        /// <summary>
        /// The current and range values are passed straight to DisplayAdjustmentObject. The Cur x
        /// and y become its current position indices, and the Cur w and h become its size indices.
        /// </summary>
        public ScreenAdjustmentsControl(IScreenAdjustmentControl tFrmHandle,
                                        int tDrawAreaWidth,     // draw area width
                                        int tDrawAreaHeight,    // draw area height

                                        int tObjWMin,   //  obj min width
                                        int tObjWMax,   //  obj max width
                                        int tObjHMin,   //  obj min height
                                        int tObjHMax,   //  obj max height

                                        int tCurX,  //  current adjustment pixel x
                                        int tCurY,  //  current adjustment pixel y
                                        int tCurW,  //  current adjustment pixel width
                                        int tCurH,  //  current adjustment pixel height

                                        int tMinX,  //  min adjustment pixel x
                                        int tMaxX,  //  max adjustment pixel x
                                        int tMinY,  //  min adjustment pixel y
                                        int tMaxY,  //  max adjustment pixel y

                                        int tMinW,  //  min adjustment pixel w
                                        int tMaxW,  //  max adjustment pixel w
                                        int tMinH,  //  min adjustment pixel h
                                        int tMaxH)   //  max adjustment pixel h
        {
            //  ScreenAdjustmentsControl init
            scrDrawAreaWidth = tDrawAreaWidth;
            scrDrawAreaHeight = tDrawAreaHeight;
            frmHandle = tFrmHandle;

            //  object adjusting init
            this.disAdjustObj = new DisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax,
                                                            tCurX, tCurY, tCurW, tCurH,
                                                            tMinX, tMaxX, tMinY, tMaxY,
                                                            tMinW, tMaxW, tMinH, tMaxH);

            // Order matters: the step size and origin must exist before UpdateObjectPosition turns
            // the starting index into a pixel offset.
            CalculateStepSizeAndOrigin();
            UpdateObjectPosition();

            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // Set after ApplyResources so that the draw area size, which the step size was
            // computed from, wins over any size the resources apply.
            this.Size = new Size(this.scrDrawAreaWidth, this.scrDrawAreaHeight);
        }

        /// <summary>
        /// Replaces all ranges and indices and recomputes step and origin. The stored pixel offset
        /// is left untouched; UpdateObjectPosition is the public method that recomputes it from the
        /// new index.
        /// </summary>
        public void UpdateScreenAdjustmentsControl(int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax,
                                                   int tCurX, int tCurY, int tCurW, int tCurH,
                                                   int tMinX, int tMaxX, int tMinY, int tMaxY,
                                                   int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            this.disAdjustObj.ResetDisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax,
                                                           tCurX, tCurY, tCurW, tCurH,
                                                           tMinX, tMaxX, tMinY, tMaxY,
                                                           tMinW, tMaxW, tMinH, tMaxH);

            CalculateStepSizeAndOrigin();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A disabled control draws only its background and reports nothing. Otherwise every
            // paint reports the rectangle center in control coordinates, that is, offset plus
            // origin.
            if (!this.Enabled)
            {
                return;
            }

            //  dynamic
            frmHandle.NotifyScreenAdjustmentToUI(this.disAdjustObj.GetObjX() + this.nOriginX, this.disAdjustObj.GetObjY() + this.nOriginY);

            SolidBrush sb = new SolidBrush(Color.FromArgb(65, 74, 105));
            HatchBrush hb = new HatchBrush(HatchStyle.Shingle, Color.FromArgb(225, 225, 225), Color.FromArgb(200, 200, 200));

            //  max object
            Rectangle DeviceMaxObjCoordinate = GetDeviceObjMaxCoordinate();

            // The white outline is the maximum size, centered on the same point as the red
            // current-size outline. It shows the area that the clamping in OnMouseMove keeps
            // inside the control.
            e.Graphics.DrawRectangle(Pens.White, DeviceMaxObjCoordinate.X, DeviceMaxObjCoordinate.Y, DeviceMaxObjCoordinate.Width, DeviceMaxObjCoordinate.Height);

            //  obj
            DeviceMaxObjCoordinate = GetDeviceObjCoordinate();

            e.Graphics.DrawRectangle(Pens.Red, DeviceMaxObjCoordinate.X, DeviceMaxObjCoordinate.Y, DeviceMaxObjCoordinate.Width, DeviceMaxObjCoordinate.Height);

            sb.Dispose();
            hb.Dispose();
        }

        /// <summary>
        /// Converts the pixel offset to the nearest index by dividing by the step and rounding half
        /// away from zero, then clamps it to the index range. With step 10, offset 23 gives 2.3 +
        /// 0.5, truncated to 2, and offset 25 gives 3.0, so 3.
        /// </summary>
        private bool TranslateObjectPosition()
        {
            double dblOffsetX = this.disAdjustObj.GetObjX() / this.nStepSizeX;
            double dblOffsetY = this.disAdjustObj.GetObjY() / this.nStepSizeY;

            if (dblOffsetX > 0)
            {
                dblOffsetX = dblOffsetX + 0.5;
            }
            else
            {
                dblOffsetX = dblOffsetX - 0.5;
            }

            if (dblOffsetY > 0)
            {
                dblOffsetY = dblOffsetY + 0.5;
            }
            else
            {
                dblOffsetY = dblOffsetY - 0.5;
            }

            int iX = (int)(dblOffsetX);
            int iY = (int)(dblOffsetY);

            //  bound check
            if (iX < this.disAdjustObj.GetIndexMinX()) iX = this.disAdjustObj.GetIndexMinX();
            else if (iX > this.disAdjustObj.GetIndexMaxX()) iX = this.disAdjustObj.GetIndexMaxX();

            if (iY < this.disAdjustObj.GetIndexMinY()) iY = this.disAdjustObj.GetIndexMinY();
            else if (iY > this.disAdjustObj.GetIndexMaxY()) iY = this.disAdjustObj.GetIndexMaxY();

            // After clamping, SetIndexCurPos can return false only when the index is unchanged, so
            // the result works as a changed flag.
            return this.disAdjustObj.SetIndexCurPos(iX, iY);
        }

        /// <summary>
        /// Turns the current index back into a pixel offset from the origin, rounded to the nearest
        /// pixel. With step 9.09, index 2 gives 2 * 9.09 + 0.5 = 18.7, so 18.
        /// </summary>
        public void UpdateObjectPosition()
        {
            // Index 0 gets no half-pixel shift, so it maps exactly onto the origin.
            double dblOffsetX = this.disAdjustObj.GetIndexX() * this.nStepSizeX;
            double dblOffsetY = this.disAdjustObj.GetIndexY() * this.nStepSizeY;

            //  shift offset
            if (this.disAdjustObj.GetIndexX() < 0)
            {
                dblOffsetX = dblOffsetX - 0.5;
            }
            else if (this.disAdjustObj.GetIndexX() > 0)
            {
                dblOffsetX = dblOffsetX + 0.5;
            }

            if (this.disAdjustObj.GetIndexY() < 0)
            {
                dblOffsetY = dblOffsetY - 0.5;
            }
            else if (this.disAdjustObj.GetIndexY() > 0)
            {
                dblOffsetY = dblOffsetY + 0.5;
            }

            // Truncation toward zero is intended here, since the half-pixel shift already handled
            // rounding.
            this.disAdjustObj.SetCurPos((int)dblOffsetX, (int)dblOffsetY);
        }

        /// <summary>
        /// Maximum-size rectangle centered on the object. With offset 0, origin 55 and maximum
        /// width 100, X is 0 - 50 + 55 = 5, so the outline starts at 5 and is 100 wide.
        /// </summary>
        private Rectangle GetDeviceObjMaxCoordinate()
        {
            Rectangle ret = new Rectangle(this.disAdjustObj.GetObjX() - this.disAdjustObj.GetmaxObjWidth() / 2 + this.nOriginX,
                                                this.disAdjustObj.GetObjY() - this.disAdjustObj.GetmaxObjHeight() / 2 + this.nOriginY,
                                                this.disAdjustObj.GetmaxObjWidth(), this.disAdjustObj.GetmaxObjHeight());
            return ret;
        }

        /// <summary>
        /// Same centering as the maximum rectangle but with the current size, so both outlines
        /// share one center.
        /// </summary>
        private Rectangle GetDeviceObjCoordinate()
        {
            Rectangle ret = new Rectangle(this.disAdjustObj.GetObjX() - this.disAdjustObj.GetObjWidth() / 2 + this.nOriginX,
                                                this.disAdjustObj.GetObjY() - this.disAdjustObj.GetObjHeight() / 2 + this.nOriginY,
                                                this.disAdjustObj.GetObjWidth(), this.disAdjustObj.GetObjHeight());
            return ret;
        }

        /// <summary>
        /// Only a left-button release of a selected object reports the end of a drag. Selection is
        /// cleared on any button. The pixel offset stays where the drag left it and does not snap
        /// to the index grid here.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if ((e.Button == MouseButtons.Left) && (this.disAdjustObj.GetObjSelected()))
            {
                //  position adjustment done
                frmHandle.NotifyPositionChangeDone();
            }

            this.disAdjustObj.SetObjSelected(false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // The hit test measures from the rectangle center in offset coordinates and is
            // inclusive on each edge. It uses the current red size, not the maximum size.
            if (e.Button == MouseButtons.Left)
            {
                int tDiffX = e.X - this.nOriginX - this.disAdjustObj.GetObjX();
                int tDiffY = e.Y - this.nOriginY - this.disAdjustObj.GetObjY();

                //  mouse inner obj
                if ((tDiffX <= this.disAdjustObj.GetObjWidth() / 2) && (tDiffX >= -(this.disAdjustObj.GetObjWidth() / 2)) &&
                    (tDiffY <= this.disAdjustObj.GetObjHeight() / 2) && (tDiffY >= -(this.disAdjustObj.GetObjHeight() / 2)))
                {
                    //  position adjustment start
                    frmHandle.NotifyPositionChangeStart();

                    // Keeping the grab offset lets OnMouseMove place the center at the pointer
                    // minus this offset. Grabbing 5 pixels right of center and then moving the
                    // pointer to x 200 puts the center at 195.
                    nDifPosAndClickX = tDiffX;
                    nDifPosAndClickY = tDiffY;

                    this.disAdjustObj.SetObjSelected(true);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int tDiffX = e.X - this.nOriginX - this.disAdjustObj.GetObjX();
            int tDiffY = e.Y - this.nOriginY - this.disAdjustObj.GetObjY();

            //  mouse inner obj
            if (this.disAdjustObj.GetObjSelected() ||
                ((tDiffX <= this.disAdjustObj.GetObjWidth() / 2) && (tDiffX >= -(this.disAdjustObj.GetObjWidth() / 2)) &&
                 (tDiffY <= this.disAdjustObj.GetObjHeight() / 2) && (tDiffY >= -(this.disAdjustObj.GetObjHeight() / 2))))
            {
                // The move cursor shows while dragging, even after the pointer leaves the
                // rectangle, and also when the pointer merely hovers over the rectangle.
                this.Cursor = Cursors.NoMove2D;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

            // While dragging, the intended center in control coordinates is the pointer minus the
            // grab offset. It is clamped so the maximum-size outline stays inside the draw area,
            // then stored as an offset from the origin.
            if (this.disAdjustObj.GetObjSelected())
            {
                int tSetObjX = this.disAdjustObj.GetObjX();
                int tSetObjY = this.disAdjustObj.GetObjY();

                //  bound check
                if (e.X - this.nDifPosAndClickX < this.disAdjustObj.GetmaxObjWidth() / 2)
                {
                    // Example with draw width 300, maximum width 100 and origin 55: a center below
                    // 50 is set to 50 and stored as offset 50 - 55 = -5, which
                    // TranslateObjectPosition rounds to -1 and clamps to index 0.
                    tSetObjX = this.disAdjustObj.GetmaxObjWidth() / 2 - this.nOriginX;
                }
                else if (e.X - this.nDifPosAndClickX > this.scrDrawAreaWidth - this.disAdjustObj.GetmaxObjWidth() / 2)
                {
                    // Upper limit: a center at the draw width minus half the maximum width, 250 in
                    // the same example, stored as offset 195.
                    tSetObjX = this.scrDrawAreaWidth - this.disAdjustObj.GetmaxObjWidth() / 2 - this.nOriginX;
                }
                else
                {
                    tSetObjX = e.X - this.nOriginX - this.nDifPosAndClickX;
                }

                if (e.Y - this.nDifPosAndClickY < this.disAdjustObj.GetmaxObjHeight() / 2)
                {
                    tSetObjY = this.disAdjustObj.GetmaxObjHeight() / 2 - this.nOriginY;
                }
                else if (e.Y - this.nDifPosAndClickY > this.scrDrawAreaHeight - this.disAdjustObj.GetmaxObjHeight() / 2)
                {
                    tSetObjY = this.scrDrawAreaHeight - this.disAdjustObj.GetmaxObjHeight() / 2 - this.nOriginY;
                }
                else
                {
                    tSetObjY = e.Y - this.nOriginY - this.nDifPosAndClickY;
                }

                // The pixel offset follows the pointer freely and only the index snaps, so the
                // outline moves smoothly between steps.
                this.disAdjustObj.SetCurPos(tSetObjX, tSetObjY);

                // The form handle hears only index changes, not every pixel of movement.
                if (TranslateObjectPosition())
                {
                    NotifyScreenAdjustmentToFormHandle();
                }

                // Repainting on every drag move also sends the paint-time center report each time.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Forwards an index change to the form handle. In this class it is called only from the
        /// drag path, after the index moved.
        /// </summary>
        private void NotifyScreenAdjustmentToFormHandle()
        {
            frmHandle.NotifyScreenAdjustmentToDem();
        }

        //  for display adjustment
        private void CalculateStepSizeAndOrigin()
        {
            //  for display adjustment
            this.nStepSizeX = (double)(this.scrDrawAreaWidth - this.disAdjustObj.GetmaxObjWidth()) / (this.disAdjustObj.GetIndexMaxX() - this.disAdjustObj.GetIndexMinX() + 1);
            // The travel is the draw size minus the maximum size, so the maximum outline fits. It
            // is split into one cell per index (max - min + 1), and each index sits at its cell
            // center. Draw width 300, maximum width 100 and indices 0..19 give step 200 / 20 = 10.
            this.nStepSizeY = (double)(this.scrDrawAreaHeight - this.disAdjustObj.GetmaxObjHeight()) / (this.disAdjustObj.GetIndexMaxY() - this.disAdjustObj.GetIndexMinY() + 1);
            // The origin is the pixel of index 0: half the maximum width plus (0.5 - min) steps.
            // In the example that is 50 + 0.5 * 10 = 55, the center of the first cell.
            this.nOriginX = (int)(this.disAdjustObj.GetmaxObjWidth() / 2.0 + (0.5 - this.disAdjustObj.GetIndexMinX()) * this.nStepSizeX);
            this.nOriginY = (int)(this.disAdjustObj.GetmaxObjHeight() / 2.0 + (0.5 - this.disAdjustObj.GetIndexMinY()) * this.nStepSizeY);
        }

        /// <summary>
        /// Sets only color, name and scaling. The size is set afterwards by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScreenAdjustmentsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlDark;
            this.Name = "ScreenAdjustmentsControl";
            this.ResumeLayout(false);        
        }
    }

    /// <summary>
    /// Holds one adjustable rectangle: index ranges and current indices for position and size, the
    /// pixel size range, and the current pixel size and offset. The index setters check their
    /// ranges and report whether anything changed; the pixel setters store values as given.
    /// </summary>
    public class DisplayAdjustmentObject
    {
        //  object
        private bool bObjSelected;

        /// <summary>
        /// Pixel size range. The current size is interpolated between min and max from the size
        /// index.
        /// </summary>
        private int nMaxObjWidth;   //  max width
        private int nMaxObjHeight;  //  max height

        private int nMinObjWidth;   //  min width
        private int nMinObjHeight;  //  min height

        private int nObjWidth;
        private int nObjHeight;
        /// <summary>
        /// Pixel offset of the center. The owning control adds its origin to get control
        /// coordinates.
        /// </summary>
        private int nObjX;   //  position
        private int nObjY;   //  position

        //  index
        private int nIndexX;   //  position index
        private int nIndexY;   //  position index
        private int nIndexW;   //  size index
        private int nIndexH;   //  size index
        private int nIndexMaxW;   //  max size index
        private int nIndexMinW;   //  min size index
        private int nIndexMaxH;   //  max size index
        private int nIndexMinH;   //  min size index
        private int nIndexMaxX;   //  position index
        private int nIndexMinX;   //  position index
        private int nIndexMaxY;   //  position index
        private int nIndexMinY;   //  position index

        // constructor
        public DisplayAdjustmentObject(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight,
                                       int tIndexX, int tIndexY, int tIndexW, int tIndexH,
                                       int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY,
                                       int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            //  obj init
            this.bObjSelected = false;

            //  invalid index init
            this.nIndexX = -10000;
            // The sentinel makes the first SetIndexCurSize and SetIndexCurPos see a change,
            // because both setters do nothing when the value is unchanged. If the given values lie
            // outside their ranges, the indices stay at the sentinel and the pixel size stays 0.
            this.nIndexY = -10000;
            this.nIndexW = -10000;
            this.nIndexH = -10000;

            //  set obj range
            SetObjSizeRange(tminObjWidth, tmaxObjWidth, tminObjHeight, tmaxObjHeight);

            //  set pos index range
            SetIndexPosRange(tIndexMinX, tIndexMaxX, tIndexMinY, tIndexMaxY);

            //  set size index range
            SetIndexSizeRange(tIndexMinW, tIndexMaxW, tIndexMinH, tIndexMaxH);

            //  set size index
            this.SetIndexCurSize(tIndexW, tIndexH);

            //  set pos index
            this.SetIndexCurPos(tIndexX, tIndexY);
        }

        /// <summary>
        /// Same steps as the constructor, with the ranges assigned inline. The pixel offset is not
        /// touched, and the pixel size changes only if the new size index is accepted.
        /// </summary>
        public void ResetDisplayAdjustmentObject(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight,
                                                 int tIndexX, int tIndexY, int tIndexW, int tIndexH,
                                                 int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY,
                                                 int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            //  obj init
            this.bObjSelected = false;

            //  invalid index init
            this.nIndexX = -10000;
            this.nIndexY = -10000;
            this.nIndexW = -10000;
            this.nIndexH = -10000;

            //  set obj range
            this.nMinObjWidth = tminObjWidth;
            this.nMaxObjWidth = tmaxObjWidth;
            this.nMinObjHeight = tminObjHeight;
            this.nMaxObjHeight = tmaxObjHeight;

            // Ranges are stored before the current indices because the setters below check against
            // them.
            this.nIndexMaxX = tIndexMaxX;
            this.nIndexMaxY = tIndexMaxY;
            this.nIndexMaxW = tIndexMaxW;
            this.nIndexMaxH = tIndexMaxH;
            this.nIndexMinX = tIndexMinX;
            this.nIndexMinY = tIndexMinY;
            this.nIndexMinW = tIndexMinW;
            this.nIndexMinH = tIndexMinH;

            //  set size index
            this.SetIndexCurSize(tIndexW, tIndexH);

            //  set pos index
            this.SetIndexCurPos(tIndexX, tIndexY);
        }

        //  set functions
        public void SetObjSelected(bool bSelected)
        {
            this.bObjSelected = bSelected;
        }
        public void SetCurPos(int tObjX, int tObjY)
        {
            this.nObjX = tObjX;
            this.nObjY = tObjY;
        }
        /// <summary>
        /// Returns true only if the index differs and both coordinates lie inside their inclusive
        /// ranges. An out-of-range pair is rejected as a whole, not clamped, and both indices stay
        /// unchanged.
        /// </summary>
        public bool SetIndexCurPos(int tIndexX, int tIndexY)
        {
            bool Ret = false;
            if ((this.nIndexX != tIndexX) || (this.nIndexY != tIndexY))
            {
                if ((tIndexX <= this.GetIndexMaxX()) && (tIndexX >= this.GetIndexMinX()) && (tIndexY <= this.GetIndexMaxY()) && (tIndexY >= this.GetIndexMinY()))
                {
                    this.nIndexX = tIndexX;
                    this.nIndexY = tIndexY;
                    Ret = true;
                }
            }
            return Ret;
        }
        /// <summary>
        /// Same change-and-range rule as SetIndexCurPos. On success the pixel size is recomputed
        /// from the new index.
        /// </summary>
        public bool SetIndexCurSize(int tIndexW, int tIndexH)
        {
            bool Ret = false;
            if ((this.nIndexW != tIndexW) || (this.nIndexH != tIndexH))
            {
                if ((tIndexW <= this.GetIndexMaxW()) && (tIndexW >= this.GetIndexMinW()) && (tIndexH <= this.GetIndexMaxH()) && (tIndexH >= this.GetIndexMinH()))
                {
                    this.nIndexW = tIndexW;
                    this.nIndexH = tIndexH;

                    //  StepSize
                    double nStepSizeW = (nIndexMaxW == nIndexMinW) ? 0.0 : (double)(nMaxObjWidth - nMinObjWidth) / (nIndexMaxW - nIndexMinW);
                    // A one-index range gives step 0, which avoids dividing by zero and keeps the
                    // size at the minimum. Widths 40..100 over indices 0..6 give step 10, so index
                    // 3 gives 40 + 30 = 70.
                    double nStepSizeH = (nIndexMaxH == nIndexMinH) ? 0.0 : (double)(nMaxObjHeight - nMinObjHeight) / (nIndexMaxH - nIndexMinH);

                    //  set obj size
                    int tSetObjW = this.nMinObjWidth + (int)(nStepSizeW * (this.nIndexW - this.nIndexMinW));
                    // The cast truncates: widths 40..100 over indices 0..7 give step 8.571, and
                    // index 3 gives 25.7, so 40 + 25 = 65.
                    int tSetObjH = this.nMinObjHeight + (int)(nStepSizeH * (this.nIndexH - this.nIndexMinH));

                    SetObjSize(tSetObjW, tSetObjH);

                    Ret = true;
                }
            }
            return Ret;
        }

        //  get functions       
        public bool GetObjSelected()
        {
            return this.bObjSelected;
        }

        public int GetminObjWidth()
        {
            return this.nMinObjWidth;
        }
        public int GetmaxObjWidth()
        {
            return this.nMaxObjWidth;
        }
        public int GetminObjHeight()
        {
            return this.nMinObjHeight;
        }
        public int GetmaxObjHeight()
        {
            return this.nMaxObjHeight;
        }
        public int GetObjX()
        {
            return this.nObjX;
        }
        public int GetObjY()
        {
            return this.nObjY;
        }
        public int GetObjWidth()
        {
            return this.nObjWidth;
        }
        public int GetObjHeight()
        {
            return this.nObjHeight;
        }

        public int GetIndexX()
        {
            return this.nIndexX;
        }
        public int GetIndexY()
        {
            return this.nIndexY;
        }
        public int GetIndexW()
        {
            return this.nIndexW;
        }
        public int GetIndexH()
        {
            return this.nIndexH;
        }
        public int GetIndexMaxW()
        {
            return this.nIndexMaxW;
        }
        public int GetIndexMinW()
        {
            return this.nIndexMinW;
        }
        public int GetIndexMaxH()
        {
            return this.nIndexMaxH;
        }
        public int GetIndexMinH()
        {
            return this.nIndexMinH;
        }
        public int GetIndexMaxX()
        {
            return this.nIndexMaxX;
        }
        public int GetIndexMinX()
        {
            return this.nIndexMinX;
        }
        public int GetIndexMaxY()
        {
            return this.nIndexMaxY;
        }
        public int GetIndexMinY()
        {
            return this.nIndexMinY;
        }

        // help fuction
        private void SetObjSizeRange(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight)
        {
            // Sets only the pixel size range. The current size is not recomputed until a size
            // index is set.
            this.nMinObjWidth = tminObjWidth;
            this.nMaxObjWidth = tmaxObjWidth;
            this.nMinObjHeight = tminObjHeight;
            this.nMaxObjHeight = tmaxObjHeight;
        }

        private void SetObjSize(int tObjSizeW, int tObjSizeH)
        {
            this.nObjWidth = tObjSizeW;
            this.nObjHeight = tObjSizeH;
        }

        private void SetIndexPosRange(int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY)
        {
            this.nIndexMinX = tIndexMinX;
            this.nIndexMaxX = tIndexMaxX;
            this.nIndexMaxY = tIndexMaxY;
            this.nIndexMinY = tIndexMinY;
        }
        private void SetIndexSizeRange(int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            this.nIndexMinW = tIndexMinW;
            this.nIndexMaxW = tIndexMaxW;
            this.nIndexMaxH = tIndexMaxH;
            this.nIndexMinH = tIndexMinH;
        }
    }
}
