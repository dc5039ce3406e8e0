/*
 * String-valued writeable setting whose name is supplied by the caller. It can be made fresh from
 * the shared trackers, from a cousin control with new current and default holders returned through
 * the out parameters, or as a copy of an old control; Validate defers to Value_string.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class LUT_Control : Writeable<string, Value_string>
    {
        internal LUT_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<string, Value_string> currentValue,
                out Secured<string, Value_string> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal LUT_Control(LUT_Control cousin, out Secured<string, Value_string> currentValue,
            out Secured<string, Value_string> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal LUT_Control(LUT_Control old)
            : base(old)
        {
        }
        protected override bool Validate(string value)
        {
            return Value_string.TryValidate(value);
        }
    }
}
