/*
 * Defines a named, change-tracked ScreenPosition2 setting by deriving from
 * Writeable<ScreenPosition2, Value_ScreenPosition2>. It adds only internal constructors that pass
 * their arguments to the base, plus a Validate override.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    [Serializable]
    public sealed class ScreenPosition2_Control : Writeable<ScreenPosition2, Value_ScreenPosition2>
    {
        #region Constructors

        /// <summary>
        /// The base constructor receives all five arguments and is what fills the two out Secured
        /// slots.
        /// </summary>
        internal ScreenPosition2_Control(String name,
                               Tracking hasChanges,
                               Tracking hasUpdated,
                               out Secured<ScreenPosition2, Value_ScreenPosition2> currentValue,
                               out Secured<ScreenPosition2, Value_ScreenPosition2> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }

        /// <summary>
        /// The cousin instance goes to the base, which also fills the two out slots.
        /// </summary>
        internal ScreenPosition2_Control(ScreenPosition2_Control cousin,
                               out Secured<ScreenPosition2, Value_ScreenPosition2> currentValue,
                               out Secured<ScreenPosition2, Value_ScreenPosition2> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {

        }

        internal ScreenPosition2_Control(ScreenPosition2_Control old)
            : base(old)
        {

        }

        #endregion //Constructors

        #region Methods
        /// <summary>
        /// Value_ScreenPosition2.TryValidate returns true for any input, so every ScreenPosition2
        /// passes this check.
        /// </summary>
        protected override bool Validate(ScreenPosition2 value)
        {
            return Value_ScreenPosition2.TryValidate(value);
        }

        #endregion //Methods
    }
}
