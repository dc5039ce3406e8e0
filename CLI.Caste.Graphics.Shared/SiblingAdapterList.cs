using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region Secured Value struct for generic list
    /// <summary>
    /// A list of ints
    /// </summary>
    [Serializable]
    public struct Value_SiblingAdapterList : IValue<List<int>>, IEquatable<List<int>>
    {
        #region Members

        /// <summary>
        /// The List value
        /// </summary>
        private List<int> Value_;

        #endregion

        #region Properties

        /// <summary>
        /// get or set the internal list, an empty list is created when none is set
        /// </summary>
        public List<int> Value
        {
            get
            {
                // A default struct holds a null list. The getter creates an empty list on first
                // read so that callers never receive null.
                if (Value_ == null)
                    Value_ = new List<int>();
                return Value_;
            }
            set
            {
                // The setter stores a copy, so later edits to the caller's list do not change the
                // stored value.
                if (TryValidating(value))
                    Value_ = GetClone(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the internal value of the list as a string.
        /// returns the regular string caste value of the ValueProperty.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This returns the list type's own string form, not the adapter numbers, so it cannot
            // be used for display or parsing.
            return Value.ToString();
        }

        /// <summary>
        /// Constructor for a Value for the generic list.
        /// </summary>
        /// <param name="value"></param>
        public Value_SiblingAdapterList(List<int> value)
        {
            // The constructor copies the incoming list so the caller keeps no reference into the
            // stored value.
            Value_ = new List<int>(value);
        }

        /// <summary>
        /// Check to see if a generic list can be created from the inputted string value.
        /// 
        /// Always returns a false result since a generic list cannot be created from a string.
        /// </summary>
        /// <param name="s">Input string which will always return a false result.</param>
        /// <param name="result">The list created from the string input, which if properly 
        /// created will be equivalent to the input.</param>
        /// <returns></returns>
        public static bool TryParse(string s, out List<int> result)
        {
            result = new List<int>();
            // No string form is defined for this list. The result is always an empty list and the
            // return value is always false, so callers must treat a parse as failed.
            return false;               // always false here since it doesn't try to covert the input string.
        }

        /// <summary>
        /// Check to see if a generic list can be created from the inputted string value.
        /// 
        /// Always returns a false result since a generic list cannot be created from a string.
        /// </summary>
        /// <param name="s">Input string which will always return a false result.</param>
        /// <param name="result">The list created from the string input, which if properly 
        /// created will be equivalent to the input.</param>
        /// <returns></returns>
        public bool TryParsing(string s, out List<int> result)
        {
            // This instance form forwards to the static method so it can be reached through the
            // value interface.
            return TryParse(s, out result); //since TryParse is a static method.
        }

        
        /// <summary>
        /// Checks to see if the ValueProperty generic list is the same as 
        /// the inputted generic list.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(List<int> other)
        {
            bool returnFlag = true;
            // Lists of different length differ without their elements being compared. For example,
            // [1,2] and [1,2,3] are not equal.
            if (Value.Count != other.Count)
                returnFlag = false;
            else
            {
                for (int i = 0; i < other.Count; ++i)
                {
                    // Equality depends on order: [1,2] and [2,1] are not equal, and duplicates
                    // count, so [1,1] and [1] also differ.
                    if (other[i] != Value[i])
                    {
                        returnFlag = false;
                        break;
                    }
                }
            }

            return returnFlag;
        }

        /// <summary>
        /// Checks to see if the ValueProperty generic list is the same as 
        /// the generic list of the inputted value.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            Boolean returnVal = false;
            // Only another Value_SiblingAdapterList can be equal here. A bare List<int> passed as
            // an object returns false; the List<int> overload is the one that compares it.
            if (obj != null && this.GetType() == obj.GetType())
            {
                // Reading through Value means a default wrapper compares as an empty list rather
                // than as null.
                List<int> temp = ((Value_SiblingAdapterList)obj).Value;
                returnVal = Equals(temp);
            }

            return returnVal;
        }

        /// <summary>
        /// Returns the generic list's hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        #region Methods - Try validate
        /// <summary>
        /// Check to see if the generic list can be used, an empty list is allowed.
        /// This is not thread safe!
        /// </summary>
        /// <param name="value">The generic list to check</param>
        /// <returns>bool</returns>
        public static Boolean TryValidate(List<int> value)
        {
            // An empty list is accepted, so a property can legitimately hold no adapter numbers.
            return (value.Count >= 0); // allow an empty list
        }

        /// <summary>
        /// Check to see if the generic list can be used, an empty list is allowed.
        /// This is not thread safe!
        /// </summary>
        /// <param name="value">The generic list to check</param>
        /// <returns>bool</returns>
        public Boolean TryValidating(List<int> value)
        {
            return TryValidate(value);
        }
        #endregion



        /// <summary>
        /// Get a deep copy of the current value.  This is not thread safe!  Checks
        /// to see if the input generic list is null - only attempts to copy the generic
        /// list if it's not null, otherwise returns with an empty generic list.
        /// </summary>
        /// <param name="value">The generic int list value to clone</param>
        /// <returns>The created clone</returns>
        public List<int> GetClone(List<int> value)
        {
            List<int> returnVal = null;
            // A null input becomes an empty list, so the stored value never becomes null through
            // the setter.
            if (value != null)
                returnVal = new List<int>(value);
            else
                returnVal = new List<int>();

            return returnVal;
        }

        #endregion
    } 
    #endregion

    #region SiblingAdapterListProperty
    /// <summary>
    /// A property concept for a generic list
    /// </summary>
    [Serializable]
    public sealed class SiblingAdapterListProperty : Immutable<List<int>, Value_SiblingAdapterList>
    {
        #region Static members

        /// <summary>
        /// The default name for the property created from this class
        /// </summary>
        public static readonly String MyName = "SiblingAdapterListProperty";

        #endregion
        #region Constructors

        /// <summary>
        /// Create a new SiblingAdapterList Property
        /// </summary>
        /// <param name="hasUpdated">The resources used to track the property's change state</param>
        /// <param name="currentValue">The resource used to access the current set property value</param>
        internal SiblingAdapterListProperty(Tracking hasUpdated, out Secured<List<int>, Value_SiblingAdapterList> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        /// <summary>
        /// Clone a SiblingAdapterList Property
        /// </summary>
        /// <param name="cousin">The SiblingAdapterList Property To Clone</param>
        /// <param name="currentValue">The resource used to access the current value of the newly cloned property</param>
        internal SiblingAdapterListProperty(SiblingAdapterListProperty cousin, out Secured<List<int>, Value_SiblingAdapterList> currentValue)
            : base(cousin, out currentValue) { }

        /// <summary>
        /// Copies a SiblingAdapterList Property
        /// </summary>
        /// <param name="old">The SiblingAdapterList Property To Copy</param>
        internal SiblingAdapterListProperty(SiblingAdapterListProperty old)
            : base(old) { }


        #endregion
    }
    #endregion




}
