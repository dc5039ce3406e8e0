/*
 * Wraps a CustomResolutionList and, through both the constructor and the setter, stores a copy
 * made by the list's copy constructor, so the caller's list and this one do not share a List.
 * Every value passes validation.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// charged Value for CustomResolutionList 
    /// </summary>
    [Serializable]
    public struct Value_CustomResolutionList : IValue<CustomResolutionList>, IEquatable<CustomResolutionList>
    {
        public Value_CustomResolutionList(CustomResolutionList value)
        {
            Value_ = new CustomResolutionList(value);
        }


        /// <summary>
        /// Stays uninitialized in a default wrapper until the constructor or the setter assigns a
        /// copy.
        /// </summary>
        CustomResolutionList Value_;
        public CustomResolutionList Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(CustomResolutionList other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool TryValidate(CustomResolutionList value)
        {
            return true; //everything is valid
        }
        public bool TryValidating(CustomResolutionList value)
        {
            return TryValidate(value);
        }

        public bool TryParsing(string s, out CustomResolutionList result)
        {
            // Parsing goes to the list's own TryParse, which does not depend on the current value.
            return Value.TryParse(s, out result);
        }

        public CustomResolutionList GetClone(CustomResolutionList value)
        {
            return new CustomResolutionList(value);
        }
    }
}
