/*
 * Reads and writes the component-video output format settings of one display through the
 * `iDEMDeviceComponentVideoSettings` interface held in `SettingsControllerArgs`. `Parse` runs only
 * when a component device is attached or the display reports `Connected`. It asks for the dongle
 * type and three format bitmasks, decodes them into North American or Japanese format flags, reads
 * the center-timing state, and matches the current display resolution against a two-row table of
 * normal and optimized resolutions. `Apply` compares Current with Requested for each setting group
 * and pushes only the groups that differ. An optimized-format change can queue one deferred mode
 * switch at the end. `Reset` drops pending requests by copying Current back into Requested. The
 * constructor must set the bit values and build the resolution table before `Parse` or `Apply` use
 * them.
 */
using System;
using System.Collections;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    /// <summary>
    /// Settings controller for component-video formats. The readonly bit fields and
    /// `optFormatTable` are filled once in the constructor and only read afterwards, while
    /// `modeSwitchRequested` is the one piece of state that changes between calls.
    /// </summary>
    internal sealed class FormatsSettingsController : DeviceCV2SettingsController
    {
        #region Constants

        /// <summary>
        /// The use-custom-settings flag is stored as text under this key, "1" for true and "0" for
        /// false, converted by `BoolToStringInt` and `StringIntToBool`.
        /// </summary>
        private const string USE_CUSTOM_SETTINGS_KEY = "UseCustomSettings";
        private const string USE_CUSTOM_SETTINGS_FALSE = "0";
        private const string USE_CUSTOM_SETTINGS_TRUE = "1";

        /// <summary>
        /// Bit tested in the custom-setting support mask of a Japanese dongle; any nonzero result
        /// of the AND turns on `RestrictFormatSelection`.
        /// </summary>
        private const uint RESTRICT_FORMAT_SELECTION = 0x00000008;
        /// <summary>
        /// These refresh rates are compared with the current mode's `RefreshRate` and written into
        /// the requested mode when an optimized format is toggled.
        /// </summary>
        private const int INTERLACED_REFRESH_RATE_30 = 30;
        private const int INTERLACED_REFRESH_RATE_25 = 25;
        private const int PROGRESSIVE_REFRESH_RATE_60 = 60;
        private const int PROGRESSIVE_REFRESH_RATE_50 = 50;

        // NA Component Modes
        private const int OPT_FORMAT_INDEX_480IP    = 0;
        /// <summary>
        /// Positions of the four format lists inside each table row, in the order
        /// `InitNAOptimizedFormatTable` adds them, so changing that order breaks
        /// `MatchNASupportedMode`.
        /// </summary>
        private const int OPT_FORMAT_INDEX_720P     = 1;
        private const int OPT_FORMAT_INDEX_1080I    = 2;
        private const int OPT_FORMAT_INDEX_576IP    = 3;
        /// <summary>
        /// Lengths of the lists for each format. The normal and optimized lists of one format have
        /// the same length, so position i in one row pairs with position i in the other.
        /// </summary>
        private const int OPT_FORMAT_NUM_480IP_MODES = 4;
        private const int OPT_FORMAT_NUM_720P_MODES = 2;
        private const int OPT_FORMAT_NUM_1080I_MODES = 1;
        private const int OPT_FORMAT_NUM_576IP_MODES = 1;
        private const int OPT_FORMAT_NUM_FORMATS = 4;
        /// <summary>
        /// The table has two rows: row 0 holds normal resolutions and row 1 holds their optimized
        /// counterparts.
        /// </summary>
        private const int OPT_FORMAT_NUM_ROWS = 2;
        private const int OPT_FORMAT_INDEX_NORMAL_MODES = 0;
        private const int OPT_FORMAT_INDEX_OPT_MODES    = 1;

        #endregion

        #region Private Data
        //***************************************
        private readonly uint i_480I30;
        /// <summary>
        /// Each field holds one bit of the format bitmask exchanged with the video settings
        /// interface; the values are assigned in the constructor.
        /// </summary>
        private readonly uint i_480P60;
        private readonly uint i_540P60;
        private readonly uint i_576I25;
        private readonly uint i_576P50;
        private readonly uint i_720P60;
        private readonly uint i_720P50;
        private readonly uint i_1080I30;
        private readonly uint i_1080I25;
        private readonly uint i_16_9;

        /// <summary>
        /// One bit per Japanese D format; a mask is decoded to a single format by taking the lowest
        /// of these bits that is set.
        /// </summary>
        private readonly uint i_D1;
        private readonly uint i_D2;
        private readonly uint i_D3;
        private readonly uint i_D4;
        private readonly uint i_D5;
        
        // DEM setting OPTIMIZED modes table
        private System.Collections.ArrayList[] optFormatTable;

        /// <summary>
        /// Cleared at the start of every `Apply`, set by `ApplyOptimizedFormatSettings` when it
        /// changes the requested mode, and read at the end of `Apply` to queue at most one mode
        /// switch.
        /// </summary>
        private bool modeSwitchRequested;
        #endregion

        #region Public Methods/Properties

        /// <summary>
        /// Assigns the flag bits and builds the resolution table; the table must exist before
        /// `Parse` or `Apply` call `MatchNASupportedMode`.
        /// </summary>
        public FormatsSettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
            // With these values a mask of 73 (1 + 8 + 64) decodes to 480i30, 720p60 and 16:9, and
            // no field is given the value 32.
            i_480I30 = 1;
            i_480P60 = 2;
            i_540P60 = 4;
            i_720P60 = 8;
            i_1080I30 = 16;
            i_16_9 = 64;
            i_720P50 = 128;
            i_1080I25 = 256;
            i_576I25 = 512;
            i_576P50 = 1024;

            i_D1 = 1;
            i_D2 = 2;
            i_D3 = 4;
            i_D4 = 8;
            i_D5 = 16;

            // Built once here and read only by `MatchNASupportedMode` and
            // `ApplyOptimizedFormatSettings`.
            InitNAOptimizedFormatTable();
        }

        /// <summary>
        /// Returns four feature descriptions in a fixed order: formats, Japanese formats, center
        /// timing, use custom settings.
        /// </summary>
        public override FeatureSetting[] Make(SDeviceCV2 sDeviceCV2)
        {
            FeatureSetting[] features = new FeatureSetting[4];

            features[0] = Make_Setting(sDeviceCV2.FormatSettings.CoreName);
            
            features[1] = Make_Setting(sDeviceCV2.JapaneseFormatSettings.CoreName);

            features[2] = Make_Setting(sDeviceCV2.CenterTimingSupport.CoreName);

            features[3] = Make_Setting(sDeviceCV2.UseCustomSettings.CoreName);

            return features;
        }

        /// <summary>
        /// Parses only when a component device is found or the display state is `Connected`, and
        /// logs and swallows any exception, so callers get no failure signal.
        /// </summary>
        public override void Parse(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // `usable` is never changed, so `Supported` is true for both use-custom and format
            // usability whenever the branch runs.
            bool usable = true;

            try
            {
                // Parse settings only if any component video device is attached, this will avoid future crashes/errors
                // in trying to parse settings on a device/adapter where a component video device is not attached.

                if ( IsAComponentVideoDeviceConnected( sDeviceCV2, adapter ) ||
                       ( DeviceProperty2State.Connected == sDeviceCV2.DeviceInfo.DisplayState ) )
                {
                    // Runs before `Parse_FormatSettings` because format parsing reads the
                    // use-custom flag and may turn it on or off to match the dongle's custom mask.
                    Parse_UseCustomSettings(sDeviceCV2, adapter);
                    // One `Usability` value is reused: `Supported` stays true, and only
                    // `Available` and `Accessible` are copied from each setting's existing
                    // usability before writing it back.
                    Usability usability = new Usability();
                    usability.Supported = usable;
                    usability.Available = SettingsControllerArgs.UsabilityUseCustomSetting.W.Available;
                    usability.Accessible = SettingsControllerArgs.UsabilityUseCustomSetting.W.Accessible;
                    SettingsControllerArgs.UsabilityUseCustomSetting.W = usability;

                    // Fills dongle type, format flags and optimized-mode flags; errors inside are
                    // logged without stopping the center-timing parse below.
                    Parse_FormatSettings(sDeviceCV2, adapter);
                    usability.Available = SettingsControllerArgs.UsabilityFormatsSetting.W.Available;
                    usability.Accessible = SettingsControllerArgs.UsabilityFormatsSetting.W.Accessible;
                    SettingsControllerArgs.UsabilityFormatsSetting.W = usability;

                    Parse_CenterTimingSupport(sDeviceCV2, adapter);
                }
            }
            catch ( Exception e)  
            {
                Services.Exception(e);
            }

            return;
        }

        /// <summary>
        /// For each group where Current differs from Requested, the requested value is stored as
        /// current first, because the matching apply helper reads the setting's Current value.
        /// Returns true if any group differed.
        /// </summary>
        public override bool Apply(SDeviceCV2 s, HAdapter adapter)
        {
            bool didApply = false;
            // Reset on every call so a mode switch requested by an earlier `Apply` is not
            // repeated.
            modeSwitchRequested = false;
            if (s.UseCustomSettings.Control.Current != s.UseCustomSettings.Control.Requested)
            {
                SettingsControllerArgs.UseCustomSetting_Current.W = s.UseCustomSettings.Control.Requested;
                // Handled before the format groups because `ApplyCustomSettings` and
                // `ApplyJPCustomSettings` test the use-custom flag.
                ApplyUseCustomSettings(s, adapter);
                didApply = true;
            }

            if (s.FormatSettings.CustomSettings.Current != s.FormatSettings.CustomSettings.Requested)
            {
                SettingsControllerArgs.CustomSetting_Current.W = s.FormatSettings.CustomSettings.Requested;
                ApplyCustomSettings(s, adapter);
                didApply = true;
            }

            // The only group that can set `modeSwitchRequested`, by changing the display's
            // requested resolution.
            if (s.FormatSettings.OptimizedSettings.Current != s.FormatSettings.OptimizedSettings.Requested)
            {
                SettingsControllerArgs.OptimizedCustomSetting_Current.W = s.FormatSettings.OptimizedSettings.Requested;
                ApplyOptimizedFormatSettings(s, adapter);
                didApply = true;
            }

            if (s.JapaneseFormatSettings.CustomSettings.Current != s.JapaneseFormatSettings.CustomSettings.Requested)
            {
                SettingsControllerArgs.JapaneseCustomSetting_Current.W = s.JapaneseFormatSettings.CustomSettings.Requested;
                ApplyJPCustomSettings(s, adapter);
                didApply = true;
            }

            if (s.JapaneseFormatSettings.OptimizedSettings.Current != s.JapaneseFormatSettings.OptimizedSettings.Requested)
            {
                SettingsControllerArgs.OptimizedJapaneseCustomSetting_Current.W = s.JapaneseFormatSettings.OptimizedSettings.Requested;
                ApplyJPOptimizedFormatSettings(s, adapter);
                didApply = true;
            }

            if (s.CenterTimingSupport.Control.Current != s.CenterTimingSupport.Control.Requested)
            {
                SettingsControllerArgs.CenterTimingSupport_Current.W = s.CenterTimingSupport.Control.Requested;
                ApplyCenterTimingSupport(s, adapter);
                didApply = true;
            }

            // Queued after all groups so several changes produce a single deferred mode switch.
            if (modeSwitchRequested)
            {
                Services.LogError("requesting mode switch");
                SGraphicsAdapter d = GetActualSGraphicsAdapter(s, adapter);
                IGraphicsAdapter ia = d.IAdapter as IGraphicsAdapter;
                ia.RequestModeSwitchLater();
            }

            return didApply;
        }

        public override void ApplyTempSettings(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // There are no apply temp settings needed for this setting at present.
            // It is operationally the same as the normal apply settings that get
            // executed for each transaction on a transfer.
            // No adjusting should get done to current or requested
        }

        /// <summary>
        /// Discards pending requests by copying Current into Requested for all six settings.
        /// Nothing is sent to hardware. Returns true if any setting had a pending change.
        /// </summary>
        public override bool Reset(SDeviceCV2 s_)
        {
            bool didApply = false;

            if (s_.FormatSettings.CustomSettings.Requested != s_.FormatSettings.CustomSettings.Current)
            {
                s_.FormatSettings.CustomSettings.Requested = s_.FormatSettings.CustomSettings.Current;
                didApply = true;
            }

            if (s_.FormatSettings.OptimizedSettings.Requested != s_.FormatSettings.OptimizedSettings.Current)
            {
                s_.FormatSettings.OptimizedSettings.Requested = s_.FormatSettings.OptimizedSettings.Current;
                didApply = true;
            }

            if (s_.JapaneseFormatSettings.CustomSettings.Requested != s_.JapaneseFormatSettings.CustomSettings.Current)
            {
                s_.JapaneseFormatSettings.CustomSettings.Requested = s_.JapaneseFormatSettings.CustomSettings.Current;
                didApply = true;
            }

            if (s_.JapaneseFormatSettings.OptimizedSettings.Requested != s_.JapaneseFormatSettings.OptimizedSettings.Current)
            {
                s_.JapaneseFormatSettings.OptimizedSettings.Requested = s_.JapaneseFormatSettings.OptimizedSettings.Current;
                didApply = true;
            }

            if (s_.CenterTimingSupport.Control.Requested != s_.CenterTimingSupport.Control.Current)
            {
                s_.CenterTimingSupport.Control.Requested = s_.CenterTimingSupport.Control.Current;
                didApply = true;
            }

            if (s_.UseCustomSettings.Control.Requested != s_.UseCustomSettings.Control.Current)
            {
                s_.UseCustomSettings.Control.Requested = s_.UseCustomSettings.Control.Current;
                didApply = true;
            }

            return didApply;
        }

        /// <summary>
        /// Nothing is restored here, and the method always reports that no change was made.
        /// </summary>
        public override bool Factory(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            return false;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds one feature entry whose single read-only property is named after the feature with
        /// "_NA" appended, so a name X yields a property X_NA.
        /// </summary>
        private FeatureSetting Make_Setting(string name)
        {
            FeatureSetting f = new FeatureSetting();
            
            PropertySetting[] ProperySettings = new PropertySetting[1];
            ProperySettings[0].ReadOnly.PropertyName = name + "_NA";
            
            f.Name = name;
            f.PropertyList = ProperySettings;

            return f;
        }

        /// <summary>
        /// Loads the use-custom flag from the settings store into the current value, seeding the
        /// store from the setting's default when no value exists yet.
        /// </summary>
        private void Parse_UseCustomSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                // The default is always false, whatever is stored.
                SettingsControllerArgs.UseCustomSetting_Default.W = false;
                string useCustomSettings = Settings.ReadSetting(SettingsControllerArgs.RegistryPrefixes, USE_CUSTOM_SETTINGS_KEY);
                // A missing or empty value is replaced by the default and written back, so later
                // reads find "1" or "0".
                if (useCustomSettings == null || useCustomSettings.Length == 0)
                {
                    useCustomSettings = BoolToStringInt(s.UseCustomSettings.Control.Default);
                    Settings.WriteSetting(SettingsControllerArgs.RegistryPrefixes, USE_CUSTOM_SETTINGS_KEY, useCustomSettings);
                }
                // Any stored text other than "1" or "0" logs an error and is read as false.
                SettingsControllerArgs.UseCustomSetting_Current.W = StringIntToBool(useCustomSettings);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            return;
        }

        /// <summary>
        /// Asks first whether center timing is supported and reads its value only if it is; the
        /// usability written at the end records which step failed.
        /// </summary>
        private void Parse_CenterTimingSupport(SDeviceCV2 s, HAdapter adapter)
        {
            Usability usability = new Usability();
            try
            {
                usability.Accessible = SettingsControllerArgs.UsabilityCenterTimingSupport.W.Accessible;
                usability.Available = SettingsControllerArgs.UsabilityCenterTimingSupport.W.Available;

                bool supported = true;
                IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;

                // A negative `ActualAdapterIndex` falls back to the index of the adapter passed
                // in.
                int AdapterIndex = s.DeviceInfo.ActualAdapterIndex;
                if (AdapterIndex < 0)
                {
                    AdapterIndex = adapter.SAdapter.Index;
                }

                int dem_status = iVidSettings.GetComponentVideoCentreTimingSupport(AdapterIndex,
                                                                                   s.DeviceInfo.DisplayIndex,
                                                                                   ref supported);
                // Any nonzero status is treated as failure and marks the feature unsupported.
                if (dem_status != 0)
                {
                    Services.LogError("Unable to obtain supported information for Center Timing, dem: " + dem_status);
                    usability.Supported = false;
                }
                else
                {
                    usability.Supported = supported;
                    if (usability.Supported)
                    {
                        bool timingCentered = false;
                        // The default is always false.
                        SettingsControllerArgs.CenterTimingSupport_Default.W = false;
                        dem_status = iVidSettings.GetComponentVideoCentreTiming(AdapterIndex,
                                                                                s.DeviceInfo.DisplayIndex,
                                                                                ref timingCentered);
                        if (dem_status != 0)
                        {
                            Services.LogError("Unable to obtain the Center Timing value, dem: " + dem_status);
                            // If reading the value fails, the feature stays `Supported` but is
                            // marked not `Available`.
                            usability.Available = false;
                        }
                        else
                        {
                            SettingsControllerArgs.CenterTimingSupport_Current.W = timingCentered;
                        }
                    }
                }
                SettingsControllerArgs.UsabilityCenterTimingSupport.W = usability;
            }
            catch (Exception e)
            {
                // On an exception the feature is marked unsupported, keeping whatever `Available`
                // and `Accessible` values were copied before the failure.
                Services.Exception(e);
                usability.Supported = false;
                SettingsControllerArgs.UsabilityCenterTimingSupport.W = usability;
            }

            return;
        }
        /// <summary>
        /// A single call returns the connect type and three masks (dongle formats, custom support,
        /// custom formats), which are then routed to the North American or Japanese parser by
        /// dongle type.
        /// </summary>
        private void Parse_FormatSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;
                // Zero start values mean that unset outputs decode to no formats and connect type
                // `ct_NONE`.
                int connectType = 0;
                uint dongleSettings = 0;
                uint customSettings = 0;
                uint customSettingsSupport = 0;

                int AdapterIndex = s.DeviceInfo.ActualAdapterIndex;
                if (AdapterIndex < 0)
                {
                    AdapterIndex = adapter.SAdapter.Index;
                }

                int dem_status = iVidSettings.GetComponentVideoDongleSettings(AdapterIndex,
                                                                              s.DeviceInfo.DisplayIndex,
                                                                              ref connectType,
                                                                              ref dongleSettings,
                                                                              ref customSettingsSupport,
                                                                              ref customSettings);
                if (dem_status != 0)
                {
                    Services.LogError("Unable to obtain dongle settings, dem index = " + dem_status);
                }
                else
                {
                    // Stored on the device so later apply calls can branch on the dongle type.
                    s.Connection_Type.DongleType = Parse_ConnectType(connectType);

                    if (ConnectType.ct_DVI_WITH_NA == s.Connection_Type.DongleType
                        || ConnectType.ct_HDMI_WITH_NA == s.Connection_Type.DongleType)
                    {
                        Parse_NAFormatSettings(s, adapter, dongleSettings, customSettings, customSettingsSupport);
                    }
                    else if (ConnectType.ct_DVI_WITH_JP == s.Connection_Type.DongleType
                             || ConnectType.ct_HDMI_WITH_JP == s.Connection_Type.DongleType)
                    {
                        Parse_JPFormatSettings(s, adapter, dongleSettings, customSettings, customSettingsSupport);
                    }
                    else
                    {
                        // Types without a dongle (none, S-video, composite or component only) only
                        // log, leaving format settings as they were.
                        Services.LogError("The connection type is not a dongle! Type: " + s.Connection_Type.DongleType.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Maps the raw connect type 0–7 to the enum in order; for example, 6 gives
        /// `ct_HDMI_WITH_NA`, and any value outside 0–7 gives `ct_NONE`.
        /// </summary>
        private ConnectType Parse_ConnectType(int connectType)
        {
            ConnectType rType = ConnectType.ct_NONE;

            if (0 == connectType)
            {
                rType = ConnectType.ct_NONE;
            }
            else if (1 == connectType)
            {
                rType = ConnectType.ct_SVID_ONLY;
            }
            else if (2 == connectType)
            {
                rType = ConnectType.ct_CVID_ONLY;
            }
            else if (3 == connectType)
            {
                rType = ConnectType.ct_COMP_ONLY;
            }
            else if (4 == connectType)
            {
                rType = ConnectType.ct_DVI_WITH_NA;
            }
            else if (5 == connectType)
            {
                rType = ConnectType.ct_DVI_WITH_JP;
            }
            else if (6 == connectType)
            {
                rType = ConnectType.ct_HDMI_WITH_NA;
            }
            else if (7 == connectType)
            {
                rType = ConnectType.ct_HDMI_WITH_JP;
            }

            return rType;
        }

        /// <summary>
        /// Decodes in order: dongle formats, then custom formats and support, then optimized flags,
        /// which come from the current display mode rather than from a mask.
        /// </summary>
        private void Parse_NAFormatSettings(SDeviceCV2 s, HAdapter adapter, uint dongleSettings, uint customSettings, uint customSettingSupport)
        {
            try
            {
                // Dongle Format settings
                Parse_NAFormatsInfo(s, s.FormatSettings.DongleSettings, dongleSettings);

                // Custom Format settings
                Parse_NACustomFormatSettings(s, adapter, customSettings, customSettingSupport);

                Parse_NAOptimizedFormatSettings(s, adapter);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            return;
        }

        private void Parse_NACustomFormatSettings(SDeviceCV2 s, HAdapter adapter, uint customSettings, uint customSettingSupport)
        {
            try
            {
                // Decodes the custom mask straight into the current custom formats.
                Parse_NAFormatsInfo(s, s.FormatSettings.CustomSettings.Current, customSettings);
                bool anyFormatEnabled;
           
                // Only for DVI North American dongles: the use-custom flag is turned on when any
                // HD or 16:9 format is set and off when none is. A mask of 1 (only 480i30) counts
                // as none, because 480i30, 576i25 and 576p50 are not in this test.
                if ( ConnectType.ct_DVI_WITH_NA == s.Connection_Type.DongleType )
                {
                    anyFormatEnabled = ( (s.FormatSettings.CustomSettings.Current.F_1080i30) || 
                                         (s.FormatSettings.CustomSettings.Current.F_1080i25) || 
                                         (s.FormatSettings.CustomSettings.Current.F_16by9) || 
                                         (s.FormatSettings.CustomSettings.Current.F_480p60) || 
                                         (s.FormatSettings.CustomSettings.Current.F_540p60) || 
                                         (s.FormatSettings.CustomSettings.Current.F_720p60) || 
                                         (s.FormatSettings.CustomSettings.Current.F_720p50) );

                    if (!s.UseCustomSettings.Control.Current && (anyFormatEnabled==true))
                    {
                        SettingsControllerArgs.UseCustomSetting_Current.W = true;
                        // Persists the new flag and, when it is off, also switches the hardware
                        // back to dongle settings.
                        ApplyUseCustomSettings(s, adapter);
                    }
                    else if (s.UseCustomSettings.Control.Current && !anyFormatEnabled)
                    {
                        SettingsControllerArgs.UseCustomSetting_Current.W = false;
                        ApplyUseCustomSettings(s, adapter);
                    }
                }

                // Custom format support
                FormatsInfo tInfo = new FormatsInfo();
                // The support mask is decoded into a temporary value, and only its flags are
                // copied into the `_supported` fields.
                Parse_NAFormatsInfo(s, tInfo, customSettingSupport);

                SettingsControllerArgs.CustomSetting_Current.W.F_480i30_supported = tInfo.F_480i30;
                SettingsControllerArgs.CustomSetting_Current.W.F_480p60_supported = tInfo.F_480p60;
                SettingsControllerArgs.CustomSetting_Current.W.F_540p60_supported = tInfo.F_540p60;
                SettingsControllerArgs.CustomSetting_Current.W.F_576i25_supported = tInfo.F_576i25;
                SettingsControllerArgs.CustomSetting_Current.W.F_576p50_supported = tInfo.F_576p50;
                SettingsControllerArgs.CustomSetting_Current.W.F_720p60_supported = tInfo.F_720p60;
                SettingsControllerArgs.CustomSetting_Current.W.F_720p50_supported = tInfo.F_720p50;
                SettingsControllerArgs.CustomSetting_Current.W.F_1080i30_supported = tInfo.F_1080i30;
                SettingsControllerArgs.CustomSetting_Current.W.F_1080i25_supported = tInfo.F_1080i25;
                SettingsControllerArgs.CustomSetting_Current.W.F_16by9_supported = tInfo.F_16by9;

                // SD is always enabled
                SettingsControllerArgs.CustomSetting_Current.W.F_480i30 = true;
                // 480i30 is forced on and supported whatever the masks say.
                SettingsControllerArgs.CustomSetting_Current.W.F_480i30_supported = true;

                // 576 formats are turned on whenever they are supported, regardless of the custom
                // mask.
                if (SettingsControllerArgs.CustomSetting_Current.W.F_576i25_supported)
                    SettingsControllerArgs.CustomSetting_Current.W.F_576i25 = true;

                if (SettingsControllerArgs.CustomSetting_Current.W.F_576p50_supported)
                    SettingsControllerArgs.CustomSetting_Current.W.F_576p50 = true;

                // The dongle settings are copied out, changed and stored back so that 480i30 also
                // shows as a dongle format.
                FormatsInfo fInfo = s.FormatSettings.DongleSettings;
                fInfo.F_480i30 = true;
                s.FormatSettings.DongleSettings = fInfo;
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            return;
        }

        /// <summary>
        /// Sets each flag true exactly when its bit is present in `settings`; for example, 1025 (1
        /// + 1024) gives 480i30 and 576p50 only, and bits not held in a field are ignored.
        /// </summary>
        private void Parse_NAFormatsInfo(SDeviceCV2 s, FormatsInfo info, uint settings)
        {
            if (i_480I30 == (i_480I30 & settings)) 
                info.F_480i30 = true; 
            else                                   
                info.F_480i30 = false;

            if (i_480P60 == (i_480P60 & settings)) 
                info.F_480p60 = true; 
            else                                   
                info.F_480p60 = false;

            if (i_540P60 == (i_540P60 & settings)) 
                info.F_540p60 = true; 
            else                                   
                info.F_540p60 = false;

            if (i_576I25 == (i_576I25 & settings)) 
                info.F_576i25 = true; 
            else                                   
                info.F_576i25 = false;

            if (i_576P50 == (i_576P50 & settings)) 
                info.F_576p50 = true; 
            else                                   
                info.F_576p50 = false;

            if (i_720P60 == (i_720P60 & settings)) 
                info.F_720p60 = true; 
            else                                   
                info.F_720p60 = false;

            if (i_720P50 == (i_720P50 & settings)) 
                info.F_720p50 = true; 
            else                                   
                info.F_720p50 = false;

            if (i_1080I30 == (i_1080I30 & settings)) 
                info.F_1080i30 = true; 
            else                                     
                info.F_1080i30 = false;

            if (i_1080I25 == (i_1080I25 & settings)) 
                info.F_1080i25 = true; 
            else                                     
                info.F_1080i25 = false;

            if (i_16_9 == (i_16_9 & settings)) 
                info.F_16by9 = true; 
            else                               
                info.F_16by9 = false;
        }

        /// <summary>
        /// Decodes dongle and custom masks into single Japanese formats, records whether format
        /// selection is restricted, and on DVI Japanese dongles keeps the use-custom flag in step
        /// with the custom mask.
        /// </summary>
        private void Parse_JPFormatSettings(SDeviceCV2 s, HAdapter adapter, uint dongleSettings, uint customSettings, uint customSettingSupport)
        {
            s.JapaneseFormatSettings.DongleSettings = Parse_JPFormatSettings(s, dongleSettings);

            // A custom mask of zero falls back to the dongle mask, so the current custom format
            // mirrors the dongle format.
            if (0 == customSettings)
            {
                SettingsControllerArgs.JapaneseCustomSetting_Current.W = Parse_JPFormatSettings(s, dongleSettings);
            }
            else
            {
                SettingsControllerArgs.JapaneseCustomSetting_Current.W = Parse_JPFormatSettings(s, customSettings);
            }

            // Bit 8 of the support mask decides the restriction; all other bits are ignored here.
            if (0 < (customSettingSupport & RESTRICT_FORMAT_SELECTION))
            {
                s.JapaneseFormatSettings.RestrictFormatSelection = true;
            }
            else
            {
                s.JapaneseFormatSettings.RestrictFormatSelection = false;
            }

            // Specialized restriction for this connection type
            if (ConnectType.ct_DVI_WITH_JP == s.Connection_Type.DongleType)
            {
                // A zero custom mask turns the flag off and a nonzero mask turns it on; HDMI
                // Japanese dongles are left unchanged.
                if (s.UseCustomSettings.Control.Current && 0 == customSettings)
                {
                    SettingsControllerArgs.UseCustomSetting_Current.W = false;
                    ApplyUseCustomSettings(s, adapter);
                }
                else if (false == s.UseCustomSettings.Control.Current && 0 != customSettings)
                {
                    SettingsControllerArgs.UseCustomSetting_Current.W = true;
                    ApplyUseCustomSettings(s, adapter);
                }
            }
        }

        /// <summary>
        /// Returns the format for the lowest set bit of 1–16, so a mask of 6 gives `D2`, and zero
        /// gives `NotSelected`.
        /// </summary>
        private JapaneseFormats Parse_JPFormatSettings(SDeviceCV2 s, uint settings)
        {
            JapaneseFormats format = JapaneseFormats.NotSelected;

            if (i_D1 == (i_D1 & settings))
                format = JapaneseFormats.D1;
            else if (i_D2 == (i_D2 & settings))
                format = JapaneseFormats.D2;
            else if (i_D3 == (i_D3 & settings))
                format = JapaneseFormats.D3;
            else if (i_D4 == (i_D4 & settings))
                format = JapaneseFormats.D4;
            else if (i_D5 == (i_D5 & settings))
                format = JapaneseFormats.D5;

            return format;
        }

        /// <summary>
        /// Sends the custom North American formats when use-custom is on or the dongle is HDMI
        /// North American, then asks for a refresh of every adapter.
        /// </summary>
        private void ApplyCustomSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                if (s.UseCustomSettings.Control.Current || ConnectType.ct_HDMI_WITH_NA == s.Connection_Type.DongleType)
                {
                    IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;
                    int dem_status = 0;
                    uint settings = 0;
                    FormatsInfo info = s.FormatSettings.CustomSettings.Current;

                    // The mask always starts with 480i30, so it is at least 1.
                    settings = i_480I30;    // Always enabled

                    // A format adds its bit only if it is both selected and supported; for
                    // example, 480p60 and 720p60 selected and supported give 1 | 2 | 8 = 11.
                    if (info.F_480p60 && info.F_480p60_supported) 
                        settings |= i_480P60;
                    
                    if (info.F_576i25 && info.F_576i25_supported) 
                        settings |= i_576I25;
                    
                    if (info.F_576p50 && info.F_576p50_supported) 
                        settings |= i_576P50;
                    
                    if (info.F_540p60 && info.F_540p60_supported) 
                        settings |= i_540P60;
                    
                    if (info.F_720p60 && info.F_720p60_supported) 
                        settings |= i_720P60;
                    
                    if (info.F_720p50 && info.F_720p50_supported) 
                        settings |= i_720P50;
                    
                    if (info.F_1080i30 && info.F_1080i30_supported) 
                        settings |= i_1080I30;
                    
                    if (info.F_1080i25 && info.F_1080i25_supported) 
                        settings |= i_1080I25;
                    
                    if (info.F_16by9 && info.F_16by9_supported) 
                        settings |= i_16_9;

                    if (settings != 0)
                    {
                        // A nonzero status is only logged; on success the refresh of each adapter
                        // is requested for later rather than done here.
                        dem_status = iVidSettings.SetComponentVideoUseOverrideSetting(
                                                        s.DeviceInfo.ActualAdapterIndex,
                                                        s.DeviceInfo.DisplayIndex,
                                                        settings);
                        if (dem_status != 0)
                        {
                            Services.LogError("Unable to apply custom format settings, dem: " + dem_status);
                        }
                        else
                        {                          
                            IGraphicsCaste ic = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                            foreach (HAdapter a in adapter.Caste.AdapterList)
                            {
                                ic.RequestRefreshAdapterLater(a.SAdapter.Index);
                            }
                        }
                    }
                    else
                    {
                        // Turn off Custom Formats to avoid the mess of all formats turned off
                        SettingsControllerArgs.UseCustomSetting_Current.W = false;
                        s.UseCustomSettings.Control.Requested = s.UseCustomSettings.Control.Current;
                        ApplyUseCustomSettings(s, adapter);
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Sends exactly one D-format bit for the current Japanese custom format when use-custom is
        /// on or the dongle is HDMI Japanese.
        /// </summary>
        private void ApplyJPCustomSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                if (s.UseCustomSettings.Control.Current || ConnectType.ct_HDMI_WITH_JP == s.Connection_Type.DongleType)
                {
                    IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;
                    int dem_status = 0;
                    uint settings = 0;

                    if (JapaneseFormats.D1 == s.JapaneseFormatSettings.CustomSettings.Current) settings |= i_D1;
                    else if (JapaneseFormats.D2 == s.JapaneseFormatSettings.CustomSettings.Current) settings |= i_D2;
                    else if (JapaneseFormats.D3 == s.JapaneseFormatSettings.CustomSettings.Current) settings |= i_D3;
                    else if (JapaneseFormats.D4 == s.JapaneseFormatSettings.CustomSettings.Current) settings |= i_D4;
                    else if (JapaneseFormats.D5 == s.JapaneseFormatSettings.CustomSettings.Current) settings |= i_D5;

                    // `NotSelected` is sent as `D1`, and `D1` is recorded as the current custom
                    // format.
                    if (0 == settings)
                    {
                        SettingsControllerArgs.JapaneseCustomSetting_Current.W = JapaneseFormats.D1;
                        settings |= i_D1;
                    }
                    dem_status = iVidSettings.SetComponentVideoUseOverrideSetting(
                                                    s.DeviceInfo.ActualAdapterIndex,
                                                    s.DeviceInfo.DisplayIndex, settings);
                    if (dem_status != 0)
                    {
                        Services.LogError("Unable to apply custom format settings, dem: " + dem_status);
                    }
                    else
                    {
                        IGraphicsCaste ic = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                        foreach (HAdapter a in adapter.Caste.AdapterList)
                        {
                            ic.RequestRefreshAdapterLater(a.SAdapter.Index);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            return;
        }
        /// <summary>
        /// Saves the use-custom flag as "1" or "0" first. When the flag is off, it switches the
        /// hardware to dongle settings and refreshes all adapters.
        /// </summary>
        private void ApplyUseCustomSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                string reg_key = BoolToStringInt(s.UseCustomSettings.Control.Current);
                Settings.WriteSetting(SettingsControllerArgs.RegistryPrefixes, USE_CUSTOM_SETTINGS_KEY, reg_key);

                if (!s.UseCustomSettings.Control.Current)
                {
                    IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;
                    int dem_status = iVidSettings.SetComponentVideoUseDongleSetting(s.DeviceInfo.ActualAdapterIndex,
                                                                                    s.DeviceInfo.DisplayIndex);
                    if (dem_status != 0)
                    {
                        Services.LogError("Unable to set use dongle settings");
                    }
                    else
                    {
                        IGraphicsCaste ic = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                        foreach (HAdapter a in adapter.Caste.AdapterList)
                        {
                            ic.RequestRefreshAdapterLater(a.SAdapter.Index);
                        }

                        // Special extra work on North America dongles
                        if ( ConnectType.ct_DVI_WITH_NA == s.Connection_Type.DongleType
                         || ConnectType.ct_HDMI_WITH_NA == s.Connection_Type.DongleType )
                        {
                            // On North American dongles the custom formats are cleared in both
                            // Current and Requested, so the next `Apply` sees no pending
                            // custom-format change.
                            s.FormatSettings.CustomSettings.Current.SetAllFormatsDisabled();
                            s.FormatSettings.CustomSettings.Requested = s.FormatSettings.CustomSettings.Current;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Sends the current center-timing value and, if the status is zero, requests a refresh of
        /// every adapter.
        /// </summary>
        private void ApplyCenterTimingSupport(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                IDEMDeviceComponentVideoSettings_0601 iVidSettings = SettingsControllerArgs.iDEMDeviceComponentVideoSettings;
                int dem_status = iVidSettings.SetComponentVideoCentreTiming(s.DeviceInfo.ActualAdapterIndex,
                                                                            s.DeviceInfo.DisplayIndex,
                                                                            s.CenterTimingSupport.Control.Current);
                if (dem_status != 0)
                {
                    Services.LogError("Unable to apply Center Timing Support, dem status: " + dem_status);
                }
                else
                {
                    IGraphicsCaste ic = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                    foreach (HAdapter a in adapter.Caste.AdapterList)
                    {
                        ic.RequestRefreshAdapterLater(a.SAdapter.Index);
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            return;
        }

        #region helper functions

        /// <summary>
        /// Only width and height are set; `MatchNASupportedMode` compares just these two, so
        /// refresh rate plays no part in table matching.
        /// </summary>
        private ModeInfo GetModeInfo(int XRes,int YRes)
        {
            ModeInfo m = new ModeInfo();
            m.XRes = XRes;
            m.YRes = YRes;
            return m;
        }


        private string BoolToStringInt(bool Value)
        {
            if (Value)
                return USE_CUSTOM_SETTINGS_TRUE;
            return USE_CUSTOM_SETTINGS_FALSE;
        }

        /// <summary>
        /// The caller passes a non-null string; `Parse_UseCustomSettings` replaces null before
        /// calling.
        /// </summary>
        private bool StringIntToBool(string strint)
        {
            bool returnvalue = false;

            if (strint.Equals(USE_CUSTOM_SETTINGS_TRUE))
                returnvalue = true;
            else if (strint.Equals(USE_CUSTOM_SETTINGS_FALSE))
                returnvalue = false;
            else
                Services.LogError("Invalid value passed to use custom settings conversion routine");

            return returnvalue;
        }

        /// <summary>
        /// Builds the same single "_NA" property entry as `Make_Setting`, taking the name from the
        /// format settings' `CoreName` and returning it through an out parameter.
        /// </summary>
        private void Make_FormatSettings(SDeviceCV2 s, out FeatureSetting f)
        {
            PropertySetting[] ProperySettings = new PropertySetting[1];
            ProperySettings[0].ReadOnly.PropertyName = s.FormatSettings.CoreName + "_NA";

            f.Name = s.FormatSettings.CoreName;
            f.PropertyList = ProperySettings;

            return;
        }

        /// <summary>
        /// Same as `Make_FormatSettings` but for the Japanese format settings.
        /// </summary>
        private void Make_JPFormatSettings(SDeviceCV2 s, out FeatureSetting f)
        {
            PropertySetting[] ProperySettings = new PropertySetting[1];
            ProperySettings[0].ReadOnly.PropertyName = s.JapaneseFormatSettings.CoreName + "_NA";

            f.Name = s.JapaneseFormatSettings.CoreName;
            f.PropertyList = ProperySettings;

            return;
        }

        /// <summary>
        /// Same pattern for center-timing support.
        /// </summary>
        private void Make_CenterTiming(SDeviceCV2 s, out FeatureSetting f)
        {
            PropertySetting[] ProperySettings = new PropertySetting[1];
            ProperySettings[0].ReadOnly.PropertyName = s.CenterTimingSupport.CoreName + "_NA";

            f.Name = s.CenterTimingSupport.CoreName;
            f.PropertyList = ProperySettings;

            return;
        }


        /* MatchNASupportedMode
         */
        private bool MatchNASupportedMode(ModeInfo currMode,
                                          int tableRow,
                                          ref int matchModeIndex,
                                          ref int formatMatched )
        {
            // Scans the lists of the chosen row in format order and compares each mode's width and
            // height with the current mode. On a match it sets `matchModeIndex` to the position in
            // the list and `formatMatched` to the list's index. For example, 1280x720 in row 0
            // gives format 1, position 1.
            bool foundMatch = false;
            ArrayList modeList = optFormatTable[tableRow];

            for (int n = 0; n < modeList.Count; n++)
            {
                // Each row entry is a list of resolutions for one format, in the order fixed by
                // `InitNAOptimizedFormatTable`.
                ModeInfo_LIST currFormat = (ModeInfo_LIST)modeList[n];
                
                for ( int i = 0; i < currFormat.list.Length; i++ )
                {
                    if (currFormat.list[i].XRes == currMode.XRes && currFormat.list[i].YRes == currMode.YRes)
                    {
                        // Within a list the first match wins, so the four identical 640x432
                        // entries of the optimized 480 list always give position 0.
                        matchModeIndex = i;
                        if (n == OPT_FORMAT_INDEX_480IP) // 480i / 480p match (Active Mode Now)
                        {
                            formatMatched = OPT_FORMAT_INDEX_480IP;
                            foundMatch = true;
                            break;
                        }
                        else if (n == OPT_FORMAT_INDEX_720P) // 720p match (Active Mode Now)
                        {
                            formatMatched = OPT_FORMAT_INDEX_720P;
                            foundMatch = true;
                            break;
                        }
                        else if (n == OPT_FORMAT_INDEX_1080I) // 1080i match (Active Mode Now)
                        {
                            formatMatched = OPT_FORMAT_INDEX_1080I;
                            foundMatch = true;
                            break;
                        }
                        else if (n == OPT_FORMAT_INDEX_576IP) // 576i / 576p match (Active Mode Now)
                        {
                            formatMatched = OPT_FORMAT_INDEX_576IP;
                            foundMatch = true;
                            break;
                        }
                    }
                    if (foundMatch) break;
                }
            }
            return foundMatch;
        }
        #endregion

        /* ApplyOptimizedFormatSettings
         */
        private void ApplyOptimizedFormatSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                // Picks the first supported optimized format in a fixed order, 480i30 through
                // 1080i25. `Parse_NAOptimizedFormatSettings` leaves at most one supported, so the
                // chain selects that one and reads whether it is to be enabled.
                bool bEnableOptimized = false;
                bool bValidMode = true;
                int optFormatIndex = -1;	// Optimized mode (480i60, 480p60, 576i, 576p50, 720p30, 720p25, 1080i30, 1080i25}
                int refreshRate = PROGRESSIVE_REFRESH_RATE_60;
                
                if (s.FormatSettings.OptimizedSettings.Current.F_480i30_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_480i30;
                    optFormatIndex = OPT_FORMAT_INDEX_480IP;
                    refreshRate = INTERLACED_REFRESH_RATE_30;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_480p60_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_480p60;
                    optFormatIndex = OPT_FORMAT_INDEX_480IP;
                    refreshRate = PROGRESSIVE_REFRESH_RATE_60;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_576i25_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_576i25;
                    optFormatIndex = OPT_FORMAT_INDEX_576IP;
                    refreshRate = INTERLACED_REFRESH_RATE_25;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_576p50_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_576p50;
                    optFormatIndex = OPT_FORMAT_INDEX_576IP;
                    refreshRate = PROGRESSIVE_REFRESH_RATE_50;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_720p60_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_720p60;
                    optFormatIndex = OPT_FORMAT_INDEX_720P;
                    refreshRate = PROGRESSIVE_REFRESH_RATE_60;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_720p50_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_720p50;
                    optFormatIndex = OPT_FORMAT_INDEX_720P;
                    refreshRate = PROGRESSIVE_REFRESH_RATE_50;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_1080i30_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_1080i30;
                    optFormatIndex = OPT_FORMAT_INDEX_1080I;
                    refreshRate = INTERLACED_REFRESH_RATE_30;
                }
                else if (s.FormatSettings.OptimizedSettings.Current.F_1080i25_supported)
                {
                    bEnableOptimized = s.FormatSettings.OptimizedSettings.Current.F_1080i25;
                    optFormatIndex = OPT_FORMAT_INDEX_1080I;
                    refreshRate = INTERLACED_REFRESH_RATE_25;
                }
                else
                {
                    // With no format supported, nothing is changed and no mode switch is queued.
                    Services.LogError("Attempting to apply an unsupported mode's optimized format setting");
                    bValidMode = false;
                }

                if (bValidMode)
                {
                    // If requested optimized mode is to be enabled, look for Un-Optimized modes in the 480i60/480p60 or 720p, 1080i and 576i 576p tables and apply
                    // If requested mode is to be disabled, look for Optimized modes in the 480i60/480p60 or 720p, 1080i ansd 576i 576p tables and apply
                    // Getting input to the component output just means setting the mode on VGA!!!
                    // So check to see if the RESOLUTION (XRes x YRes) exists in the appropriate 2D table
                    int optTableIndex = bEnableOptimized ? OPT_FORMAT_INDEX_NORMAL_MODES : OPT_FORMAT_INDEX_OPT_MODES;
                    int unOptTableIndex = bEnableOptimized ? OPT_FORMAT_INDEX_OPT_MODES : OPT_FORMAT_INDEX_NORMAL_MODES;
                    int matchIndex = -1;

                    SGraphicsAdapter c = GetActualSGraphicsAdapter(s, adapter);
                    ModeInfo currMode = c.DisplaysManagerInfo.Mode.Control.Current;

                    // The match overwrites `optFormatIndex` with the list where the resolution was
                    // found, which then selects the target list.
                    bool found = MatchNASupportedMode(currMode, optTableIndex, ref matchIndex, ref optFormatIndex);

                    if (found)
                    {
                        ModeInfo switchMode = ((ModeInfo_LIST)optFormatTable[unOptTableIndex][optFormatIndex]).list[matchIndex]; // Try to find un-optimized mode for switching
                        ModeInfo requestedMode = c.DisplaysManagerInfo.Mode.Control.Requested;
                        requestedMode.XRes = switchMode.XRes;
                        requestedMode.YRes = switchMode.YRes;
                        // The refresh rate comes from the chosen format, for example, 30 for
                        // 1080i30 or 50 for 576p50.
                        requestedMode.RefreshRate = refreshRate;
                        c.DisplaysManagerInfo.Mode.Control.Requested = requestedMode;

                        IGraphicsCaste ic = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                        ic.Keep();
                        // The switch itself is requested at the end of `Apply`, once for all
                        // groups.
                        modeSwitchRequested = true;

                    }
                    else
                    {
                        Services.LogError("Unable to find an [un]optimized match for mode: " + currMode.XRes + " x " +
                                currMode.YRes);
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /* Parse_NAOptimizedFormatSettings
         */
        private void Parse_NAOptimizedFormatSettings(SDeviceCV2 s, HAdapter adapter)
        {
            try
            {
                // Rebuilds the optimized flags from the current display mode: the resolution
                // decides the format and whether it is optimized, and the refresh rate decides
                // which one of the format's two variants becomes supported.
                SGraphicsAdapter c = GetActualSGraphicsAdapter(s, adapter);
                ModeInfo currMode = c.DisplaysManagerInfo.Mode.Control.Current;

                int matchIndex = -1;
                int formatMatched = -1;

                bool foundMatch = false;
                bool optEnabled = false;

                // Start from clean slate, currentMode might be non-optimized
                s.FormatSettings.OptimizedSettings.Current.SetAllFormatsDisabled();
                // Everything is cleared first so that only the variant matching the current mode
                // ends up supported.
                s.FormatSettings.OptimizedSettings.Current.SetAllFormatsUnSupported();

                // The normal row is searched first, so 720x576, present in both rows, is always
                // reported as not optimized.
                foundMatch = MatchNASupportedMode(currMode, OPT_FORMAT_INDEX_NORMAL_MODES, ref matchIndex, ref formatMatched);
                if (!foundMatch)
                {
                    foundMatch = MatchNASupportedMode(currMode, OPT_FORMAT_INDEX_OPT_MODES, ref matchIndex, ref formatMatched);
                    if (foundMatch)
                        optEnabled = true;
                }

                if (foundMatch)
                {
                    if (formatMatched == OPT_FORMAT_INDEX_480IP)
                    {
                        // A matched resolution with any other refresh rate leaves every format
                        // unsupported; for example, 720x480 at 50 sets nothing.
                        if (INTERLACED_REFRESH_RATE_30 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_480i30_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_480i30 = optEnabled;
                        }
                        else if (PROGRESSIVE_REFRESH_RATE_60 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_480p60_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_480p60 = optEnabled;
                        }
                    }
                    else if (formatMatched == OPT_FORMAT_INDEX_720P)
                    {
                        if (PROGRESSIVE_REFRESH_RATE_60 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_720p60_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_720p60 = optEnabled;
                        }
                        else if (PROGRESSIVE_REFRESH_RATE_50 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_720p50_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_720p50 = optEnabled;
                        }
                    }
                    else if (formatMatched == OPT_FORMAT_INDEX_1080I)
                    {
                        if (INTERLACED_REFRESH_RATE_30 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_1080i30_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_1080i30 = optEnabled;
                        }
                        else if (INTERLACED_REFRESH_RATE_25 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_1080i25_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_1080i25 = optEnabled;
                        }
                    }
                    else if (formatMatched == OPT_FORMAT_INDEX_576IP)
                    {
                        if (INTERLACED_REFRESH_RATE_25 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_576i25_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_576i25 = optEnabled;
                        }
                        else if (PROGRESSIVE_REFRESH_RATE_50 == currMode.RefreshRate)
                        {
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_576p50_supported = true;
                            SettingsControllerArgs.OptimizedCustomSetting_Current.W.F_576p50 = optEnabled;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /* InitNAOptimizedFormatTable
         */
        private void InitNAOptimizedFormatTable()
        {
            try
            {
                // Row 0 holds normal resolutions and row 1 optimized ones, each with four lists in
                // format order 480, 720, 1080, 576.
                optFormatTable = new ArrayList[2];

                /******* Normal Mode Types *******/
                // Outer Dimension of the table
                optFormatTable[OPT_FORMAT_INDEX_NORMAL_MODES] = new ArrayList(OPT_FORMAT_NUM_FORMATS);

                // 480i
                ModeInfo_LIST mode480i = new ModeInfo_LIST(OPT_FORMAT_NUM_480IP_MODES);
                // Four 480-line widths are accepted as normal 480 modes.
                mode480i.list[0] = GetModeInfo(640, 480);
                mode480i.list[1] = GetModeInfo(704, 480);
                mode480i.list[2] = GetModeInfo(720, 480);
                mode480i.list[3] = GetModeInfo(856, 480);
                optFormatTable[OPT_FORMAT_INDEX_NORMAL_MODES].Add(mode480i);

                // 720p param table
                ModeInfo_LIST mode720 = new ModeInfo_LIST(OPT_FORMAT_NUM_720P_MODES);
                mode720.list[0] = GetModeInfo(960, 720);
                mode720.list[1] = GetModeInfo(1280, 720);
                optFormatTable[OPT_FORMAT_INDEX_NORMAL_MODES].Add(mode720);

                // 1080i param table
                ModeInfo_LIST mode1080 = new ModeInfo_LIST(OPT_FORMAT_NUM_1080I_MODES);
                mode1080.list[0] = GetModeInfo(1920, 1080);
                optFormatTable[OPT_FORMAT_INDEX_NORMAL_MODES].Add(mode1080);

                // 576i
                ModeInfo_LIST mode576 = new ModeInfo_LIST(OPT_FORMAT_NUM_576IP_MODES);
                mode576.list[0] = GetModeInfo(720, 576);
                optFormatTable[OPT_FORMAT_INDEX_NORMAL_MODES].Add(mode576);

                /******* Optimized Mode Types *******/
                // Outer Dimension of the table
                optFormatTable[OPT_FORMAT_INDEX_OPT_MODES] = new ArrayList(OPT_FORMAT_NUM_FORMATS);

                // 480i (Optimized is 640 x 432)
                ModeInfo_LIST mode480i_opt = new ModeInfo_LIST(OPT_FORMAT_NUM_480IP_MODES);

                // One mode fills all four optimized 480 slots, so any normal 480 width switches to
                // 640x432, and 640x432 always switches back to 640x480.
                ModeInfo tempMode = GetModeInfo(640, 432);
                mode480i_opt.list[0] = tempMode;
                mode480i_opt.list[1] = tempMode;
                mode480i_opt.list[2] = tempMode;
                mode480i_opt.list[3] = tempMode;
                optFormatTable[OPT_FORMAT_INDEX_OPT_MODES].Add(mode480i_opt);

                // 720p param table	
                ModeInfo_LIST mode720_opt = new ModeInfo_LIST(OPT_FORMAT_NUM_720P_MODES);
                // Pairs by position with the normal row: 960x720 with 864x648, and 1280x720 with
                // 1152x648.
                mode720_opt.list[0] = GetModeInfo(864, 648);
                mode720_opt.list[1] = GetModeInfo(1152, 648);
                optFormatTable[OPT_FORMAT_INDEX_OPT_MODES].Add(mode720_opt);

                // 1080i param table
                ModeInfo_LIST mode1080_opt = new ModeInfo_LIST(OPT_FORMAT_NUM_1080I_MODES);
                // 1920x1080 pairs with 1776x1000.
                mode1080_opt.list[0] = GetModeInfo(1776, 1000);
                optFormatTable[OPT_FORMAT_INDEX_OPT_MODES].Add(mode1080_opt);

                // 576i
                ModeInfo_LIST mode576_opt = new ModeInfo_LIST(OPT_FORMAT_NUM_576IP_MODES);
                // The 576 resolution is the same in both rows, so toggling it keeps 720x576 and
                // only sets the refresh rate.
                mode576_opt.list[0] = GetModeInfo(720, 576);
                optFormatTable[OPT_FORMAT_INDEX_OPT_MODES].Add(mode576_opt);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }
        #endregion

        private void ApplyJPOptimizedFormatSettings(SDeviceCV2 s, HAdapter adapter)
        {
        }
    }
}
