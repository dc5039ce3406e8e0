/*
 * Declares a serializable, sealed immutable property that holds a WDStatusStruct through
 * Value_WDStatus. Its constructors are internal, so only code in the same assembly can create one.
 * Each forwards to the Immutable base, and the first passes MyName as the name.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class WDStatus_Property : Immutable<WDStatusStruct, Value_WDStatus>
    {
        public static readonly String MyName = "WDStatus_Property";

        /// <summary>
        /// Takes only an update tracker and gives back one current-value object, with no change
        /// tracker and no default value.
        /// </summary>
        internal WDStatus_Property
            (
            Tracking hasUpdated, 
            out Secured<WDStatusStruct, Value_WDStatus> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }


        internal WDStatus_Property
            (
            WDStatus_Property cousin,
            out Secured<WDStatusStruct, Value_WDStatus> currentValue)
            : base(cousin, out currentValue) { }


        internal WDStatus_Property(WDStatus_Property old)
            : base(old) { }
        }
}
