/*
 * Mirrors two per-display driver settings, an on/off display option and an underscan adjustment.
 * It moves them between driver calls, Secured holders supplied by the caller, and the feature data
 * reached through IDeviceInfo. Parse reads the driver into the Secured values and usability flags.
 * Apply and ApplyTempSettings push values out, while Reset, Factory and Put only rewrite Requested
 * values on the feature data and make no driver calls. The applyMode field is shared state: the
 * apply entry points set it, and ApplyCustomizedSettings reads it to pick Requested or Current, so
 * a bool result only reports changes made before any logged exception.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>
    /// Keeps the customized-settings display option and the underscan percentage in sync with the
    /// driver for one display. Reads go through ParseCustomizedSettings and ParseUnderscanScaling;
    /// writes go through SetDisplayOptionFeatureSettings with CUSTSETTINGS_ID and
    /// SetDisplayAdjustFeatureSettings with UNDERSCAN_ID. When NullDriver is set, driver calls are
    /// skipped but the Secured values and feature data are still updated.
    /// </summary>
    public sealed class DevicePropertyDisplayScalingController
    {
        /// <summary>
        /// Display option id passed to both GetDisplayOptionFeatureSettings and
        /// SetDisplayOptionFeatureSettings, so reads and writes address the same option.
        /// </summary>
        private const int CUSTSETTINGS_ID = 7;

        /// <summary>
        /// The display adjustment that holds the underscan percentage.
        /// </summary>
        private const int UNDERSCAN_ID = (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE;

        /// <summary>
        /// Set to ApplyCurrent by Apply and SubmitCurrentValue and to ApplyTemporary by
        /// ApplyTempSettings, and read only by ApplyCustomizedSettings; it keeps its last value
        /// between calls.
        /// </summary>
        private ApplyMode applyMode;

        /// <summary>
        /// Current and default underscan values; ParseUnderscanScaling fills both on a successful
        /// read, and Apply overwrites the current one with the requested value.
        /// </summary>
        private readonly Secured<UnderscanScaling, Value_UnderscanScaling> UnderscanScaling_Current;
        private readonly Secured<UnderscanScaling, Value_UnderscanScaling> UnderscanScaling_Default;
        private readonly Secured<Usability, Value_Usability> UnderscanScalingUsability;

        /// <summary>
        /// Current and default state of the customized-settings option, filled by
        /// ParseCustomizedSettings; Apply writes the requested value into the current one.
        /// </summary>
        private readonly Secured<bool, Value_bool> CustomizedSettings_Current;
        private readonly Secured<bool, Value_bool> CustomizedSettings_Default;
        private readonly Secured<Usability, Value_Usability> CustomizedSettingsUsability;

        private IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;
        private IDEMDriverSettings_0601 iDEMDriverSettings_0601;
        /// <summary>
        /// Used only for FlushDALKey; the per-display driver calls take
        /// deviceInfo.ActualAdapterIndex instead.
        /// </summary>
        private int CurrentAdapterIndex;

        /// <summary>
        /// When true, parsing leaves the underscan flags as they were but marks customized settings
        /// unsupported, and Apply still updates Secured values and reports changes.
        /// </summary>
        private bool NullDriver;

        /// <summary>
        /// Only stores references; no driver call is made until Parse or an apply method runs.
        /// </summary>
        public DevicePropertyDisplayScalingController(
            int index,
            IDEMDriverSettings_0601 iDEMDriverSettings_0601,
            IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings,
            Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingCurrent,
            Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingDefault,
            Secured<Usability, Value_Usability> underscanScalingUsability,
            Secured<bool, Value_bool> customizedSettingsCurrent,
            Secured<bool, Value_bool> customizedSetiingsDefault,
            Secured<Usability, Value_Usability> customizedSettingsUsability,
            bool nullDriver)
        {
            CurrentAdapterIndex = index;

            this.iDEMDriverSettings_0601 = iDEMDriverSettings_0601;
            this.iDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;

            UnderscanScaling_Current = underscanScalingCurrent;
            UnderscanScaling_Default = underscanScalingDefault;
            UnderscanScalingUsability = underscanScalingUsability;


            CustomizedSettings_Current = customizedSettingsCurrent;
            CustomizedSettings_Default = customizedSetiingsDefault;
            CustomizedSettingsUsability = customizedSettingsUsability;
            NullDriver = nullDriver;
        }


        /// <summary>
        /// Builds a one-entry FeatureSetting named after the feature instance. A null argument is
        /// reported through LogMessages before the feature data is read.
        /// </summary>
        public FeatureSetting MakeUnderscanScaling(ISUnderscanScaling iSUnderscanScaling)
        {
            if (iSUnderscanScaling == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iUnderscanScaling");
            }

            UnderscanScaling_Feature featureData = iSUnderscanScaling.GetUnderscanScaling;

            FeatureSetting currentSetting = new FeatureSetting();
            PropertySetting[] property = new PropertySetting[1];

            // Only the read-only part of the single property is set; its name is the instance name
            // plus "_NA".
            property[0].ReadOnly.PropertyName = featureData.InstanceName + "_NA";

            currentSetting.Name = featureData.InstanceName;
            currentSetting.PropertyList = property;

            return (currentSetting);
        }

        #region MakeCustomizedSettings
        /// <summary>
        /// Same shape as MakeUnderscanScaling but keyed by the customized-settings instance, e.g.
        /// instance "X" gives setting "X" with property "X_NA".
        /// </summary>
        public FeatureSetting MakeCustomizedSettings(ISCustomizedSettings iSCustomizedSettings)
        {
            if (iSCustomizedSettings == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSCustomizedSettings");
            }

            CustomizedSettings_Feature featureData = iSCustomizedSettings.GetCustomizedSettings;

            FeatureSetting currentSetting = new FeatureSetting();
            PropertySetting[] property = new PropertySetting[1];

            property[0].ReadOnly.PropertyName = featureData.InstanceName + "_NA";

            currentSetting.Name = featureData.InstanceName;
            currentSetting.PropertyList = property;

            return (currentSetting);
        }
        #endregion

        #region Property Interface Methods
        /// <summary>
        /// iDeviceInfo must also implement ISCustomizedSettings; the cast and property read happen
        /// before the try, so a failure there is not caught here.
        /// </summary>
        public void Parse(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }
            DeviceInfo deviceInfo = iDeviceInfo.GetDeviceInfo;
            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                // Customized settings are read first; since both reads share one try, an exception
                // there skips the underscan read.
                ParseCustomizedSettings(customizedSettings, deviceInfo);
                ParseUnderscanScaling(deviceInfo);
            }
            catch (Exception e)
            {
                // Logged only; Parse returns normally and any Secured values set before the
                // failure remain.
                LogMessages.Exception(e);
            }
        }

        public bool Apply(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            bool valueWasChanged = false;

            // Must be set before ApplyCustomizedSettings so that it takes Control.Current rather
            // than Requested.
            applyMode = ApplyMode.ApplyCurrent;

            DeviceInfo deviceInfo = iDeviceInfo.GetDeviceInfo;
            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                // Only a difference between Current and Requested triggers work; an unchanged
                // option leaves the driver and Client untouched.
                if (!customizedSettings.Control.Current.Equals(customizedSettings.Control.Requested))
                {
                    bool value = false;

                    // The Secured current value takes Requested before the driver call, and it is
                    // updated even with NullDriver.
                    CustomizedSettings_Current.SetValue(customizedSettings.Control.Requested);

                    // Fills value from Control.Current (ApplyCurrent mode) and mirrors it into
                    // Client; the bool it returns is not used here.
                    ApplyCustomizedSettings(customizedSettings, ref value);

                    if (!this.NullDriver)
                    {
                        // FlushDALKey runs before the option write and only on this path; the
                        // underscan write below has no flush.
                        this.iDEMDriverSettings_0601.FlushDALKey(CurrentAdapterIndex);
                        this.iDEMDeviceCommon3Settings.SetDisplayOptionFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, CUSTSETTINGS_ID, value, true);
                    }

                    valueWasChanged = true;
                }

                // This check runs independently of the option above, so either change alone sets
                // the result; iDeviceInfo must implement ISUnderscanScaling.
                UnderscanScaling_Feature underscanScaling = (iDeviceInfo as ISUnderscanScaling).GetUnderscanScaling;
                if (!underscanScaling.UnderscanScaling.Current.Equals(underscanScaling.UnderscanScaling.Requested))
                {
                    UnderscanScaling_Current.SetValue(underscanScaling.UnderscanScaling.Requested);
                    if (!this.NullDriver)
                    {
                        // Only the UnderscanCurrent part of the requested value is sent to the
                        // driver.
                        this.iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, UNDERSCAN_ID, underscanScaling.UnderscanScaling.Requested.UnderscanCurrent, true);
                    }
                    valueWasChanged = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            // Example: option unchanged and underscan Requested differing from Current means only
            // the adjust call runs, and true is returned.
            return (valueWasChanged);

        }

        /// <summary>
        /// The Apply Temp settings are used for tool tip calls to apply the settings and get the values in return.
        /// </summary>
        public void ApplyTempSettings(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            // ApplyTemporary makes ApplyCustomizedSettings take Control.Requested, so the pending
            // value is sent without touching the Secured current value.
            applyMode = ApplyMode.ApplyTemporary;
            DeviceInfo deviceInfo = iDeviceInfo.GetDeviceInfo;

            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                bool value = false;

                // The driver is called only when Client changed. Example: Requested true, Client
                // false makes Client true and sends true with the final flag false; a second call
                // with the same values sends nothing. Underscan is not sent here.
                if (ApplyCustomizedSettings(customizedSettings, ref value) && !this.NullDriver)
                {
                    this.iDEMDeviceCommon3Settings.SetDisplayOptionFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, CUSTSETTINGS_ID, value, false);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public void SubmitCurrentValue(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            DeviceInfo deviceInfo = iDeviceInfo.GetDeviceInfo;
            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            // ApplyCurrent is left set for later ApplyCustomizedSettings calls, though this method
            // does not call it.
            applyMode = ApplyMode.ApplyCurrent;

            try
            {
                if (!this.NullDriver)
                {
                    // Sends Control.Current directly with the final flag false, without comparing
                    // it to Client or updating Client; underscan is not submitted.
                    this.iDEMDeviceCommon3Settings.SetDisplayOptionFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, CUSTSETTINGS_ID, customizedSettings.Control.Current, false);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Discards pending edits by copying Current into Requested for both settings; no driver
        /// call or Secured update happens.
        /// </summary>
        public bool Reset(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            bool valueWasChanged = false;

            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                // The option is compared with != as a bool, the underscan value with Equals.
                if (customizedSettings.Control.Requested != customizedSettings.Control.Current)
                {
                    customizedSettings.Control.Requested = customizedSettings.Control.Current;
                    valueWasChanged = true;
                }

                UnderscanScaling_Control underscan = (iDeviceInfo as ISUnderscanScaling).GetUnderscanScaling.UnderscanScaling;
                if (!underscan.Requested.Equals(underscan.Current))
                {
                    underscan.Requested = underscan.Current;
                    valueWasChanged = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return (valueWasChanged);
        }

        public bool Factory(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            bool valueWasChanged = false;

            CustomizedSettings_Feature customizedSettings = (iDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                // Defaults are restored only when Accessible is not Nobody. A Nobody option
                // keeps its requested value.
                if (customizedSettings.Usability.Accessible != Privilege.Nobody && customizedSettings.Control.Requested != customizedSettings.Control.Default)
                {
                    customizedSettings.Control.Requested = customizedSettings.Control.Default;
                    valueWasChanged = true;
                }

                UnderscanScaling_Feature underscan = (iDeviceInfo as ISUnderscanScaling).GetUnderscanScaling;
                // The same Nobody rule applies to underscan, read from its own Usability; e.g.
                // Accessible Nobody with Requested 10 and Default 0 leaves 10 and adds no change.
                if (underscan.Usability.Accessible != Privilege.Nobody && !underscan.UnderscanScaling.Requested.Equals(underscan.UnderscanScaling.Default))
                {
                    underscan.UnderscanScaling.Requested = underscan.UnderscanScaling.Default;
                    valueWasChanged = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return (valueWasChanged);
        }

        /// <summary>
        /// Copies the client's Requested values onto the server's feature data for both settings;
        /// Current and the driver are untouched. Both arguments must be non-null and implement both
        /// interfaces, since the first casts run before the try.
        /// </summary>
        public bool Put(IDeviceInfo iServerDeviceInfo, IDeviceInfo iClientDeviceInfo)
        {
            bool valueWasChanged = false;

            CustomizedSettings_Feature customizedSettingsServer = (iServerDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;
            CustomizedSettings_Feature customizedSettingsClient = (iClientDeviceInfo as ISCustomizedSettings).GetCustomizedSettings;

            try
            {
                if (customizedSettingsServer.Control.Requested != customizedSettingsClient.Control.Requested)
                {
                    customizedSettingsServer.Control.Requested = customizedSettingsClient.Control.Requested;
                    valueWasChanged = true;
                }

                UnderscanScaling_Control underscanServer = (iServerDeviceInfo as ISUnderscanScaling).GetUnderscanScaling.UnderscanScaling;
                UnderscanScaling_Control underscanClient = (iClientDeviceInfo as ISUnderscanScaling).GetUnderscanScaling.UnderscanScaling;
                if (!underscanServer.Requested.Equals(underscanClient.Requested))
                {
                    underscanServer.Requested = underscanClient.Requested;
                    valueWasChanged = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return (valueWasChanged);
        }

        #endregion

        #region Aspect Helper Methods

        /// <summary>
        /// Picks the value by applyMode (Requested for ApplyTemporary, Current otherwise), writes
        /// it into Client only when different, and returns whether Client changed; the chosen value
        /// also goes back through ref for the caller's driver call.
        /// </summary>
        private bool ApplyCustomizedSettings(CustomizedSettings_Feature CustomizedSettings, ref bool value)
        {
            bool valueWasChanged = false;

            if (applyMode == ApplyMode.ApplyTemporary)
                value = CustomizedSettings.Control.Requested;
            else
                value = CustomizedSettings.Control.Current;

            // Example: Current false and Client true in ApplyCurrent mode makes Client false and
            // returns true; equal values return false and leave Client alone.
            if (value != CustomizedSettings.Control.Client)
            {
                CustomizedSettings.Control.Client = value;

                valueWasChanged = true;
            }
            return (valueWasChanged);
        }

        /// <summary>
        /// Reads the underscan percentage of a connected display: its range, step, current and
        /// default value. A failed read marks it unsupported and keeps the values.
        /// </summary>
        private void ParseUnderscanScaling(DeviceInfo deviceInfo)
        {
            // Starting from the stored flags means a disabled display, a missing settings
            // interface or NullDriver writes the previous flags back unchanged.
            Usability usability = UnderscanScalingUsability.Value.Value;
            if (DevicePropertyState.Enabled == deviceInfo.DisplayState && iDEMDeviceCommon3Settings != null && !this.NullDriver)
            {
                DisplayAdjustDataStruct data = new DisplayAdjustDataStruct();
                int status = iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, UNDERSCAN_ID, ref data);
                // Status 0 means success; e.g. status 0, Support true and
                // FeatureTemporyNotFunction false give Supported and Available true, while any
                // nonzero status clears both.
                usability.Supported = (0 == status) && data.Support;
                usability.Available = (0 == status) && !data.FeatureTemporyNotFunction;
                if (0 == status)
                {
                    // Both holders share support, max, min and step and differ only in current
                    // versus default value; on a failed read the earlier values stay.
                    UnderscanScaling_Current.SetValue(new UnderscanScaling(data.Support, data.MaxValue, data.MinValue, data.CurrentValue, data.Step));
                    UnderscanScaling_Default.SetValue(new UnderscanScaling(data.Support, data.MaxValue, data.MinValue, data.DefaultValue, data.Step));
                }
            }
            UnderscanScalingUsability.SetValue(usability);
        }

        private void ParseCustomizedSettings(CustomizedSettings_Feature CustomizedSettings, DeviceInfo deviceInfo)
        {
            DisplayOptionDataStruct featureProperty = new DisplayOptionDataStruct();

            /* For this usability it is fine since the custom settings are enabled only in display prop page. */
            Usability fUsability = CustomizedSettingsUsability.Value.Value;
            
            // Unlike the underscan read, this branch does not check NullDriver; status then stays
            // -1, so the else branch marks the option unsupported and unavailable.
            if (DevicePropertyState.Enabled == deviceInfo.DisplayState && iDEMDeviceCommon3Settings != null)
            {
                int status = -1;

                if (!this.NullDriver)
                {
                    status = iDEMDeviceCommon3Settings.GetDisplayOptionFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, CUSTSETTINGS_ID, ref featureProperty);
                }

                if (status == 0)
                {
                    // Current and default values change only on success; a failed read keeps the
                    // previous ones.
                    CustomizedSettings_Current.SetValue(featureProperty.FeatureEnabled);
                    CustomizedSettings_Default.SetValue(featureProperty.FeatureEnabledDefault);

                    // Supported comes straight from FeatureSupported, and Available is the inverse
                    // of the temporary-failure flag.
                    fUsability.Supported = featureProperty.FeatureSupported;
                    fUsability.Available = !featureProperty.FeatureTemporyNotFunction;
                }
                else
                {
                    fUsability.Supported = false;
                    fUsability.Available = false;
                }
            }

            /* The usability flags are set irrespective of the connected or disconnected state of the display. */
            CustomizedSettingsUsability.SetValue(fUsability);
        }

        #endregion
    }
}
