/*
 * Builds a feature made of three properties: an on/off setting, a level control and a fixed
 * version number. Each of the three constructors creates the properties in the same order and then
 * fills the base class's Writeables and Immutables arrays from them. The first builds from a name
 * and two Tracking objects and returns Secured handles through its out parameters. The second does
 * the same from a cousin feature, and the third copies an existing feature without returning
 * handles.
 */
using System;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class SPowerPlayVariBrightFeature : Feature
    {
        public SPowerPlayPropertySetting_Bool OptionEnabled;
        public SPowerPlayPropertyLevel_Control OptionLevel;
        /// <summary>
        /// Only this field is readonly, so after construction only the other two can be replaced.
        /// </summary>
        public readonly SPowerPlayPropertySetting_ImmutableInt OptionVersion;

        public SPowerPlayVariBrightFeature(string name,
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<bool, Value_bool> optionEnabled_C,
            out Secured<bool, Value_bool> optionEnabled_D,
            out Secured<int, Value_int> optionVersion_C,
            out Secured<int, Value_int> optionLevel_C, out Secured<int, Value_int> optionLevel_D, out Secured<int, Value_int> optionLevel_Min, out Secured<int, Value_int> optionLevel_Max, out Secured<int, Value_int> optionLevel_Step,
            out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Each property is named by appending a suffix to the feature name, so a feature named
            // "VB" yields "VB Option Enabled".
            OptionEnabled = new SPowerPlayPropertySetting_Bool(string.Concat(name, " Option Enabled"), hasChanges, hasUpdated, out optionEnabled_C, out optionEnabled_D);
            OptionLevel = new SPowerPlayPropertyLevel_Control(string.Concat(name, " Option Level"), hasChanges, hasUpdated, out optionLevel_C, out optionLevel_D, out optionLevel_Min, out optionLevel_Max, out optionLevel_Step);
            // The version property receives hasUpdated but not hasChanges, in line with its place
            // in Immutables rather than Writeables.
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(string.Concat(name, " Option Version"), hasUpdated, out optionVersion_C);
            // Filled after the fields are assigned so the arrays hold this instance's properties,
            // enabled first and level second.
            Writeables = new IWriteable[] { OptionEnabled, OptionLevel };
            Immutables = new IImmutable[] { OptionVersion };
        }

        public SPowerPlayVariBrightFeature(out Secured<bool, Value_bool> optionEnabled_C,
            out Secured<bool, Value_bool> optionEnabled_D,
            out Secured<int, Value_int> optionVersion_C,
            out Secured<int, Value_int> optionLevel_C, out Secured<int, Value_int> optionLevel_D, out Secured<int, Value_int> optionLevel_Min, out Secured<int, Value_int> optionLevel_Max, out Secured<int, Value_int> optionLevel_Step,
            out Secured<Usability, Value_Usability> usability,
            SPowerPlayVariBrightFeature cousin)
            : base(cousin, out usability)
        {
            // The cousin must not be null, because each of its properties is read to build the
            // matching new property along with fresh out handles.
            OptionEnabled = new SPowerPlayPropertySetting_Bool(cousin.OptionEnabled, out optionEnabled_C, out optionEnabled_D);
            OptionLevel = new SPowerPlayPropertyLevel_Control(cousin.OptionLevel, out optionLevel_C, out optionLevel_D, out optionLevel_Min, out optionLevel_Max, out optionLevel_Step);
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(cousin.OptionVersion, out optionVersion_C);
            Writeables = new IWriteable[] { OptionEnabled, OptionLevel };
            Immutables = new IImmutable[] { OptionVersion };
        }

        public SPowerPlayVariBrightFeature(SPowerPlayVariBrightFeature old)
            : base(old)
        {
            // This copy path produces no out handles.
            OptionEnabled = new SPowerPlayPropertySetting_Bool(old.OptionEnabled);
            OptionLevel = new SPowerPlayPropertyLevel_Control(old.OptionLevel);
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(old.OptionVersion);
            Writeables = new IWriteable[] { OptionEnabled, OptionLevel };
            Immutables = new IImmutable[] { OptionVersion };
        }
    }
}
