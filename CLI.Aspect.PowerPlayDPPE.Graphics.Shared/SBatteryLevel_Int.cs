/*
 * Defines a sealed, serializable battery-level type over int values, whose three constructors add
 * no logic of their own and pass every argument straight to the Immutable base.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared {

    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class SBatteryLevel_Int : Immutable<int, Value_int> {

        /// <summary>
        /// The body is empty, so the base constructor alone assigns currentValue.
        /// </summary>
        public SBatteryLevel_Int(string name, Tracking hasUpdated, out Secured<int, Value_int> currentValue) : base(name, hasUpdated, out currentValue) {

        }

        public SBatteryLevel_Int(SBatteryLevel_Int cousin, out Secured<int, Value_int> currentValue) : base(cousin, out currentValue) {

        }

        public SBatteryLevel_Int(SBatteryLevel_Int old) : base(old) {

        }

    }

}
