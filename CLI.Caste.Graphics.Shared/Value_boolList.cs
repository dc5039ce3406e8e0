namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// An IValue(List&lt;bool&gt;).
    /// </summary>
    [Serializable]
    public struct Value_boolList : IValue<List<bool>>, IEquatable<List<bool>>
    {
        #region Fields

        /// <summary>
        /// Stores the Value
        /// </summary>
        private List<bool> Value_;
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>Read/write.  The value.</value>
        public List<bool> Value
        {
            get
            {
                // A default struct has a null list; creating it on first read means callers never
                // see null. A read through a read-only copy may create a fresh list each time.
                if (this.Value_ == null)
                {
                    this.Value_ = new List<bool>();
                }

                return this.Value_;
            }

            set
            {
                // TryValidate reads Count, so assigning null throws before anything is stored.
                if (this.TryValidating(value))
                {
                    // The list is stored as a copy, so the caller's list can change without
                    // affecting this value.
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Value_boolList"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        public Value_boolList(List<bool> value)
        {
            // The list is copied here and null throws. Struct copies made afterwards share the one
            // list.
            this.Value_ = new List<bool>(value);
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
            // List<bool>.ToString gives the type name, not the flags.
            return this.Value.ToString();
        }
        
        /// <summary>
        /// Converts string representation to the custom type.
        /// </summary>
        /// <param name="s">string to parse</param>
        /// <param name="result">result</param>
        /// <returns>true if s can be converted to one of the custom types.  false if cannot</returns>
        public static bool TryParse(string s, out List<bool> result)
        {
            // Parsing is not implemented: this always returns false with an empty list.
            result = new List<bool>();
            return false;
        }

        /// <summary>
        /// Converts string representation to the custom type.
        /// </summary>
        /// <param name="s">string to parse</param>
        /// <param name="result">result</param>
        /// <returns>true if s can be converted to one of the custom types.  false if cannot</returns>
        public bool TryParsing(string s, out List<bool> result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Indicates whether the current Value_boolList is equal to another Value_boolList.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An Value_boolList to compare with this Value_boolList. </param>
        public bool Equals(List<bool> other)
        {
            var s = true;

            // A null argument throws here. Different counts make the lists unequal without
            // comparing elements.
            if (this.Value.Count != other.Count)
            {
                s = false;
            }
            else
            {
                // The comparison is positional, so {true,false} and {false,true} differ.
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
                // Reading through Value makes a default instance compare as an empty list.
                var y = ((Value_boolList)obj).Value;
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
            // The hash is built from the flags in order, so values that compare equal hash alike.
            var h = 17;
            foreach (var b in this.Value)
            {
                h = unchecked((h * 31) + (b ? 1 : 0));
            }

            return h;
        }

        /// <summary>
        /// Verifies whether you can set the value.
        /// </summary>
        /// <param name="value">value, to set</param>
        /// <returns>true if value can be set.  false if cannot</returns>
        public static bool TryValidate(List<bool> value)
        {
            // A count is never negative, so this accepts every non-null list; null throws when
            // Count is read.
            return value.Count >= 0;
        }

        /// <summary>
        /// Verifies whether you can set the value.
        /// </summary>
        /// <param name="value">value, to set</param>
        /// <returns>true if value can be set.  false if cannot</returns>
        public bool TryValidating(List<bool> value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Gets a deep copy of the list.
        /// </summary>
        /// <param name="value">value to clone</param>
        /// <returns>clone from value</returns>
        public List<bool> GetClone(List<bool> value)
        {
            // Unlike the int version, this copy throws on a null input instead of returning an
            // empty list.
            return new List<bool>(value);
        }
    }

    #endregion
}
