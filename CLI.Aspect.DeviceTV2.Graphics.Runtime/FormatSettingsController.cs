/*
 * Carries the TV signal format and the way the user picked it between the driver's TV info, the
 * user settings and the shared SettingsControllerArgs values. Parse loads the driver's supported
 * formats and current signal format into those values, and reads country, selection and setting
 * mode from settings with fallbacks. Apply writes a requested signal format into the TV info
 * passed in, and writes changed country, selection and mode back to settings. Reset and Factory
 * only move requested values to current or default, and ApplyTempSettings does nothing.
 */
using System.Globalization;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// The TV's signal format (one of the formats its encoder sends, in the driver's TV data) and how the user chose
    /// it (by the system's region, a country or the format itself), which is kept in the user's settings.
    /// </summary>
    internal sealed class FormatSettingsController : DeviceTV2SettingsController
    {
        private const string COUNTRY = "Country";
        private const string SELECTION = "Selection";
        private const string TVSETTINGMODE = "TVSettingMode";
        private const string REGIONAL = "Regional";
        private const int REGIONAL_SELECTION = 0;

        public FormatSettingsController(SettingsControllerArgs settingsControllerArgs_)
            : base(settingsControllerArgs_)
        {
        }

        public override FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_)
        {
            return NotApplicable(sDeviceTV2_.Format.CoreName);
        }

        /// <summary>
        /// By default the format follows the system's region, in the country of the user's culture.
        /// </summary>
        public override void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_)
        {
            SettingsControllerArgs a = SettingsControllerArgs;
            // Current and default both get a format built from the same supported-range bit
            // vector.
            a.TVInfoFormat_Current.W = a.TVInfoFormat_Default.W = new TVInfoFormat(tvInfo_.VideoFormat.SuppportedRangeBitVector);
            // The formats the TV takes are only told, never asked for: the pages read them as requested.
            if (sDeviceTV2_.Format.TVInfoFormat.Requested != sDeviceTV2_.Format.TVInfoFormat.Current)
            {
                sDeviceTV2_.Format.TVInfoFormat.Requested = sDeviceTV2_.Format.TVInfoFormat.Current;
            }
            a.SignalFormat_Current.W = tvInfo_.VideoFormat.CurrentValue;
            a.SignalFormat_Default.W = tvInfo_.VideoFormat.DefaultValue;
            // The default country is the LCID of the thread's current culture at parse time, so it
            // can differ between users or processes.
            a.CountryFormat_Default.W = CultureInfo.CurrentCulture.LCID;
            a.SelectionFormat_Default.W = REGIONAL_SELECTION;
            a.SettingMode_Default.W = REGIONAL;
            // If no country is stored, the culture default set just above is used.
            a.CountryFormat_Current.W = ReadInt(COUNTRY, a.CountryFormat_Default.W);
            a.SelectionFormat_Current.W = ReadInt(SELECTION, REGIONAL_SELECTION);
            // A missing setting mode falls back to Regional.
            a.SettingMode_Current.W = Settings.ReadSetting(a.RegistryPrefixes, TVSETTINGMODE) ?? REGIONAL;
        }

        private int ReadInt(string name, int fallback)
        {
            int value;
            // Text that does not parse as an int, including null, gives the fallback: a stored "7"
            // gives 7, a stored "abc" gives the fallback.
            return int.TryParse(Settings.ReadSetting(SettingsControllerArgs.RegistryPrefixes, name), out value) ? value : fallback;
        }

        public override bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            SFormat f = sDeviceTV2_.Format;
            SettingsControllerArgs a = SettingsControllerArgs;
            bool changed = false;
            // The signal format is only set in the TV info for the driver and is not written to
            // settings.
            if (f.SignalFormat.Current != f.SignalFormat.Requested)
            {
                tvInfo_.VideoFormat.CurrentValue = f.SignalFormat.Requested;
                tvInfo_.VideoFormat.Adjustable = true;
                changed = true;
            }
            // Compound |= still runs each Keep call after an earlier change, so every changed
            // value is stored.
            changed |= Keep(f.Country, a.CountryFormat_Current, COUNTRY);
            changed |= Keep(f.Selection, a.SelectionFormat_Current, SELECTION);
            if (f.TVSettingMode.Current != f.TVSettingMode.Requested)
            {
                // The mode is written as the requested string itself, while country and selection
                // are stored as number text.
                Settings.WriteSetting(a.RegistryPrefixes, TVSETTINGMODE, f.TVSettingMode.Requested);
                a.SettingMode_Current.W = f.TVSettingMode.Requested;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Returns true and stores the value only when requested differs from current, for example
        /// current 3 and requested 5 writes "5".
        /// </summary>
        private bool Keep(SPropertySetting_int setting, _int_ current, string name)
        {
            if (setting.Current == setting.Requested)
            {
                return false;
            }
            // Invariant culture keeps the stored text parseable by int.TryParse in ReadInt
            // whatever the user's culture.
            Settings.WriteSetting(SettingsControllerArgs.RegistryPrefixes, name, setting.Requested.ToString(CultureInfo.InvariantCulture));
            current.W = setting.Requested;
            return true;
        }

        /// <summary>
        /// The format is not shown before it is applied.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
        }

        public override bool Reset(SDeviceTV2 sDeviceTV2_)
        {
            SFormat f = sDeviceTV2_.Format;
            // The non-short-circuit | makes all three Request calls run, and the result is true if
            // any of them returns true.
            bool reset = Request(f.SignalFormat, f.SignalFormat.Current) | Request(f.Country, f.Country.Current) | Request(f.Selection, f.Selection.Current);
            if (f.TVSettingMode.Requested != f.TVSettingMode.Current)
            {
                f.TVSettingMode.Requested = f.TVSettingMode.Current;
                reset = true;
            }
            return reset;
        }

        public override bool Factory(SDeviceTV2 sDeviceTV2_)
        {
            SFormat f = sDeviceTV2_.Format;
            // Same as Reset but targets the defaults, which Parse set from the driver, the culture
            // and Regional.
            bool factory = Request(f.SignalFormat, f.SignalFormat.Default) | Request(f.Country, f.Country.Default) | Request(f.Selection, f.Selection.Default);
            if (f.TVSettingMode.Requested != f.TVSettingMode.Default)
            {
                f.TVSettingMode.Requested = f.TVSettingMode.Default;
                factory = true;
            }
            return factory;
        }

        public override void Preview(ApplyMode currApplyMode_)
        {
            // Only the mode is stored, since this controller previews nothing.
            applyMode = currApplyMode_;
        }
    }
}
