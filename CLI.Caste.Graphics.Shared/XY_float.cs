using System;


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{

    /// <summary>    A floating point X/Y pair. </summary>
    [Serializable]
    public struct XY_float
    {
        /// <summary> The X </summary>
        private float X_;

        /// <summary> The Y </summary>
        private float Y_;


        /// <summary>    Gets or sets. </summary>
        /// <value> The x. </value>
        public float X
        {
            get { return X_; }
            set
            {
                // The comparison only skips an identical assignment. A NaN never equals itself, so
                // assigning NaN always writes.
                if (value != this.X_)
                {
                    this.X_ = value;
                }
            }
        }


        /// <summary>    Gets or sets. </summary>
        /// <value> The y. </value>
        public float Y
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
        public XY_float(XY_float input)
        {
            // Copy constructor; both fields are copied.
            this.X_ = input.X_;
            this.Y_ = input.Y_;
        }

        /// <summary>    Equality operator. </summary>
        /// <param name="one">   The one. </param>
        /// <param name="other"> The other. </param>
        /// <returns> The result of the operation. </returns>
        public static bool operator ==(XY_float one, XY_float other)
        {
            // Exact float comparison: 0.1f+0.2f and 0.3f may differ, and a NaN coordinate makes
            // the pair unequal even to itself.
            return one.X_ == other.X_ && one.Y_ == other.Y_;
        }

        /// <summary>    Inequality operator. </summary>
        /// <param name="one">   The one. </param>
        /// <param name="other"> The other. </param>
        /// <returns> The result of the operation. </returns>
        public static bool operator !=(XY_float one, XY_float other)
        {
            // Written as the exact negation of ==, so the two operators never both return true.
            return one.X_ != other.X_ || one.Y_ != other.Y_;
        }

        /// <summary>    Query if 'other' is equal to <paramref name="other"/>. </summary>
        /// <param name="other">   The other. </param>
        /// <returns>true if the parameters are considered equivalent.</returns>
        public bool Equals(XY_float other)
        {
            bool returnValue = false;

            // Same exact comparison as the == operator.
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

            // A null or an object of another type, including XY, is never equal.
            if (other != null && this.GetType() == other.GetType())
            {
                XY_float otherXY_float = (XY_float)other;

                returnValue = Equals(otherXY_float);
            }

            return returnValue;
        }

        /// <summary>    Computes a hash of this object. </summary>
        /// <returns>The hash.</returns>
        public override int GetHashCode()
        {
            // The product is truncated to int: (1.5,1.5) gives 2.25, hashed as 2. A product
            // outside the int range gives an unspecified result under unchecked conversion.
            return (int)(X_ * Y_);
        }
    };
}
