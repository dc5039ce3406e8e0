/*
 * A writeable int that is accepted only within the Current values of two read-only int properties,
 * Min and Max, which it either receives or takes from the instance it is built from.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Represents a Writeable property of System.Int32. </summary>
    //==========================================================================
    [Serializable] public sealed class IntegerWriteableProperty : Writeable<int, Value_int>
    {
        /// <summary>
        /// These are held by reference, so Validate sees their Current values at the moment it
        /// runs.
        /// </summary>
        readonly IntegerImmutableProperty Min;
        readonly IntegerImmutableProperty Max;


        #region Construction

        internal IntegerWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            IntegerImmutableProperty min, IntegerImmutableProperty max, string myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { Min = min; Max = max; }


        internal IntegerWriteableProperty(IntegerWriteableProperty cousin,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { Min = cousin.Min; Max = cousin.Max; }


        internal IntegerWriteableProperty(IntegerWriteableProperty old) : base(old) { Min = old.Min; Max = old.Max; }
        #endregion /////////////////////Construction

        #region Validation

        protected override bool Validate(int value)
        {
            // Both bounds are inclusive: with Min 1 and Max 5, the values 1 and 5 pass, while 0
            // and 6 fail. If Min exceeds Max, no value passes.
            return value >= Min.Current && value <= Max.Current;
        }
        #endregion /////////////////Validation
    }
}
