/*
 * Draws a draggable rectangle inside a fixed-size Windows Forms area and translates between its
 * pixel position and the integer position index held in a DisplayAdjustmentObject. The index range
 * is split into equal steps over the space left after subtracting the maximum object size, and an
 * origin offset places index positions in that space. CalculateStepSizeAndOrigin must run after
 * any range change before positions are converted. A left press inside the object starts a drag,
 * and each move clamps the object to the area, converts its pixel position back to an index and
 * notifies the owner when the index changes; releasing ends the drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.Drawing.Drawing2D;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// This is User Control for Screen Adjustment
    ///  
    /// </summary>
    internal sealed class ScreenAdjustmentsControl : UserControl
    {
        /// <summary>
        /// Drawing area size in pixels; also becomes the control's Size and bounds the drag.
        /// </summary>
        private int scrDrawAreaWidth = 0;
        private int scrDrawAreaHeight = 0;
        /// <summary>
        /// Pixel offset added to the object's stored position to get control coordinates, set in
        /// CalculateStepSizeAndOrigin.
        /// </summary>
        private int nOriginX = 0;
        private int nOriginY = 0;
        /// <summary>
        /// Offset from the object's center to the press point, kept during a drag so the object
        /// does not jump to center under the pointer.
        /// </summary>
        private int nDifPosAndClickX = 0;
        private int nDifPosAndClickY = 0;
        /// <summary>
        /// Pixels per position index step; zero until CalculateStepSizeAndOrigin runs.
        /// </summary>
        private double nStepSizeX = 0;
        private double nStepSizeY = 0;
        public DisplayAdjustmentObject disAdjustObj;
        /// <summary>
        /// Owner that receives drag start, index change, drag end and painted-position
        /// notifications.
        /// </summary>
        public IScreenAdjustmentControl frmHandle;
        
        private Container components = null;

        /// <summary>
        /// The object is built and step size and origin computed before UpdateObjectPosition, since
        /// the pixel position is derived from both.
        /// </summary>
        public ScreenAdjustmentsControl(IScreenAdjustmentControl tFrmHandle, int tDrawAreaWidth, int tDrawAreaHeight,
                                        int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax,
                                        int tCurX, int tCurY, int tCurW, int tCurH,
                                        int tMinX, int tMaxX, int tMinY, int tMaxY,
                                        int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            scrDrawAreaWidth = tDrawAreaWidth;
            scrDrawAreaHeight = tDrawAreaHeight;
            frmHandle = tFrmHandle;

            //Initializing Display Adjustment Object
            disAdjustObj = new DisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax,
                                                        tCurX, tCurY, tCurW, tCurH, 
                                                        tMinX, tMaxX, tMinY, tMaxY,
                                                        tMinW, tMaxW, tMinH, tMaxH);
            CalculateStepSizeAndOrigin();

            UpdateObjectPosition();

            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // Assigned last, after resources are applied, so the given draw area size is the final
            // size.
            this.Size= new Size(scrDrawAreaWidth , scrDrawAreaHeight);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Resets ranges and indices and recomputes step size and origin; the stored pixel position
        /// is left as is, and UpdateObjectPosition derives it from the new index.
        /// </summary>
        public void UpdateScreenAdjustmentsControl( int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax,
                                                    int tCurX, int tCurY, int tCurW, int tCurH,
                                                    int tMinX, int tMaxX, int tMinY, int tMaxY,
                                                    int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            disAdjustObj.ResetDisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax, 
                                                      tCurX, tCurY, tCurW, tCurH, 
                                                      tMinX, tMaxX, tMinY, tMaxY, 
                                                      tMinW, tMaxW, tMinH, tMaxH);
            CalculateStepSizeAndOrigin();
        }

        /// <summary>
        /// Converts the current index into a pixel offset, rounding half away from zero. Example:
        /// index 3 with step 10.4 gives 3 * 10.4 + 0.5 = 31.7, cast to 31.
        /// </summary>
        public void UpdateObjectPosition()
        {
            double dTmpX = disAdjustObj.GetIndexX() * nStepSizeX;
            double dTmpY = disAdjustObj.GetIndexY() * nStepSizeY;

            // The offset is signed so negative indices also round away from zero: -3 * 10.4 - 0.5
            // = -31.7, cast to -31; index 0 stays exactly 0.
            if (disAdjustObj.GetIndexX() < 0)
            {
                dTmpX -= 0.5d;
            }
            else if (disAdjustObj.GetIndexX() > 0)
            {
                dTmpX += 0.5d;
            }

            if (disAdjustObj.GetIndexY() < 0)
            {
                dTmpY -= 0.5d;
            }
            else if (disAdjustObj.GetIndexY() > 0)
            {
                dTmpY += 0.5d;
            }

            disAdjustObj.SetCurPos((int)dTmpX, (int)dTmpY);
        }

        /// <summary>
        /// Inverse of UpdateObjectPosition: divides the pixel position by the step, rounds half
        /// away from zero, clamps to the index range and stores it. Example: pixel 52 with step
        /// 10.4 gives 5.0 + 0.5 = 5.5, cast to 5; pixel 0 becomes -0.5, which still casts to 0.
        /// </summary>
        private bool TranslateObjectPosition()
        {
            double dTmpX = disAdjustObj.GetObjX() / nStepSizeX;
            double dTmpY = disAdjustObj.GetObjY() / nStepSizeY;
            if (dTmpX > 0)
            {
                dTmpX += 0.5d;
            }
            else
            {
                dTmpX -= 0.5d;
            }
            if (dTmpY > 0)
            {
                dTmpY += 0.5d;
            }
            else
            {
                dTmpY -= 0.5d;
            }

            int nX = (int)dTmpX;
            int nY = (int)dTmpY;

            // After clamping both axes, a false result from SetIndexCurPos means the index did not
            // change.
            if (nX < disAdjustObj.GetIndexMinX())
            {
                nX = disAdjustObj.GetIndexMinX();
            }
            else if (nX > disAdjustObj.GetIndexMaxX())
            {
                nX = disAdjustObj.GetIndexMaxX();
            }

            if (nY < disAdjustObj.GetIndexMinY())
            {
                nY = disAdjustObj.GetIndexMinY();
            }
            else if (nY > disAdjustObj.GetIndexMaxY())
            {
                nY = disAdjustObj.GetIndexMaxY();
            }

            return disAdjustObj.SetIndexCurPos(nX, nY);
        }

        /// <summary>
        /// Maximum-size rectangle centered on the current position, in control coordinates; drawn
        /// as the white boundary.
        /// </summary>
        private Rectangle GetDeviceObjMaxCoordinate()
        {
            Rectangle rtTmp = new Rectangle(disAdjustObj.GetObjX() - disAdjustObj.GetmaxObjWidth() / 2 + nOriginX, 
                                     disAdjustObj.GetObjY() - disAdjustObj.GetmaxObjHeight() / 2 + nOriginY, 
                                     disAdjustObj.GetmaxObjWidth(), 
                                     disAdjustObj.GetmaxObjHeight());
            return rtTmp;
        }

        /// <summary>
        /// Current-size rectangle on the same center; integer halving puts the extra pixel of an
        /// odd size on the right or bottom.
        /// </summary>
        private Rectangle GetDeviceObjCoordinate()
        {
            Rectangle rtTmp = new Rectangle(disAdjustObj.GetObjX() - disAdjustObj.GetObjWidth()  / 2 + nOriginX,
                                     disAdjustObj.GetObjY() - disAdjustObj.GetObjHeight() / 2 + nOriginY,
                                     disAdjustObj.GetObjWidth(),
                                     disAdjustObj.GetObjHeight());
            return rtTmp;
        }


        private void NotifyScreenAdjustmentToFormHandle()
        {
            frmHandle.NotifyScreenAdjustmentToDem();         
        }

        /// <summary>
        /// Step is the free space divided by the count of index values. Example: width 640, maximum
        /// object width 320, index -10..10 gives 21 values and step 320 / 21 ≈ 15.24. The origin
        /// puts index 0 at maxW / 2 + (0.5 - minIndex) * step = 160 + 10.5 * 15.24, about 320, the
        /// area's center.
        /// </summary>
        private void CalculateStepSizeAndOrigin()
        {
            nStepSizeX = (double)(scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth()) / (double)(disAdjustObj.GetIndexMaxX() - disAdjustObj.GetIndexMinX() + 1);
            nStepSizeY = (double)(scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight()) / (double)(disAdjustObj.GetIndexMaxY() - disAdjustObj.GetIndexMinY() + 1);

            nOriginX = (int)(disAdjustObj.GetmaxObjWidth() / 2d + (0.5 - (double)(disAdjustObj.GetIndexMinX() )) * nStepSizeX);
            nOriginY = (int)(disAdjustObj.GetmaxObjHeight() / 2d + (0.5 - (double)(disAdjustObj.GetIndexMinY() )) * nStepSizeY);
        }

        /// <summary>
        /// Each paint reports the object's center in control coordinates to the owner before
        /// drawing; nothing is reported or drawn while the control is disabled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Enabled)
            {
                frmHandle.NotifyScreenAdjustmentToUI(disAdjustObj.GetObjX() + nOriginX, disAdjustObj.GetObjY() + nOriginY);

                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(65, 74, 105));

                HatchBrush hatchBrushUpLeft = new HatchBrush(HatchStyle.Shingle, Color.FromArgb(225, 225, 225), Color.FromArgb(200, 200, 200));

                Rectangle rtTmp = GetDeviceObjMaxCoordinate();

                //draw display adjustment boundaries
                e.Graphics.DrawRectangle(Pens.White, rtTmp.X, rtTmp.Y, rtTmp.Width, rtTmp.Height);

                rtTmp = GetDeviceObjCoordinate();

                //draw display adjustment object boundaries
                e.Graphics.DrawRectangle(Pens.Red, rtTmp.X, rtTmp.Y, rtTmp.Width, rtTmp.Height);
                

                solidBrush.Dispose();
                hatchBrushUpLeft.Dispose();
            }
        }

        /// <summary>
        /// Only a left release that ends a drag reports completion, but selection is cleared for
        /// any button.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left
                && disAdjustObj.GetObjSelected() == true)
            {
                frmHandle.NotifyPositionChangeDone();
            }
            disAdjustObj.SetObjSelected(false);
        }

        /// <summary>
        /// A left press is a hit when the point lies within half the object's width and height of
        /// its center, edges included; a hit notifies the owner and records the offset from center
        /// for dragging.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                int nTmpX = e.X - nOriginX - disAdjustObj.GetObjX();
                int nTmpY = e.Y - nOriginY - disAdjustObj.GetObjY();
                if ((nTmpX <= disAdjustObj.GetObjWidth() / 2)
                    && (nTmpX >= -disAdjustObj.GetObjWidth() / 2)
                    && (nTmpY <= disAdjustObj.GetObjHeight() / 2)
                    && (nTmpY >= -disAdjustObj.GetObjHeight() / 2))
                {
                    frmHandle.NotifyPositionChangeStart();
                    nDifPosAndClickX = nTmpX;
                    nDifPosAndClickY = nTmpY;
                    disAdjustObj.SetObjSelected(true);
                }
            }
        }

        /// <summary>
        /// The move cursor shows while dragging or while hovering over the object, using the same
        /// hit test as OnMouseDown.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int nTmpX = e.X - nOriginX - disAdjustObj.GetObjX();
            int nTmpY = e.Y - nOriginY - disAdjustObj.GetObjY();
            if (disAdjustObj.GetObjSelected()
                || ((nTmpX <= disAdjustObj.GetObjWidth()/2) 
                    && (nTmpX >= -disAdjustObj.GetObjWidth()/2) 
                    && (nTmpY <= disAdjustObj.GetObjHeight()/2)
                    && (nTmpY >= -disAdjustObj.GetObjHeight()/2)))
            {
                Cursor = Cursors.NoMove2D;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            // The center is clamped so the maximum-size box stays inside the area, then made
            // origin-relative. Example: width 640, maximum width 320, pointer minus offset at 100
            // is clamped to 160 and stored as 160 - 320 = -160.
            if (disAdjustObj.GetObjSelected())
            {
                int nTmpObjX = disAdjustObj.GetObjX();
                int nTmpObjY = disAdjustObj.GetObjY();
                if (e.X - nDifPosAndClickX < disAdjustObj.GetmaxObjWidth()/2)
                { 
                    nTmpObjX = disAdjustObj.GetmaxObjWidth() / 2 - nOriginX;
                }
                else if (e.X - nDifPosAndClickX > scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth() / 2)
                {
                    nTmpObjX = scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth() / 2 - nOriginX; 
                }
                else
                {
                    nTmpObjX = e.X - nOriginX - nDifPosAndClickX;
                }

                if (e.Y - nDifPosAndClickY < disAdjustObj.GetmaxObjHeight() / 2)
                {
                    nTmpObjY = disAdjustObj.GetmaxObjHeight() / 2 - nOriginY;
                }
                else if (e.Y - nDifPosAndClickY > scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight() / 2)
                {
                    nTmpObjY = scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight() / 2 - nOriginY;
                }
                else
                {
                    nTmpObjY = e.Y - nOriginY - nDifPosAndClickY;
                }

                disAdjustObj.SetCurPos(nTmpObjX, nTmpObjY);

                // The owner is told only when the rounded index changes, but the control repaints
                // on every move so the object follows the pointer between index steps.
                if (TranslateObjectPosition())
                {
                    NotifyScreenAdjustmentToFormHandle();
                }

                Invalidate();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Scales the control by DPI from a 96 DPI design and sets its background color.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScreenAdjustmentsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Name = "ScreenAdjustmentsControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
