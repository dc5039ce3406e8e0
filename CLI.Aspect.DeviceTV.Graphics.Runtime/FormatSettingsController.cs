/*
 * Maps a display device's TV output format settings between persisted settings, the driver's TV
 * info structures and the SDeviceTV model that clients edit. Parse reads the stored setting mode
 * (Regional, UserMode or unset) and resolves a selection among regional, country/region and
 * signal-format choices. It also gets a country LCID from the operating system, then publishes
 * current and default values into SettingsControllerArgs and the Client fields. Apply compares
 * each Current value with its Requested value and persists Current or Requested depending on
 * applyMode, which ApplyTempSettings and Preview set beforehand. Reset copies Current back into
 * Requested, while Factory moves Requested to the defaults and picks a signal format from the
 * country table.
 */
using System;

using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.ADL.Foundation;
using System.Globalization;


namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    public class FormatSettingsController : DeviceTVSettingsController
    {
        /// <summary>
        /// Settings path used only as the fallback source of the TVFormatSelection_DEF hint when
        /// the driver setting comes back empty.
        /// </summary>
        private string[] DeviceTVLocation = new string[1] { "Graphics"};
        /// <summary>
        /// Settings path holding the two feature switches that the constructor reads once.
        /// </summary>
        private string[] TVLocation = new string[1] { "TV" };
        /// <summary>
        /// Pairs a current and a default value. The setting-mode instance uses only the string
        /// pair, while the country and selection instances use only the integer pair. A fresh
        /// instance starts with null strings and zero integers, and Parse publishes those if no
        /// branch fills a field.
        /// </summary>
        private struct TVSettingMode
        {
            public string strDefaultValue;
            public string strCurrentValue;
            public int iDefaultValue;
            public int iCurrentValue;
        }

        /// <summary>
        /// Integer values stored under the Selection key and published as the selection;
        /// GetUserModeInfo switches on them directly, so these numbers must match what was
        /// persisted.
        /// </summary>
        private enum FormatOptions
        {
            Regional = 0,
            CountryRegion = 1,
            SignalFormat = 2
        }

        /// <summary>
        /// The two recognised values of the TVSettingMode key; any other value, including a missing
        /// one, sends Parse down its default path.
        /// </summary>
        private const string USER_MODE = "UserMode";
        private const string REGIONAL = "Regional";
        private const string SELECTION = "Selection";
        private const string TVSETTINGMODE = "TVSettingMode";
        private const string COUNTRY = "Country";
        /// <summary>
        /// Key of the default-selection hint whose upper-cased value AUTO, REGION or SIGNAL picks
        /// the default selection.
        /// </summary>
        private const string TVSELECTION_DEF = "TVFormatSelection_DEF";

        /// <summary>
        /// Number of CountryFormatInfo rows that Factory scans. The three column indexes below
        /// address the country code, the bit mask of allowed signal formats and the country's
        /// default format within a row.
        /// </summary>
        private const int COUNTRY_COUNT = 162;
        private const int COUNTRY_CODE_INDEX = 1;
        private const int COUNTRY_FORMATS_INDEX = 2;
        private const int COUNTRY_DEFAULT_FORMAT_INDEX = 3;
        /// <summary>
        /// Highest bit tested by FindFirstSupportedDefaultFormat, which shifts a single bit left
        /// from 1 up to and including this value.
        /// </summary>
        private const int LAST_SIGNAL_FORMAT_BIT = 131072;

        /// <summary>
        /// Arguments to the Kernel32 geographic and locale queries in GetLCIDPerLocation; the mask
        /// is ANDed with a culture LCID, and a zero result rejects that culture.
        /// </summary>
        private const int GEOCLASS_NATION = 16;
        private const int GEO_ISO3 = 5;
        private const int LOCALE_SABBREVCTRYNAME = 7;
        private const int LCID_COUNTRY_MASK = 65520;

        /// <summary>
        /// Cached default-selection hint: empty means not yet looked up, and null is handled as
        /// AUTO. Parse fills it once and upper-cases it, and SetDefault and
        /// SetDefaultSelectionSettings read it.
        /// </summary>
        private string strRegSelection;
        /// <summary>
        /// True only when a driver is present and reports an OS below XP; when true, the
        /// language-based LCID lookup is forced.
        /// </summary>
        private bool isOSBelowXP = false;
        /// <summary>
        /// When true, the country LCID comes from the user's geographic location instead of the
        /// region-name matching in GetLCIDPerLanguage.
        /// </summary>
        private bool bMapTVOutFormatByLocation;
        /// <summary>
        /// When true, Parse overrides the published defaults so that a factory reset lands on user
        /// mode with signal-format selection.
        /// </summary>
        private bool bHideRegAndCountryRegSelection;

        /// <summary>
        /// Reads the OS level and the two switches once. A thrown exception is only logged and the
        /// fields keep their initial values; strRegSelection then stays null, which later behaves
        /// as AUTO.
        /// </summary>
        public FormatSettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
            try
            {
                // With a null driver the OS query is skipped and the newer-OS path is assumed.
                if (!_settingsControllerArgs.nullDriver)
                {
                    isOSBelowXP = this.SettingsControllerArgs.iGraphicsCaste.IsOSTypeBelowXP();
                }
                else
                {
                    isOSBelowXP = false;
                }
                // Location-based mapping needs the geo APIs, so on older systems this switch is
                // not read.
                if (!isOSBelowXP)
                {
                    bMapTVOutFormatByLocation = Services.TRUE(Settings.ReadSetting(TVLocation, "MapTVOutFormatByLocation"));
                }
                else
                {
                    bMapTVOutFormatByLocation = false;
                }
                bHideRegAndCountryRegSelection = Services.TRUE(Settings.ReadSetting(TVLocation, "TVDisableRegionAndCountryRegionSelection"));
                strRegSelection = string.Empty;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Builds a placeholder: one feature named after the format instance, holding a single
        /// read-only property whose name is the instance name with _NA appended.
        /// </summary>
        public override FeatureSetting[] Make(SDeviceTV sDeviceTV)
        {
            FeatureSetting[] fs = new FeatureSetting[1];
            fs[0] = new FeatureSetting();

            PropertySetting[] ps = new PropertySetting[1];
            ps[0].ReadOnly.PropertyName = sDeviceTV.Format.InstanceName + "_NA";

            fs[0].Name = sDeviceTV.Format.InstanceName;
            fs[0].PropertyList = ps;

            return fs;
        }

        /// <summary>
        /// Resolves setting mode, country and selection from persisted settings and the OS, then
        /// publishes each as Current, Default and Client values. Exceptions are logged and skip all
        /// publishing after the throw, including a non-numeric stored Selection or Country reaching
        /// int.Parse.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV, TVInfoStruct TVInfo, bool bChangeRequested)
        {
            try
            {
                TVSettingMode tvSigFormat = new TVSettingMode();
                TVSettingMode countrySettings = new TVSettingMode();
                TVSettingMode selectionSettings = new TVSettingMode();

                // The lookup runs only while the cache is empty: driver settings for this adapter
                // first, then the Graphics settings path. Later calls reuse the cached value.
                if (string.Compare(strRegSelection, string.Empty) == 0)
                {
                    this.SettingsControllerArgs.iDEMDriverSettings.Get(sDeviceTV.DeviceInfo.ActualAdapterIndex, TVSELECTION_DEF, ref strRegSelection);
                    if (string.Compare(strRegSelection, string.Empty) == 0)
                    {
                        strRegSelection = Settings.ReadSetting(DeviceTVLocation, TVSELECTION_DEF);
                    }
                }

                // Upper-casing with the invariant culture lets the switches in SetDefault and
                // SetDefaultSelectionSettings match however the hint was stored, e.g. auto becomes
                // AUTO.
                if (strRegSelection != null)
                {
                    strRegSelection = strRegSelection.ToUpper(CultureInfo.InvariantCulture);
                }

                // Regional recomputes the country from the OS on every parse and persists only
                // Country. UserMode leaves persisted values untouched. Any other value is treated
                // as first use: Country, TVSettingMode and Selection are all persisted, so the
                // next parse takes one of the first two branches.
                switch (Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE))
                {
                    case REGIONAL:
                        SetRegionalSettings(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, countrySettings.iCurrentValue.ToString());
                        break;

                    case USER_MODE:
                        GetUserModeInfo(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        break;

                    default:
                        SetDefaultSelectionSettings(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, countrySettings.iCurrentValue.ToString());
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE, tvSigFormat.strCurrentValue);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION, selectionSettings.iCurrentValue.ToString());
                        break;
                }

                // Default, Current and Client for the TV info format are all derived from the
                // driver's supported-format bit vector.
                this.SettingsControllerArgs.TVInfoFormat_Default.SetValue(new TVInfoFormat(TVInfo.VideoFormat.SuppportedRangeBitVector));
                sDeviceTV.Format.TVInfoFormat.Client = sDeviceTV.Format.TVInfoFormat.Default;
                this.SettingsControllerArgs.TVInfoFormat_Current.SetValue(sDeviceTV.Format.TVInfoFormat.Default);

                // Default comes from the driver's default video format, while Current and Client
                // take the driver's current one.
                this.SettingsControllerArgs.SignalFormat_Default.SetValue(TVInfo.VideoFormat.DefaultValue);
                sDeviceTV.Format.SignalFormat.Client = TVInfo.VideoFormat.CurrentValue;
                this.SettingsControllerArgs.SignalFormat_Current.SetValue(TVInfo.VideoFormat.CurrentValue);

                this.SettingsControllerArgs.SettingMode_Current.SetValue(tvSigFormat.strCurrentValue);
                sDeviceTV.Format.TVSettingMode.Client = tvSigFormat.strCurrentValue;
                this.SettingsControllerArgs.SettingMode_Default.SetValue(tvSigFormat.strDefaultValue);

                this.SettingsControllerArgs.CountryFormat_Current.SetValue(countrySettings.iCurrentValue);
                sDeviceTV.Format.Country.Client = countrySettings.iCurrentValue;
                this.SettingsControllerArgs.CountryFormat_Default.SetValue(countrySettings.iDefaultValue);

                this.SettingsControllerArgs.SelectionFormat_Current.SetValue(selectionSettings.iCurrentValue);
                sDeviceTV.Format.Selection.Client = selectionSettings.iCurrentValue;
                this.SettingsControllerArgs.SelectionFormat_Default.SetValue(selectionSettings.iDefaultValue);

                // Runs last so it overwrites the mode and selection defaults published just above.
                if (bHideRegAndCountryRegSelection == true)
                {
                    this.SettingsControllerArgs.SettingMode_Default.SetValue(USER_MODE);
                    this.SettingsControllerArgs.SelectionFormat_Default.SetValue((int)FormatOptions.SignalFormat);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Same resolution and publishing as the TVInfoStruct overload, reading the supported bit
        /// vector and video format from the TV2 structure instead.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV, TV2InfoStruct tvInfo, bool bChangeRequested)
        {
            try
            {
                TVSettingMode tvSigFormat = new TVSettingMode();
                TVSettingMode countrySettings = new TVSettingMode();
                TVSettingMode selectionSettings = new TVSettingMode();

                if (string.Compare(strRegSelection, string.Empty) == 0)
                {
                    this.SettingsControllerArgs.iDEMDriverSettings.Get(sDeviceTV.DeviceInfo.ActualAdapterIndex, TVSELECTION_DEF, ref strRegSelection);
                    if (string.Compare(strRegSelection, string.Empty) == 0)
                    {
                        strRegSelection = Settings.ReadSetting(DeviceTVLocation, TVSELECTION_DEF);
                    }
                }

                if (strRegSelection != null)
                {
                    strRegSelection = strRegSelection.ToUpper(CultureInfo.InvariantCulture);
                }

                switch (Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE))
                {
                    case REGIONAL:
                        SetRegionalSettings(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, countrySettings.iCurrentValue.ToString());
                        break;

                    case USER_MODE:
                        GetUserModeInfo(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        break;

                    default:
                        SetDefaultSelectionSettings(ref tvSigFormat, ref countrySettings, ref selectionSettings);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, countrySettings.iCurrentValue.ToString());
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE, tvSigFormat.strCurrentValue);
                        Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION, selectionSettings.iCurrentValue.ToString());
                        break;
                }

                this.SettingsControllerArgs.TVInfoFormat_Default.SetValue(new TVInfoFormat(tvInfo.VideoFormat.SuppportedRangeBitVector));
                sDeviceTV.Format.TVInfoFormat.Client = sDeviceTV.Format.TVInfoFormat.Default;
                this.SettingsControllerArgs.TVInfoFormat_Current.SetValue(sDeviceTV.Format.TVInfoFormat.Default);

                this.SettingsControllerArgs.SignalFormat_Default.SetValue(tvInfo.VideoFormat.DefaultValue);
                sDeviceTV.Format.SignalFormat.Client = tvInfo.VideoFormat.CurrentValue;
                this.SettingsControllerArgs.SignalFormat_Current.SetValue(tvInfo.VideoFormat.CurrentValue);

                this.SettingsControllerArgs.SettingMode_Current.SetValue(tvSigFormat.strCurrentValue);
                sDeviceTV.Format.TVSettingMode.Client = tvSigFormat.strCurrentValue;
                this.SettingsControllerArgs.SettingMode_Default.SetValue(tvSigFormat.strDefaultValue);

                this.SettingsControllerArgs.CountryFormat_Current.SetValue(countrySettings.iCurrentValue);
                sDeviceTV.Format.Country.Client = countrySettings.iCurrentValue;
                this.SettingsControllerArgs.CountryFormat_Default.SetValue(countrySettings.iDefaultValue);

                this.SettingsControllerArgs.SelectionFormat_Current.SetValue(selectionSettings.iCurrentValue);
                sDeviceTV.Format.Selection.Client = selectionSettings.iCurrentValue;
                this.SettingsControllerArgs.SelectionFormat_Default.SetValue(selectionSettings.iDefaultValue);

                if (bHideRegAndCountryRegSelection == true)
                {
                    this.SettingsControllerArgs.SettingMode_Default.SetValue(USER_MODE);
                    this.SettingsControllerArgs.SelectionFormat_Default.SetValue((int)FormatOptions.SignalFormat);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Each field whose Current differs from Requested goes through its Apply helper, where
        /// applyMode decides whether Current or Requested gets written. Returns true if at least
        /// one field differed; an exception is logged and the flag gathered so far is returned.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo)
        {
            bool bChangeRequested = false;
            try
            {
                if (sDeviceTV.Format.TVInfoFormat.Current != sDeviceTV.Format.TVInfoFormat.Requested)
                {
                    // Only the shared current value is set; nothing is persisted for this field.
                    this.SettingsControllerArgs.TVInfoFormat_Current.SetValue(sDeviceTV.Format.TVInfoFormat.Requested);
                    bChangeRequested = true;
                }
                // Country, Selection and TVSettingMode changes only touch persisted settings here;
                // their published values are not changed.
                if (sDeviceTV.Format.Country.Current != sDeviceTV.Format.Country.Requested)
                {
                    ApplyCountry(sDeviceTV);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.Selection.Current != sDeviceTV.Format.Selection.Requested)
                {
                    ApplySelection(sDeviceTV);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.TVSettingMode.Current != sDeviceTV.Format.TVSettingMode.Requested)
                {
                    ApplyTVSettingMode(sDeviceTV);
                    bChangeRequested = true;
                }
                // Without a pending signal format change, the driver structure still receives the
                // model's current value, so the outgoing structure always carries a signal format.
                if (sDeviceTV.Format.SignalFormat.Current != sDeviceTV.Format.SignalFormat.Requested)
                {
                    ApplySignalFormat(sDeviceTV, ref TVInfo.VideoFormat.CurrentValue);
                    bChangeRequested = true;
                }
                else
                {
                    TVInfo.VideoFormat.CurrentValue = sDeviceTV.Format.SignalFormat.Current;
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return bChangeRequested;
        }

        /// <summary>
        /// Same as the TVInfoStruct overload, except that the signal format is marked adjustable
        /// when it changes and the structure is left as it was when it does not.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref TV2InfoStruct tvInfo)
        {
            bool bChangeRequested = false;
            try
            {
                if (sDeviceTV.Format.TVInfoFormat.Current != sDeviceTV.Format.TVInfoFormat.Requested)
                {
                    this.SettingsControllerArgs.TVInfoFormat_Current.SetValue(sDeviceTV.Format.TVInfoFormat.Requested);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.Country.Current != sDeviceTV.Format.Country.Requested)
                {
                    ApplyCountry(sDeviceTV);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.Selection.Current != sDeviceTV.Format.Selection.Requested)
                {
                    ApplySelection(sDeviceTV);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.TVSettingMode.Current != sDeviceTV.Format.TVSettingMode.Requested)
                {
                    ApplyTVSettingMode(sDeviceTV);
                    bChangeRequested = true;
                }
                if (sDeviceTV.Format.SignalFormat.Current != sDeviceTV.Format.SignalFormat.Requested)
                {
                    ApplySignalFormat(sDeviceTV, ref tvInfo.VideoFormat.CurrentValue);
                    tvInfo.VideoFormat.Adjustable = true;
                    bChangeRequested = true;
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return bChangeRequested;
        }

        /// <summary>
        /// Only switches applyMode, so the next Apply writes Requested values rather than Current
        /// ones; the TV info argument is not touched.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo)
        {
            try
            {
                applyMode = ApplyMode.ApplyTemporary;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Same as the TVInfoStruct overload.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV, ref TV2InfoStruct tvInfo)
        {
            try
            {
                applyMode = ApplyMode.ApplyTemporary;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Discards pending edits by copying each Current into Requested for the five format
        /// fields, returning true if any of them differed. Unlike the other entry points, it has no
        /// exception handling.
        /// </summary>
        public override bool Reset(SDeviceTV s)
        {
            bool bChangeRequested = false;

            if (s.Format.TVInfoFormat.Current != s.Format.TVInfoFormat.Requested)
            {
                s.Format.TVInfoFormat.Requested = s.Format.TVInfoFormat.Current;
                bChangeRequested = true;
            }
            if (s.Format.SignalFormat.Requested != s.Format.SignalFormat.Current)
            {
                s.Format.SignalFormat.Requested = s.Format.SignalFormat.Current;
                bChangeRequested = true;
            }
            if (s.Format.Country.Requested != s.Format.Country.Current)
            {
                s.Format.Country.Requested = s.Format.Country.Current;
                bChangeRequested = true;
            }
            if (s.Format.Selection.Requested != s.Format.Selection.Current)
            {
                s.Format.Selection.Requested = s.Format.Selection.Current;
                bChangeRequested = true;
            }
            if (s.Format.TVSettingMode.Requested != s.Format.TVSettingMode.Current)
            {
                s.Format.TVSettingMode.Requested = s.Format.TVSettingMode.Current;
                bChangeRequested = true;
            }
            return bChangeRequested;
        }

        /// <summary>
        /// Sets Requested to Default for each of four fields whose Current differs, but only when
        /// the format is accessible to someone. The signal format is then derived from the default
        /// country in every case, and a changed value also becomes the published signal format
        /// default.
        /// </summary>
        public override bool Factory(SDeviceTV sDeviceTV)
        {
            bool bChangeRequested = false;

            try
            {
                if (sDeviceTV.Format.Usability.Accessible != VELVIVEX.CLI.Foundation.Privilege.Nobody)
                {
                    if (!sDeviceTV.Format.TVInfoFormat.Current.Equals(sDeviceTV.Format.TVInfoFormat.Default))
                    {
                        sDeviceTV.Format.TVInfoFormat.Requested = sDeviceTV.Format.TVInfoFormat.Default;
                        bChangeRequested = true;
                    }

                    if (!sDeviceTV.Format.Selection.Current.Equals(sDeviceTV.Format.Selection.Default))
                    {
                        sDeviceTV.Format.Selection.Requested = sDeviceTV.Format.Selection.Default;
                        bChangeRequested = true;
                    }

                    if (!sDeviceTV.Format.TVSettingMode.Current.Equals(sDeviceTV.Format.TVSettingMode.Default))
                    {
                        sDeviceTV.Format.TVSettingMode.Requested = sDeviceTV.Format.TVSettingMode.Default;
                        bChangeRequested = true;
                    }

                    if (!sDeviceTV.Format.Country.Current.Equals(sDeviceTV.Format.Country.Default))
                    {
                        sDeviceTV.Format.Country.Requested = sDeviceTV.Format.Country.Default;
                        bChangeRequested = true;
                    }
                }


                // The range comes from Requested, which the block above may just have set to the
                // default TV info format.
                int CurrentCountrySignalFormat = 0;
                int iSignalFormatRange = sDeviceTV.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
                int iIndex = 0;
                int iCountryCodeOffset = 0;

                // Only the first row whose country code equals the default country is used; if no
                // row matches, the signal format is left as it is. The offset stays 0, so columns
                // are read at their fixed indexes.
                for (iIndex = 0; iIndex < COUNTRY_COUNT; ++iIndex)
                {
                    if (sDeviceTV.CountryFormatInfo[iIndex, iCountryCodeOffset + COUNTRY_CODE_INDEX] == sDeviceTV.Format.Country.Default)
                    {
                        // If the country's default format has no bit in the supported range, the
                        // lowest supported bit of the country's allowed formats is used instead,
                        // which is 0 when none are supported.
                        if (0 == (sDeviceTV.CountryFormatInfo[iIndex, iCountryCodeOffset + COUNTRY_DEFAULT_FORMAT_INDEX] & iSignalFormatRange))
                        {
                            CurrentCountrySignalFormat = FindFirstSupportedDefaultFormat(sDeviceTV.CountryFormatInfo[iIndex, iCountryCodeOffset + COUNTRY_FORMATS_INDEX], iSignalFormatRange);
                        }
                        else
                        {
                            CurrentCountrySignalFormat = sDeviceTV.CountryFormatInfo[iIndex, iCountryCodeOffset + COUNTRY_DEFAULT_FORMAT_INDEX];
                        }

                        // A Current already equal to the country format needs no change request.
                        if (sDeviceTV.Format.SignalFormat.Current.Equals(CurrentCountrySignalFormat))
                        {
                            break;
                        }
                        else
                        {
                            sDeviceTV.Format.SignalFormat.Requested = CurrentCountrySignalFormat;
                            SettingsControllerArgs.SignalFormat_Default.SetValue(CurrentCountrySignalFormat);
                            bChangeRequested = true;
                            break;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return bChangeRequested;
        }

        /// <summary>
        /// Stores the mode that the Apply helpers consult on the next Apply.
        /// </summary>
        public override void Preview(ApplyMode currApplyMode)
        {
            applyMode = currApplyMode;
        }

        /// <summary>
        /// Returns the lowest set bit, among bits 1 through LAST_SIGNAL_FORMAT_BIT, of the formats
        /// that are also in the supported range, or 0 when there is none. Example: formats 12 and
        /// range 10 give 12 &amp; 10 = 8, which differs from 12, so 8 is scanned and bit 8 is
        /// returned.
        /// </summary>
        public int FindFirstSupportedDefaultFormat(int CurrentCountrySignalFormat, int iSignalFormatRange)
        {
            int CountrySignalFormat = 0;
            int CurrCountrySignalFormat = 0;

            // Both branches leave the value equal to formats AND range, since the AND equals the
            // input exactly when every bit is supported.
            if ((CurrentCountrySignalFormat & iSignalFormatRange) != CurrentCountrySignalFormat)
            {
                CurrCountrySignalFormat = CurrentCountrySignalFormat & iSignalFormatRange;
            }
            else
            {
                CurrCountrySignalFormat = CurrentCountrySignalFormat;
            }

            // Bits above LAST_SIGNAL_FORMAT_BIT are never returned, even if set.
            for (int iFormatBit = 1; iFormatBit <= LAST_SIGNAL_FORMAT_BIT; iFormatBit <<= 1)
            {
                if (iFormatBit == (CurrCountrySignalFormat & iFormatBit))
                {
                    CountrySignalFormat = iFormatBit;
                    break;
                }
            }

            return CountrySignalFormat;

        }

        /// <summary>
        /// Sets the outgoing driver value to Current in ApplyCurrent mode or to Requested in
        /// ApplyTemporary mode, leaving it untouched in any other mode, then mirrors it into
        /// Client.
        /// </summary>
        private void ApplySignalFormat(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.Format.SignalFormat.Current;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.Format.SignalFormat.Requested;
                }

                if (val != s.Format.SignalFormat.Client)
                {
                    s.Format.SignalFormat.Client = val;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Persists the Current or Requested country according to the mode and reads it back; a
        /// mismatch is logged, not thrown, so Apply still reports the change.
        /// </summary>
        private void ApplyCountry(SDeviceTV s)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, s.Format.Country.Current.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY).Equals(s.Format.Country.Current.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'Country' value to registry!");
                    }
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY, s.Format.Country.Requested.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY).Equals(s.Format.Country.Requested.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'Country' value to registry!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }        
        }

        /// <summary>
        /// Same write-and-verify pattern as ApplyCountry, for the Selection key.
        /// </summary>
        private void ApplySelection(SDeviceTV s)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION, s.Format.Selection.Current.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION).Equals(s.Format.Selection.Current.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'Selection' value to registry!");
                    }
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION, s.Format.Selection.Requested.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION).Equals(s.Format.Selection.Requested.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'Selection' value to registry!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Same write-and-verify pattern, for the TVSettingMode key that Parse switches on.
        /// </summary>
        private void ApplyTVSettingMode(SDeviceTV s)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE, s.Format.TVSettingMode.Current.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE).Equals(s.Format.TVSettingMode.Current.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'TVSettingMode' value to registry!");
                    }
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE, s.Format.TVSettingMode.Requested.ToString());
                    if (!Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, TVSETTINGMODE).Equals(s.Format.TVSettingMode.Requested.ToString()))
                    {
                        LogMessages.LogError("Failed to save 'TVSettingMode' value to registry!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Used when the stored mode is UserMode: the stored Selection picks which Set method fills
        /// the three structures. A missing or empty Selection counts as 0, the regional choice; a
        /// non-numeric one makes int.Parse throw into Parse's handler.
        /// </summary>
        private void GetUserModeInfo(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode countrySettings, ref TVSettingMode selectionSettings)
        {
            string strValue = Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, SELECTION);
            if (strValue != null && strValue.Length > 0)
            {
                selectionSettings.iCurrentValue = int.Parse(strValue);
            }
            else
            {
                selectionSettings.iCurrentValue = 0;
            }

            switch (selectionSettings.iCurrentValue)
            {
                case (int)FormatOptions.CountryRegion:
                    SetCountryRegionSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                    break;
                case (int)FormatOptions.Regional:
                    SetRegionalSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                    break;
                case (int)FormatOptions.SignalFormat:
                    SetSignalFormatSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                    break;
                // An unknown number only logs, leaving the structures at their zero and null
                // initial values.
                default:
                    LogMessages.LogError("Selection Setting does not take any of possible values!!!");
                    break;
            }
        }

        /// <summary>
        /// Regional: the mode and selection current values are fixed, defaults come from the cached
        /// hint, and the country, both current and default, is recomputed from the OS, ignoring any
        /// stored Country.
        /// </summary>
        private void SetRegionalSettings(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode countrySettings, ref TVSettingMode selectionSettings)
        {
            TVSettingModeSettings.strCurrentValue = REGIONAL;
            selectionSettings.iCurrentValue = (int)FormatOptions.Regional;
            SetDefault(ref TVSettingModeSettings, ref selectionSettings);
            FindCountryLCID(ref countrySettings);
        }

        /// <summary>
        /// First-use path: the cached hint chooses the initial selection. Unrecognised values fall
        /// back to regional, and a null hint is replaced by AUTO so that later defaults agree.
        /// </summary>
        private void SetDefaultSelectionSettings(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode countrySettings, ref TVSettingMode selectionSettings)
        {
            if (strRegSelection != null)
            {
                switch (strRegSelection)
                {
                    case "AUTO":
                        SetRegionalSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                        break;
                    case "REGION":
                        SetCountryRegionSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                        break;
                    case "SIGNAL":
                        SetSignalFormatSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                        break;
                    default:
                        SetRegionalSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
                        break;
                }
            }
            else
            {
                strRegSelection = "AUTO";
                SetRegionalSettings(ref TVSettingModeSettings, ref countrySettings, ref selectionSettings);
            }
        }
        /// <summary>
        /// Country/region: keeps a stored Country as current and uses the OS-derived LCID as
        /// default, and also as current when nothing is stored.
        /// </summary>
        private void SetCountryRegionSettings(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode countrySettings, ref TVSettingMode selectionSettings)
        {
            TVSettingModeSettings.strCurrentValue = USER_MODE;
            selectionSettings.iCurrentValue = (int)FormatOptions.CountryRegion;
            SetDefault(ref TVSettingModeSettings, ref selectionSettings);

            string strCountry = Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY);
            if (!string.IsNullOrEmpty(strCountry))
            {
                countrySettings.iCurrentValue = int.Parse(strCountry);
            }
            FindCountryLCID(ref countrySettings, strCountry);
        }

        /// <summary>
        /// Identical to SetCountryRegionSettings apart from the selection value.
        /// </summary>
        private void SetSignalFormatSettings(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode countrySettings, ref TVSettingMode selectionSettings)
        {
            TVSettingModeSettings.strCurrentValue = USER_MODE;
            selectionSettings.iCurrentValue = (int)FormatOptions.SignalFormat;
            SetDefault(ref TVSettingModeSettings, ref selectionSettings);

            string strCountry = Settings.ReadSetting(this.SettingsControllerArgs.RegistryPrefixes, COUNTRY);
            if (!string.IsNullOrEmpty(strCountry))
            {
                countrySettings.iCurrentValue = int.Parse(strCountry);
            }
            FindCountryLCID(ref countrySettings, strCountry);
        }

        /// <summary>
        /// Maps the hint to the default mode and selection: AUTO gives Regional and 0, REGION gives
        /// UserMode and 1, SIGNAL gives UserMode and 2, and anything else or null gives Regional
        /// and 0.
        /// </summary>
        private void SetDefault(ref TVSettingMode TVSettingModeSettings, ref TVSettingMode selectionSettings)
        {
            if (strRegSelection != null)
            {
                switch (strRegSelection)
                {
                    case "AUTO":
                        TVSettingModeSettings.strDefaultValue = REGIONAL;
                        selectionSettings.iDefaultValue = (int)FormatOptions.Regional;
                        break;
                    case "REGION":
                        TVSettingModeSettings.strDefaultValue = USER_MODE;
                        selectionSettings.iDefaultValue = (int)FormatOptions.CountryRegion;
                        break;
                    case "SIGNAL":
                        TVSettingModeSettings.strDefaultValue = USER_MODE;
                        selectionSettings.iDefaultValue = (int)FormatOptions.SignalFormat;
                        break;
                    default:
                        TVSettingModeSettings.strDefaultValue = REGIONAL;
                        selectionSettings.iDefaultValue = (int)FormatOptions.Regional;
                        break;
                }
            }
            else
            {
                TVSettingModeSettings.strDefaultValue = REGIONAL;
                selectionSettings.iDefaultValue = (int)FormatOptions.Regional;
            }
        }
        /// <summary>
        /// Sets both current and default country to the OS-derived LCID, or to -1 when no lookup
        /// matched. The location lookup is used only on XP or later with the mapping switch on;
        /// every other case uses the language lookup.
        /// </summary>
        private void FindCountryLCID(ref TVSettingMode countrySettings)
        {
            int iLCID = -1;

            if (!isOSBelowXP && bMapTVOutFormatByLocation)
            {
                GetLCIDPerLocation(ref iLCID);
            }
            else if ((!isOSBelowXP && !bMapTVOutFormatByLocation) || isOSBelowXP)
            {
                GetLCIDPerLanguage(ref iLCID);
            }

            countrySettings.iCurrentValue = iLCID;
            countrySettings.iDefaultValue = countrySettings.iCurrentValue;
        }

        /// <summary>
        /// Like the one-argument overload, but the current country is replaced only when no stored
        /// value was passed; the default is always the OS-derived LCID.
        /// </summary>
        private void FindCountryLCID(ref TVSettingMode countrySettings, string country)
        {
            int iLCID = -1;

            if (!isOSBelowXP && bMapTVOutFormatByLocation)
            {
                GetLCIDPerLocation(ref iLCID);
            }
            else if ((!isOSBelowXP && !bMapTVOutFormatByLocation) || isOSBelowXP)
            {
                GetLCIDPerLanguage(ref iLCID);
            }
            if (country == null || country.Equals(string.Empty))
            {
                countrySettings.iCurrentValue = iLCID;
            }
            countrySettings.iDefaultValue = iLCID;
        }

        /// <summary>
        /// Picks the first culture, across all cultures, whose English name has an opening
        /// parenthesis after the first character followed later by the current region's English
        /// name; for example, region Germany matches a name such as German (Germany). The caller's
        /// value is left unchanged if none matches.
        /// </summary>
        private void GetLCIDPerLanguage(ref int iLCID)
        {
            int iStart = -1;
            int iEnd = -1;
            string strRegionEngName = RegionInfo.CurrentRegion.EnglishName;
            string strEngName;

            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                strEngName = culture.EnglishName;
                // Position 0 is excluded, so a name starting with a parenthesis is skipped.
                iStart = strEngName.IndexOf("(");
                if (iStart > 0)
                {
                    iEnd = strEngName.IndexOf(strRegionEngName, iStart);
                    if (iEnd > 0)
                    {
                        iLCID = culture.LCID;
                        break;
                    }
                }
                // Reset on each miss so that -1 after the loop means no culture matched, which the
                // check below relies on.
                iStart = iEnd = -1;
            }

            if (-1 == iStart || -1 == iEnd)
            {
                LogMessages.LogError("Failed to find appropriate country name according to the MS Language- Country/Region settings!!!");
            }
        }

        /// <summary>
        /// Gets the user's nation geo ID and its ISO3 country name. It then takes the LCID of the
        /// first specific culture whose abbreviated country name equals that name and whose LCID
        /// passes the mask test. The caller's value is unchanged when no culture matches.
        /// </summary>
        private void GetLCIDPerLocation(ref int iLCID)
        {
            int iGeo = Kernel32.GetUserGeoID(GEOCLASS_NATION);
            int iBufferSize = -1;
            // The first call, with a null buffer and zero length, asks only for the required size,
            // which then sizes the builder for the second call.
            iBufferSize = Kernel32.GetGeoInfo(iGeo, GEO_ISO3, null, 0, 0);
            System.Text.StringBuilder strRegionIsoName = new System.Text.StringBuilder(iBufferSize);
            Kernel32.GetGeoInfo(iGeo, GEO_ISO3, strRegionIsoName, iBufferSize, 0);

            System.Text.StringBuilder strCultureIsoName;
            int iNumChars;
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                // Same size-then-fetch pattern per culture; a zero character count from the second
                // call means the name could not be read, and the culture is skipped.
                iBufferSize = Kernel32.GetLocaleInfo(culture.LCID, LOCALE_SABBREVCTRYNAME, null, 0);
                strCultureIsoName = new System.Text.StringBuilder(iBufferSize);
                iNumChars = Kernel32.GetLocaleInfo(culture.LCID, LOCALE_SABBREVCTRYNAME, strCultureIsoName, iBufferSize);

                if ((iNumChars != 0)
                    && (0 == string.Compare(strCultureIsoName.ToString(), strRegionIsoName.ToString()))
                    && (0 != (culture.LCID & LCID_COUNTRY_MASK)))
                {
                    iLCID = culture.LCID;
                    break;
                }
            }
            return;
        }
    }
}
