/*
 * Wraps an A4Preset as a writeable property: the constructors forward a name and change and update
 * trackers, a cousin, or an existing instance to the Writeable base, and Validate decides which
 * values are accepted.
 */
using VELVIVEX.CLI.Foundation;
using System;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    [Serializable]
    public sealed class A4PresetProperty : Writeable<A4Preset, Value_A4Preset>
    {
        #region Construction

        internal A4PresetProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<A4Preset, Value_A4Preset> currentValue, out Secured<A4Preset, Value_A4Preset> defaultValue, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }


        internal A4PresetProperty(A4PresetProperty cousin, out Secured<A4Preset, Value_A4Preset> currentValue, out Secured<A4Preset, Value_A4Preset> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }


        internal A4PresetProperty(A4PresetProperty old)
            : base(old)
        { }
        #endregion /////////////////////Construction

        #region Validation

        /// <summary>
        /// Acceptance is delegated wholly to Value_A4Preset.TryValidate, so the rules for a valid
        /// preset live in that type and not here.
        /// </summary>
        protected override bool Validate(A4Preset value) { return Value_A4Preset.TryValidate(value); }
        #endregion /////////////////////Validation
    }
}
