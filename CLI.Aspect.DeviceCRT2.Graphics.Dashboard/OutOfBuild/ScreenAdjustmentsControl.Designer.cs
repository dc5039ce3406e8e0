using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    internal sealed class ScreenAdjustmentsControl : UserControl
    {
        /// <summary>

        /// Width of the control to display the movable object.

        /// </summary>

        private int scrDrawAreaWidth = 0;

        /// <summary>

        /// Height of the control to display the movable object.

        /// </summary>

        private int scrDrawAreaHeight = 0;

        /// <summary>

        /// Location of the origin according to (0, 0) of the screen.

        /// </summary>

        private int nOriginX, nOriginY;

        /// <summary>

        /// Store the different of mouse pressed position and the movable object centralized position.

        /// </summary>

        private int nDifPosAndClickX, nDifPosAndClickY;

        /// <summary>

        /// To storage the step size of X and Y with current object.

        /// </summary>

        double nStepSizeX, nStepSizeY;


        /// <summary>

        /// Store the Display Adjustment Data

        /// </summary>

        public DisplayAdjustmentObject disAdjustObj;

        /// <summary>

        /// store external's frm handler, used to control common window demension when notifing adjustments to DEM.

        /// </summary>

        public IScreenAdjustmentControl frmHandle;


        private System.ComponentModel.IContainer components = null;





        /// <summary>

        /// Construction function.

        /// </summary>

        /// <param name="drawAreaWidth"> the width of drawing area of the device.

        ///                              this value comes from PictureDisplayWidth of class CelDisplayInfo.</param>

        /// <param name="drawAreaHeight">The height of drawing area of the device.

        ///                              this value comes from PictureDisplayHeight of class CelDisplayInfo.</param>

        /// <param name="tObjWMin">The minimum width option of the device adjusting object. (Ratio of the Picture's width). </param>

        /// <param name="tObjWMax">The maximum object width of the device adjusting object. (Ratio of the Picture's width). </param>

        /// <param name="tObjHMin">The minimum object height of the device adjusting object. (Ratio of the Picture's height).</param>

        /// <param name="tObjHMax">the maximum object height of the device adjusting object. (Ratio of the Picture's height).</param>

        /// <param name="tCurX">The inital x value of the device adjusting object position.</param>

        /// <param name="tCurY">The inital y value of the device adjusting object position. </param>

        /// <param name="tCurW">The inital width value of the device adjusting object.</param>

        /// <param name="tCurH">The inital height value of the device adjusting object.</param>

        /// <param name="tMinX">The minimum x value that is adjustable (width).</param>

        /// <param name="tMaxX">The maximum x value that is adjustable (width).</param>

        /// <param name="tMinY">The minimum y value that is adjustable (height).</param>

        /// <param name="tMaxY">The maximum y value that is adjustable (height).</param>

        /// <param name="tMinW">The minimum wideth value that is adjustable.</param>

        /// <param name="tMaxW">The maximum wideth value that is adjustable.</param>

        /// <param name="tMinH">The minimum height value that is adjustable.</param>

        /// <param name="tMaxH">The maximum height value that is adjustable.</param>


        public ScreenAdjustmentsControl(IScreenAdjustmentControl tFrmHandle, int tDrawAreaWidth, int tDrawAreaHeight,

                                        int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax,

                                        int tCurX, int tCurY, int tCurW, int tCurH,

                                        int tMinX, int tMaxX, int tMinY, int tMaxY,

                                        int tMinW, int tMaxW, int tMinH, int tMaxH)
        {

            scrDrawAreaWidth = tDrawAreaWidth;

            scrDrawAreaHeight = tDrawAreaHeight;


            frmHandle = tFrmHandle;




            disAdjustObj = new DisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax,

                                                      tCurX, tCurY, tCurW, tCurH,

                                                      tMinX, tMaxX, tMinY, tMaxY,

                                                      tMinW, tMaxW, tMinH, tMaxH);

            CalculateStepSizeAndOrigin();

            UpdateObjectPosition();



            InitializeComponent();

            this.Size = new Size(scrDrawAreaWidth, scrDrawAreaHeight);


        }

        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        /// <param name="disposing">indicate the disposing is valid or not.</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }

        /// <summary>

        /// Update the external gui of screen adjustment once receive the different min/max value

        /// from EDID.

        /// </summary>

        /// <param name="tObjWMin">The minimum width option of the device adjusting object. (Ratio of the Picture's width). </param>

        /// <param name="tObjWMax">The maximum object width of the device adjusting object. (Ratio of the Picture's width). </param>

        /// <param name="tObjHMin">The minimum object height of the device adjusting object. (Ratio of the Picture's height).</param>

        /// <param name="tObjHMax">the maximum object height of the device adjusting object. (Ratio of the Picture's height).</param>

        /// <param name="tCurX">The inital x value of the device adjusting object position.</param>

        /// <param name="tCurY">The inital y value of the device adjusting object position. </param>

        /// <param name="tCurW">The inital width value of the device adjusting object.</param>

        /// <param name="tCurH">The inital height value of the device adjusting object.</param>

        /// <param name="tMinX">The minimum x value that is adjustable (width).</param>

        /// <param name="tMaxX">The maximum x value that is adjustable (width).</param>

        /// <param name="tMinY">The minimum y value that is adjustable (height).</param>

        /// <param name="tMaxY">The maximum y value that is adjustable (height).</param>

        /// <param name="tMinW">The minimum wideth value that is adjustable.</param>

        /// <param name="tMaxW">The maximum wideth value that is adjustable.</param>

        /// <param name="tMinH">The minimum height value that is adjustable.</param>

        /// <param name="tMaxH">The maximum height value that is adjustable.</param>
        public void UpdateScreenAdjustmentsControl(int tObjWMin, int tObjWMax, int tObjHMin, int tObjHMax,
                                                   int tCurX, int tCurY, int tCurW, int tCurH,
                                                   int tMinX, int tMaxX, int tMinY, int tMaxY,
                                                   int tMinW, int tMaxW, int tMinH, int tMaxH)
        {
            //object's properties update according to the new given input.

            disAdjustObj.ResetDisplayAdjustmentObject(tObjWMin, tObjWMax, tObjHMin, tObjHMax,

                                                      tCurX, tCurY, tCurW, tCurH,

                                                      tMinX, tMaxX, tMinY, tMaxY,

                                                      tMinW, tMaxW, tMinH, tMaxH);

            CalculateStepSizeAndOrigin();
        }

        /// <summary>

        /// Update the object's positon by the index value.

        /// </summary>
        public void UpdateObjectPosition()
        {
            //Calculate the object postion.

            double newPosX, newPosY;



            //convert to double first for the index might contains the adjustment position.

            newPosX = disAdjustObj.GetIndexX() * nStepSizeX;

            newPosY = disAdjustObj.GetIndexY() * nStepSizeY;



            //plus or minus 0.5 for the minimizing the accuracy lose when doing translation.

            if (disAdjustObj.GetIndexX() < 0)
            {
                newPosX -= 0.5;
            }
            else if (disAdjustObj.GetIndexX() > 0)
            {
                newPosX += 0.5;
            }

            if (disAdjustObj.GetIndexY() < 0)
            {
                newPosY -= 0.5;
            }
            else if (disAdjustObj.GetIndexY() > 0)
            {
                newPosY += 0.5;
            }

            //update the object's position.

            disAdjustObj.SetCurPos((int)newPosX, (int)newPosY);
        }

        /// <summary>

        /// This function will calculate the current adjustment option based on object's position and config the same object to new position to make dsiplay more friendly.

        /// </summary>

        /// <returns>Will return true is the new and old value are not equal.</returns>
        private bool TranslateObjectPosition()
        {
            //variable to storage the index value.

            double tIndexX, tIndexY;

            int tNewX, tNewY;


            //calculating the new index.

            tIndexX = disAdjustObj.GetObjX() / nStepSizeX;

            tIndexY = disAdjustObj.GetObjY() / nStepSizeY;



            //shift the new index by 0.5 to minimal the accuracy lost when doing the translation.

            if (tIndexX > 0)
            {
                tIndexX = tIndexX + 0.5;
            }
            else
            {
                tIndexX = tIndexX - 0.5;
            }

            if (tIndexY > 0)
            {
                tIndexY = tIndexY + 0.5;
            }
            else
            {
                tIndexY = tIndexY - 0.5;
            }

            tNewX = (int)tIndexX;

            tNewY = (int)tIndexY;


            //watch out for the index valid rate. set to the threshold value if needed.

            if (tNewX < disAdjustObj.GetIndexMinX())
            {
                tNewX = disAdjustObj.GetIndexMinX();
            }
            else if (tNewX > disAdjustObj.GetIndexMaxX())
            {

                tNewX = disAdjustObj.GetIndexMaxX();
            }



            if (tNewY < disAdjustObj.GetIndexMinY())
            {

                tNewY = disAdjustObj.GetIndexMinY();
            }
            else if (tNewY > disAdjustObj.GetIndexMaxY())
            {

                tNewY = disAdjustObj.GetIndexMaxY();
            }


            return disAdjustObj.SetIndexCurPos(tNewX, tNewY);



        }

        /// <summary>

        /// To obtain the maximum object's area, for displaying frindly and real time.
        /// </summary>
        private Rectangle GetDeviceObjMaxCoordinate()
        {
            Rectangle curObjMaxCoordinate = new Rectangle((disAdjustObj.GetObjX() - (disAdjustObj.GetmaxObjWidth() / 2)) + nOriginX, (disAdjustObj.GetObjY() - (disAdjustObj.GetmaxObjHeight() / 2)) + nOriginY,

                                                           disAdjustObj.GetmaxObjWidth(), disAdjustObj.GetmaxObjHeight());

            return curObjMaxCoordinate;


        }

        /// <summary>

        /// To obtain the adjustable object's area.

        /// </summary>
        private Rectangle GetDeviceObjCoordinate()
        {
            Rectangle curObjCoordinate = new Rectangle((disAdjustObj.GetObjX() - (disAdjustObj.GetObjWidth() / 2)) + nOriginX, (disAdjustObj.GetObjY() - (disAdjustObj.GetObjHeight() / 2)) + nOriginY,

                                                            disAdjustObj.GetObjWidth(), disAdjustObj.GetObjHeight());

            return curObjCoordinate;

        }

        /// <summary>

        /// use to call function to repaint and send data to DEM.

        /// </summary>
        private void NotifyScreenAdjustmentToFormHandle()
        {

            frmHandle.NotifyScreenAdjustmentToDem();
        }

        /// <summary>

        /// Calculate the Screen device step size and origin.

        /// </summary>
        private void CalculateStepSizeAndOrigin()
        {
            nStepSizeX = (double)(scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth()) / (double)((disAdjustObj.GetIndexMaxX() - disAdjustObj.GetIndexMinX()) + 1);
            nStepSizeY = (double)(scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight()) / (double)((disAdjustObj.GetIndexMaxY() - disAdjustObj.GetIndexMinY()) + 1);

            nOriginX = (int)(((double)(disAdjustObj.GetmaxObjWidth()) / (2.0d)) + (0.5 - disAdjustObj.GetIndexMinX()) * nStepSizeX);
            nOriginY = (int)(((double)(disAdjustObj.GetmaxObjHeight()) / (2.0d)) + (0.5 - disAdjustObj.GetIndexMinY()) * nStepSizeY);
        }


        /// <summary>

        /// Overrided the paint event function, to manually paint the screen's objective.

        /// </summary>

        /// <param name="e">event argument function diliver by system. DO NOT EDIT.</param>

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.Enabled == true)
            {
                //notify the native function to repaint when it's not busy
                frmHandle.NotifyScreenAdjustmentToUI(disAdjustObj.GetObjX() + nOriginX, disAdjustObj.GetObjY() + nOriginY);

                //used to filled the out motherboard
                SolidBrush soGenieColorBrush = new SolidBrush(Color.FromArgb(65, 74, 105));

                HatchBrush screenMonitor = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.Shingle, Color.FromArgb(225, 225, 225), Color.FromArgb(200, 200, 200));



                //filled the boarder of the object monitor maximum size.
                Rectangle curObjMaxCoordinate = GetDeviceObjMaxCoordinate();
                e.Graphics.DrawRectangle(Pens.White, curObjMaxCoordinate.X, curObjMaxCoordinate.Y,

                                                     curObjMaxCoordinate.Width, curObjMaxCoordinate.Height);



                //filled the boarder of the object monitor adjustabe size
                Rectangle curObjCoordinate = GetDeviceObjCoordinate();
                e.Graphics.DrawRectangle(Pens.Red, curObjCoordinate.X, curObjCoordinate.Y,
                                                    curObjCoordinate.Width, curObjCoordinate.Height);



                soGenieColorBrush.Dispose();


                screenMonitor.Dispose();

            }
        }

        /// <summary>

        /// Overrided the mouse up event function.

        /// </summary>

        /// <param name="e">event argument function diliver by system. DO NOT EDIT.</param>

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)

            {

                if (disAdjustObj.GetObjSelected() == true)
                {
                    frmHandle.NotifyPositionChangeDone();
                }
            }

            disAdjustObj.SetObjSelected(false);
        }

        /// <summary>

        /// Overrided the mouse down event function.

        /// </summary>

        /// <param name="e">event argument function diliver by system. DO NOT EDIT.</param>

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)

            {

                //calculate different value between mouse position and object center postion

                int tDiffX = e.X - nOriginX - disAdjustObj.GetObjX();

                int tDiffY = e.Y - nOriginY - disAdjustObj.GetObjY();

                if (tDiffX <= disAdjustObj.GetObjWidth() / 2 && tDiffX >= -(disAdjustObj.GetObjWidth() / 2) &&

                    tDiffY <= disAdjustObj.GetObjHeight() / 2 && tDiffY >= -(disAdjustObj.GetObjHeight() / 2))
                {
                    frmHandle.NotifyPositionChangeStart();

                    nDifPosAndClickX = tDiffX;

                    nDifPosAndClickY = tDiffY;

                    disAdjustObj.SetObjSelected(true);                   

                }

            }

        }

        /// <summary>

        /// Overrided the mouse moving event function.

        /// </summary>

        /// <param name="e">event argument function diliver by system. DO NOT EDIT.</param>

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int tDiffX = e.X - nOriginX - disAdjustObj.GetObjX();

            int tDiffY = e.Y - nOriginY - disAdjustObj.GetObjY();

            if (disAdjustObj.GetObjSelected() == true ||
                (tDiffX <= disAdjustObj.GetObjWidth() / 2 &&

                tDiffX >= -(disAdjustObj.GetObjWidth() / 2) &&

                tDiffY <= disAdjustObj.GetObjHeight() / 2 &&

                tDiffY >= -(disAdjustObj.GetObjHeight() / 2)))
            {
                this.Cursor = Cursors.NoMove2D;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
            if (disAdjustObj.GetObjSelected() == true)

            {

                int tNewPosX = disAdjustObj.GetObjX();

                int tNewPosY = disAdjustObj.GetObjY();


                if (e.X - nDifPosAndClickX < disAdjustObj.GetmaxObjWidth() / 2)
                {

                    tNewPosX = disAdjustObj.GetmaxObjWidth() / 2 - nOriginX;
                }
                else if (e.X - nDifPosAndClickX > scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth() / 2)
                {
                    tNewPosX = scrDrawAreaWidth - disAdjustObj.GetmaxObjWidth() / 2 - nOriginX;
                }
                else
                {
                    tNewPosX = e.X - nOriginX - nDifPosAndClickX;
                }

                if (e.Y - nDifPosAndClickY < disAdjustObj.GetmaxObjHeight() / 2)
                {
                    tNewPosY = disAdjustObj.GetmaxObjHeight() / 2 - nOriginY;
                }
                else if (e.Y - nDifPosAndClickY > scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight() / 2)
                {
                    tNewPosY = scrDrawAreaHeight - disAdjustObj.GetmaxObjHeight() / 2 - nOriginY;
                }
                else
                {
                    tNewPosY = e.Y - nOriginY - nDifPosAndClickY;
                }

                disAdjustObj.SetCurPos(tNewPosX, tNewPosY);



                if (TranslateObjectPosition())
                {
                    NotifyScreenAdjustmentToFormHandle();
                }

                this.Invalidate();


            }


        }

        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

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
    }
}
