/*
 * Holds a bool in a writeable property; unlike the immutable form, it takes both a change tracker
 * and an update tracker and yields both a current and a default value holder.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> Represents a Writeable property of System.Boolean. </summary>
    //==========================================================================
    [Serializable] public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        #region Construction

        /// <summary>
        /// Both out holders are assigned by the base constructor before this empty body runs.
        /// </summary>
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }


        internal BooleanWriteableProperty(BooleanWriteableProperty cousin,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }


        internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old) { }
        #endregion /////////////////////Construction

        #region Validation

        /// <summary>
        /// Acceptance comes only from Value_bool.TryValidate; this class adds no rule of its own.
        /// </summary>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }
        #endregion /////////////////Validation
    }
}
