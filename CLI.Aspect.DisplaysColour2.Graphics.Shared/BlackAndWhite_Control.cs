/*
 * Integer-valued writeable setting named "BlackAndWhite_Control". It can be built fresh from the
 * shared change and update trackers, from a cousin control, or as a copy of an old one, and the
 * out parameters receive the current and default value holders that the base constructor creates.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class BlackAndWhite_Control : Writeable<int, Value_int>
    {
        public static readonly string MyName = "BlackAndWhite_Control";

        internal BlackAndWhite_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue,
                out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal BlackAndWhite_Control(BlackAndWhite_Control cousin, out Secured<int, Value_int> currentValue,
            out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal BlackAndWhite_Control(BlackAndWhite_Control old)
            : base(old)
        {
        }
        protected override bool Validate(int value)
        {
            // Validity rests wholly on Value_int.TryValidate; this class adds no range of its own.
            return Value_int.TryValidate(value);
        }
    }
}
