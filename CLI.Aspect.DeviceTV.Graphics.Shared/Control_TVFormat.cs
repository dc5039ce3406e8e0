/*
 * Defines the TV format feature from two writeable control types and a group that holds them. The
 * string control accepts whatever Value_string.TryValidate accepts. The int control rejects values
 * below its own page-restricted bound. Format_Feature groups three int controls, one string
 * control and one TVInfoFormat control under the name "Format". Every type offers a fresh
 * constructor that builds its Secured holders from the change trackers, a cousin constructor built
 * on another instance, and a constructor that copies an existing instance. The out parameters
 * return each control's holders to the caller.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    /// <summary>
    /// Represents a writeable region meant for Type==string.
    /// </summary>
    [Serializable]
    public sealed class TVFormat_StringControl : Writeable<string, Value_string>
    {
        /// <summary>
        /// Passes the name, both trackers and the two out slots straight to the base, which must
        /// fill currentValue and defaultValue before returning.
        /// </summary>
        public TVFormat_StringControl(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Builds on another instance through the base cousin constructor; this class adds no state
        /// of its own.
        /// </summary>
        public TVFormat_StringControl(TVFormat_StringControl cousin, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Copying is left entirely to the base copy constructor.
        /// </summary>
        public TVFormat_StringControl(TVFormat_StringControl old)
            : base(old)
        { }

        protected override bool Validate(string value)
        {
            // A value passes only if Value_string's static check accepts it.
            return Value_string.TryValidate(value);
        }
    }

    /// <summary>
    /// Represents a writeable region meant for Type==int.
    /// Values below the page restricted value are rejected.
    /// </summary>
    [Serializable]
    public sealed class TVFormat_IntControl : Writeable<int, Value_int>
    {
        /// <summary>
        /// Inclusive lower bound for accepted values, held in the same kind of Secured holder as
        /// the current and default values.
        /// </summary>
        private Secured<int, Value_int> TVFormatPageRestrictedValue;

        public int PageRestrictedValue
        {
            get { return TVFormatPageRestrictedValue.Value.Value; }
        }

        public TVFormat_IntControl(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out Secured<int, Value_int> pageRestrictedValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The new holder is created with the hasChanges tracker, stored in the field and
            // returned, so the caller receives the bound holder alongside current and default.
            pageRestrictedValue = TVFormatPageRestrictedValue = new Secured<int, Value_int>(hasChanges);
            // Starts at 0, so until the bound is raised any non-negative value passes Validate.
            TVFormatPageRestrictedValue.SetValue(0);
        }

        public TVFormat_IntControl(TVFormat_IntControl cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out Secured<int, Value_int> pageRestrictedValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Takes the cousin's bound holder instead of creating a new one, and returns it
            // through the out slot.
            pageRestrictedValue = TVFormatPageRestrictedValue = cousin.TVFormatPageRestrictedValue;
        }

        public TVFormat_IntControl(TVFormat_IntControl old)
            : base(old)
        {
            // Builds a new holder from the old control's holder, unlike the cousin constructor,
            // which takes the cousin's holder as it is.
            TVFormatPageRestrictedValue = new Secured<int, Value_int>(old.TVFormatPageRestrictedValue);
        }

        protected override bool Validate(int value)
        {
            // Lower bound only, with no upper limit: with a bound of 5, the value 4 is rejected
            // while 5 and 1000 pass.
            return (TVFormatPageRestrictedValue.Value.Value <= value);
        }
    }

    [Serializable]
    public sealed class Format_Feature : Feature
    {
        /// <summary>
        /// Feature name and prefix for every control name, giving for example "FormatCountry" and
        /// "FormatSignalFormat".
        /// </summary>
        public static readonly string MyName = "Format";

        public readonly TVFormat_IntControl Country;
        public readonly TVFormat_IntControl Selection;
        public readonly TVFormat_IntControl SignalFormat;
        public readonly TVFormat_StringControl TVSettingMode;
        public readonly TVInfoFormat_Control TVInfoFormat;

        /// <summary>
        /// The base fills usability first, then each control is built with the same two trackers
        /// and its holders go out through the matching out parameters.
        /// </summary>
        public Format_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> countryFormat_Current, out Secured<int, Value_int> countryFormat_Default, out Secured<int, Value_int> countryPageRestrictedValue, out Secured<int, Value_int> selectionFormat_Current, out Secured<int, Value_int> selectionFormat_Default, out Secured<int, Value_int> selectionPageRestrictedValue, out Secured<int, Value_int> signalFormat_Current, out Secured<int, Value_int> signalFormat_Default, out Secured<int, Value_int> signalPageRestrictedValue, out Secured<string, Value_string> settingMode_Current, out Secured<string, Value_string> settingMode_Default, out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Current, out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Default)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Country = new TVFormat_IntControl(MyName + "Country", hasChanges, hasUpdated, out countryFormat_Current, out countryFormat_Default, out countryPageRestrictedValue);
            Selection = new TVFormat_IntControl(MyName + "Selection", hasChanges, hasUpdated, out selectionFormat_Current, out selectionFormat_Default, out selectionPageRestrictedValue);
            SignalFormat = new TVFormat_IntControl(MyName + "SignalFormat", hasChanges, hasUpdated, out signalFormat_Current, out signalFormat_Default, out signalPageRestrictedValue);
            TVSettingMode = new TVFormat_StringControl(MyName + "TVSettingMode", hasChanges, hasUpdated, out settingMode_Current, out settingMode_Default);
            TVInfoFormat = new TVInfoFormat_Control(MyName + "TVInfoFormat", hasChanges, hasUpdated, out tvInfoFormat_Current, out tvInfoFormat_Default);
            // All three constructors list the five controls in this same order, so Writeables has
            // the same layout however the feature was built.
            Writeables = new IWriteable[] { Country, Selection, SignalFormat, TVSettingMode, TVInfoFormat };
        }

        public Format_Feature(Format_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> countryFormat_Current, out Secured<int, Value_int> countryFormat_Default, out Secured<int, Value_int> countryPageRestrictedValue, out Secured<int, Value_int> selectionFormat_Current, out Secured<int, Value_int> selectionFormat_Default, out Secured<int, Value_int> selectionPageRestrictedValue, out Secured<int, Value_int> signalFormat_Current, out Secured<int, Value_int> signalFormat_Default, out Secured<int, Value_int> signalPageRestrictedValue, out Secured<string, Value_string> settingMode_Current, out Secured<string, Value_string> settingMode_Default, out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Current, out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Default)
            : base(cousin, out usability)
        {
            // Each control is built with its own cousin constructor from the cousin's matching
            // control, and the resulting holders are passed out.
            Country = new TVFormat_IntControl(cousin.Country, out countryFormat_Current, out countryFormat_Default, out countryPageRestrictedValue);
            Selection = new TVFormat_IntControl(cousin.Selection, out selectionFormat_Current, out selectionFormat_Default, out selectionPageRestrictedValue);
            SignalFormat = new TVFormat_IntControl(cousin.SignalFormat, out signalFormat_Current, out signalFormat_Default, out signalPageRestrictedValue);
            TVSettingMode = new TVFormat_StringControl(cousin.TVSettingMode, out settingMode_Current, out settingMode_Default);
            TVInfoFormat = new TVInfoFormat_Control(cousin.TVInfoFormat, out tvInfoFormat_Current, out tvInfoFormat_Default);
            Writeables = new IWriteable[] { Country, Selection, SignalFormat, TVSettingMode, TVInfoFormat };
        }

        public Format_Feature(Format_Feature old)
            : base(old)
        {
            // Each control goes through its own copy constructor, so each int control gets a new
            // bound holder copied from the old one.
            Country = new TVFormat_IntControl(old.Country);
            Selection = new TVFormat_IntControl(old.Selection);
            SignalFormat = new TVFormat_IntControl(old.SignalFormat);
            TVSettingMode = new TVFormat_StringControl(old.TVSettingMode);
            TVInfoFormat = new TVInfoFormat_Control(old.TVInfoFormat);
            Writeables = new IWriteable[] { Country, Selection, SignalFormat, TVSettingMode, TVInfoFormat };
        }
    }
}
