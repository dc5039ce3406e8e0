/*
 * Writeable settings control over an OAO value; each constructor forwards to the base, and
 * Validate accepts a value only when Value_OAO.TryValidate does.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAA_Control : Writeable<OAO, Value_OAO>
    {
        /// <summary>
        /// The out parameters are assigned by the base constructor, so the caller gets back the
        /// current and default value handles.
        /// </summary>
        internal SAA_Control
        (
          out Secured<OAO, Value_OAO> currentValue,
          out Secured<OAO, Value_OAO> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal SAA_Control(
          out Secured<OAO, Value_OAO> currentValue,
          out Secured<OAO, Value_OAO> defaultValue,
          SAA_Control cousin_
        ) : base(cousin_, out currentValue, out defaultValue) { }

        internal SAA_Control(SAA_Control old_) : base(old_) { }

        protected override bool Validate(OAO value)
        {
            return Value_OAO.TryValidate(value);
        }
    }
}
