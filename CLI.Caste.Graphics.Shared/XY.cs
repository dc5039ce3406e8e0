using System;


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{

    /// <summary>    An integer X/Y pair. </summary>
    [Serializable]
    public struct XY
    {
        /// <summary> The X </summary>
        private int X_;

        /// <summary> The Y </summary>
        private int Y_;


        /// <summary>    Gets or sets. </summary>
        /// <value> The x. </value>
        public int X
        {
            get { return X_; }
            set
            {
                // The comparison only skips an assignment of an identical value; the result is the
                // same either way.
                if (value != this.X_)
                {
                    this.X_ = value;
                }
            }
        }


        /// <summary>    Gets or sets. </summary>
        /// <value> The y. </value>
        public int Y
        {
            get { return Y_; }
            set
            {
                if (value != Y_)
                {
                    Y_ = value;
                }
            }
        }


        /// <summary>    Constructor. </summary>
        /// <param name="input"> The input. </param>
        public XY(XY input)
        {
            // Copy constructor; both fields are copied so the new pair is independent.
            this.X_ = input.X_;
            this.Y_ = input.Y_;
        }

        /// <summary>    Query if 'other' is equal to <paramref name="other"/>. </summary>
        /// <param name="other">   The other. </param>
        /// <returns>true if the parameters are considered equivalent.</returns>
        public bool Equals(XY other)
        {
            bool returnValue = false;

            // Equal only when both coordinates match exactly.
            if (this.X_ == other.X_ && this.Y_ == other.Y_)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>    Query if 'other' is equal to <paramref name="other"/>. </summary>
        /// <param name="other">   The other. </param>
        /// <returns>true if the parameters are considered equivalent.</returns>
        public override bool Equals(object other)
        {
            bool returnValue = false;

            // A null or a different type, including XY_float, is never equal.
            if (other != null && this.GetType() == other.GetType())
            {
                XY otherXY = (XY)other;

                returnValue = Equals(otherXY);
            }

            return returnValue;
        }

        /// <summary>    Computes a hash of this object. </summary>
        /// <returns>The hash.</returns>
        public override int GetHashCode()
        {
            // Product of the coordinates: (3,4) and (4,3) both give 12, and any pair with a zero
            // gives 0. Products beyond the int range wrap around unless checked arithmetic is on.
            return X_ * Y_;
        }

        /// <summary>    Convert this object to a string representation. </summary>
        /// <returns>A string representation of this object.</returns>
        public override String ToString()
        {
            // Example: (1920,1080) gives "1920x1080".
            return X_.ToString() + "x" + Y_.ToString();
        }

    };
}
