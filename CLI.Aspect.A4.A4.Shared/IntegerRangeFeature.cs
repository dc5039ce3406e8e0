/*
 * Groups three read-only ints, Min, Max and Now, into one Feature of the SA4 aspect. Each
 * constructor builds the three properties, lists them in Immutables and sets ProfileControlling_
 * to Default. The feature has no Writeables, and its base takes only an update tracker and no
 * change tracker. The out parameters return the value holders of Min, Max and Now to the caller.
 */
using System;
using System.Linq;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Provides access to a pair of properties of System.Int32. </summary>
    //==========================================================================
    [Serializable] public sealed class IntegerRangeFeature : Feature
    {
        /// <summary>
        /// These strings are passed as the names of Min, Max and Now; Max is named "Maxinum" here,
        /// while IntegerStepsFeature names its Max "Maximum".
        /// </summary>
        public static readonly string PropertyName_Mininum = "Mininum";
        public static readonly string PropertyName_Maxinum = "Maxinum";
        public static readonly string PropertyName_Now = "Now";

        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Now;


        #region Construction

        /// <summary>
        /// All three properties share the hasUpdated tracker that is also passed to the base, and
        /// PersistentID is set only in this constructor.
        /// </summary>
        internal IntegerRangeFeature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue,
            out Secured<int, Value_int> currentNowValue, string myName, string persistenceName)
            : base(myName, SA4.AspectName, hasUpdated, out usability)
        {
            PersistentID = persistenceName;
            Min = new IntegerImmutableProperty(hasUpdated, out currentMinValue, PropertyName_Mininum);
            Max = new IntegerImmutableProperty(hasUpdated, out currentMaxValue, PropertyName_Maxinum);
            Now = new IntegerImmutableProperty(hasUpdated, out currentNowValue, PropertyName_Now);
            Immutables = new IImmutable[] { Min, Max, Now };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }


        /// <summary>
        /// Each property is rebuilt from the cousin's matching one, so that each out holder is
        /// assigned for this instance's property.
        /// </summary>
        internal IntegerRangeFeature(IntegerRangeFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue,
            out Secured<int, Value_int> currentNowValue) : base(cousin, out usability)
        {
            Min = new IntegerImmutableProperty(cousin.Min, out currentMinValue);
            Max = new IntegerImmutableProperty(cousin.Max, out currentMaxValue);
            Now = new IntegerImmutableProperty(cousin.Now, out currentNowValue);
            Immutables = new IImmutable[] { Min, Max, Now };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }


        internal IntegerRangeFeature(IntegerRangeFeature old) : base(old)
        {
            Min = new IntegerImmutableProperty(old.Min);
            Max = new IntegerImmutableProperty(old.Max);
            Now = new IntegerImmutableProperty(old.Now);
            Immutables = new IImmutable[] { Min, Max, Now };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }
        #endregion /////////////////////Construction
    }
}
