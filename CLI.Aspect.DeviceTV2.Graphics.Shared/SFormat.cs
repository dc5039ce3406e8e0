/*
 * Groups five TV format settings into one feature: three integer controls that each have a lower
 * limit, one string control and one TV info format control. Each of the three constructors builds
 * the same five children and puts them in _SProperties in the same order. The first constructor
 * creates fresh children tied to the given change and update flags. The second builds each child
 * from the matching child of cousin_ and passes its value cells back through the out parameters.
 * The third copies old_.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// Sealed feature named "Format". Each child's name is this name with the setting appended and
    /// no separator, so the country child is named "FormatCountry".
    /// </summary>
    [Serializable]
	/// <summary>
	/// TV Format Settings
	/// </summary>
    public sealed class SFormat
        :SFeature
    {
        /// <summary>
        /// This must be static because the first constructor passes it to the base call, and a
        /// constructor initializer can't reach instance members.
        /// </summary>
        static public readonly string FeatureName = "Format";
// properties for each specific setting
        public readonly STVFormat_Control Country;

        public readonly STVFormat_Control Selection;

        public readonly STVFormat_Control SignalFormat;
	
        public readonly STVFormat_StringControl TVSettingMode;

        public readonly STVInfoFormat_Control TVInfoFormat;

        /// <summary>
        /// Builds every child from scratch. Each out pair receives that child's current and default
        /// cells. The three restricted-value outs receive each integer control's lower limit, which
        /// starts at 0, so a format value below 0 fails that control's check at the start.
        /// </summary>
        public SFormat(
            out _int_ countryFormat_Current_,
            out _int_ countryFormat_Default_,
            out _int_ countryPageRestrictedValue_,
            out _int_ selectionFormat_Current_,
            out _int_ selectionFormat_Default_,
            out _int_ selectionPageRestrictedValue_,
            out _int_ signalFormat_Current_,
            out _int_ signalFormat_Default_,
            out _int_ signalPageRestrictedValue_,
            out _string_ settingMode_Current_,
            out _string_ settingMode_Default_,
            out _TVInfoFormat_ tvInfoFormat_Current_,
            out _TVInfoFormat_ tvInfoFormat_Default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_
        )
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // Country, Selection and SignalFormat are built the same way and differ only in their
            // names and in which out cells they fill.
            Country = new STVFormat_Control(
                out countryFormat_Current_,
                out countryFormat_Default_,
                out countryPageRestrictedValue_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "Country");
            Selection = new STVFormat_Control(
                out selectionFormat_Current_,
                out selectionFormat_Default_,
                out selectionPageRestrictedValue_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "Selection");
            SignalFormat = new STVFormat_Control(
                out signalFormat_Current_,
                out signalFormat_Default_,
                out signalPageRestrictedValue_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "SignalFormat");
            TVSettingMode = new STVFormat_StringControl(
                out settingMode_Current_,
                out settingMode_Default_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "TVSettingMode");        		
            TVInfoFormat = new STVInfoFormat_Control( out tvInfoFormat_Current_, out tvInfoFormat_Default_, hasChanges_, hasUpdated_, FeatureName + "TVInfoFormat");
            // The order here sets the order of the child list. The other two constructors use the
            // same order, so code that walks the list sees the same sequence however the feature
            // was made.
            this._SProperties = new SProperty[]
                {
					Country,
					Selection,
					SignalFormat, 
                    TVSettingMode,
                    TVInfoFormat
                };
        }

        /// <summary>
        /// Builds a feature over cousin_'s children, with no change or update flags of its own.
        /// Each child takes its cells from the matching child of cousin_ and passes them out. For
        /// the info format child, the current, default and requested cells are the cousin's own
        /// objects, so a change made through one feature shows in the other. cousin_ must not be
        /// null, because its children are read directly.
        /// </summary>
        public SFormat(
            out _int_ countryFormat_Current_,
            out _int_ countryFormat_Default_,
            out _int_ countryPageRestrictedValue_,
            out _int_ selectionFormat_Current_,
            out _int_ selectionFormat_Default_,
            out _int_ selectionPageRestrictedValue_,
            out _int_ signalFormat_Current_,
            out _int_ signalFormat_Default_,
            out _int_ signalPageRestrictedValue_,
            out _string_ settingMode_Current_,
            out _string_ settingMode_Default_,
            out _TVInfoFormat_ tvInfoFormat_Current_,
            out _TVInfoFormat_ tvInfoFormat_Default_,
            out _Usability_ usability_, 
            SFormat cousin_
        )
            : base( out usability_, cousin_)
        {
            Country = new STVFormat_Control(
                out countryFormat_Current_,
                out countryFormat_Default_,
                out countryPageRestrictedValue_,
                cousin_.Country);
            Selection = new STVFormat_Control(
                out selectionFormat_Current_,
                out selectionFormat_Default_,
                out selectionPageRestrictedValue_,
                cousin_.Selection);
            SignalFormat = new STVFormat_Control(
                out signalFormat_Current_,
                out signalFormat_Default_,
                out signalPageRestrictedValue_,
                cousin_.SignalFormat);            
            TVSettingMode = new STVFormat_StringControl(
                out settingMode_Current_,
                out settingMode_Default_,
                cousin_.TVSettingMode);
            TVInfoFormat = new STVInfoFormat_Control( out tvInfoFormat_Current_, out tvInfoFormat_Default_, cousin_.TVInfoFormat);
            this._SProperties = new SProperty[] 
                {
					Country,
					Selection,
                    SignalFormat,
					TVSettingMode,
                    TVInfoFormat
                };
        }

        /// <summary>
        /// Copy constructor: each child is rebuilt from the matching child of old_ through that
        /// child's own copy constructor, and no cells are handed back.
        /// </summary>
        public SFormat(SFormat old_)
            : base(old_)
        {
            Country = new STVFormat_Control(old_.Country);
            Selection = new STVFormat_Control(old_.Selection);
            SignalFormat = new STVFormat_Control(old_.SignalFormat);            
            TVSettingMode = new STVFormat_StringControl(old_.TVSettingMode);        
            TVInfoFormat = new STVInfoFormat_Control(old_.TVInfoFormat);
            this._SProperties = new SProperty[] 
			{
				Country,
				Selection,
                SignalFormat,
				TVSettingMode,
                TVInfoFormat
			};
		}
	}
}
