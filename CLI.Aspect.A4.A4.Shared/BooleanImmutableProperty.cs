/*
 * Holds a bool in an immutable property; it takes only an update tracker and no change tracker,
 * and all construction is forwarded to the Immutable base.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Represents an Immutable property of System.Boolean. </summary>
    //==========================================================================
    [Serializable] public sealed class BooleanImmutableProperty : Immutable<bool, Value_bool>
    {
        #region Construction

        internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, string myName)
            : base(myName, hasUpdated, out currentValue) { }


        /// <summary>
        /// When built from a cousin, the base constructor assigns currentValue, which gives the
        /// caller the Secured holder for this instance's value.
        /// </summary>
        internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<bool, Value_bool> currentValue)
            : base(cousin, out currentValue) { }


        internal BooleanImmutableProperty(BooleanImmutableProperty old) : base(old) { }
        #endregion /////////////////////Construction
    }
}
