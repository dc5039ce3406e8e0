namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.DEM.Graphics.I0601;

    /// <summary>
    ///This controller will be responsible for Device Adjustments Settings.
    /// </summary>
    internal sealed class AdjustmentsSettingsController : DeviceCV2SettingsController
    {
        #region Private Members

        /// <summary>
        /// colour Correction controller for Hue,Saturation and Temperature.
        /// </summary>
        private DeviceProperty2ColourCorrectionController colourCorrectionController;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentsSettingsController"/> class.
        /// </summary>
        /// <param name="_settingsControllerArgs">The _settings controller arguments.</param>
        public AdjustmentsSettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
            //SettingsControllerArgs
            var args = _settingsControllerArgs;

            // All hue, saturation and temperature limits are fixed here once, at construction;
            // later changes to the argument values are not seen by this helper unless it reads
            // them itself.
            colourCorrectionController = new DeviceProperty2ColourCorrectionController(
            args.iDEMDeviceCommon2Settings,
            this.SettingsControllerArgs.Hue_Current,
            this.SettingsControllerArgs.Hue_Default,
            this.SettingsControllerArgs.Hue_MaxValue,
            this.SettingsControllerArgs.Hue_MinValue,
            this.SettingsControllerArgs.Hue_Step,
            this.SettingsControllerArgs.Hue_Adjustable,
            this.SettingsControllerArgs.Saturation_Current,
            this.SettingsControllerArgs.Saturation_Default,
            this.SettingsControllerArgs.Saturation_MaxValue,
            this.SettingsControllerArgs.Saturation_MinValue,
            this.SettingsControllerArgs.Saturation_Step,
            this.SettingsControllerArgs.Saturation_Adjustable,
            this.SettingsControllerArgs.Temperature_Current,
            this.SettingsControllerArgs.Temperature_Default,
            this.SettingsControllerArgs.Temperature_MaxValue,
            this.SettingsControllerArgs.Temperature_MinValue,
            this.SettingsControllerArgs.Temperature_Step,
            this.SettingsControllerArgs.Temperature_Adjustable,
            this.SettingsControllerArgs.UsabilityColorCorrection);
        }

        /// <summary>
        /// Make FeatureSetting based on the given input structure.
        /// </summary>
        /// <param name="sDeviceCV2">The device cv2 sDeviceCV2.</param>
        /// <returns>FeatureSetting[].</returns>
        public override FeatureSetting[] Make(SDeviceCV2 sDeviceCV2)
        {
            // The array always holds exactly one entry, because the colour-correction helper
            // produces one combined setting covering all three adjustments.
            FeatureSetting[] FSControls = new FeatureSetting[1];

            FSControls[0] = colourCorrectionController.Make(sDeviceCV2);

            return FSControls;
        }

        /// <summary>
        /// This method is triggered on DEM Active Event, so read values from DEM and update sDeviceCV2.
        /// </summary>
        /// <param name="sDeviceCV2">The device cv2 sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        public override void Parse(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // The adapter argument is unused; the helper reads its values from the device settings
            // object alone.
            colourCorrectionController.Parse(sDeviceCV2);
        }

        /// <summary>
        /// Configure Colour Correction with Hue, Saturation, and Temperature
        /// </summary>
        /// <param name="sDeviceCV2">The device cv2 sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        public override bool Apply(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // The result of the helper is returned unchanged, so false here means the colour
            // correction itself failed to apply.
            return colourCorrectionController.Apply(sDeviceCV2);
        }

        /// <summary>
        /// Applies the temporary settings.
        /// </summary>
        /// <param name="sDeviceCV2">The device cv2 sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        public override void ApplyTempSettings(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // Used for previewing values without committing them; the adapter is again not passed
            // on.
            colourCorrectionController.ApplyTempSettings(sDeviceCV2);
        }

        /// <summary>
        /// Reset DEM Enhancement Setting to default values.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        public override bool Reset(SDeviceCV2 s)
        {
            // Restores the helper's own defaults, which are the default values supplied at
            // construction.
            return colourCorrectionController.Reset(s);
        }

        /// <summary>
        /// Reset DEM Enhancement Setting to FC Defaults.
        /// </summary>
        /// <param name="sDeviceCV2">The device cv2 sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        public override bool Factory(SDeviceCV2 sDeviceCV2, HAdapter adapter)
        {
            // Both Reset and Factory are delegated to the helper; any difference between them lies
            // in the helper.
            return colourCorrectionController.Factory(sDeviceCV2);
        }
    }
}
