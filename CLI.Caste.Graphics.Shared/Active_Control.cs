/*
 * A boolean control that can be written: each constructor forwards its arguments to the Writeable
 * base and hands back the secured current and default value holders through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    // --------------------------------------------------------------------------------------------
    // For an initial Control property, the only parameters allowed are _hasChanges, _hasUpdated,
    // out _current_value and out _default_value
    // --------------------------------------------------------------------------------------------
    [Serializable]
    public sealed class Active_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = "Active_Control";

        /// <summary>
        /// Only this constructor passes MyName to the base; the cousin and copy constructors take
        /// the name from the other control.
        /// </summary>
        internal Active_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal Active_Control(Active_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal Active_Control(Active_Control old)
            : base(old)
        { }

        /// <summary>
        /// Candidate values are accepted or rejected only by Value_bool.TryValidate, with no extra
        /// rule added here.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
}
