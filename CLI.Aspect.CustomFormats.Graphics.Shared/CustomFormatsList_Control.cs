/*
 * Holds a writeable CustomFormats setting on the Writeable base, with Value_CustomFormats as its
 * value type. The constructors make a named setting tied to change and update trackers, make one
 * linked to a cousin instance, or copy an existing instance. Validation is handed to
 * Value_CustomFormats.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    using System;

    [Serializable]
    public sealed class CustomFormatsList_Control : Writeable<CustomFormats, Value_CustomFormats>
    { 
        internal CustomFormatsList_Control(string name, Tracking hasChanges, Tracking hasUpdated, 
            out Secured<CustomFormats, Value_CustomFormats> currentValue, 
            out Secured<CustomFormats, Value_CustomFormats> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {}

        internal CustomFormatsList_Control(CustomFormatsList_Control cousin, out Secured<CustomFormats, Value_CustomFormats> currentValue, out Secured<CustomFormats, Value_CustomFormats> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }

        internal CustomFormatsList_Control(CustomFormatsList_Control old)
            : base(old)
        {
            // The copy constructor sets Requested and Client to an initialized blank value first,
            // then to the values taken from old.
            CustomFormats blankValue = default(CustomFormats);
            blankValue.Initialize();

            Requested = blankValue;
            Requested = old.Requested;

            Client = blankValue;
            Client = old.Client;
        }

        protected override bool Validate(CustomFormats value)
        {
            return Value_CustomFormats.TryValidate(value);
        }
    }
}
