using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// NewSLSMapIndexInfo Value.
    /// </summary>
    [Serializable]
    public struct Value_NewSLSMapIndexInfo : IValue<NewSLSMapIndexInfo>, IEquatable<NewSLSMapIndexInfo>
    {
        /// <summary>    The value. </summary>
        private NewSLSMapIndexInfo Value_;

        /// <summary>    Gets or sets. </summary>
        /// <value> The value. </value>
        public NewSLSMapIndexInfo Value
        {
            get
            {
                // The stored value is returned as it is, with no copy.
                return Value_;
            }
            set
            {
                // TryValidate accepts every value, so this assignment always happens.
                if (TryValidating(value))
                {
                    // GetClone returns its argument, so no copy is made beyond normal value
                    // assignment.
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
            // Delegates formatting to NewSLSMapIndexInfo.
            return Value_.ToString();
        }


        /// <summary>    Constructor. </summary>
        /// <param name="value"> The value. </param>
        public Value_NewSLSMapIndexInfo(NewSLSMapIndexInfo value)
        {
            // Immediately replaced by the next line; the constructor assigns value directly
            // without passing through the setter.
            Value_ = new NewSLSMapIndexInfo();
            Value_ = value;
        }


        /// <summary>    Query if 'other' is equal
        ///              to <paramref name="other"/>. </summary>
        /// <param name="other">   The other to compare to this object. </param>
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public bool Equals(NewSLSMapIndexInfo other)
        {
            // Compares the wrapped value with other.
            return Value_.Equals(other);
        }


        /// <summary>    Query if 'other' is equal
        ///              to <paramref name="other"/>. </summary>
        /// <param name="other">   The other to compare to this object. </param>
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public override bool Equals(Object other)
        {
            // Compares the wrapped value with other, not this wrapper.
            return Value_.Equals(other);
        }

        /// <summary>
        /// Hash function for the new SLS map index information.
        /// </summary>
        ///
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Hash of the wrapped value, matching the Equals overrides.
            return Value_.GetHashCode();
        }


        /// <summary>    Attempts to parse the specified string. </summary>
        /// <param name="s">             The NewSLSMapIndexInfo within a string</param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryParse(string s, out NewSLSMapIndexInfo result)
        {
            // Parsing is left entirely to NewSLSMapIndexInfo.
            return NewSLSMapIndexInfo.TryParse(s, out result);
        }


        /// <summary>    Attempt to parse the given string. </summary>
        /// <param name="s">    The NewSLSMapIndexInfo as a string</param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryParsing(string s, out NewSLSMapIndexInfo result)
        {
            return TryParse(s, out result);
        }


        /// <summary>    Validates the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryValidate(NewSLSMapIndexInfo value)
        {
            // Every value is accepted; there is no range or content check.
            return true;
        }


        /// <summary>    Attempt to validate the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryValidating(NewSLSMapIndexInfo value)
        {
            // Instance form of TryValidate for the IValue interface.
            return TryValidate(value);
        }


        /// <summary>    Gets a clone. </summary>
        /// <param name="value"> The value. </param>
        /// <returns> The clone. </returns>
        public NewSLSMapIndexInfo GetClone(NewSLSMapIndexInfo value)
        {
            // Returns the argument itself rather than a copy.
            return value;
        }

    }
}
