/*
 * Writeable settings control over an APQ value, built by name, from a cousin or as a copy, with
 * Validate deferring to Value_APQ.TryValidate.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAF_Control : Writeable<APQ, Value_APQ>
    {
        internal SAF_Control
        (
          out Secured<APQ, Value_APQ> currentValue,
          out Secured<APQ, Value_APQ> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        /// <summary>
        /// The cousin form still yields fresh current and default handles through the out
        /// parameters, assigned by the base.
        /// </summary>
        internal SAF_Control(
          out Secured<APQ, Value_APQ> currentValue,
          out Secured<APQ, Value_APQ> defaultValue,
          SAF_Control cousin_
        ) : base(cousin_, out currentValue, out defaultValue) { }

        internal SAF_Control(SAF_Control old_) : base(old_) { }

        protected override bool Validate(APQ value)
        {
            return Value_APQ.TryValidate(value);
        }
    }
}
