/*
 * Boolean writeable setting named by the caller. It is made fresh from the shared trackers, from a
 * cousin with new current and default holders returned through the out parameters, or copied from
 * an old control; Validate accepts a value only when Value_bool.TryValidate does.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class PRIRETIAMode_Control : Writeable<bool, Value_bool>
    {
        internal PRIRETIAMode_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue,
                out Secured<bool, Value_bool> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal PRIRETIAMode_Control(PRIRETIAMode_Control cousin, out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal PRIRETIAMode_Control(PRIRETIAMode_Control old)
            : base(old)
        {
        }
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
}
