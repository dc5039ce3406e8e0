using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// RaisedArm for Properties in deviceProperty, for Graphics, and Shared (between driver and device).
    /// </summary>
    [Serializable]
    public sealed class ActionTypeWriteableProperty : Writeable<ACTIONTYPE, Value_ActionType>
    {
        /// <summary>
        /// Name that the first constructor passes to the base class.
        /// </summary>
        public readonly static string MyName = "ActionTypeWriteableProperty";

        /// <summary>
        /// The constructors are internal, so only this assembly creates these properties. One form
        /// takes change and update trackers, one takes a cousin, and one takes an old instance. The
        /// first two return current and default value handles through out parameters.
        /// </summary>
        internal ActionTypeWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<ACTIONTYPE, Value_ActionType> currentValue, out Secured<ACTIONTYPE, Value_ActionType> defaltValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaltValue)
        { }

        internal ActionTypeWriteableProperty(ActionTypeWriteableProperty cousin, out Secured<ACTIONTYPE, Value_ActionType> currentValue, out Secured<ACTIONTYPE, Value_ActionType> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal ActionTypeWriteableProperty(ActionTypeWriteableProperty old)
            : base(old)
        { }
        #region Validation Method

        /// <summary>
        /// check that theValue is correct for this class
        /// Control ValueChange
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>sucess</returns>
        protected override bool Validate(ACTIONTYPE value)
        {
            // Uses the same member set as Value_ActionType.TryValidate, so the property and the
            // value accept the same actions.
            return Value_ActionType.TryValidate(value);
        }
        #endregion
    }

    /// <summary>
    /// RaisedArm for Properties in DeviceProperty, for Graphics, and Shared (between driver and device).
    /// </summary>
    [Serializable]
    public sealed class CustomResolutionListProperty : Writeable<CustomResolutionList, Value_CustomResolutionList>
    {
        public readonly static string MyName = "CustomResolutionListProperty";

        internal CustomResolutionListProperty(Tracking hasChanges, Tracking hasUpdated,
                                     out Secured<CustomResolutionList, Value_CustomResolutionList> currentValue,
                                     out Secured<CustomResolutionList, Value_CustomResolutionList> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal CustomResolutionListProperty(CustomResolutionListProperty cousin,
                                      out Secured<CustomResolutionList, Value_CustomResolutionList> currentValue,
                                      out Secured<CustomResolutionList, Value_CustomResolutionList> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal CustomResolutionListProperty(CustomResolutionListProperty old)
            : base(old)
        { }

        #region Validation Method
        /// <summary>
        /// check that theValue is correct for this class
        /// Control ValueChange
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>sucess</returns>
        protected override bool Validate(CustomResolutionList value)
        {
            // Accepts every list, including a default value that has no list yet.
            return Value_CustomResolutionList.TryValidate(value);
        }
        #endregion
    }

    /// <summary>
    /// RaisedArm for Writeable integer properties in DeviceProperty, for Graphics, and Shared (between driver and device).
    /// </summary>
    [Serializable]
    public sealed class IntegerWriteableProperty : Writeable<int, Value_int>
    {
        public readonly static string MyName = "IntegerWriteableProperty";

        internal IntegerWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
                                     out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal IntegerWriteableProperty(IntegerWriteableProperty cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal IntegerWriteableProperty(IntegerWriteableProperty old)
            : base(old)
        { }

        #region Validation Method
        /// <summary>
        /// check that theValue is correct for this class
        /// Control ValueChange
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>sucess</returns>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
        #endregion
    }

    /// <summary>
    /// RaisedArm for Immutable Integer List properties in DeviceProperty, for Graphics, and Shared (between driver and device).
    /// </summary>
    [Serializable]
    public sealed class IntegerListImmutableProperty : Immutable<System.Collections.Generic.List<int>, Value_intList>
    {
        /// <summary>
        /// These constructors take only an update tracker and return only a current value. There is
        /// no change tracker, no default value and no Validate override.
        /// </summary>
        public readonly static string MyName = "IntegerListImmutableProperty";

        internal IntegerListImmutableProperty(Tracking hasUpdated,
                                     out Secured<System.Collections.Generic.List<int>, Value_intList> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal IntegerListImmutableProperty(IntegerListImmutableProperty cousin, out Secured<System.Collections.Generic.List<int>, Value_intList> currentValue)
            : base(cousin, out currentValue)
        { }

        internal IntegerListImmutableProperty(IntegerListImmutableProperty old)
            : base(old)
        { }
    }
}
