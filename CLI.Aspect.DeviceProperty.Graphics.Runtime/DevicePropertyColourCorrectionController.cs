/*
 * Moves one display's colour correction values between the driver interfaces and the value holders
 * the aspect's state hands out. The constructor groups the holders of the five sliders into
 * Channel objects. Parse fills those holders from the driver, while Apply, ApplyTempSettings and
 * SubmitCurrentValue write to the driver through the private Send. Reset, Factory and Put only
 * move requested values on a feature's controls and report whether anything changed. Every public
 * method except Put reports and throws on a null argument before any other work, and the
 * driver-facing ones log and swallow exceptions.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>
    /// Keeps the colour correction of one display in step with the driver: hue, saturation and
    /// colour temperature through the common2 display data, brightness and contrast through the
    /// common3 display adjustments, and whether the colour temperature comes from the display's
    /// EDID through a common3 display option. With NullDriver set no driver call is made; the
    /// values are kept as the client sets them.
    /// </summary>
    public sealed class DevicePropertyColourCorrectionController
    {
        /// <summary>
        /// The status the driver calls return on success; every other value is treated as a
        /// failure.
        /// </summary>
        private const int SUCCESS = 0;

        /// <summary>
        /// The display option that takes the colour temperature from the display's EDID.
        /// </summary>
        private const int EDID_TEMPERATURE_ID = 8;

        private readonly IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        private readonly IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;

        /// <summary>
        /// Each Channel wraps the holders of one slider; Parse writes them, and Send reads their
        /// Adjustable flag to decide which values reach the driver.
        /// </summary>
        private readonly Channel Hue;
        private readonly Channel Saturation;
        private readonly Channel Brightness;
        private readonly Channel Contrast;
        private readonly Channel Temperature;
        /// <summary>
        /// Whether the colour temperature is taken from EDID or set by the user, both now and by
        /// default; Parse sets these only when the EDID option could be read.
        /// </summary>
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Current;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Default;
        /// <summary>
        /// Parse derives TemperatureSupported as EDID support or user adjustability, so EDID
        /// unsupported with an adjustable temperature still gives true.
        /// </summary>
        private readonly Secured<bool, Value_bool> TemperatureSupported;
        private readonly Secured<bool, Value_bool> TemperatureEDIDSupported;
        private readonly Secured<bool, Value_bool> TemperatureUserSupported;
        private readonly Secured<Usability, Value_Usability> ColourCorrectionUsability;
        private readonly Secured<Usability, Value_Usability> ColourAdjustmentsUsability;
        private readonly bool NullDriver;

        /// <summary>
        /// The value holders of one slider, as the aspect's state handed them out.
        /// </summary>
        private sealed class Channel
        {
            internal Secured<int, Value_int> Current, Default, MaxValue, MinValue, Step;
            internal Secured<bool, Value_bool> Adjustable;

            /// <summary>
            /// Parse and ReadAdjustment call this only after a successful driver read.
            /// </summary>
            internal void Read(int min, int max, int step, int current, int defaultValue, bool adjustable)
            {
                // The range first, so that the controls validate the values against it.
                MinValue.SetValue(min);
                MaxValue.SetValue(max);
                Step.SetValue(step);
                Current.SetValue(current);
                Default.SetValue(defaultValue);
                Adjustable.SetValue(adjustable);
            }
        }

        /// <summary>
        /// Only stores its arguments, and no driver call is made until Parse. Each slider's six
        /// holders must arrive in the order current, default, max, min, step, adjustable.
        /// </summary>
        public DevicePropertyColourCorrectionController(
            IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings,
            IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2,
            IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings,
            IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706,
            Secured<int, Value_int> hueCurrent, Secured<int, Value_int> hueDefault, Secured<int, Value_int> hueMaxValue,
            Secured<int, Value_int> hueMinValue, Secured<int, Value_int> hueStep, Secured<bool, Value_bool> hueAdjustable,
            Secured<int, Value_int> saturationCurrent, Secured<int, Value_int> saturationDefault, Secured<int, Value_int> saturationMaxValue,
            Secured<int, Value_int> saturationMinValue, Secured<int, Value_int> saturationStep, Secured<bool, Value_bool> saturationAdjustable,
            Secured<int, Value_int> brightnessCurrent, Secured<int, Value_int> brightnessDefault, Secured<int, Value_int> brightnessMaxValue,
            Secured<int, Value_int> brightnessMinValue, Secured<int, Value_int> brightnessStep, Secured<bool, Value_bool> brightnessAdjustable,
            Secured<int, Value_int> contrastCurrent, Secured<int, Value_int> contrastDefault, Secured<int, Value_int> contrastMaxValue,
            Secured<int, Value_int> contrastMinValue, Secured<int, Value_int> contrastStep, Secured<bool, Value_bool> contrastAdjustable,
            Secured<int, Value_int> temperatureCurrent, Secured<int, Value_int> temperatureDefault, Secured<int, Value_int> temperatureMaxValue,
            Secured<int, Value_int> temperatureMinValue, Secured<int, Value_int> temperatureStep, Secured<bool, Value_bool> temperatureAdjustable,
            Secured<ColourTemperature, Value_ColourTemperature> temperatureStateCurrent,
            Secured<ColourTemperature, Value_ColourTemperature> temperatureStateDefault,
            Secured<bool, Value_bool> temperatureSupported,
            Secured<bool, Value_bool> temperatureEDIDSupported,
            Secured<bool, Value_bool> temperatureUserSupported,
            Secured<Usability, Value_Usability> colourCorrectionUsability,
            Secured<Usability, Value_Usability> colourAdjustmentsUsability,
            bool nullDriver)
        {
            this.iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            this.iDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            Hue = new Channel { Current = hueCurrent, Default = hueDefault, MaxValue = hueMaxValue, MinValue = hueMinValue, Step = hueStep, Adjustable = hueAdjustable };
            Saturation = new Channel { Current = saturationCurrent, Default = saturationDefault, MaxValue = saturationMaxValue, MinValue = saturationMinValue, Step = saturationStep, Adjustable = saturationAdjustable };
            Brightness = new Channel { Current = brightnessCurrent, Default = brightnessDefault, MaxValue = brightnessMaxValue, MinValue = brightnessMinValue, Step = brightnessStep, Adjustable = brightnessAdjustable };
            Contrast = new Channel { Current = contrastCurrent, Default = contrastDefault, MaxValue = contrastMaxValue, MinValue = contrastMinValue, Step = contrastStep, Adjustable = contrastAdjustable };
            Temperature = new Channel { Current = temperatureCurrent, Default = temperatureDefault, MaxValue = temperatureMaxValue, MinValue = temperatureMinValue, Step = temperatureStep, Adjustable = temperatureAdjustable };
            TemperatureState_Current = temperatureStateCurrent;
            TemperatureState_Default = temperatureStateDefault;
            TemperatureSupported = temperatureSupported;
            TemperatureEDIDSupported = temperatureEDIDSupported;
            TemperatureUserSupported = temperatureUserSupported;
            ColourCorrectionUsability = colourCorrectionUsability;
            ColourAdjustmentsUsability = colourAdjustmentsUsability;
            NullDriver = nullDriver;
        }

        /// <summary>
        /// A feature entry with one read-only property named InstanceName + "_NA".
        /// </summary>
        public FeatureSetting Make(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            ColourCorrection_Feature feature = iSColourCorrection.GetColourCorrection;
            FeatureSetting setting = new FeatureSetting();
            PropertySetting[] property = new PropertySetting[1];
            property[0].ReadOnly.PropertyName = feature.InstanceName + "_NA";
            setting.Name = feature.InstanceName;
            setting.PropertyList = property;
            return setting;
        }

        /// <summary>
        /// Reads ranges, current and default values and what the driver supports for a connected
        /// display. A failed read marks the settings unsupported and keeps the values.
        /// </summary>
        public void Parse(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            // DeviceInfo supplies the adapter, controller and display indices that every driver
            // call below uses.
            DeviceInfo deviceInfo = iSColourCorrection.GetDeviceInfo;
            // The usabilities are read here, edited in the branches below and stored back by the
            // two SetValue calls after the try block, which run even when an exception was caught.
            Usability colour = ColourCorrectionUsability.Value.Value;
            Usability adjustments = ColourAdjustmentsUsability.Value.Value;
            try
            {
                // NullDriver takes precedence over the display state, so even a display that is
                // not enabled counts as supported and available.
                if (NullDriver)
                {
                    // Without a driver every setting can be edited within the ranges the
                    // controls start with.
                    colour.Supported = colour.Available = true;
                    adjustments.Supported = adjustments.Available = true;
                }
                else if (DevicePropertyState.Enabled == deviceInfo.DisplayState)
                {
                    DeviceCommon2InfoStruct info = new DeviceCommon2InfoStruct();
                    int status = iDEMDeviceCommon2Settings.GetDeviceCommon2DisplayDataAndInfo(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ref info);
                    // Supported and Available both follow this one status, so a group that read
                    // fine before becomes unsupported after a single failed read.
                    colour.Supported = colour.Available = (SUCCESS == status);
                    if (SUCCESS == status)
                    {
                        Read(Hue, info.Hue);
                        Read(Saturation, info.Saturation);
                        Read(Temperature, info.Temperature);
                    }
                    else
                    {
                        LogMessages.LogError("Unable to obtain colour correction information, dem status: " + status);
                    }

                    // Both adjustments are read before the || is evaluated, so no short circuit
                    // skips one. Brightness adjustable with contrast not adjustable still marks
                    // the adjustments supported.
                    bool brightness = ReadAdjustment(Brightness, deviceInfo, ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS);
                    bool contrast = ReadAdjustment(Contrast, deviceInfo, ATOG_COMMON_ADJUST_PARAMETERS.FC_CONTRAST);
                    adjustments.Supported = adjustments.Available = brightness || contrast;

                    DisplayOptionDataStruct edid = new DisplayOptionDataStruct();
                    // edidRead is true only for status 0, and EDID_TEMPERATURE_ID selects the
                    // display option.
                    bool edidRead = SUCCESS == iDEMDeviceCommon3Settings.GetDisplayOptionFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, EDID_TEMPERATURE_ID, ref edid);
                    TemperatureEDIDSupported.SetValue(edidRead && edid.FeatureSupported);
                    // Uses the temperature Adjustable flag that Read has just written; if the
                    // common2 read failed, the flag keeps whatever value it held before.
                    TemperatureUserSupported.SetValue(Temperature.Adjustable.Value.Value);
                    // EDID false with user true gives true, and both false marks the temperature
                    // unsupported.
                    TemperatureSupported.SetValue(TemperatureEDIDSupported.Value.Value || TemperatureUserSupported.Value.Value);
                    // A failed option read leaves the current and default temperature states as
                    // they were.
                    if (edidRead)
                    {
                        // FeatureEnabled true maps to EDID and false to User; the default state
                        // maps the same way from FeatureEnabledDefault.
                        TemperatureState_Current.SetValue(edid.FeatureEnabled ? ColourTemperature.EDID : ColourTemperature.User);
                        TemperatureState_Default.SetValue(edid.FeatureEnabledDefault ? ColourTemperature.EDID : ColourTemperature.User);
                    }
                }
                else
                {
                    // A display that is not enabled keeps Supported as last read but is marked
                    // unavailable.
                    colour.Available = false;
                    adjustments.Available = false;
                }
            }
            catch (Exception e)
            {
                // Values set before the exception stay set.
                LogMessages.Exception(e);
            }
            ColourCorrectionUsability.SetValue(colour);
            ColourAdjustmentsUsability.SetValue(adjustments);
        }

        /// <summary>
        /// Writes each requested value that differs from the current one to the driver and makes it
        /// current. Returns true when anything was written.
        /// </summary>
        public bool Apply(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            bool changed = false;
            ColourCorrection_Feature feature = iSColourCorrection.GetColourCorrection;
            try
            {
                // The |= operator always evaluates its right side, so every Take runs and every
                // differing request becomes current, not just the first one.
                changed |= Take(Hue, feature.HueControl);
                changed |= Take(Saturation, feature.SaturationControl);
                changed |= Take(Temperature, feature.TemperatureControl);
                bool brightness = Take(Brightness, feature.BrightnessControl);
                bool contrast = Take(Contrast, feature.ContrastControl);
                // The temperature state is compared with Equals and, like the sliders, its request
                // is made current when it differs.
                bool state = !feature.TemperatureStateControl.Current.Equals(feature.TemperatureStateControl.Requested);
                if (state)
                {
                    TemperatureState_Current.SetValue(feature.TemperatureStateControl.Requested);
                }
                changed |= brightness | contrast | state;

                // Once anything changed, all six values are sent, committed, from the controls'
                // Current values; a change to hue alone still resends saturation, temperature,
                // brightness, contrast and the state.
                if (changed)
                {
                    Send(iSColourCorrection, feature.HueControl.Current, feature.SaturationControl.Current, feature.TemperatureControl.Current,
                        feature.BrightnessControl.Current, feature.ContrastControl.Current, feature.TemperatureStateControl.Current, true);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            // Counts only the changes noted before any caught exception.
            return changed;
        }

        /// <summary>
        /// Shows the requested values on the display without making them current, for the preview
        /// while a slider moves. Only what differs from the last value sent is written.
        /// </summary>
        public void ApplyTempSettings(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            ColourCorrection_Feature feature = iSColourCorrection.GetColourCorrection;
            try
            {
                // The single | operator makes every ToClient run, so each Client value catches up
                // with its request; with || the evaluation would stop at the first true and later
                // Client values would be left behind.
                if (ToClient(feature.HueControl) | ToClient(feature.SaturationControl) | ToClient(feature.TemperatureControl)
                    | ToClient(feature.BrightnessControl) | ToClient(feature.ContrastControl))
                {
                    // Requested values are sent, and after the ToClient calls they equal the
                    // Client values.
                    Send(iSColourCorrection, feature.HueControl.Requested, feature.SaturationControl.Requested, feature.TemperatureControl.Requested,
                        feature.BrightnessControl.Requested, feature.ContrastControl.Requested, feature.TemperatureStateControl.Requested, false);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Shows the current values on the display again, as after a preview.
        /// </summary>
        public void SubmitCurrentValue(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            ColourCorrection_Feature feature = iSColourCorrection.GetColourCorrection;
            try
            {
                // Sends every current value without comparing, so a call reaches the driver
                // whenever NullDriver is not set.
                Send(iSColourCorrection, feature.HueControl.Current, feature.SaturationControl.Current, feature.TemperatureControl.Current,
                    feature.BrightnessControl.Current, feature.ContrastControl.Current, feature.TemperatureStateControl.Current, false);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Drops the pending requests: each requested value goes back to the current one.
        /// </summary>
        public bool Reset(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            ColourCorrection_Feature f = iSColourCorrection.GetColourCorrection;
            bool changed = false;
            // Each Move runs whatever the previous result, because |= evaluates its right side.
            // With no try block here, an exception from the feature reaches the caller.
            changed |= Move(f.HueControl, f.HueControl.Current);
            changed |= Move(f.SaturationControl, f.SaturationControl.Current);
            changed |= Move(f.TemperatureControl, f.TemperatureControl.Current);
            changed |= Move(f.BrightnessControl, f.BrightnessControl.Current);
            changed |= Move(f.ContrastControl, f.ContrastControl.Current);
            changed |= Move(f.TemperatureStateControl, f.TemperatureStateControl.Current);
            return changed;
        }

        /// <summary>
        /// Requests the defaults, unless the feature is accessible to nobody.
        /// </summary>
        public bool Factory(ISColourCorrection iSColourCorrection)
        {
            if (iSColourCorrection == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSColourCorrection");
            }

            ColourCorrection_Feature f = iSColourCorrection.GetColourCorrection;
            bool changed = false;
            // Only the requests change here; the defaults become current through Apply.
            if (f.Usability.Accessible != Privilege.Nobody)
            {
                changed |= Move(f.HueControl, f.HueControl.Default);
                changed |= Move(f.SaturationControl, f.SaturationControl.Default);
                changed |= Move(f.TemperatureControl, f.TemperatureControl.Default);
                changed |= Move(f.BrightnessControl, f.BrightnessControl.Default);
                changed |= Move(f.ContrastControl, f.ContrastControl.Default);
                changed |= Move(f.TemperatureStateControl, f.TemperatureStateControl.Default);
            }
            return changed;
        }

        /// <summary>
        /// Copies the client's requested values into the server's aspect; true when one differed.
        /// </summary>
        public bool Put(ISColourCorrection iServer, ISColourCorrection iClient)
        {
            // Neither argument is checked, so a null one throws NullReferenceException here. Only
            // requested values are copied, and the server's current values stay until its Apply.
            ColourCorrection_Feature server = iServer.GetColourCorrection;
            ColourCorrection_Feature client = iClient.GetColourCorrection;
            bool changed = false;
            changed |= Move(server.HueControl, client.HueControl.Requested);
            changed |= Move(server.SaturationControl, client.SaturationControl.Requested);
            changed |= Move(server.TemperatureControl, client.TemperatureControl.Requested);
            changed |= Move(server.BrightnessControl, client.BrightnessControl.Requested);
            changed |= Move(server.ContrastControl, client.ContrastControl.Requested);
            changed |= Move(server.TemperatureStateControl, client.TemperatureStateControl.Requested);
            return changed;
        }

        #region Helpers

        /// <summary>
        /// Copies a common2 slider's range, values and driver-reported adjustable flag into a
        /// channel.
        /// </summary>
        private static void Read(Channel channel, AdjustmentDataStruct data)
        {
            channel.Read(data.MinValue, data.MaxValue, data.Step, data.CurrentValue, data.DefaultValue, data.Adjustable);
        }

        /// <summary>
        /// Reads one common3 adjustment. adjustable needs status 0, Support and
        /// FeatureTemporyNotFunction false, so a supported feature with FeatureTemporyNotFunction
        /// true still has its values read but is marked not adjustable, and Send then skips it.
        /// </summary>
        private bool ReadAdjustment(Channel channel, DeviceInfo deviceInfo, ATOG_COMMON_ADJUST_PARAMETERS featureId)
        {
            DisplayAdjustDataStruct data = new DisplayAdjustDataStruct();
            int status = iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, (int)featureId, ref data);
            bool adjustable = SUCCESS == status && data.Support && !data.FeatureTemporyNotFunction;
            if (SUCCESS == status)
            {
                channel.Read(data.MinValue, data.MaxValue, data.Step, data.CurrentValue, data.DefaultValue, adjustable);
            }
            else
            {
                // On failure only the flag is cleared, and the range and values keep what they
                // held.
                channel.Adjustable.SetValue(false);
            }
            return adjustable;
        }

        /// <summary>
        /// Makes a differing request current; true when it did.
        /// </summary>
        private static bool Take(Channel channel, Device2ColourCorrection_Control control)
        {
            if (control.Current == control.Requested)
            {
                return false;
            }
            // Only the channel's current holder is written; the control itself is left as it is.
            channel.Current.SetValue(control.Requested);
            return true;
        }

        /// <summary>
        /// Notes a differing request as sent to the display; true when it differed.
        /// </summary>
        private static bool ToClient(Device2ColourCorrection_Control control)
        {
            if (control.Client == control.Requested)
            {
                return false;
            }
            control.Client = control.Requested;
            return true;
        }

        /// <summary>
        /// Sets the request only when it differs, so requested 5 with value 5 returns false and
        /// leaves everything as it was.
        /// </summary>
        private static bool Move(Device2ColourCorrection_Control control, int value)
        {
            if (control.Requested == value)
            {
                return false;
            }
            control.Requested = value;
            return true;
        }

        /// <summary>
        /// Writes the values of every adjustable setting to the driver; commit makes them stay,
        /// else they are shown only.
        /// </summary>
        private void Send(ISColourCorrection iSColourCorrection, int hue, int saturation, int temperature, int brightness, int contrast, ColourTemperature state, bool commit)
        {
            // With NullDriver the values stay only in the holders and the features.
            if (NullDriver)
            {
                return;
            }

            DeviceInfo d = iSColourCorrection.GetDeviceInfo;
            DeviceCommon2InfoStruct info = new DeviceCommon2InfoStruct();
            // For each common2 slider only Adjustable and CurrentValue are filled in; the other
            // fields of info keep their default values.
            info.Hue.Adjustable = Hue.Adjustable.Value.Value;
            info.Hue.CurrentValue = hue;
            info.Saturation.Adjustable = Saturation.Adjustable.Value.Value;
            info.Saturation.CurrentValue = saturation;
            info.Temperature.Adjustable = Temperature.Adjustable.Value.Value;
            info.Temperature.CurrentValue = temperature;
            // A failed status is logged, and the common3 writes below still run.
            int status = iDEMDeviceCommon2Settings.SetDeviceCommon2DisplayDataAndInfo(d.ActualAdapterIndex, d.DisplayIndex, info);
            if (SUCCESS != status)
            {
                LogMessages.LogError("Unable to set colour correction, dem status: " + status);
            }
            // Brightness and contrast are written only when the last Parse found them adjustable,
            // and the status of these calls is not checked.
            if (Brightness.Adjustable.Value.Value)
            {
                iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(d.ActualAdapterIndex, d.ControllerIndex, d.DisplayIndex, (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_BRIGHTNESS, brightness, commit);
            }
            if (Contrast.Adjustable.Value.Value)
            {
                iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(d.ActualAdapterIndex, d.ControllerIndex, d.DisplayIndex, (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_CONTRAST, contrast, commit);
            }
            // The EDID option is written only when supported: on when the state is EDID, off when
            // it is User.
            if (TemperatureEDIDSupported.Value.Value)
            {
                iDEMDeviceCommon3Settings.SetDisplayOptionFeatureSettings(d.ActualAdapterIndex, d.ControllerIndex, d.DisplayIndex, EDID_TEMPERATURE_ID, ColourTemperature.EDID == state, commit);
            }
        }

        /// <summary>
        /// Works like the int Move, but compares the temperature state with Equals.
        /// </summary>
        private static bool Move(TemperatureState_Control control, ColourTemperature value)
        {
            if (control.Requested.Equals(value))
            {
                return false;
            }
            control.Requested = value;
            return true;
        }

        #endregion
    }
}
