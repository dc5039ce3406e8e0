/*
 * Declares a serializable, sealed immutable property that holds a WDRTAction through
 * Value_WDRTAction. Each public constructor only forwards to the Immutable base. The first passes
 * MyName as the name and, like the other immutable properties, takes no change tracker and no
 * default value.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class WDRTActionProperty : Immutable<WDRTAction, Value_WDRTAction>
    {
        public static readonly String MyName = "WDRTActionProperty";

        public WDRTActionProperty
            (
                Tracking hasUpdated,
                out Secured<WDRTAction, Value_WDRTAction> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        public WDRTActionProperty
            (
                WDRTActionProperty cousin,
                out Secured<WDRTAction, Value_WDRTAction> currentValue)
            : base(cousin, out currentValue) { }


        public WDRTActionProperty(WDRTActionProperty old)
            : base(old) { }
    }
}
