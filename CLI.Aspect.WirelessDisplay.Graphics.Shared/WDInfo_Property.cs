/*
 * Declares a serializable, sealed immutable property that holds a WDInfoStruct through
 * Value_WDInfo. Its constructors are internal, so only code in the same assembly can create one.
 * Each forwards to the Immutable base, and the first passes MyName as the name.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class WDInfo_Property : Immutable<WDInfoStruct, Value_WDInfo>
    {
        public static readonly String MyName = "WDInfo_Property";

        /// <summary>
        /// Takes only an update tracker and gives back one current-value object, with no change
        /// tracker and no default value.
        /// </summary>
        internal WDInfo_Property
            (
            Tracking hasUpdated, 
            out Secured<WDInfoStruct, Value_WDInfo> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }


        internal WDInfo_Property
            (
            WDInfo_Property cousin,
            out Secured<WDInfoStruct, Value_WDInfo> currentValue)
            : base(cousin, out currentValue) { }


        internal WDInfo_Property(WDInfo_Property old)
            : base(old) { }

    }
}
