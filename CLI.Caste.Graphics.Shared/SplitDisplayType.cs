using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region Enum for value
    /// <summary>
    /// Specifies a split display type
    /// </summary>
    public enum SplitDisplayType
    {
        /// <summary>
        /// Split display disabled
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// Clone mode
        /// </summary>
        Cloned = 1,
        /// <summary>
        /// Stretched fixed ratio
        /// </summary>
        FixedRatio = 2,
        /// <summary>
        /// Stretched
        /// </summary>
        Stretched = 3,
        // The Displays Manager's split display tiles' names (125): each part a desktop of its own, and the vertical
        // split; no runtime reports them.
        Siblings = 4,
        VFTB = 5,
        // The Displays Manager 2 wizard's name: no split display.
        NotSupported = Disabled
    }
    #endregion

    #region Secured Value struct for SplitDisplayType
    /// <summary>
    /// Proxy to access the enumeration value
    /// </summary>
    [Serializable]
    public struct Value_SplitDisplayType : IValue<SplitDisplayType>, IEquatable<SplitDisplayType>
    {
        #region Members

        /// <summary>
        /// the enum value
        /// </summary>
        private SplitDisplayType Value_;

        #endregion

        #region Constructor

        /// <summary>
        /// Create a new set value object
        /// </summary>
        /// <param name="value">the value to set</param>
        public Value_SplitDisplayType(SplitDisplayType value)
        {
            // A struct constructor must assign every field before it can call a property setter,
            // so the field starts at Disabled. If the given value fails validation, the value
            // stays Disabled.
            Value_ = SplitDisplayType.Disabled;
            // This goes through the setter so the constructor applies the same validation as later
            // assignments.
            Value = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// get or set the internal value
        /// </summary>
        public SplitDisplayType Value
        {
            get { return Value_; }
            set
            {
                // A value outside the four defined members, such as (SplitDisplayType)7, is
                // ignored without an exception, and the previous value is kept.
                if (TryValidating(value))
                    Value_ = GetClone(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the name from internal object
        /// </summary>
        /// <returns>the string representation of the object</returns>
        public override String ToString()
        {
            // This gives the member name, for example "FixedRatio", which TryParse accepts back,
            // so the round trip keeps the value.
            return Value_.ToString();
        }

        /// <summary>
        /// Attempt to convert from string to target type
        /// </summary>
        /// <param name="s">the object to convert</param>
        /// <param name="result">the result object</param>
        /// <returns>if the conversion should be trusted</returns>
        public static Boolean TryParse(String s, out SplitDisplayType result)
        {
            Boolean returnValue = false;
            result = SplitDisplayType.Disabled;
            SplitDisplayType locRes = SplitDisplayType.Disabled;

            // Only member names can match, not numeric text, so "2" does not parse as FixedRatio.
            foreach (SplitDisplayType item in Enum.GetValues(typeof(SplitDisplayType)))
            {
                // The comparison ignores case, so "stretched" and "STRETCHED" both give Stretched.
                if (s.Equals(item.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    locRes = item;
                    returnValue = true;
                    break;
                }

            }

            // When no name matches, the result is Disabled, the same as a real "Disabled" input.
            // Only the return value tells the two cases apart.
            result = locRes;

            return returnValue;
        }

        /// <summary>
        /// Calls the static method on the object for non-static access
        /// </summary>
        /// <param name="s">the string value to convert</param>
        /// <param name="result">the result of the conversion</param>
        /// <returns>if the attempt was success</returns>
        public Boolean TryParsing(String s, out SplitDisplayType result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Compare the internal value with another value
        /// </summary>
        /// <param name="other">the value to compare with</param>
        /// <returns>if the value is equivalent</returns>
        public Boolean Equals(SplitDisplayType other)
        {
            // This compares against a bare enum value only. Comparing two wrappers goes through
            // the inherited struct Equals.
            return Value_.Equals(other);
        }

        /// <summary>
        /// Get the hashcode from the enum value
        /// </summary>
        /// <returns>the hashcode</returns>
        public override int GetHashCode()
        {
            // The hash comes from the enum value, so equal values give equal hashes.
            return Value.GetHashCode();
        }

        #region try validate

        /// <summary>
        /// attempt to validate a value before applying it
        /// </summary>
        /// <param name="value">the object to validate</param>
        /// <returns>if the value is valid</returns>
        public static Boolean TryValidate(SplitDisplayType value)
        {
            Boolean returnValue = false;

            // The check runs against the defined members, so any numeric value that was cast
            // without a matching name is rejected.
            foreach (SplitDisplayType item in Enum.GetValues(typeof(SplitDisplayType)))
            {
                if (item == value)
                {
                    returnValue = true;
                    break;
                }

            }

            return returnValue;
        }

        /// <summary>
        /// attempt to validate the value on the object prior to updating
        /// </summary>
        /// <param name="value">the value to validate</param>
        /// <returns>if the value is valid</returns>
        public Boolean TryValidating(SplitDisplayType value)
        {
            // This instance form exists only to reach the static check through the value
            // interface.
            return TryValidate(value);
        }

        #endregion

        /// <summary>
        /// Get a copy of the internal value
        /// </summary>
        /// <param name="value">the value to get</param>
        /// <returns>the value from the object</returns>
        public SplitDisplayType GetClone(SplitDisplayType value)
        {
            // the value type here is a enum
            // copy of the value is all that should be required
            return value;
        }

        #endregion
    } 
    #endregion

    #region SplitDisplayTypeProperty
    /// <summary>
    /// The property that represent the SplitDisplayTypeProperty Enumeration
    /// </summary>
    [Serializable]
    public sealed class SplitDisplayTypeProperty : Immutable<SplitDisplayType, Value_SplitDisplayType>
    {
        #region Static members

        /// <summary>
        /// The default name for the property created from this class
        /// </summary>
        public static readonly String MyName = "SplitDisplayTypeProperty";

        #endregion
        #region Constructors

        /// <summary>
        /// Create a new SplitDisplayType Property
        /// </summary>
        /// <param name="hasUpdated">The resources used to track the property's change state</param>
        /// <param name="currentValue">The resource used to access the current set property value</param>
        internal SplitDisplayTypeProperty(Tracking hasUpdated, out Secured<SplitDisplayType, Value_SplitDisplayType> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        /// <summary>
        /// Clone a SplitDisplayType Property
        /// </summary>
        /// <param name="cousin">The SplitDisplayType Property To Clone</param>
        /// <param name="currentValue">The resource used to access the current value of the newly cloned property</param>
        internal SplitDisplayTypeProperty(SplitDisplayTypeProperty cousin, out Secured<SplitDisplayType, Value_SplitDisplayType> currentValue)
            : base(cousin, out currentValue) { }

        /// <summary>
        /// Copies a SplitDisplayType Property
        /// </summary>
        /// <param name="old">The SplitDisplayType Property To Copy</param>
        internal SplitDisplayTypeProperty(SplitDisplayTypeProperty old)
            : base(old) { }


        #endregion
    } 
    #endregion
}
