/*
 * Binds LCDImageScale to the Writeable control base, with Value_LCDImageScale as its value type.
 * It offers the three constructor forms of that base and overrides the Validate hook.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    #region Control
    [Serializable]
    public sealed class LCDImageScale_Control : Writeable<LCDImageScale, Value_LCDImageScale>
    {
        /// <summary>
        /// The current and default Secured holders come back through the out parameters, which the
        /// base constructor assigns.
        /// </summary>
        internal LCDImageScale_Control(
                                    String name,
                                    Tracking hasChanges, Tracking hasUpdated,
                                    out Secured<LCDImageScale, Value_LCDImageScale> currentValue,
                                    out Secured<LCDImageScale, Value_LCDImageScale> defaultValue) :
            base(
                    name,
                    hasChanges, hasUpdated,
                    out currentValue, out defaultValue)
        { }

        internal LCDImageScale_Control(LCDImageScale_Control cousin, 
            out Secured<LCDImageScale, Value_LCDImageScale> currentValue, 
            out Secured<LCDImageScale, Value_LCDImageScale> defaultValue) :
            base(cousin, out currentValue, out defaultValue)
        { }

        internal LCDImageScale_Control(LCDImageScale_Control old) :
            base(old)
        { }

        /// <summary>
        /// Post Validation.
        /// </summary>
        protected override bool Validate(LCDImageScale value)
        {
            // Value_LCDImageScale.TryValidate accepts every value, so this never rejects one.
            return Value_LCDImageScale.TryValidate(value);
        }
    }
    #endregion
}
