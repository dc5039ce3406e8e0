/*
 * Keeps one display's hue, saturation and temperature colour correction in step between a property
 * record and the graphics driver interface. Parse reads ranges, steps, current and default values
 * from the driver into shared Secured stores, remembers the driver's current values, and sets the
 * feature's usability. Put, Reset and Factory only rewrite the record's Requested values. Apply
 * and ApplyTempSettings then pick values from the record and send them in a single driver set
 * call. The prevHue, prevSaturation and prevTemperature fields are shared by Parse and the
 * ApplyHue, ApplySaturation and ApplyTemperature helpers, and applyMode is set by each caller
 * before those helpers run.
 */
using System;
using ADL = VELVIVEX.CLI.Foundation;
using DEMA = VELVIVEX.DEM.Graphics;
using DP2 = VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime
{
    using LOG = VELVIVEX.LOG.Foundation;

    public sealed class DeviceProperty2ColourCorrectionController
    {
        /// <summary>
        /// Status value that GetDeviceCommon2DisplayDataAndInfo must return for Parse to trust the
        /// data it filled in.
        /// </summary>
        private const int SUCCESS = 0;

        /// <summary>
        /// The last hue, temperature and saturation sent to the driver. Parse sets them to the values
        /// the driver shows, so a first request differing from those is sent.
        /// </summary>
        private int prevHue;
        private int prevTemperature;
        private int prevSaturation;
        /// <summary>
        /// Set by Apply and ApplyTempSettings before they call the per-control helpers, which read
        /// it to choose Current or Requested. It starts as ApplyCurrent, the enum's first member
        /// and default value.
        /// </summary>
        private ApplyMode applyMode;
        /// <summary>
        /// These stores are filled by Parse with the driver's ranges, steps, defaults and
        /// adjustability. The three Current stores are also written by Apply with each changed
        /// Requested value. The class only holds references to them.
        /// </summary>
        private readonly ADL.Secured<int, ADL.Value_int> Hue_Current;
        private readonly ADL.Secured<int, ADL.Value_int> Hue_Default;
        private readonly ADL.Secured<int, ADL.Value_int> Hue_MaxValue;
        private readonly ADL.Secured<int, ADL.Value_int> Hue_MinValue;
        private readonly ADL.Secured<int, ADL.Value_int> Hue_Step;
        private readonly ADL.Secured<bool, ADL.Value_bool> Hue_Adjustable;
        private readonly ADL.Secured<int, ADL.Value_int> Saturation_Current;
        private readonly ADL.Secured<int, ADL.Value_int> Saturation_Default;
        private readonly ADL.Secured<int, ADL.Value_int> Saturation_MaxValue;
        private readonly ADL.Secured<int, ADL.Value_int> Saturation_MinValue;
        private readonly ADL.Secured<int, ADL.Value_int> Saturation_Step;
        private readonly ADL.Secured<bool, ADL.Value_bool> Saturation_Adjustable;
        private readonly ADL.Secured<int, ADL.Value_int> Temperature_Current;
        private readonly ADL.Secured<int, ADL.Value_int> Temperature_Default;
        private readonly ADL.Secured<int, ADL.Value_int> Temperature_MaxValue;
        private readonly ADL.Secured<int, ADL.Value_int> Temperature_MinValue;
        private readonly ADL.Secured<int, ADL.Value_int> Temperature_Step;
        private readonly ADL.Secured<bool, ADL.Value_bool> Temperature_Adjustable;
        /// <summary>
        /// Parse sets Supported and Available both true after a successful driver query and both
        /// false after a failed one. It leaves this store untouched when the display is not
        /// connected.
        /// </summary>
        private readonly ADL.Secured<ADL.Usability, ADL.Value_Usability> ColorCorrectionUsability;
        /// <summary>
        /// Driver interface used for the one read in Parse and the set calls in Apply and
        /// ApplyTempSettings. It is only assigned in the constructor.
        /// </summary>
        private DEMA.IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;

        /// <summary>
        /// Only stores the given references. Nothing is read from or sent to the driver until Parse
        /// or an apply method runs.
        /// </summary>
        public DeviceProperty2ColourCorrectionController(
            DEMA.IDEMDeviceCommon2Settings_0601 _iDEMDeviceCommon2Settings,
            ADL.Secured<int, ADL.Value_int> hueCurrent_,
            ADL.Secured<int, ADL.Value_int> hueDefault_,
            ADL.Secured<int, ADL.Value_int> hueMaxValue_,
            ADL.Secured<int, ADL.Value_int> hueMinValue_,
            ADL.Secured<int, ADL.Value_int> hueStep_,
            ADL.Secured<bool, ADL.Value_bool> hueAdjustable_,
            ADL.Secured<int, ADL.Value_int> saturationCurrent_,
            ADL.Secured<int, ADL.Value_int> saturationDefault_,
            ADL.Secured<int, ADL.Value_int> saturationMaxValue_,
            ADL.Secured<int, ADL.Value_int> saturationMinValue_,
            ADL.Secured<int, ADL.Value_int> saturationStep_,
            ADL.Secured<bool, ADL.Value_bool> saturationAdjustable_,
            ADL.Secured<int, ADL.Value_int> temperatureCurrent_,
            ADL.Secured<int, ADL.Value_int> temperatureDefault_,
            ADL.Secured<int, ADL.Value_int> temperatureMaxValue_,
            ADL.Secured<int, ADL.Value_int> temperatureMinValue_,
            ADL.Secured<int, ADL.Value_int> temperatureStep_,
            ADL.Secured<bool, ADL.Value_bool> temperatureAdjustable_,
            ADL.Secured<ADL.Usability, ADL.Value_Usability> colorCorrectionUsability_)
        {
            iDEMDeviceCommon2Settings = _iDEMDeviceCommon2Settings;
            Hue_Current = hueCurrent_;
            Hue_Default = hueDefault_;
            Hue_MaxValue = hueMaxValue_;
            Hue_MinValue = hueMinValue_;
            Hue_Step = hueStep_;
            Hue_Adjustable = hueAdjustable_;
            Saturation_Current = saturationCurrent_;
            Saturation_Default = saturationDefault_;
            Saturation_MaxValue = saturationMaxValue_;
            Saturation_MinValue = saturationMinValue_;
            Saturation_Step = saturationStep_;
            Saturation_Adjustable = saturationAdjustable_;
            Temperature_Current = temperatureCurrent_;
            Temperature_Default = temperatureDefault_;
            Temperature_MaxValue = temperatureMaxValue_;
            Temperature_MinValue = temperatureMinValue_;
            Temperature_Step = temperatureStep_;
            Temperature_Adjustable = temperatureAdjustable_;
            ColorCorrectionUsability = colorCorrectionUsability_;
        }

        /// <summary>
        /// Builds a feature description holding one read-only property and does not contact the
        /// driver. For a core name "X", the feature is named "X" and its property "X_NA".
        /// </summary>
        public DEMA.FeatureSetting Make(DP2.SDeviceProperty2 sDeviceProperty2_)
        {
            if (null == sDeviceProperty2_)
            { LOG.Services.ReportNullArgumentAndThrowException("sDeviceProperty2_"); }

            DEMA.FeatureSetting featureSetting = new DEMA.FeatureSetting();

            DEMA.PropertySetting[] propertySettings = new DEMA.PropertySetting[1];
            propertySettings[0].ReadOnly.PropertyName = sDeviceProperty2_.ColourCorrection.CoreName + "_NA";

            featureSetting.Name = sDeviceProperty2_.ColourCorrection.CoreName;
            featureSetting.PropertyList = propertySettings;
            return featureSetting;
        }

        /// <summary>
        /// Loads the display's colour correction capabilities and values from the driver into the
        /// Secured stores. It must run before Apply so that the prev fields hold the driver's
        /// values rather than zero.
        /// </summary>
        public void Parse(DP2.SDeviceProperty2 sDeviceProperty2_)
        {
            if (null == sDeviceProperty2_)
            { LOG.Services.ReportNullArgumentAndThrowException("sDeviceProperty2_"); }

            // Any exception from the driver or a store setter is logged and swallowed. Parse then
            // returns normally, and stores already written keep their new values.
            try
            {
                // These fallback defaults are written before the connection check. A disconnected
                // display, or a failed query, keeps them. A successful query overwrites them with
                // the driver's own defaults.
                Hue_Default.SetValue(0);
                Temperature_Default.SetValue(100);
                Saturation_Default.SetValue(100);

                // Only a connected display is queried. Otherwise ranges, current values, prev
                // fields and usability keep whatever they held before.
                if (DP2.DeviceProperty2State.Connected == sDeviceProperty2_.DeviceInfo.DisplayState)
                {
                    DEMA.DeviceCommon2InfoStruct localDeviceCommon2Info = new DEMA.DeviceCommon2InfoStruct();

                    // Get display data for current display        
                    int status = iDEMDeviceCommon2Settings.GetDeviceCommon2DisplayDataAndInfo(
                        sDeviceProperty2_.DeviceInfo.ActualAdapterIndex,
                        sDeviceProperty2_.DeviceInfo.DisplayIndex,
                        ref localDeviceCommon2Info);
                    if (SUCCESS != status)
                    {
                        LOG.Services.LogError("Unable to obtain Color Correction information, dem status: " + status);
                        ADL.Usability usability = new ADL.Usability();
                        usability.Supported = false;
                        usability.Available = false;
                        ColorCorrectionUsability.SetValue(usability);
                        // Returning here skips every copy below, so the range stores and prev
                        // fields keep their earlier values.
                        return;
                    }
                    // assign the display data to the display
                    Hue_Adjustable.SetValue(localDeviceCommon2Info.Hue.Adjustable);
                    Hue_MinValue.SetValue(localDeviceCommon2Info.Hue.MinValue);
                    Hue_MaxValue.SetValue(localDeviceCommon2Info.Hue.MaxValue);
                    Hue_Step.SetValue(localDeviceCommon2Info.Hue.Step);
                    Hue_Current.SetValue(localDeviceCommon2Info.Hue.CurrentValue);
                    Hue_Default.SetValue(localDeviceCommon2Info.Hue.DefaultValue);
                    Saturation_Adjustable.SetValue(localDeviceCommon2Info.Saturation.Adjustable);
                    Saturation_MinValue.SetValue(localDeviceCommon2Info.Saturation.MinValue);
                    Saturation_MaxValue.SetValue(localDeviceCommon2Info.Saturation.MaxValue);
                    Saturation_Step.SetValue(localDeviceCommon2Info.Saturation.Step);
                    Saturation_Current.SetValue(localDeviceCommon2Info.Saturation.CurrentValue);
                    Saturation_Default.SetValue(localDeviceCommon2Info.Saturation.DefaultValue);
                    Temperature_Adjustable.SetValue(localDeviceCommon2Info.Temperature.Adjustable);
                    Temperature_MinValue.SetValue(localDeviceCommon2Info.Temperature.MinValue);
                    Temperature_MaxValue.SetValue(localDeviceCommon2Info.Temperature.MaxValue);
                    Temperature_Step.SetValue(localDeviceCommon2Info.Temperature.Step);
                    Temperature_Current.SetValue(localDeviceCommon2Info.Temperature.CurrentValue);
                    Temperature_Default.SetValue(localDeviceCommon2Info.Temperature.DefaultValue);
                    // Syncing the prev fields with the driver means a later request equal to the
                    // driver's value is not resent. For example, if the driver reports hue 5 and
                    // the requested hue is 5, ApplyHue marks hue unchanged.
                    prevHue = localDeviceCommon2Info.Hue.CurrentValue;
                    prevSaturation = localDeviceCommon2Info.Saturation.CurrentValue;
                    prevTemperature = localDeviceCommon2Info.Temperature.CurrentValue;
                    ADL.Usability colorCorrectionUsability = new ADL.Usability();
                    colorCorrectionUsability.Supported = true;
                    colorCorrectionUsability.Available = true;
                    ColorCorrectionUsability.SetValue(colorCorrectionUsability);
                }
            }
            catch (Exception exception)
            { LOG.Services.Exception(exception); }
        }

        /// <summary>
        /// Commits each control whose Current differs from Requested. Its Current store is updated,
        /// its helper fills that section of one shared struct, and a single set call is made.
        /// </summary>
        public bool Apply(DP2.SDeviceProperty2 sDeviceProperty2_)
        {
            if (null == sDeviceProperty2_)
            { LOG.Services.ReportNullArgumentAndThrowException("sDeviceProperty2_"); }

            bool applySettings = false;
            // Must be set before the helpers run. In this mode each helper sends the control's
            // Current value, and only when it differs from the last value sent.
            applyMode = ApplyMode.ApplyCurrent;
            // The struct starts zeroed. Any control whose helper is not called keeps Adjustable
            // false and CurrentValue 0.
            DEMA.DeviceCommon2InfoStruct localDeviceCommon2info = new DEMA.DeviceCommon2InfoStruct();
            if (sDeviceProperty2_.ColourCorrection.HueControl.Current !=
                sDeviceProperty2_.ColourCorrection.HueControl.Requested)
            {
                Hue_Current.SetValue(sDeviceProperty2_.ColourCorrection.HueControl.Requested);
                ApplyHue(sDeviceProperty2_, ref localDeviceCommon2info);
                applySettings = true;
            }
            if (sDeviceProperty2_.ColourCorrection.SaturationControl.Current !=
                sDeviceProperty2_.ColourCorrection.SaturationControl.Requested)
            {
                Saturation_Current.SetValue(sDeviceProperty2_.ColourCorrection.SaturationControl.Requested);
                ApplySaturation(sDeviceProperty2_, ref localDeviceCommon2info);
                applySettings = true;
            }
            if (sDeviceProperty2_.ColourCorrection.TemperatureControl.Current !=
                sDeviceProperty2_.ColourCorrection.TemperatureControl.Requested)
            {
                Temperature_Current.SetValue(sDeviceProperty2_.ColourCorrection.TemperatureControl.Requested);
                ApplyTemperature(sDeviceProperty2_, ref localDeviceCommon2info);
                applySettings = true;
            }
            // The set call is made when at least one control differed, whichever helper flags came
            // back.
            if (true == applySettings)
            {
                iDEMDeviceCommon2Settings.SetDeviceCommon2DisplayDataAndInfo(
                    sDeviceProperty2_.DeviceInfo.ActualAdapterIndex,
                    sDeviceProperty2_.DeviceInfo.DisplayIndex,
                    localDeviceCommon2info);
            }

            // True means some control's Current differed from its Requested value. It does not
            // report what the driver call returned.
            return applySettings;
        }

        /// <summary>
        /// Sends the Requested values for all three controls without touching the Current stores.
        /// This lets a value reach the driver before Apply commits it. The prev fields are still
        /// updated, so the same value is not resent.
        /// </summary>
        public void ApplyTempSettings(DP2.SDeviceProperty2 sDeviceProperty2_)
        {
            if (null == sDeviceProperty2_)
            { LOG.Services.ReportNullArgumentAndThrowException("sDeviceProperty2_"); }

            applyMode = ApplyMode.ApplyTemporary;
            DEMA.DeviceCommon2InfoStruct localDeviceCommon2info = new DEMA.DeviceCommon2InfoStruct();

            bool tempSettings = false;
            tempSettings = ApplyHue(sDeviceProperty2_, ref localDeviceCommon2info);
            // The non-short-circuit | makes every helper run and fill its own section. With ||,
            // the later helpers would be skipped once one returned true.
            tempSettings = tempSettings | ApplyTemperature(sDeviceProperty2_, ref localDeviceCommon2info);
            tempSettings = tempSettings | ApplySaturation(sDeviceProperty2_, ref localDeviceCommon2info);

            // No driver call is made when all three values equal the last ones sent.
            if (true == tempSettings)
            {
                iDEMDeviceCommon2Settings.SetDeviceCommon2DisplayDataAndInfo(
                    sDeviceProperty2_.DeviceInfo.ActualAdapterIndex,
                    sDeviceProperty2_.DeviceInfo.DisplayIndex,
                    localDeviceCommon2info);
            }
        }

        /// <summary>
        /// Discards pending requests by copying each Current value back into Requested. The driver
        /// is not called. It returns true if any control changed, and false for a record with
        /// nothing pending.
        /// </summary>
        public bool Reset(DP2.SDeviceProperty2 s_)
        {
            if (null == s_)
            { LOG.Services.ReportNullArgumentAndThrowException("s_"); }

            bool reset = false;
            if (s_.ColourCorrection.HueControl.Requested != s_.ColourCorrection.HueControl.Current)
            {
                s_.ColourCorrection.HueControl.Requested = s_.ColourCorrection.HueControl.Current;
                reset = true;
            }

            if (s_.ColourCorrection.SaturationControl.Requested != s_.ColourCorrection.SaturationControl.Current)
            {
                s_.ColourCorrection.SaturationControl.Requested = s_.ColourCorrection.SaturationControl.Current;
                reset = true;
            }

            if (s_.ColourCorrection.TemperatureControl.Requested != s_.ColourCorrection.TemperatureControl.Current)
            {
                s_.ColourCorrection.TemperatureControl.Requested = s_.ColourCorrection.TemperatureControl.Current;
                reset = true;
            }
            return reset;
        }

        /// <summary>
        /// Sets each Requested value back to the control's Default without contacting the driver,
        /// so a later Apply can send them. Exceptions are logged and swallowed, and the method
        /// returns whatever flag had been set by then.
        /// </summary>
        public bool Factory(DP2.SDeviceProperty2 sDeviceProperty2_)
        {
            if (null == sDeviceProperty2_)
            { LOG.Services.ReportNullArgumentAndThrowException("sDeviceProperty2"); }

            bool factory = false;
            try
            {
                if (sDeviceProperty2_.ColourCorrection.TemperatureControl.Requested !=
                    sDeviceProperty2_.ColourCorrection.TemperatureControl.Default)
                {
                    sDeviceProperty2_.ColourCorrection.TemperatureControl.Requested =
                        sDeviceProperty2_.ColourCorrection.TemperatureControl.Default;
                    factory = true;
                }
                if (sDeviceProperty2_.ColourCorrection.HueControl.Requested !=
                    sDeviceProperty2_.ColourCorrection.HueControl.Default)
                {
                    sDeviceProperty2_.ColourCorrection.HueControl.Requested =
                        sDeviceProperty2_.ColourCorrection.HueControl.Default;
                    factory = true;
                }
                if (sDeviceProperty2_.ColourCorrection.SaturationControl.Requested !=
                    sDeviceProperty2_.ColourCorrection.SaturationControl.Default)
                {
                    sDeviceProperty2_.ColourCorrection.SaturationControl.Requested =
                        sDeviceProperty2_.ColourCorrection.SaturationControl.Default;
                    factory = true;
                }
            }
            catch (Exception exception)
            { LOG.Services.Exception(exception); }
            return factory;
        }

        /// <summary>
        /// Copies the client record's three Requested values into s_ and returns true if any
        /// differed. Current values are left alone, so a following Apply sees the difference and
        /// commits it.
        /// </summary>
        public bool Put(DP2.SDeviceProperty2 s_, DP2.SDeviceProperty2 sClient_)
        {
            bool put = false;
            if (s_.ColourCorrection.HueControl.Requested !=
                sClient_.ColourCorrection.HueControl.Requested)
            {
                s_.ColourCorrection.HueControl.Requested =
                    sClient_.ColourCorrection.HueControl.Requested;
                put = true;
            }
            if (s_.ColourCorrection.SaturationControl.Requested !=
                sClient_.ColourCorrection.SaturationControl.Requested)
            {
                s_.ColourCorrection.SaturationControl.Requested =
                    sClient_.ColourCorrection.SaturationControl.Requested;
                put = true;
            }
            if (s_.ColourCorrection.TemperatureControl.Requested !=
                sClient_.ColourCorrection.TemperatureControl.Requested)
            {
                s_.ColourCorrection.TemperatureControl.Requested =
                    sClient_.ColourCorrection.TemperatureControl.Requested;
                put = true;
            }
            return put;
        }

        /// <summary>
        /// Chooses the hue to send by mode and writes it into the struct only when it differs from
        /// prevHue, which it then updates. The Adjustable flag doubles as the "changed" result. For
        /// example, with prevHue 0 and Requested 10 in temporary mode, CurrentValue becomes 10, the
        /// method returns true and prevHue becomes 10; a second call with 10 returns false.
        /// </summary>
        private bool ApplyHue(DP2.SDeviceProperty2 s, ref DEMA.DeviceCommon2InfoStruct deviceCommon2Info)
        {
            try
            {
                // Current is the fallback, so any mode other than ApplyTemporary sends the current
                // value.
                int hue = s.ColourCorrection.HueControl.Current;
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    hue = s.ColourCorrection.HueControl.Current;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    hue = s.ColourCorrection.HueControl.Requested;
                }
                if (hue != prevHue)
                {
                    deviceCommon2Info.Hue.CurrentValue = hue;
                    deviceCommon2Info.Hue.Adjustable = true;
                    prevHue = hue;
                }
                else
                {
                    deviceCommon2Info.Hue.Adjustable = false;
                }
            }
            catch (Exception exception)
            { LOG.Services.Exception(exception); }
            // After a caught exception this returns whatever Adjustable held in the caller's
            // struct, which is false for a freshly zeroed one.
            return deviceCommon2Info.Hue.Adjustable;
        }

        /// <summary>
        /// Same rule as ApplyHue, applied to saturation and prevSaturation: it writes and returns
        /// true only for a value different from the last one sent.
        /// </summary>
        private bool ApplySaturation(DP2.SDeviceProperty2 s, ref DEMA.DeviceCommon2InfoStruct deviceCommon2Info)
        {

            try
            {
                int saturation = s.ColourCorrection.SaturationControl.Current;
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    saturation = s.ColourCorrection.SaturationControl.Current;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    saturation = s.ColourCorrection.SaturationControl.Requested;
                }
                if (saturation != prevSaturation)
                {
                    deviceCommon2Info.Saturation.CurrentValue = saturation;
                    deviceCommon2Info.Saturation.Adjustable = true;
                    prevSaturation = saturation;
                }
                else
                {
                    deviceCommon2Info.Saturation.Adjustable = false;
                }
            }
            catch (Exception exception)
            { LOG.Services.Exception(exception); }
            return deviceCommon2Info.Saturation.Adjustable;
        }

        /// <summary>
        /// Same rule as ApplyHue, applied to temperature and prevTemperature. ApplyTempSettings
        /// calls it second, but each helper writes only its own section, so the order does not
        /// change the struct.
        /// </summary>
        private bool ApplyTemperature(DP2.SDeviceProperty2 s, ref DEMA.DeviceCommon2InfoStruct deviceCommon2Info)
        {
            try
            {
                int temperature = s.ColourCorrection.TemperatureControl.Current;
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    temperature = s.ColourCorrection.TemperatureControl.Current;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    temperature = s.ColourCorrection.TemperatureControl.Requested;
                }

                if (temperature != prevTemperature)
                {
                    deviceCommon2Info.Temperature.CurrentValue = temperature;
                    deviceCommon2Info.Temperature.Adjustable = true;
                    prevTemperature = temperature;
                }
                else
                {
                    deviceCommon2Info.Temperature.Adjustable = false;
                }
            }
            catch (Exception exception)
            { LOG.Services.Exception(exception); }
            return deviceCommon2Info.Temperature.Adjustable;
        }
    }
    /// <summary>
    /// Tells the helpers which value to send. ApplyCurrent sends each control's Current value, and
    /// ApplyTemporary sends its Requested value.
    /// </summary>
    enum ApplyMode
    {
        ApplyCurrent,
        ApplyTemporary
    }
}
