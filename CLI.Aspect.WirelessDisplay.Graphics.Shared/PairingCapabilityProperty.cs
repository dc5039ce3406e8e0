/*
 * Declares a serializable, sealed immutable property that holds a PairingCapability through
 * Value_PairingCapability. Every constructor only forwards to the Immutable base, and the first
 * one passes MyName as the name.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class PairingCapabilityProperty : Immutable<PairingCapability, Value_PairingCapability>
    {
        public static readonly String MyName = "PairingCapabilityProperty";

        /// <summary>
        /// Takes only an update tracker and gives back one current-value object, with no change
        /// tracker and no default value.
        /// </summary>
        public PairingCapabilityProperty
           (
           Tracking hasUpdated,
           out Secured<PairingCapability, Value_PairingCapability> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }


        public PairingCapabilityProperty
            (
            PairingCapabilityProperty cousin,
            out Secured<PairingCapability, Value_PairingCapability> currentValue)
            : base(cousin, out currentValue) { }


        public PairingCapabilityProperty(PairingCapabilityProperty old)
            : base(old) { }
    }
}
