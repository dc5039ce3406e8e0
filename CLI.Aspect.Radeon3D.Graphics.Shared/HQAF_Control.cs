/*
 * Settings control over a DE value that validates through Value_DE.TryValidate and carries an
 * extra isAvailable flag.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class HQAF_Control : Writeable<DE, Value_DE>
    {
        public bool isAvailable;

        /// <summary>
        /// The out handles are passed to the base constructor, which assigns them for the caller;
        /// isAvailable stays false here.
        /// </summary>
        internal HQAF_Control
        (
          out Secured<DE, Value_DE> currentValue,
          out Secured<DE, Value_DE> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal HQAF_Control(
          out Secured<DE, Value_DE> currentValue,
          out Secured<DE, Value_DE> defaultValue,
          HQAF_Control cousin_
        ) : base(cousin_, out currentValue, out defaultValue)
        {
            // Only the cousin and copy constructors carry isAvailable over.
            isAvailable = cousin_.isAvailable;
        }

        internal HQAF_Control(HQAF_Control old_) : base(old_)
        {
            isAvailable = old_.isAvailable;
        }

        protected override bool Validate(DE value)
        {
            return Value_DE.TryValidate(value);
        }
    }
}
