namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// An IValue(List&lt;int&gt;).
    /// </summary>
    [Serializable]
    public struct Value_intList : IValue<List<int>>, IEquatable<List<int>>
    {
        #region Fields

        /// <summary>
        /// Stores the Value
        /// </summary>
        private List<int> Value_;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>Read/write.  The value.</value>
        public List<int> Value
        {
            get
            {
                // A default struct has a null list; creating it on first read means callers never
                // see null. When the struct is held in a read-only location, the created list goes
                // to a temporary copy, so each read may return a new empty list.
                if (this.Value_ == null)
                {
                    this.Value_ = new List<int>();
                }

                return this.Value_;
            }

            set
            {
                // TryValidate reads Count, so assigning null throws here instead of being stored.
                if (this.TryValidating(value))
                {
                    // The list is stored as a copy, so later changes to the caller's list do not
                    // reach this value.
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Value_intList"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        public Value_intList(List<int> value)
        {
            // The constructor copies the list and throws on null. Copies of the struct made later
            // share this one list.
            this.Value_ = new List<int>(value);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // List<int>.ToString gives the type name, not the elements.
            return this.Value.ToString();
        }

        /// <summary>
        /// Converts string representation to the custom type.
        /// </summary>
        /// <param name="s">string to parse</param>
        /// <param name="result">result</param>
        /// <returns>true if s can be converted to one of the custom types.  false if cannot</returns>
        public static bool TryParse(string s, out List<int> result)
        {
            // Parsing is not implemented: this always returns false with an empty list for every
            // input.
            result = new List<int>();
            return false;
        }

        /// <summary>
        /// Converts string representation to the custom type.
        /// </summary>
        /// <param name="s">string to parse</param>
        /// <param name="result">result</param>
        /// <returns>true if s can be converted to one of the custom types.  false if cannot</returns>
        public bool TryParsing(string s, out List<int> result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Indicates whether the current Value_intList is equal to another Value_intList.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An Value_intList to compare with this Value_intList. </param>
        public bool Equals(List<int> other)
        {
            var s = true;

            // A null argument throws here. Lists with different counts are unequal before any
            // element is compared.
            if (this.Value.Count != other.Count)
            {
                s = false;
            }
            else
            {
                // Elements are compared in order, so {1,2} and {2,1} differ.
                for (var z = 0; z < other.Count; z++)
                {
                    if (other[z] != this.Value[z])
                    {
                        s = false;
                        break;
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            var s = false;

            if (obj != null && this.GetType() == obj.GetType())
            {
                // The other instance's list is read through Value, so a default instance compares
                // as an empty list.
                var y = ((Value_intList)obj).Value;
                s = this.Equals(y);
            }

            return s;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is computed from the elements in order, matching the content comparison
            // used by Equals.
            var h = 17;
            foreach (var item in this.Value)
            {
                h = unchecked((h * 31) + item);
            }

            return h;
        }

        /// <summary>
        /// Verifies whether you can set the value.
        /// </summary>
        /// <param name="value">value, to set</param>
        /// <returns>true if value can be set.  false if cannot</returns>
        public static bool TryValidate(List<int> value)
        {
            // A count is never negative, so every non-null list passes; null throws when Count is
            // read.
            return value.Count >= 0;
        }
        
        /// <summary>
        /// Verifies whether you can set the value.
        /// </summary>
        /// <param name="value">value, to set</param>
        /// <returns>true if value can be set.  false if cannot</returns>
        public bool TryValidating(List<int> value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Gets a deep copy of the list.
        /// </summary>
        /// <param name="value">value to clone</param>
        /// <returns>clone from value</returns>
        public List<int> GetClone(List<int> value)
        {
            var result = new List<int>();

            // A null input gives an empty list rather than an exception, but the Value setter has
            // already thrown on null before reaching this.
            if (value != null)
            {
                foreach (var item in value)
                {
                    result.Add(item);
                }
            }

            return result;
        }
    }

    #endregion
}
