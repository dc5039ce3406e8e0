/*
 * Holds the state of one adjustable screen object: its pixel size limits, its current pixel
 * position and size, and integer index values for position and size, each kept to an inclusive
 * range. Index values change only through SetIndexCurPos and SetIndexCurSize. These accept a new
 * pair only when it differs from the stored one and both values lie in range, and the size setter
 * then maps the size index linearly onto the pixel size range. Pixel position is stored separately
 * through SetCurPos with no checks, and ScreenAdjustmentsControl converts between it and the
 * position index.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    public class DisplayAdjustmentObject
    {

        /// <summary>
        /// Set by ScreenAdjustmentsControl when a left press lands inside the object and cleared on
        /// every mouse-up; while true, mouse moves drag the object.
        /// </summary>
        bool bObjSelected;

        /// <summary>
        /// Pixel size limits that the size index range maps onto; the maximum also sizes the white
        /// boundary box the control draws.
        /// </summary>
        int nMaxObjWidth;
        int nMaxObjHeight;
        int nMinObjWidth;
        int nMinObjHeight;

        /// <summary>
        /// Current pixel size, written only through SetObjSize after a size index is accepted;
        /// stays 0 until then.
        /// </summary>
        int nObjWidth;
        int nObjHeight;

        /// <summary>
        /// Pixel position relative to the control's origin, stored by SetCurPos without any range
        /// check.
        /// </summary>
        int nObjX;
        int nObjY;

        int nIndexX;    //nIndexX denotes current index of X in user data definition
        int nIndexY;    //nIndexY denotes current index of Y in user data definition
        /// <summary>
        /// Current size indices, checked against nIndexMinW..nIndexMaxW and nIndexMinH..nIndexMaxH.
        /// </summary>
        int nIndexW;
        int nIndexH;

        /// <summary>
        /// Inclusive limits for the size indices.
        /// </summary>
        int nIndexMaxW;
        int nIndexMinW;
        int nIndexMaxH;
        int nIndexMinH;

        /// <summary>
        /// Inclusive limits for the position indices.
        /// </summary>
        int nIndexMaxX;
        int nIndexMinX;
        int nIndexMaxY;
        int nIndexMinY;

        /// <summary>
        /// Ranges are stored before the current size and position are applied, because
        /// SetIndexCurSize and SetIndexCurPos validate against them and the size mapping reads
        /// them.
        /// </summary>
        public DisplayAdjustmentObject(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight,
                                        int tIndexX, int tIndexY, int tIndexW, int tIndexH,
                                        int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY,
                                        int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            bObjSelected = false;

            // -10000 marks an unset index so the following setters see a change and apply the
            // given values; an out-of-range value is rejected and the index keeps -10000.
            nIndexX = -10000;
            nIndexY = -10000;
            nIndexW = -10000;         
            nIndexH = -10000;

            SetObjSizeRange(tminObjWidth, tmaxObjWidth, tminObjHeight, tmaxObjHeight);

            SetIndexPosRange(tIndexMinX, tIndexMaxX, tIndexMinY, tIndexMaxY);

            SetIndexSizeRange(tIndexMinW, tIndexMaxW, tIndexMinH, tIndexMaxH);

            SetIndexCurSize(tIndexW, tIndexH);

            SetIndexCurPos(tIndexX, tIndexY);
        }

        /// <summary>
        /// Same steps as the constructor with the ranges assigned inline; the pixel position is
        /// left as is, and a rejected size index keeps the previous pixel size.
        /// </summary>
        public void ResetDisplayAdjustmentObject(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight,
                                        int tIndexX, int tIndexY, int tIndexW, int tIndexH,
                                        int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY,
                                        int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            bObjSelected = false;

            nIndexX = -10000;
            nIndexY = -10000;
            nIndexW = -10000;
            nIndexH = -10000;

            nMinObjWidth = tminObjWidth;
            nMaxObjWidth = tmaxObjWidth;
            nMinObjHeight = tminObjHeight;
            nMaxObjHeight = tmaxObjHeight;

            nIndexMaxX = tIndexMaxX;
            nIndexMaxY = tIndexMaxY;
            nIndexMaxW = tIndexMaxW;
            nIndexMaxH = tIndexMaxH;

            nIndexMinX = tIndexMinX;
            nIndexMinY = tIndexMinY;
            nIndexMinW = tIndexMinW;
            nIndexMinH = tIndexMinH;

            SetIndexCurSize(tIndexW, tIndexH);

            SetIndexCurPos(tIndexX, tIndexY);
        }

        public void SetObjSelected(bool bSelected)
        {
            bObjSelected = bSelected;
        }

        public void SetCurPos(int tObjX, int tObjY)
        {
            nObjX = tObjX;
            nObjY = tObjY;
        }

        /// <summary>
        /// Returns true only when the pair differs from the stored one and both values lie within
        /// their inclusive ranges; otherwise nothing changes, so an out-of-range Y also blocks a
        /// valid X.
        /// </summary>
        public bool SetIndexCurPos(int tIndexX, int tIndexY)
        {
            bool bIsSet = false;

            if (nIndexX != tIndexX
                || nIndexY != tIndexY)
            {
                if (tIndexX <= GetIndexMaxX()
                    && tIndexX >= GetIndexMinX()
                    && tIndexY <= GetIndexMaxY()
                    && tIndexY >= GetIndexMinY())
                {
                    nIndexX = tIndexX;
                    nIndexY = tIndexY;
                    bIsSet = true;
                }
            }
            return bIsSet;
        }

        /// <summary>
        /// Same acceptance rule as SetIndexCurPos; on success it also recomputes the pixel size.
        /// </summary>
        public bool SetIndexCurSize(int tIndexW, int tIndexH)
        {
            bool bIsSet = false;

            if (nIndexW != tIndexW 
                || nIndexH != tIndexH)
            {
                if (tIndexW <= GetIndexMaxW()
                    && tIndexW >= GetIndexMinW()
                    && tIndexH <= GetIndexMaxH()
                    && tIndexH >= GetIndexMinH())
                {
                    nIndexW = tIndexW;
                    nIndexH = tIndexH;
                    // Linear map from size index to pixels. Example: width 100..200 over index
                    // 0..10 gives 10 pixels per step; index 4 gives width 140. If min and max
                    // index are equal, the step is zero and the minimum size is used.
                    double nStepW = (nIndexMaxW == nIndexMinW) ? 0.0 : (double)(nMaxObjWidth - nMinObjWidth) / (double)(nIndexMaxW - nIndexMinW);
                    double nStepH = (nIndexMaxH == nIndexMinH) ? 0.0 : (double)(nMaxObjHeight - nMinObjHeight) / (double)(nIndexMaxH - nIndexMinH);
                    // The cast truncates toward zero: width 100..200 over index 0..3 gives step
                    // 33.33, so index 2 gives 100 + 66 = 166.
                    int nObjWTmp = nMinObjWidth + (int)(nStepW * (nIndexW- nIndexMinW));
                    int nObjHTmp = nMinObjHeight + (int)(nStepH * (nIndexH - nIndexMinH));
                    SetObjSize(nObjWTmp, nObjHTmp);
                    bIsSet = true;
                }
            }
            return bIsSet;
        }

        public bool GetObjSelected()
        {
            return bObjSelected;
        }

        public int GetminObjWidth()
        {
            return nMinObjWidth;
        }

        public int GetmaxObjWidth()
        {
            return nMaxObjWidth;
        }

        public int GetminObjHeight()
        {
            return nMinObjHeight;
        }

        public int GetmaxObjHeight()
        {
            return nMaxObjHeight;
        }

        public int GetObjX()
        {
            return nObjX;
        }

        public int GetObjY()
        {
            return nObjY;
        }

        public int GetObjWidth()
        {
            return nObjWidth;
        }

        public int GetObjHeight()
        {
            return nObjHeight;
        }

        /// <summary>
        /// Returns -10000 until a position index has been accepted.
        /// </summary>
        public int GetIndexX()
        {
            return nIndexX;
        }

        public int GetIndexY()
        {
            return nIndexY;
        }
        public int GetIndexW()
        {
            return nIndexW;
        }

        public int GetIndexH()
        {
            return nIndexH;
        }
        public int GetIndexMaxW()
        {
            return nIndexMaxW;
        }

        public int GetIndexMinW()
        {
            return nIndexMinW;
        }

        public int GetIndexMaxH()
        {
            return nIndexMaxH;
        }
        public int GetIndexMinH()
        {
            return nIndexMinH;
        }

        public int GetIndexMaxX()
        {
            return nIndexMaxX;
        }

        public int GetIndexMinX()
        {
            return nIndexMinX;
        }

        public int GetIndexMaxY()
        {
            return nIndexMaxY;
        }

        public int GetIndexMinY()
        {
            return nIndexMinY;
        }

         
        /// <summary>
        /// Only called from the constructor; ResetDisplayAdjustmentObject assigns the same fields
        /// inline.
        /// </summary>
        private void SetObjSizeRange(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight)
        {
            nMinObjWidth = tminObjWidth;
            nMaxObjWidth = tmaxObjWidth;
            nMinObjHeight = tminObjHeight;
            nMaxObjHeight = tmaxObjHeight;
        }

        /// <summary>
        /// Only called from SetIndexCurSize after a size index is accepted.
        /// </summary>
        private void SetObjSize(int tObjSizeW, int tObjSizeH)
        {
            nObjWidth = tObjSizeW;
            nObjHeight = tObjSizeH;
        }

        private void SetIndexPosRange(int tIndexMinX, int tIndexMaxX, int tIndexMinY, int tIndexMaxY)
        {
            nIndexMinX = tIndexMinX;
            nIndexMaxX = tIndexMaxX;

            nIndexMaxY = tIndexMaxY;
            nIndexMinY = tIndexMinY;
        }

        private void SetIndexSizeRange(int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            nIndexMinW = tIndexMinW;
            nIndexMaxW = tIndexMaxW;

            nIndexMaxH = tIndexMaxH;
            nIndexMinH = tIndexMinH;
        }

    }
}
