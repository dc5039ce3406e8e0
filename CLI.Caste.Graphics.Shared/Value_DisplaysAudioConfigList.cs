namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using Foundation;

    /// <summary>
    /// The type of the value object for a list of display audio configurations
    /// Implements <see cref="IValue{T}" />
    /// and <see cref="IEquatable{T}" />
    /// </summary>
    [Serializable]
    public struct Value_DisplaysAudioConfigList : IValue<List<DisplayAudioConfig>>, IEquatable<List<DisplayAudioConfig>>
    {
        private List<DisplayAudioConfig> Value_ ;

        /// <summary>
        /// Gets or sets the value object.
        /// Set operation using Validate method before assigning new value
        /// </summary>
        /// <value>The value object.</value>
        public List<DisplayAudioConfig> Value
        {
            // The getter creates an empty list on first read when unset, so Value never returns
            // null. This also makes a default struct behave as an empty list.
            get { if (Value_ == null) { Value_ = new List<DisplayAudioConfig>(); } return Value_; }
            // Invalid values (null) are silently ignored, leaving the old value. Valid values are
            // stored as a per-element copy made through DisplayAudioConfig's copy constructor.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Value_DisplaysAudioConfigList"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        public Value_DisplaysAudioConfigList(List<DisplayAudioConfig> value)
        { Value_ = new List<DisplayAudioConfig> (value); }

        /// <summary>
        /// Tries the parsing the specified string value returning result object if successful.
        /// </summary>
        /// <param name="s">String vale used to parsing the result object value.</param>
        /// <param name="result">The out result object reference if parsing s successful.</param>
        /// <returns>bool</returns>
        public static Boolean TryParse(String s, out List<DisplayAudioConfig> result)
        {
            // Ignores s and always yields an empty list with success.
            result = new List<DisplayAudioConfig>();
            return true;
        }

        /// <summary>
        /// Tries the parsing the specified string value returning result object if successful.
        /// </summary>
        /// <param name="s">String vale used to parsing the result object value.</param>
        /// <param name="result">The out result object reference if parsing s successful.</param>
        /// <returns>bool</returns>
        public Boolean TryParsing(String s, out List<DisplayAudioConfig> result)
        { return TryParse(s, out result); }

        /// <summary>
        /// Check that specified object is equivalent to 'this' instance
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Boolean</returns>
        public Boolean Equals(List<DisplayAudioConfig> other)
        {
            // Throws NullReferenceException when other is null. The elements are compared in
            // order, so the same items in a different order compare unequal.
            Boolean rc = Value.Count == other.Count;
            if (rc)
            {
                for (Int32 i = 0; i < other.Count; ++i)
                {
                    if (!other[i].Equals(Value[i]))
                    {
                        rc = false; break;
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// Check that specified object is equivalent to 'this' instance
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override Boolean Equals(Object other)
        {
            Boolean rc = false;
            if ((other != null) && (GetType() == other.GetType()))
            {
                Value_DisplaysAudioConfigList casted = (Value_DisplaysAudioConfigList)other;
                // Compares through the other instance's Value getter, so an unset instance counts
                // as equal to an empty one.
                rc = Equals(casted.Value);
            }
            return rc;
        }

        /// <summary>
        /// Returns a hash code for this object
        /// </summary>
        /// <returns>Int32</returns>
        public override Int32 GetHashCode()
        { return Value.GetHashCode(); }

        /// <summary>
        /// Tries the validate the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>bool</returns>
        public static Boolean TryValidate(List<DisplayAudioConfig> value)
        {
            Boolean rc = false; // ret
            // Any non-null list passes, including an empty one, because Count is never negative.
            if (value != null)
            { rc = value.Count >= 0;  }
            return rc; // ret
        }

        /// <summary>
        /// Tries the validating the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>bool</returns>
        public Boolean TryValidating(List<DisplayAudioConfig> value)
        { return TryValidate(value); }

        /// <summary>
        /// Deep copy semantics for cloning underlying data information
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>List reference to copy</returns>
        public List<DisplayAudioConfig> GetClone(List<DisplayAudioConfig> value)
        {
            List<DisplayAudioConfig> rc = new List<DisplayAudioConfig>();
            // Each element is copied by DisplayAudioConfig's copy constructor, so the stream lists
            // are not shared with the source. Null input throws.
            foreach (DisplayAudioConfig xx in value)
            {
                rc.Add(new DisplayAudioConfig(xx));
            }
            return rc;
        }
    }
}
