/*
 * Groups a writeable int, Want, with the read-only Min, Max and Step that bound it, as one Feature
 * of the SA4 aspect. Each constructor builds Min, Max and Step first and then hands them to Want,
 * whose validation reads their Current values. It then lists them in Immutables and Writeables.
 * The out parameters return the value holders of all four properties to the caller.
 */
using System;
using System.Linq;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Provides access to a collection of properties of System.Int32. </summary>
    //==========================================================================
    [Serializable] public sealed class IntegerStepsFeature : Feature
    {
        public static readonly string PropertyName_Mininum = "Mininum";
        /// <summary>
        /// Max is named "Maximum" here, unlike "Maxinum" in the other two int features.
        /// </summary>
        public static readonly string PropertyName_Maximum = "Maximum";
        public static readonly string PropertyName_Step = "Step";
        public static readonly string PropertyName_Want = "Want";

        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;
        /// <summary>
        /// Want holds references to this feature's Min, Max and Step, not copies, and its Validate
        /// reads their Current values each time it runs.
        /// </summary>
        public readonly IntegerStepsProperty Want;


        #region Construction

        /// <summary>
        /// hasUpdated goes to all four properties, but hasChanges goes only to the base and to
        /// Want, the one writeable property.
        /// </summary>
        internal IntegerStepsFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue,
            out Secured<int, Value_int> stepValue, string myName, string persistenceName)
            : base(myName, SA4.AspectName, hasChanges, hasUpdated, out usability)
        {
            PersistentID = persistenceName;
            Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);
            Min = new IntegerImmutableProperty(hasUpdated, out minValue, PropertyName_Mininum);
            Max = new IntegerImmutableProperty(hasUpdated, out maxValue, PropertyName_Maximum);
            // Want must be built after Min, Max and Step. Before they are set, those fields are
            // still null, would be passed in as null, and Want's Validate would then throw
            // NullReferenceException.
            Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, Step, PropertyName_Want);
            Immutables = new IImmutable[] { Min, Max, Step };
            Writeables = new IWriteable[] { Want };
        }


        /// <summary>
        /// Each out holder is assigned by rebuilding a property from the cousin's matching one.
        /// </summary>
        internal IntegerStepsFeature(IntegerStepsFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue,
            out Secured<int, Value_int> stepValue) : base(cousin, out usability)
        {
            Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
            Min = new IntegerImmutableProperty(cousin.Min, out minValue);
            Max = new IntegerImmutableProperty(cousin.Max, out maxValue);
            // The new Want checks against the Min, Max and Step just built here.
            Want = new IntegerStepsProperty(cousin.Want, out currentValue, out defaultValue, Min, Max, Step);
            Immutables = new IImmutable[] { Min, Max, Step };
            Writeables = new IWriteable[] { Want };
        }


        internal IntegerStepsFeature(IntegerStepsFeature old) : base(old)
        {
            Step = new IntegerImmutableProperty(old.Step);
            Min = new IntegerImmutableProperty(old.Min);
            Max = new IntegerImmutableProperty(old.Max);
            // Here too the copied Want checks against the copies made on the lines above.
            Want = new IntegerStepsProperty(old.Want, Min, Max, Step);
            Immutables = new IImmutable[] { Min, Max, Step };
            Writeables = new IWriteable[] { Want };
        }
        #endregion /////////////////////Construction
    }
}
