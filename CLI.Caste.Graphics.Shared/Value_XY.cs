using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// XY Value.
    /// </summary>
    [Serializable]
    public struct Value_XY : Foundation.IValue<XY>, IEquatable<XY>
    {
        /// <summary>    The value. </summary>
        private XY Value_;

        /// <summary>    Gets or sets. </summary>
        /// <value> The value. </value>
        public XY Value
        {
            get
            {
                // XY is a struct, so the getter hands out a copy.
                return Value_;
            }
            set
            {
                // TryValidate accepts every XY, so every assignment is stored.
                if (TryValidating(value))
                {
                    // GetClone returns its argument; the struct assignment is the copy.
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Return the value as a string.
        /// </summary>
        ///
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Uses XY's "XxY" format.
            return Value_.ToString();
        }


        /// <summary>    Constructor. </summary>
        /// <param name="value"> The value. </param>
        public Value_XY(XY value)
        {
            // Immediately replaced by the next line; the setter is not used.
            Value_ = new XY();
            Value_ = value;
        }


        /// <summary>    Query if 'other' is equal
        ///              to <paramref name="other"/>. </summary>
        /// <param name="other">   The other to compare to this object. </param>
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public bool Equals(XY other)
        {
            // Exact comparison of both coordinates.
            return Value_.Equals(other);
        }


        /// <summary>
        /// Query if 'other' is equal to this value.
        /// </summary>
        ///
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public override bool Equals(Object other)
        {
            // Compares the wrapped XY with other; a Value_XY passed as other is compared by its
            // wrapped XY.
            if (other is Value_XY)
            {
                return Value_.Equals(((Value_XY)other).Value_);
            }
            return Value_.Equals(other);
        }


        /// <summary>
        /// Hash function for the XY value.
        /// </summary>
        ///
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Same as XY's hash: the product of the coordinates.
            return Value_.GetHashCode();
        }


        /// <summary>    Attempts to parse the specified string. </summary>
        /// <param name="s">             The string instance </param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryParse(string s, out XY result)
        {
            // s is never read: every string, including null and empty, gives (0,0) and reports
            // success.
            result = new XY();
            return true;
        }


        /// <summary>    Attempt to parse the given string. </summary>
        /// <param name="s">             The string instance </param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryParsing(string s, out XY result)
        {
            return TryParse(s, out result);
        }


        /// <summary>    Validates the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryValidate(XY value)
        {
            // Every XY is accepted; there is no range check on either coordinate.
            return true;
        }


        /// <summary>    Attempt to validate the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryValidating(XY value)
        {
            // Instance form of TryValidate for the IValue interface.
            return TryValidate(value);
        }


        /// <summary>    Gets a clone. </summary>
        /// <param name="value"> The value. </param>
        /// <returns> The clone. </returns>
        public XY GetClone(XY value)
        {
            // Returns the argument; being a struct it is copied on assignment.
            return value;
        }

    }
}
