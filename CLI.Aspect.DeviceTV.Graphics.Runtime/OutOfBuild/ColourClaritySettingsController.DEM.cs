/*
 * Exposes a single colour-correction device property through the TV settings controller contract.
 * The constructor builds one DevicePropertyColourCorrectionController, and every override except
 * Preview and the TV-struct Apply and ApplyTempSettings casts the incoming SDeviceTV to
 * ISColourCorrection and hands it to that controller. The TV2 path does the real work, while the
 * older TV struct is only parsed and never written. Parse, Apply and ApplyTempSettings for TV2 log
 * exceptions instead of throwing, whereas the TV Parse, Reset and Factory let them reach the
 * caller.
 */
using System;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    /// <summary>
    /// This class controls the device properties adjustment for DEM
    /// </summary>
    internal sealed class ColourClaritySettingsController : DeviceTVSettingsController
    {
        #region PRIVATE MEMBERS
        // Device Property controllers
        private DevicePropertyColourCorrectionController ColourCorrectionController;
        #endregion PRIVATE MEMBERS

        #region CONSTRUCTOR
        /// <summary>
        /// Initialize the device settings controller
        /// </summary>
        public ColourClaritySettingsController(SettingsControllerArgs settingsControllerArgs_)
            : base(settingsControllerArgs_)
        {
            // Only the three settings interfaces are read from this local copy of the argument;
            // the remaining values below are read through the SettingsControllerArgs name.
            SettingsControllerArgs privateControllerArgs = settingsControllerArgs_;

            // Created once per settings controller and reused by every later call, so hue,
            // saturation and temperature state live inside this one object rather than in this
            // class.
            ColourCorrectionController = new DevicePropertyColourCorrectionController(privateControllerArgs.iDEMDeviceCommon2Settings,
                                                                                privateControllerArgs.iDEMDeviceCommon3Settings,
								                                privateControllerArgs.iDEMDeviceCommon3Settings_0703,
                                                                SettingsControllerArgs.Hue_Current,
                                                                SettingsControllerArgs.Hue_Default,
                                                                SettingsControllerArgs.Hue_MaxValue,
                                                                SettingsControllerArgs.Hue_MinValue,
                                                                SettingsControllerArgs.Hue_Step,
                                                                SettingsControllerArgs.Hue_Adjustable,
                                                                SettingsControllerArgs.SaturationColorControl_Current,
                                                                SettingsControllerArgs.SaturationColorControl_Default,
                                                                SettingsControllerArgs.SaturationColorControl_MaxValue,
                                                                SettingsControllerArgs.SaturationColorControl_MinValue,
                                                                SettingsControllerArgs.SaturationColorControl_Step,
                                                                SettingsControllerArgs.SaturationColorControl_Adjustable,
                                                                SettingsControllerArgs.Temperature_Current,
                                                                SettingsControllerArgs.Temperature_Default,
                                                                SettingsControllerArgs.Temperature_MaxValue,
                                                                SettingsControllerArgs.Temperature_MinValue,
                                                                SettingsControllerArgs.Temperature_Step,
                                                                SettingsControllerArgs.Temperature_Adjustable,
                                                                SettingsControllerArgs.TemperatureState_Current,
                                                                SettingsControllerArgs.TemperatureState_Default,
                                                                SettingsControllerArgs.TemperatureSupported,
                                                                SettingsControllerArgs.TemperatureEDIDSupported,
                                                                SettingsControllerArgs.TemperatureUserSupported,
                                                                SettingsControllerArgs.UsabilityColorCorrection,
                                                                SettingsControllerArgs.CurrentDeviceNum);
        }
        #endregion CONSTRUCTOR

        #region SettingsController method overrides
        /// <summary>
        /// Make feature settings
        /// </summary>
        public override FeatureSetting[] Make(SDeviceTV sDeviceTV_)
        {
            // The result always holds exactly one entry, because colour correction is the only
            // feature this controller reports.
            FeatureSetting[] features = new FeatureSetting[1];

            // The SDeviceTV must also be usable as ISColourCorrection; if the cast fails, the
            // exception is not caught here and reaches the caller.
            features[0] = ColourCorrectionController.Make((ISColourCorrection)sDeviceTV_);

            return features;
        }

        /// <summary>
        /// Parses the current settings from DEM SDK TV2 struct and save into settings_.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV_, TV2InfoStruct tvInfo_, bool bChangeRequested_)
        {
            // Failures while reading TV2 settings are logged and swallowed, so the caller is not
            // told about them and the controller keeps whatever state it had before.
            try
            {
                ColourCorrectionController.Parse((ISColourCorrection)sDeviceTV_);
            }
            catch (Exception ex_)
            {
                // The exception is logged and not rethrown, so Parse simply returns.
                LogMessages.Exception(ex_);
            }
        }

        /// <summary>
        /// Parses the current settings from DEM SDK TV struct and save into settings_.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV_, TVInfoStruct tvInfo_, bool bChangeRequested_)
        {
            // Unlike the TV2 overload, nothing is caught here, so a failed cast or controller
            // error propagates. The tvInfo_ and bChangeRequested_ arguments are ignored in both
            // overloads.
            ColourCorrectionController.Parse((ISColourCorrection)sDeviceTV_);
        }
	
        /// <summary>
        /// Applies the specified settings to the DEM SDK TV2 struct
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_)
        {
            // Starts as false so that a thrown exception is reported to the caller as a failed
            // apply rather than a success.
            bool b_ = false;
            try
            {
                // The TV2 struct passed by ref is never modified; the controller applies through
                // the ISColourCorrection view of the device instead.
                b_ = ColourCorrectionController.Apply((ISColourCorrection)sDeviceTV_);
            }
            catch (Exception ex_)
            {
                // The failure is only logged; the caller sees it solely through the false return
                // value.
                LogMessages.Exception(ex_);
            }

            // Holds the controller's own result when no exception occurred, and false otherwise.
            return b_;
        }

        /// <summary>
        /// Nothing to apply to the DEM SDK TV struct; always succeeds.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV_, ref TVInfoStruct tvInfo_)
        {
            // Returning true lets callers that apply both structs treat the TV path as successful
            // even though nothing is written.
            return true;
        }
        
	    /// <summary>
	    /// Applies temporary settings.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_)
        {
            // Temporary values are sent only on the TV2 path; the TV-struct overload below does
            // nothing.
            try
            {
                // Any exception from the cast or from the controller is logged below, so a failed
                // temporary apply leaves no trace for the caller.
                ColourCorrectionController.ApplyTempSettings((ISColourCorrection)sDeviceTV_);
            }
            catch (Exception ex_)
            {
                // The exception is logged and the method returns normally.
                LogMessages.Exception(ex_);
            }
        }

        /// <summary>
        /// Applies temporary settings.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV_, ref TVInfoStruct tvInfo_)
        {
        }

        /// <summary>
        /// Reset all settings to their default value.
        /// </summary>
        public override bool Reset(SDeviceTV s_)
        {
            // No try/catch here, so a failed cast or controller exception reaches the caller, and
            // the controller's success flag is returned unchanged.
            return ColourCorrectionController.Reset((ISColourCorrection)s_);
        }

        /// <summary>
        /// Reset all settings to their factory default value.
        /// </summary>
        public override bool Factory(SDeviceTV sDeviceTV_)
        {
            // Like Reset, this delegates without catching, so the caller gets either the
            // controller's result or the exception.
            return ColourCorrectionController.Factory((ISColourCorrection)sDeviceTV_);
        }

        /// <summary>
        /// Applies current image settings to the DEM SDK TV2 struct to make them
        /// effective on the current display.
        /// </summary>
        /// <param name="currApplyMode_">Apply mode</param>
        public override void Preview(ApplyMode currApplyMode_)
        {
            // Only records the mode in the inherited applyMode field; the colour-correction
            // controller is not called here.
            applyMode = currApplyMode_;
        }
        #endregion SettingsController method overrides
    }
}
