using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// Wraps a DESTEREO so the Writeable and Secured framework types can hold, validate, compare
    /// and parse it.
    /// </summary>
    [Serializable]
    public struct Value_DESTEREO : IValue<DESTEREO>, IEquatable<DESTEREO>
    {
        DESTEREO Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_DESTEREO(DESTEREO value)
        {
            // A struct constructor must assign every field before it can call the Value setter.
            // Disable is what stays if the argument fails validation.
            Value_ = DESTEREO.Disable;
            Value = value;
        }

        /// <summary>
        /// Access to the <see cref="DESTEREO"/>.
        /// </summary>
        /// <remarks>
        /// Because Value returns a copy, rather than a reference to the original DESTEREO,
        /// you cannot set any component of a Value directly.
        /// </remarks>
        public DESTEREO Value
        {
            get { return Value_; }
            // The new value is stored only when it validates. A rejected value leaves the old one
            // in place, and the caller is not told.
            set { if (TryValidating(value))
                Value_ = value;
        }
        }

        /// <summary>
        /// Try to parse the string into a <see cref="DESTEREO"/> Value_DESTEREO.
        /// </summary>
        public static bool TryParse(string s, out DESTEREO result)
        {
            // The out parameter is assigned on every path, so a failed parse returns false with
            // Disable as the result.
            result = DESTEREO.Disable;
            DESTEREO working = DESTEREO.Disable;
            // Matching is case-insensitive against the member names, so "enablequadstereosync"
            // parses. Numeric text does not match any name and returns false. A null string
            // compares unequal to every name and also returns false.
            if (String.Compare(DESTEREO.Disable.ToString(), s, true) == 0)
            {                
                working = DESTEREO.Disable;
            }
            else if (String.Compare(DESTEREO.EnableQuadStereoOnly.ToString(), s, true) == 0)
            {              
                working = DESTEREO.EnableQuadStereoOnly;
            }
            else if (String.Compare(DESTEREO.EnableQuadStereoSync.ToString(), s, true) == 0)
            {          
                working = DESTEREO.EnableQuadStereoSync;
            }
            else if (String.Compare(DESTEREO.EnableQuadAutoStereo.ToString(), s, true) == 0)
            {             
                working = DESTEREO.EnableQuadAutoStereo;
            }
            else
            {                
                return false;
            }

            // if we make it this far, we assume we have success
            result = working;
            return true;
        }
        public bool TryParsing(string s, out DESTEREO result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Determine if the <paramref name="other"/> is identical to the Value (using the ==).
        /// </summary>
        /// <param name="other">A DESTEREO.</param>
        /// <returns>True if `other` is '=='.</returns>
        public bool Equals(DESTEREO other)
        {
            // Compares only the stored DESTEREO, with the enum's == operator.
            return Value_ == other;
        }

        /// <summary>
        /// The hash code is the <see cref="Value"/>'s hash.
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        
        /// <summary>
        /// Determine if the given value can be validated
        /// </summary>
        /// <param name="value">value to test validity against</param>
        /// <returns>true if validated</returns>
        public static bool TryValidate(DESTEREO value)
        {
            // Every DESTEREO value passes, including numbers that have no named member. As a
            // result the Value setter always stores its argument.
            return true;
        }

        public bool TryValidating(DESTEREO value)
        {
            return TryValidate(value);
        }

        public DESTEREO GetClone(DESTEREO value)
        {
            return value;
        }


    }

    /// <summary>
    /// Writeable control for the stereo setting. Validate calls the same static check as
    /// Value_DESTEREO, so the control and the wrapper accept exactly the same values.
    /// </summary>
    [Serializable]
    public sealed class QuadBufferStereo_Control : Writeable<DESTEREO, Value_DESTEREO>
    {
        /// <summary>
        /// A writeable control object on QuadBufferStereo aspect
        /// </summary>
        internal QuadBufferStereo_Control(out Secured<DESTEREO, Value_DESTEREO> currentValue, out Secured<DESTEREO, Value_DESTEREO> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// A writeable control object on QuadBufferStereo aspect.
        /// Uses HasChanges, HasUpdated from `cousin`.
        /// </summary>
        internal QuadBufferStereo_Control(out Secured<DESTEREO, Value_DESTEREO> currentValue, out Secured<DESTEREO, Value_DESTEREO> defaultValue, QuadBufferStereo_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// A writeable control object on QuadBufferStereo aspect.
        /// Uses HasChanges, HasUpdated from `old`, as well as pointers to the two Secured values.
        /// </summary>
        internal QuadBufferStereo_Control(QuadBufferStereo_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// The validator (must be non-null.)
        /// </summary>
        /// <remarks>
        /// Hides the weaker "virtual" Validate() method in order to avoid (negligible) boxing
        /// of the value type.
        /// Does not require a <see cref="Value_DESTEREO"/> object, but might
        /// be faster if a static method were available.
        /// </remarks>
        /// <param name="value">A <see cref="DESTEREO"/> value to validate.</param>
        /// <returns>True if the value is valid.</returns>
        protected override bool Validate(DESTEREO value) { return Value_DESTEREO.TryValidate(value); }
    }

}
