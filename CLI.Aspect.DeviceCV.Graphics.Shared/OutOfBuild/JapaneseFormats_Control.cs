/*
 * Writeable control for JapaneseFormats values, with assembly-internal constructors for the fresh,
 * cousin and copy cases. Whether a value is accepted rests on Value_JapaneseFormats.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class JapaneseFormats_Control : Writeable<JapaneseFormats, Value_JapaneseFormats>
    {
        /// <summary>
        /// Wires the given Tracking objects and outputs new current and default Secured handles.
        /// </summary>
        internal JapaneseFormats_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<JapaneseFormats, Value_JapaneseFormats> currentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal JapaneseFormats_Control(JapaneseFormats_Control cousin, out Secured<JapaneseFormats, Value_JapaneseFormats> currentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal JapaneseFormats_Control(JapaneseFormats_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Returns Value_JapaneseFormats.TryValidate's verdict as is, adding no checks of its own.
        /// </summary>
        protected override bool Validate(JapaneseFormats value)
        {
            return Value_JapaneseFormats.TryValidate(value);
        }
    }
}
