/*
 * Groups a writeable int, Want, with read-only Min and Max bounds as one Feature of the SA4
 * aspect. It lists Min and Max in Immutables and Want in Writeables, and sets ProfileControlling_
 * to Default. Want keeps references to Min and Max and checks values against their Current. The
 * three constructors differ in where those bounds come from: newly built, taken from a cousin, or
 * shared with an old instance.
 */
using System;
using System.Linq;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Provides access to a collection of properties of System.Int32. </summary>
    //==========================================================================
    [Serializable] public sealed class IntegerWriteableFeature : Feature
    {
        public static readonly string PropertyName_Mininum = "Mininum";
        public static readonly string PropertyName_Maxinum = "Maxinum";
        public static readonly string PropertyName_Want = "Want";


        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerWriteableProperty Want;


        #region Construction

        internal IntegerWriteableFeature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            string myName, string persistenceName) : base(myName, SA4.AspectName, hasChanges, hasUpdated, out usability)
        {
            PersistentID = persistenceName;
            Min = new IntegerImmutableProperty(hasUpdated, out currentMinValue, PropertyName_Mininum);
            Max = new IntegerImmutableProperty(hasUpdated, out currentMaxValue, PropertyName_Maxinum);
            // Want is built after Min and Max so that it receives them rather than null
            // references.
            Want = new IntegerWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, PropertyName_Want);
            Immutables = new IImmutable[] { Min, Max };
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }


        internal IntegerWriteableFeature(IntegerWriteableFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(cousin, out usability)
        {
            Min = new IntegerImmutableProperty(cousin.Min, out currentMinValue);
            Max = new IntegerImmutableProperty(cousin.Max, out currentMaxValue);
            // This Want keeps cousin.Want's Min and Max, so it checks against the cousin's bounds
            // and not against the Min and Max created on the two lines above.
            Want = new IntegerWriteableProperty(cousin.Want, out currentValue, out defaultValue);
            Immutables = new IImmutable[] { Min, Max };
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }


        internal IntegerWriteableFeature(IntegerWriteableFeature old)
            : base(old)
        {
            // Min and Max are the old instance's own objects, not copies, so both features share
            // them, and the copy of Want keeps the same references.
            Min = old.Min;
            Max = old.Max;
            Want = new IntegerWriteableProperty(old.Want);
            Immutables = new IImmutable[] { Min, Max };
            Writeables = new IWriteable[] { Want };
            ProfileControlling_ = ProfileControllingOptions.Default;
        }
        #endregion /////////////////////Construction
    }
}
