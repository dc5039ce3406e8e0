/*
 * Writeable control for a bool switch. Unlike the format controls, its constructors are public, so
 * code outside the assembly can create it.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class Switch_Control : Writeable<bool, Value_bool>
    {
        public Switch_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        public Switch_Control(Switch_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public Switch_Control(Switch_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Passes each bool to Value_bool.TryValidate and returns that result unchanged as the
        /// acceptance verdict.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
}
