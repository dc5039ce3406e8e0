namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using Foundation;

    /// <summary>
    /// The type of the value object for a list of channel mapping configurations
    /// Implements <see cref="IValue{T}" />
    /// and <see cref="IEquatable{T}" />
    /// </summary>
    [Serializable]
    public struct Value_DisplaysChannelMappingConfigList : IValue<List<ChannelMappingConfig>>, IEquatable<List<ChannelMappingConfig>>
    {
        private List<ChannelMappingConfig> Value_ ;

        /// <summary>
        /// Gets or sets the value object.
        /// Set operation using Validate method before assigning new value
        /// </summary>
        /// <value>The value object.</value>
        public List<ChannelMappingConfig> Value
        {
            // The getter returns an empty list, never null, when the value is unset.
            get { if (Value_ == null) { Value_ = new List<ChannelMappingConfig>(); } return Value_; }
            // A null value is silently ignored. Any other value is stored as a copy where each
            // element is built with the ChannelMappingConfig copy constructor.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Value_DisplaysChannelMappingConfigList"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        public Value_DisplaysChannelMappingConfigList(List<ChannelMappingConfig> value)
        { Value_ = new List<ChannelMappingConfig> (value); }

        /// <summary>
        /// Tries the parsing the specified string value returning result object if successful.
        /// </summary>
        /// <param name="s">String vale used to parsing the result object value.</param>
        /// <param name="result">The out result object reference if parsing s successful.</param>
        /// <returns>bool</returns>
        public static Boolean TryParse(String s, out List<ChannelMappingConfig> result)
        {
            // Ignores s and always reports success with an empty list.
            result = new List<ChannelMappingConfig>();
            return true;
        }

        /// <summary>
        /// Tries the parsing the specified string value returning result object if successful.
        /// </summary>
        /// <param name="s">String vale used to parsing the result object value.</param>
        /// <param name="result">The out result object reference if parsing s successful.</param>
        /// <returns>bool</returns>
        public Boolean TryParsing(String s, out List<ChannelMappingConfig> result)
        { return TryParse(s, out result); }

        /// <summary>
        /// Check that specified object is equivalent to 'this' instance
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Boolean</returns>
        public Boolean Equals(List<ChannelMappingConfig> other)
        {
            // Throws on a null other. Order matters, and each element uses
            // ChannelMappingConfig.Equals.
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
                Value_DisplaysChannelMappingConfigList casted = (Value_DisplaysChannelMappingConfigList)other;
                // Reads through the lazy getter, so an unset instance equals one holding an empty
                // list.
                rc = Equals(casted.Value);
            }
            return rc;
        }

        /// <summary>
        /// Returns a hash code for this object
        /// </summary>
        /// <returns>Int32</returns>
        public override Int32 GetHashCode()
        { return Value.Count.GetHashCode(); }

        /// <summary>
        /// Tries the validate the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>bool</returns>
        public static Boolean TryValidate(List<ChannelMappingConfig> value)
        {
            Boolean rc = false; // ret
            // Only null is rejected, since Count is never negative.
            if (value != null)
            { rc = value.Count >= 0;  }
            return rc; // ret
        }

        /// <summary>
        /// Tries the validating the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>bool</returns>
        public Boolean TryValidating(List<ChannelMappingConfig> value)
        { return TryValidate(value); }

        /// <summary>
        /// Deep copy semantics for cloning underlying data information
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>List reference to copy</returns>
        public List<ChannelMappingConfig> GetClone(List<ChannelMappingConfig> value)
        {
            List<ChannelMappingConfig> rc = new List<ChannelMappingConfig>();
            // A null value throws here. The per-element copy keeps the stored list independent of
            // the caller's.
            foreach (ChannelMappingConfig xx in value)
            {
                rc.Add(new ChannelMappingConfig(xx));
            }
            return rc;
        }
    }
}
