/*
 * Declares a serializable boolean setting on the Writeable base. Its constructors pass their
 * arguments straight to the base, and it adds only a check on new values.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
    [Serializable()]
    public sealed class DragAndDrop_Control : Writeable<bool, Value_bool>
    {
        internal DragAndDrop_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal DragAndDrop_Control(DragAndDrop_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }

        internal DragAndDrop_Control(DragAndDrop_Control old)
            : base(old) { }

        /// <summary>
        /// Defers entirely to Value_bool.TryValidate, so the rule for acceptable booleans lives
        /// there.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

}
