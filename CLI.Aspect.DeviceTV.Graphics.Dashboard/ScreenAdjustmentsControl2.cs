/*
 * A user control that draws a maximum-size frame and a current-size rectangle, both centred on one
 * movable origin, and lets the user drag that centre with the left mouse button. Construction
 * builds a DisplayAdjustmentObject2 from the passed sizes and ranges, then
 * CalculateStepSizeAndOrigin derives pixels-per-index steps and places the origin from the current
 * index; UpdateScreenAdjustmentsControl2 repeats that pair. During a drag, OnMouseMove moves and
 * clamps the origin, TranslateObjectPosition turns it back into an index, and a change is reported
 * through frmHandle before a repaint. OnMouseDown and OnMouseUp bracket the drag with start and
 * done notifications, using the selected flag kept in the adjustment object. Fraction supplies the
 * double step values.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using VELVIVEX.Localization.Foundation.Private;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>
    /// Variant where the origin itself is the rectangle centre and follows the mouse. The index is
    /// derived from that centre rather than from a separate offset.
    /// </summary>
    public class ScreenAdjustmentsControl2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Drawing-area width in pixels; it sets the control's Size and bounds both the step size
        /// and the centre clamping.
        /// </summary>
        private readonly int scrDrawAreaWidth;

        private readonly int scrDrawAreaHeight;

        /// <summary>
        /// Pixel centre shared by both drawn rectangles, set from the index by
        /// CalculateStepSizeAndOrigin and from the cursor while dragging.
        /// </summary>
        private int nOriginX;

        private int nOriginY;

        /// <summary>
        /// Offset from the centre to the press point, stored by OnMouseDown when a drag starts.
        /// </summary>
        private int nDifPosAndClickX;

        private int nDifPosAndClickY;

        /// <summary>
        /// Holds the sizes, index ranges, current indexes and the selected flag that painting, hit
        /// testing and dragging all read.
        /// </summary>
        public DisplayAdjustmentObject2 disAdjustObj;

        /// <summary>
        /// Receives the start, change, done and paint-time notifications.
        /// </summary>
        public IScreenAdjustmentControl frmHandle;

        /// <summary>
        /// Pixels per index step; 0 marks an axis with no index range.
        /// </summary>
        private double nStepSizeX;

        private double nStepSizeY;

        private System.ComponentModel.Container components;

        /// <summary>
        /// No position index range is passed; DisplayAdjustmentObject2 supplies the index getters
        /// used below.
        /// </summary>
        public ScreenAdjustmentsControl2(IScreenAdjustmentControl tFrmHandle, int tDrawAreaWidth, int tDrawAreaHeight, int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax, int tCurX, int tCurY, int tCurW, int tCurH, int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            this.scrDrawAreaWidth = tDrawAreaWidth;
            this.scrDrawAreaHeight = tDrawAreaHeight;
            this.frmHandle = tFrmHandle;
            this.disAdjustObj = new DisplayAdjustmentObject2(tObjWMin, tObjWMax, tObjHMin, tObjHMax, tCurX, tCurY, tCurW, tCurH, tMinW, tMaxW, tMinH, tMaxH);
            // Runs after the area size is stored, because the step sizes and fallback centre are
            // computed from it.
            this.CalculateStepSizeAndOrigin();
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);
            // Sized from the stored dimensions, so the visible area matches the one used for steps
            // and clamping.
            this.Size = new Size(this.scrDrawAreaWidth, this.scrDrawAreaHeight);
        }

        public void UpdateScreenAdjustmentsControl2(int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax, int tCurX, int tCurY, int tCurW, int tCurH, int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            // Only recomputes state; nothing is invalidated here, so the new position appears on
            // the next paint.
            this.disAdjustObj.ResetDisplayAdjustmentObject2(tObjWMin, tObjWMax, tObjHMin, tObjHMax, tCurX, tCurY, tCurW, tCurH, tMinW, tMaxW, tMinH, tMaxH);
            this.CalculateStepSizeAndOrigin();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A disabled control draws nothing and sends no centre notification.
            if (this.Enabled)
            {
                // Unlike the first control, the centre is reported directly, because
                // nOriginX/nOriginY already are the centre.
                this.frmHandle.NotifyScreenAdjustmentToUI(this.nOriginX, this.nOriginY);
                SolidBrush brush = new SolidBrush(Color.FromArgb(0x41, 0x4a, 0x69));
                HatchBrush hatchBrush = new HatchBrush(HatchStyle.Shingle, Color.FromArgb(0xe1, 0xe1, 0xe1), Color.FromArgb(200, 200, 200));
                // The white outline is the maximum frame and the red one the current size, both
                // centred on the origin.
                Rectangle deviceObjMaxCoordinate = this.GetDeviceObjMaxCoordinate();
                e.Graphics.DrawRectangle(Pens.White, deviceObjMaxCoordinate.X, deviceObjMaxCoordinate.Y, deviceObjMaxCoordinate.Width, deviceObjMaxCoordinate.Height);
                deviceObjMaxCoordinate = this.GetDeviceObjCoordinate();
                e.Graphics.DrawRectangle(Pens.Red, deviceObjMaxCoordinate.X, deviceObjMaxCoordinate.Y, deviceObjMaxCoordinate.Width, deviceObjMaxCoordinate.Height);
                brush.Dispose();
                hatchBrush.Dispose();
            }
        }

        /// <summary>
        /// Converts a clamped centre to an index by truncation toward zero. A zero step keeps the
        /// current index, so SetIndexCurPos then reports no change and no division by zero happens.
        /// </summary>
        private bool TranslateObjectPosition(int iMouseX, int iMouseY)
        {
            int iX;
            int iY;
            if (0.0 != this.nStepSizeX)
            {
                // Inverse of the origin formula: with maximum width 200 and step 2.5, centre 150
                // gives (150 - 100) / 2.5 = index 20.
                iX = (int)((iMouseX - (this.disAdjustObj.GetmaxObjWidth() / 2)) / this.nStepSizeX);
            }
            else
            {
                iX = this.disAdjustObj.GetIndexX();
            }
            if (0.0 != this.nStepSizeY)
            {
                iY = (int)((iMouseY - (this.disAdjustObj.GetmaxObjHeight() / 2)) / this.nStepSizeY);
            }
            else
            {
                iY = this.disAdjustObj.GetIndexY();
            }
            return this.disAdjustObj.SetIndexCurPos(iX, iY);
        }

        private Rectangle GetDeviceObjMaxCoordinate()
        {
            // Maximum width 200, height 100 and centre (150, 80) give a frame at (50, 30) sized
            // 200 by 100.
            Rectangle rectangle = new Rectangle(this.nOriginX - (this.disAdjustObj.GetmaxObjWidth() / 2), this.nOriginY - (this.disAdjustObj.GetmaxObjHeight() / 2), this.disAdjustObj.GetmaxObjWidth(), this.disAdjustObj.GetmaxObjHeight());
            return rectangle;
        }

        private Rectangle GetDeviceObjCoordinate()
        {
            // Same centring as the maximum frame, using the current width and height, so the red
            // rectangle stays centred inside the white one.
            Rectangle rectangle = new Rectangle(this.nOriginX - (this.disAdjustObj.GetObjWidth() / 2), this.nOriginY - (this.disAdjustObj.GetObjHeight() / 2), this.disAdjustObj.GetObjWidth(), this.disAdjustObj.GetObjHeight());
            return rectangle;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Done is reported only for a left release that ends a drag; the selected flag is
            // cleared on any release.
            if ((e.Button == MouseButtons.Left) && this.disAdjustObj.GetObjSelected())
            {
                this.frmHandle.NotifyPositionChangeDone();
            }
            this.disAdjustObj.SetObjSelected(false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Halves use integer division, so a width of 41 accepts offsets from -20 to 20.
                int tDiffX = e.X - this.nOriginX;
                int tDiffY = e.Y - this.nOriginY;
                // Hit test is relative to the centre; both edges count as inside.
                if (((tDiffX <= (this.disAdjustObj.GetObjWidth() / 2)) && (tDiffX >= -(this.disAdjustObj.GetObjWidth() / 2))) && ((tDiffY <= (this.disAdjustObj.GetObjHeight() / 2)) && (tDiffY >= -(this.disAdjustObj.GetObjHeight() / 2))))
                {
                    // The start notification is sent before the selected flag is set, and
                    // OnMouseMove drags only once the flag is set.
                    this.frmHandle.NotifyPositionChangeStart();
                    this.nDifPosAndClickX = tDiffX;
                    this.nDifPosAndClickY = tDiffY;
                    this.disAdjustObj.SetObjSelected(true);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int tDiffX = e.X - this.nOriginX;
            int tDiffY = e.Y - this.nOriginY;
            // The move cursor shows over the rectangle or for the whole drag, even when the
            // pointer leaves it.
            if (this.disAdjustObj.GetObjSelected() || (((tDiffX <= (this.disAdjustObj.GetObjWidth() / 2)) && (tDiffX >= -(this.disAdjustObj.GetObjWidth() / 2))) && ((tDiffY <= (this.disAdjustObj.GetObjHeight() / 2)) && (tDiffY >= -(this.disAdjustObj.GetObjHeight() / 2)))))
            {
                this.Cursor = Cursors.NoMove2D;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
            if (this.disAdjustObj.GetObjSelected())
            {
                // The centre snaps to the cursor, then is clamped so the maximum-size frame stays
                // inside the area.
                this.nOriginX = e.X;
                this.nOriginY = e.Y;
                // The lower bound is tested after the upper one, so it wins when the area is
                // narrower than the maximum frame.
                if (e.X > (this.scrDrawAreaWidth - (this.disAdjustObj.GetmaxObjWidth() / 2)))
                {
                    this.nOriginX = this.scrDrawAreaWidth - (this.disAdjustObj.GetmaxObjWidth() / 2);
                }
                if (e.X < (this.disAdjustObj.GetmaxObjWidth() / 2))
                {
                    this.nOriginX = this.disAdjustObj.GetmaxObjWidth() / 2;
                }
                // For Y the order is reversed, so the upper bound wins when the area is shorter
                // than the maximum frame.
                if (e.Y < (this.disAdjustObj.GetmaxObjHeight() / 2))
                {
                    this.nOriginY = this.disAdjustObj.GetmaxObjHeight() / 2;
                }
                if (e.Y > (this.scrDrawAreaHeight - (this.disAdjustObj.GetmaxObjHeight() / 2)))
                {
                    this.nOriginY = this.scrDrawAreaHeight - (this.disAdjustObj.GetmaxObjHeight() / 2);
                }
                // Only a changed index is reported onward, while the repaint below happens on
                // every drag move.
                if (this.TranslateObjectPosition(this.nOriginX, this.nOriginY))
                {
                    this.NotifyScreenAdjustmentToFormHandle();
                }
                this.Invalidate();
            }
        }

        private void NotifyScreenAdjustmentToFormHandle()
        {
            this.frmHandle.NotifyScreenAdjustmentToDem();
        }

        /// <summary>
        /// Step sizes stay 0 when their denominator is 0. This zero is the flag
        /// TranslateObjectPosition checks, and the origin then falls back to the centre of the
        /// area.
        /// </summary>
        private void CalculateStepSizeAndOrigin()
        {
            this.nStepSizeX = 0.0;
            this.nStepSizeY = 0.0;
            // The index span sets how many steps the free space is split into; a span of 0 leaves
            // that axis at step 0.
            int denX = this.disAdjustObj.GetIndexMaxW() - this.disAdjustObj.GetIndexW();
            if (denX != 0)
            {
                // Fraction keeps the integer operands and divides as double on conversion, so the
                // step keeps its fractional part.
                Fraction fraction = new Fraction(this.scrDrawAreaWidth - this.disAdjustObj.GetmaxObjWidth(), denX);
                this.nStepSizeX = fraction;
            }
            int denY = this.disAdjustObj.GetIndexMaxH() - this.disAdjustObj.GetIndexH();
            if (denY != 0)
            {
                Fraction fraction2 = new Fraction(this.scrDrawAreaHeight - this.disAdjustObj.GetmaxObjHeight(), denY);
                this.nStepSizeY = fraction2;
            }
            if (denX != 0)
            {
                // The centre starts half a maximum frame in from the edge and moves one step per
                // index, so index 20 at step 2.5 gives 100 + 50 = 150.
                this.nOriginX = (int)((this.disAdjustObj.GetmaxObjWidth() / 2.0) + (this.disAdjustObj.GetIndexX() * this.nStepSizeX));
            }
            else
            {
                // With no index range the rectangle sits at the middle of the area, for example
                // 200 for width 400.
                this.nOriginX = this.scrDrawAreaWidth / 2;
            }
            if (denY != 0)
            {
                this.nOriginY = (int)((this.disAdjustObj.GetmaxObjHeight() / 2.0) + (this.disAdjustObj.GetIndexY() * this.nStepSizeY));
            }
            else
            {
                this.nOriginY = this.scrDrawAreaHeight / 2;
            }
        }

        /// <summary>
        /// Layout setup: scales by DPI from a 96-dpi base and fills the area with the dark control
        /// colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlDark;
            this.Name = "ScreenAdjustmentsControl";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Integer ratio that converts implicitly to double. The denominator must be non-zero, which
    /// the callers above ensure.
    /// </summary>
    internal class Fraction
    {
        /// <summary>
        /// Stored as given, with no sign or reduction applied.
        /// </summary>
        private int num;                
        private int den;

        public Fraction(int num, int den)
        {
            this.num = num;
            this.den = den;
        }

        public static implicit operator double(Fraction f)
        {
            // Casting the denominator to double makes the division fractional, so 200 / 80 yields
            // 2.5 rather than 2.
            return (f.num / (double)f.den);
        }
    }
}
