/*
 * Wraps a CompensationType in a value struct that only stores Bezel or Overlap. The Value setter
 * runs TryValidating and drops any other value, so None is held only as the starting state.
 * TryParse maps names to enum members without regard to case, and equality and hashing work on the
 * stored member. CompensationTypeImmutable_Property plugs the struct into the Foundation Immutable
 * base as the type that carries the value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_CompensationType : IValue<CompensationType>, IEquatable<CompensationType>
    {
        CompensationType Value_;

        public Value_CompensationType(CompensationType value)
        {
            // A struct constructor must assign every field before it can call the Value setter.
            // This also leaves None in place when the argument fails validation, e.g. new
            // Value_CompensationType(CompensationType.None) stays None.
            Value_ = CompensationType.None;
            Value = value;
        }

        public CompensationType Value
        {
            get { return Value_; }
            // Rejected values are ignored without an error, so the previous value is kept.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        #region "Parse Methods"
        public static bool TryParse(string s, out CompensationType result)
        {
            result = CompensationType.None;

            // Names are compared with the invariant culture ignoring case, so "OVERLAP" yields
            // Overlap and true. "None" parses too, though the setter would not store it, and any
            // other string returns false with result None.
            if (string.Equals(CompensationType.Bezel.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { result = CompensationType.Bezel; }
            else if (string.Equals(CompensationType.Overlap.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { result = CompensationType.Overlap; }
            else if (string.Equals(CompensationType.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { result = CompensationType.None; }
            else { return false; }
            return true;
        }
        public bool TryParsing(string s, out CompensationType result)
        {
            return TryParse(s, out result);
        }
        #endregion

        #region "IEquatable"
        public bool Equals(CompensationType other)
        {
            return Value_ == other;
        }
        #endregion

        #region "Override"
        public override string ToString()
        {
            return Value_.ToString();
        }
        public override bool Equals(object obj)
        {
            // Only another boxed Value_CompensationType can match; a boxed CompensationType or
            // null gives false.
            if (!(obj == null || GetType() != obj.GetType()))
            {
                Value_CompensationType s = (Value_CompensationType)(obj);
                return Equals(s.Value_);
            }
            else return false;
        }
        public override int GetHashCode()
        {
            return (int)Value_;
        }
        #endregion 

        #region "IValue"
        public static bool TryValidate(CompensationType value)
        {
            return (CompensationType.Overlap == value || CompensationType.Bezel == value);
        }
        public bool TryValidating(CompensationType value)
        {
            return Value_CompensationType.TryValidate(value);
        }

        public CompensationType GetClone(CompensationType value)
        {
            return value; 
        }
        #endregion
    }

    [Serializable, SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class CompensationTypeImmutable_Property : VELVIVEX.CLI.Foundation.Immutable<CompensationType, Value_CompensationType>
    {
        internal CompensationTypeImmutable_Property(string name, Tracking hasUpdated, out Secured<CompensationType, Value_CompensationType> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal CompensationTypeImmutable_Property(CompensationTypeImmutable_Property cousin, out Secured<CompensationType, Value_CompensationType> currentValue)
            : base(cousin, out currentValue)
        { }

        internal CompensationTypeImmutable_Property(CompensationTypeImmutable_Property old)
            : base(old)
        { }
    } // class Property

}
