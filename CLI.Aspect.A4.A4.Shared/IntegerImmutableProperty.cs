/*
 * Holds an int in an immutable property; the three int features build their Min, Max, Now and Step
 * from it, and the writeable int properties read its Current when they validate.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Represents an Immutable property of System.Int32. </summary>
    //==========================================================================
    [Serializable] public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
    {
        #region Construction

        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName)
            : base(myName, hasUpdated, out currentValue) { }


        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue)
            : base(cousin, out currentValue) { }


        /// <summary>
        /// This copy constructor takes no out holder and is the form the features use when they are
        /// copied from an old instance.
        /// </summary>
        internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old) { }
        #endregion /////////////////////Construction
    }
}
