/*
 * Exposes a TV-type device's hue, saturation and temperature colour-correction settings by
 * forwarding the Make, Parse, Apply, ApplyTempSettings, Reset and Factory calls to one
 * DeviceProperty2ColourCorrectionController built in the constructor. The constructor fills that
 * inner controller with each control's current, default, maximum, minimum, step and adjustable
 * values. Each forwarding override first casts the incoming SDeviceTV2 to SDeviceProperty2. Parse,
 * Apply and ApplyTempSettings report exceptions through Services and do not rethrow them, while
 * Make, Reset and Factory let them reach the caller.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// Controller path to Hue, Saturate, Temp controls
    /// </summary>
    internal sealed class ColourClaritySettingsController : DeviceTV2SettingsController
    {

        #region Instance Data

        /// <summary>
        /// Created once in the constructor and reused by every forwarding override, so all calls on
        /// this settings controller reach the same inner instance.
        /// </summary>
        private DeviceProperty2ColourCorrectionController ColourCorrectionController;

        #endregion

        public ColourClaritySettingsController(SettingsControllerArgs settingsControllerArgs_)
            : base(settingsControllerArgs_)
        {
            SettingsControllerArgs args = settingsControllerArgs_;

            // The base constructor has already stored the same arguments object, so
            // this.SettingsControllerArgs and args refer to the same instance here. The values go
            // in groups of six per control, in the order hue, saturation, temperature, followed by
            // the usability flag, and this order must match the inner constructor's parameters.
            ColourCorrectionController = new DeviceProperty2ColourCorrectionController
                                                        (
                                                          args.iDEMDeviceCommon2Settings

                                                         , this.SettingsControllerArgs.Hue_Current

                                                         , this.SettingsControllerArgs.Hue_Default
                                                         , this.SettingsControllerArgs.Hue_MaxValue
                                                         , this.SettingsControllerArgs.Hue_MinValue
                                                         , this.SettingsControllerArgs.Hue_Step
                                                         , this.SettingsControllerArgs.Hue_Adjustable

                                                         , this.SettingsControllerArgs.SaturationColorControl_Current
                                                         , this.SettingsControllerArgs.SaturationColorControl_Default
                                                         , this.SettingsControllerArgs.SaturationColorControl_MaxValue
                                                         , this.SettingsControllerArgs.SaturationColorControl_MinValue
                                                         , this.SettingsControllerArgs.SaturationColorControl_Step
                                                         , this.SettingsControllerArgs.SaturationColorControl_Adjustable

                                                         , this.SettingsControllerArgs.Temperature_Current
                                                         , this.SettingsControllerArgs.Temperature_Default
                                                         , this.SettingsControllerArgs.Temperature_MaxValue
                                                         , this.SettingsControllerArgs.Temperature_MinValue
                                                         , this.SettingsControllerArgs.Temperature_Step
                                                         , this.SettingsControllerArgs.Temperature_Adjustable

                                                         , this.SettingsControllerArgs.UsabilityColorCorrection
                                                        );
        }



        #region DeviceSettingsController

        public override FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_)
        {
            // The result always holds exactly one entry, whatever the inner controller returns for
            // the device.
            FeatureSetting[] winFeatList = new FeatureSetting[1];
            // Color corrections here are not dependent on display or not.
            winFeatList[0] = ColourCorrectionController.Make((SDeviceProperty2)sDeviceTV2_);
            return winFeatList;
        }

        public override void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_)
        {
            try
            {
                // Parsing is fully delegated; tvInfo_ plays no part in this override.
                ColourCorrectionController.Parse((SDeviceProperty2)sDeviceTV2_);
            }
            catch (Exception e)
            {
                // The exception is reported and not rethrown, so the caller continues as though
                // parsing had finished.
                Services.Exception(e);
            }
        }

        public override bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            // Starting at false means an exception from the cast or the inner Apply is reported to
            // the caller as "no change".
            bool change = false;
            try
            {
                change = ColourCorrectionController.Apply((SDeviceProperty2)sDeviceTV2_);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            return change;
        }

        public override void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            try
            {
                // Like Apply, this forwards the call, but it returns nothing, so a caught failure
                // leaves no trace for the caller beyond the logged exception.
                ColourCorrectionController.ApplyTempSettings((SDeviceProperty2)sDeviceTV2_);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        public override bool Reset(SDeviceTV2 s_)
        {
            // Unlike Apply, this has no try/catch, so exceptions from the cast or the inner Reset
            // propagate to the caller.
            bool restored = ColourCorrectionController.Reset((SDeviceProperty2)s_);
            return restored;
        }

        public override bool Factory(SDeviceTV2 sDeviceTV2_)
        {
            // Also unguarded, so exceptions from the cast or the inner Factory propagate.
            bool factSet = ColourCorrectionController.Factory((SDeviceProperty2)sDeviceTV2_);
            return factSet;
        }

        /// <summary>
        /// No pop ups for this type. Simply updates the apply mode.
        /// </summary>
        public override void Preview(ApplyMode currApplyMode_)
        {
            // Only the inherited applyMode field changes; the inner colour-correction controller
            // is not called.
            applyMode = currApplyMode_;
        }
        #endregion

    }
}
