/*
 * Declares a serializable, sealed writeable property that holds a WDUserAction through
 * Value_WDUserAction. The constructors only forward to the Writeable base. The Validate override
 * reuses Value_WDUserAction.TryValidate, so the property and the wrapper accept the same actions.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class WDUserActionProperty : Writeable<WDUserAction, Value_WDUserAction>
    {
        public static readonly String MyName = "WDUserActionProperty";

        /// <summary>
        /// Unlike GenericActionProperty, this constructor fixes the name to MyName instead of
        /// taking it from the caller.
        /// </summary>
        public WDUserActionProperty
            (
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<WDUserAction, Value_WDUserAction> currentValue,
                out Secured<WDUserAction, Value_WDUserAction> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }


        public WDUserActionProperty
            (
                WDUserActionProperty cousin,
                out Secured<WDUserAction, Value_WDUserAction> currentValue,
                out Secured<WDUserAction, Value_WDUserAction> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }


        public WDUserActionProperty(WDUserActionProperty old)
            : base(old) { }

        /// <summary>
        /// Accepts only Connect, Disconnect and Undefined, the same values the Value_WDUserAction
        /// setter keeps.
        /// </summary>
        protected override bool Validate(WDUserAction value)
        { return (Value_WDUserAction.TryValidate(value));}
    }
}
