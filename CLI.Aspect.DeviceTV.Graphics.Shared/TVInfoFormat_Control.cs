/*
 * Defines the writeable for TVInfoFormat values as a thin layer over the base, which holds all the
 * state; its constructors are internal, so only this assembly can create it, as Format_Feature
 * does.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    /// <summary>
    /// Represents a writeable region meant for Type==TVInfoFormat.
    /// </summary>
    [Serializable]
    public sealed class TVInfoFormat_Control : Writeable<TVInfoFormat, Value_TVInfoFormat>
    {
        internal TVInfoFormat_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<TVInfoFormat, Value_TVInfoFormat> currentValue, out Secured<TVInfoFormat, Value_TVInfoFormat> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal TVInfoFormat_Control(TVInfoFormat_Control cousin, out Secured<TVInfoFormat, Value_TVInfoFormat> currentValue, out Secured<TVInfoFormat, Value_TVInfoFormat> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal TVInfoFormat_Control(TVInfoFormat_Control old)
            : base(old)
        { }

        protected override bool Validate(TVInfoFormat value)
        {
            // Delegates to Value_TVInfoFormat.TryValidate, which returns true for every value, so
            // this Validate never rejects.
            return Value_TVInfoFormat.TryValidate(value);
        }
    }
}
