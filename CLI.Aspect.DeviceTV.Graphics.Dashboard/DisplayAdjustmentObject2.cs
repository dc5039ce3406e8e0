/*
 * Maps a pair of integer size indices onto a pixel width and height by linear interpolation
 * between configured minimum and maximum object sizes, and also keeps a position index pair and a
 * selection flag. The index setters accept only changed, in-range values and report whether they
 * applied them. Callers read the stored and derived values through the getters.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    public class DisplayAdjustmentObject2
    {
        private bool bObjSelected;
        private int nMaxObjWidth;           // Max Obj width
        private int nMaxObjHeight;          // Max Obj height
        private int nMinObjWidth;           // Min Obj width
        private int nMinObjHeight;          // Min Obj height
        private int nObjWidth;              // Obj width
        private int nObjHeight;             // Obj height
        private int nIndexX;                // Pos index in X
        private int nIndexY;                // Pos index in Y
        private int nIndexW;                // Size index in Width
        private int nIndexH;                // Size index in Height
        private int nIndexMaxW;                  // Max index in Width
        private int nIndexMinW;                  // Min index in Width
        private int nIndexMaxH;                  // Max index in Height
        private int nIndexMinH;                  // Min index in Height

        public DisplayAdjustmentObject2(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight, int tIndexX, int tIndexY, int tIndexW, int tIndexH, int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            this.bObjSelected = false;
            // -10000 marks the indices as unset, so the change checks in SetIndexCurSize and
            // SetIndexCurPos see a difference on the first call and the object size gets computed.
            this.nIndexX = -10000;
            this.nIndexY = -10000;
            this.nIndexW = -10000;
            this.nIndexH = -10000;
            // The ranges must be stored before the current size and position are applied, because
            // both setters validate against the index limits.
            this.SetObjSizeRange(tminObjWidth, tmaxObjWidth, tminObjHeight, tmaxObjHeight);
            this.SetIndexSizeRange(tIndexMinW, tIndexMaxW, tIndexMinH, tIndexMaxH);
            this.SetIndexCurSize(tIndexW, tIndexH);
            this.SetIndexCurPos(tIndexX, tIndexY);
        }

        /// <summary>
        /// Unlike the constructor, this writes the range fields inline. If the new size index is
        /// outside the new index range, SetIndexCurSize rejects it, the size index stays at -10000,
        /// and the object width and height keep their earlier values.
        /// </summary>
        public void ResetDisplayAdjustmentObject2(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight, int tIndexX, int tIndexY, int tIndexW, int tIndexH, int tIndexMinW, int tIndexMaxW, int tIndexMinH, int tIndexMaxH)
        {
            this.bObjSelected = false;
            this.nIndexX = -10000;
            this.nIndexY = -10000;
            this.nIndexW = -10000;
            this.nIndexH = -10000;
            this.nMinObjWidth = tminObjWidth;
            this.nMaxObjWidth = tmaxObjWidth;
            this.nMinObjHeight = tminObjHeight;
            this.nMaxObjHeight = tmaxObjHeight;
            this.nIndexMaxW = tIndexMaxW;
            this.nIndexMaxH = tIndexMaxH;
            this.nIndexMinW = tIndexMinW;
            this.nIndexMinH = tIndexMinH;
            this.SetIndexCurSize(tIndexW, tIndexH);
            this.SetIndexCurPos(tIndexX, tIndexY);
        }

        public void SetObjSelected(bool bSelected)
        {
            this.bObjSelected = bSelected;
        }

        /// <summary>
        /// Returns true only when the pair differs from the stored one and both values are in
        /// range: X from 0 to the width index maximum, and Y from 0 to the height index maximum.
        /// Otherwise nothing changes and it returns false.
        /// </summary>
        public bool SetIndexCurPos(int tIndexX, int tIndexY)
        {
            bool flag = false;
            if ((this.nIndexX != tIndexX) || (this.nIndexY != tIndexY))
            {
                if (((tIndexX <= this.GetIndexMaxW()) && (tIndexX >= 0)) && ((tIndexY <= this.GetIndexMaxH()) && (tIndexY >= 0)))
                {
                    this.nIndexX = tIndexX;
                    this.nIndexY = tIndexY;
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns false and changes nothing when the pair equals the stored one, or when either
        /// index is outside its min..max range.
        /// </summary>
        public bool SetIndexCurSize(int tIndexW, int tIndexH)
        {
            bool flag = false;
            if ((this.nIndexW != tIndexW) || (this.nIndexH != tIndexH))
            {
                if ((((tIndexW <= this.GetIndexMaxW()) && (tIndexW >= this.GetIndexMinW())) && (tIndexH <= this.GetIndexMaxH())) && (tIndexH >= this.GetIndexMinH()))
                {
                    this.nIndexW = tIndexW;
                    this.nIndexH = tIndexH;
                    // Pixels per index step. It is zero when the index range is a single value, so
                    // the size then stays at the minimum. For example, widths 100..500 over
                    // indices 0..8 give 50.0.
                    double num = (this.nIndexMaxW == this.nIndexMinW) ? 0.0 : ((double)(this.nMaxObjWidth - this.nMinObjWidth)) / ((double)(this.nIndexMaxW - this.nIndexMinW));
                    double num2 = (this.nIndexMaxH == this.nIndexMinH) ? 0.0 : ((double)(this.nMaxObjHeight - this.nMinObjHeight)) / ((double)(this.nIndexMaxH - this.nIndexMinH));
                    // The (int) cast truncates. With widths 100..500 over indices 0..3, the step
                    // is 133.33, so index 2 gives 100+266=366.
                    int tObjSizeW = this.nMinObjWidth + ((int)(num * (this.nIndexW - this.nIndexMinW)));
                    int tObjSizeH = this.nMinObjHeight + ((int)(num2 * (this.nIndexH - this.nIndexMinH)));
                    this.SetObjSize(tObjSizeW, tObjSizeH);
                    flag = true;
                }
            }
            return flag;
        }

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

        /// <summary>
        /// Only the constructor calls this; the reset method assigns the same fields inline.
        /// </summary>
        private void SetObjSizeRange(int tminObjWidth, int tmaxObjWidth, int tminObjHeight, int tmaxObjHeight)
        {
            this.nMinObjWidth = tminObjWidth;
            this.nMaxObjWidth = tmaxObjWidth;
            this.nMinObjHeight = tminObjHeight;
            this.nMaxObjHeight = tmaxObjHeight;
        }

        /// <summary>
        /// Only SetIndexCurSize calls this, so the object width and height change only when a size
        /// index is accepted.
        /// </summary>
        private void SetObjSize(int tObjSizeW, int tObjSizeH)
        {
            this.nObjWidth = tObjSizeW;
            this.nObjHeight = tObjSizeH;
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
