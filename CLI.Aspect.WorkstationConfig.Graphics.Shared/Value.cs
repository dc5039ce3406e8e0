using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// Wraps a WorkStationProfile for the Writeable and Secured framework types.
    /// </summary>
    [Serializable]
    public struct Value_WorkStationProfile : IValue<WorkStationProfile>, IEquatable<WorkStationProfile>
    {
        WorkStationProfile Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_WorkStationProfile(WorkStationProfile value)
        {
            // new WorkStationProfile() leaves index 0 and a null ProfileList. That placeholder
            // stays if the argument fails validation.
            Value_ = new WorkStationProfile();
            Value = value;
        }

        /// <summary>
        /// Access to the <see cref="WorkStationProfile"/>.
        /// </summary>
        /// <remarks>
        /// Because Value returns a copy, rather than a reference to the original WorkStationProfile,
        /// you cannot set any component of a Value directly.
        /// </remarks>
        public WorkStationProfile Value
        {
            get { return Value_; }
            set { 
                // Copies the struct but shares its list with the caller. Later changes the caller
                // makes to that list show up in this value.
                if (TryValidating(value))
                Value_ = value; }
        }

        /// <summary>
        /// Try to parse the string into a <see cref="WorkStationProfile"/> Value_WorkStationProfile.
        /// </summary>
        public bool TryParsing(string s, out WorkStationProfile result)
        {
            // Value is a copy, and TryParse does not read instance state, so the result depends
            // only on s.
            return Value.TryParse (s, out result);
        }

        /// <summary>
        /// Determine if the <paramref name="other"/> is identical to the Value (using the ==).
        /// </summary>
        /// <param name="other">A WorkStationProfile.</param>
        /// <returns>True if `other` is '=='.</returns>
        public bool Equals(WorkStationProfile other)
        {
            return Value_.Equals(other);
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
        public static bool TryValidate(WorkStationProfile value)
        {
            // Rejects an index past the end of the list, and a negative index with an empty list.
            // Index -1 with entries means nothing is selected. A null list counts as empty.
            int count = value.ProfileList == null ? 0 : value.ProfileList.Count;
            if ((value.CurrentSelectedIndex < 0 && count == 0) || value.CurrentSelectedIndex >= count)
            {
                return false;
            }

            return true;
        }

        public bool TryValidating(WorkStationProfile value)
        {
            return TryValidate (value);
        }

        public WorkStationProfile GetClone(WorkStationProfile value)
        {
            return new WorkStationProfile(value);
        }

    }

    /// <summary>
    /// Writeable control for the profile list. It applies the same rule as
    /// Value_WorkStationProfile.TryValidate.
    /// </summary>
    [Serializable]
    public sealed class WorkStationProfileList_Control : Writeable<WorkStationProfile, Value_WorkStationProfile>
    {
        /// <summary>
        /// A writeable control object on WorkStationProfileList aspect
        /// </summary>
        public WorkStationProfileList_Control(out Secured<WorkStationProfile, Value_WorkStationProfile> currentValue, out Secured<WorkStationProfile, Value_WorkStationProfile> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {}

        /// <summary>
        /// A writeable control object on WorkStationProfileList aspect.
        /// Uses HasChanges, HasUpdated from `cousin`.
        /// </summary>
        public WorkStationProfileList_Control(out Secured<WorkStationProfile, Value_WorkStationProfile> currentValue, out Secured<WorkStationProfile, Value_WorkStationProfile> defaultValue, WorkStationProfileList_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {}

        /// <summary>
        /// A writeable control object on WorkStationProfileList aspect.
        /// Uses HasChanges, HasUpdated from `old`, as well as pointers to the two Secured values.
        /// </summary>
        public WorkStationProfileList_Control(WorkStationProfileList_Control old)
            : base(old)
        {}

        /// <summary>
        /// The validator (must be non-null.)
        /// </summary>
        /// <remarks>
        /// Hides the weaker "virtual" Validate() method in order to avoid (negligible) boxing
        /// of the value type.
        /// Does not require a <see cref="Value_WorkStationProfile"/> object, but might
        /// be faster if a static method were available.
        /// </remarks>
        /// <param name="value">A <see cref="WorkStationProfile"/> value to validate.</param>
        /// <returns>True if the value is valid.</returns>
        protected override bool Validate(WorkStationProfile value) { return Value_WorkStationProfile.TryValidate(value); }

    }

}
