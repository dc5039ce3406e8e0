/*
 * A boolean setting built on Writeable<bool, Value_bool>, with all work left to the base class.
 * Its three constructors match three ways of building it: from fresh trackers, from a cousin
 * instance, or from an old instance. The first two hand the current and default value holders back
 * to the caller. Validation defers to Value_bool.TryValidate.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared
{

    [Serializable]
    public sealed class ForceCVDetection_Control
        : Writeable<bool, Value_bool>
    {

        static ForceCVDetection_Control()
        {
            // C# runs a static constructor before the first instance is created, so MyName is set
            // before the constructors pass it to the base.
            MyName = "ForceCVDetection_Control";
        }



        /// <summary>
        /// The base creates the value holders and returns them through these out parameters, so the
        /// owning feature can pass them further up.
        /// </summary>
        internal ForceCVDetection_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }



        /// <summary>
        /// Builds from the cousin's state and returns this instance's value holders through the out
        /// parameters.
        /// </summary>
        internal ForceCVDetection_Control(ForceCVDetection_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }



        internal ForceCVDetection_Control(ForceCVDetection_Control old)
            : base( old )
        {
        }



        /// <summary>
        /// Accepts a value only when Value_bool.TryValidate returns true for it.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }



    }

}
