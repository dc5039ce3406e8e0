/*
 * Wraps the PanningMode enum in a value struct that accepts only three named values, parses them
 * by name ignoring case, and compares and hashes by the wrapped value. A writable control reuses
 * that same validation rule, and a feature holds that control as its only writeable. Each of the
 * feature's three constructors (fresh tracking, cousin, or old instance) builds the matching
 * control constructor and sets the same profile options. The fresh and cousin constructors return
 * the Secured value handles through their out parameters.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_PanningMode : IValue<PanningMode>, IEquatable<PanningMode>
    {
        PanningMode Value_;
        public PanningMode Value
        {
            get { return Value_; }
            // An invalid value is silently ignored, so Value_ keeps its previous value.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        public override string ToString() { return Value_.ToString(); }

        public Value_PanningMode(PanningMode value)
        {
            // A struct constructor must assign every field before it can call the property setter.
            // No_Panning is also what remains if the given value fails validation.
            Value_ = PanningMode.No_Panning;

            Value = value;
        }

        public static bool TryParse(string s, out PanningMode result)
        {
            // result is set to At_Least_One_No_Panning even when parsing fails. For example,
            // "allow_panning" matches Allow_Panning through the ignore-case comparison, while
            // "Allow Panning" (with a space) returns false.
            result = PanningMode.At_Least_One_No_Panning;

            var value = PanningMode.At_Least_One_No_Panning;

            if (string.Equals(PanningMode.No_Panning.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { value = PanningMode.No_Panning; }
            else
            if (string.Equals(PanningMode.At_Least_One_No_Panning.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { value = PanningMode.At_Least_One_No_Panning; }
            else
            if (string.Equals(PanningMode.Allow_Panning.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { value = PanningMode.Allow_Panning; }
            else { return false; }

            result = value;

            return true;
        }

        public bool TryParsing(string s, out PanningMode result) { return TryParse(s, out result); }
        public bool Equals(PanningMode other) { return Value_ == other; }
        public override bool Equals(object obj)
        {
            var equal = false;

            // The exact-type check means a boxed PanningMode, as opposed to a boxed
            // Value_PanningMode, compares unequal here, although Equals(PanningMode) would accept
            // it.
            if (obj == null || GetType() != obj.GetType()) { return equal; }

            var other = (Value_PanningMode)obj;

            equal = Equals(other.Value_);

            return equal;
        }
        /// <summary>
        /// Hashes the enum cast to int, so equal Value_ values always give equal hashes.
        /// </summary>
        public override int GetHashCode() { return unchecked((int)Value_); }

        /// <summary>
        /// Any other integer cast to PanningMode fails, so the Value setter rejects it.
        /// </summary>
        public static bool TryValidate(PanningMode value)
        {
            return

                value == PanningMode.No_Panning ||
                value == PanningMode.At_Least_One_No_Panning ||
                value == PanningMode.Allow_Panning;
        }

        public bool TryValidating(PanningMode value) { return TryValidate(value); }

        /// <summary>
        /// Enums are value types, so returning the argument already gives an independent copy.
        /// </summary>
        public PanningMode GetClone(PanningMode value) { return value; }
    }

    [Serializable]
    public sealed class PanningMode_Control : Writeable<PanningMode, Value_PanningMode>
    {
        public static readonly string MyName = "PanningMode_Control";

        internal PanningMode_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<PanningMode, Value_PanningMode> currentValue, out Secured<PanningMode, Value_PanningMode> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal PanningMode_Control(PanningMode_Control cousin, out Secured<PanningMode, Value_PanningMode> currentValue, out Secured<PanningMode, Value_PanningMode> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }

        internal PanningMode_Control(PanningMode_Control old) : base(old) { }

        /// <summary>
        /// Uses the struct's rule so the control and the wrapper accept exactly the same values.
        /// </summary>
        protected override bool Validate(PanningMode value) { return Value_PanningMode.TryValidate(value); }
    }

    [Serializable]
    public sealed class PanningMode_Feature : Feature
    {
        public static readonly string MyName = "PanningMode";
        
        public readonly PanningMode_Control Control;

        internal PanningMode_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<PanningMode, Value_PanningMode> currentValue, out Secured<PanningMode, Value_PanningMode> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control's constructor fills the currentValue and defaultValue out parameters,
            // which this constructor passes straight back to its caller.
            Control = new PanningMode_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.FeatureUsability | ProfileControllingOptions.ControlValues | ProfileControllingOptions.SaveAfterUpdate;
        }

        internal PanningMode_Feature(PanningMode_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<PanningMode, Value_PanningMode> currentValue, out Secured<PanningMode, Value_PanningMode> defaultValue)
            : base(cousin, out usability)
        {
            // Builds the control from the cousin's control, mirroring the base(cousin) call for
            // usability.
            Control = new PanningMode_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.FeatureUsability | ProfileControllingOptions.ControlValues | ProfileControllingOptions.SaveAfterUpdate;
        }

        internal PanningMode_Feature(PanningMode_Feature old) : base(old)
        {
            // Uses the control's copy-style constructor, which takes no out handles, matching
            // base(old).
            Control = new PanningMode_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.FeatureUsability | ProfileControllingOptions.ControlValues | ProfileControllingOptions.SaveAfterUpdate;
        }
    }
}
