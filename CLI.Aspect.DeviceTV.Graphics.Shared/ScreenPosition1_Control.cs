/*
 * Defines a named, change-tracked ScreenPosition1 setting by deriving from
 * Writeable<ScreenPosition1, Value_ScreenPosition1>. It adds only internal constructors that pass
 * their arguments to the base, plus a Validate override that hands each value to
 * Value_ScreenPosition1.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    [Serializable]
    public sealed class ScreenPosition1_Control : Writeable<ScreenPosition1, Value_ScreenPosition1>
    {
        #region Constructors

        /// <summary>
        /// All five arguments go unchanged to the base constructor, and that constructor is what
        /// fills the currentValue and defaultValue out slots for the caller.
        /// </summary>
        internal ScreenPosition1_Control(String name,
                                Tracking hasChanges,
                                Tracking hasUpdated,
                                out Secured<ScreenPosition1, Value_ScreenPosition1> currentValue,
                                out Secured<ScreenPosition1, Value_ScreenPosition1> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }

        internal ScreenPosition1_Control(ScreenPosition1_Control cousin,
                                out Secured<ScreenPosition1, Value_ScreenPosition1> currentValue,
                                out Secured<ScreenPosition1, Value_ScreenPosition1> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {

        }

        internal ScreenPosition1_Control(ScreenPosition1_Control old)
            : base(old)
        {

        }

        #endregion //Constructors

        #region Methods
        /// <summary>
        /// Writeable calls this to accept or reject a value; the rule itself is in
        /// Value_ScreenPosition1.TryValidate.
        /// </summary>
        protected override bool Validate(ScreenPosition1 value)
        {
            return Value_ScreenPosition1.TryValidate(value);
        }

        #endregion //Methods
    }
}
