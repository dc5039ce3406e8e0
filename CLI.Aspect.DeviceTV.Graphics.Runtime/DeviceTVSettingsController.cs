using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.LOG.Foundation;
using AT = VELVIVEX.ADL;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    /// <summary>
    /// Base for TV-output settings controllers; subclasses build, parse, apply, preview and reset
    /// settings, and each Parse, Apply and ApplyTempSettings comes in a TVInfoStruct and a
    /// TV2InfoStruct form.
    /// </summary>
    public abstract class DeviceTVSettingsController : IDeviceTVSettingsController
    {
        protected internal const int SUCCESS = 0;
        protected internal const int UNDERSCAN_ID = 33;
        protected internal const int OVERSCAN_ID = 14;
        protected internal const int AUTOMATICSETTINGS_ID = 34;

        protected internal SettingsControllerArgs SettingsControllerArgs;
        protected internal ApplyMode applyMode;

        /// <summary>
        /// Returns an array of FeatureSetting objects.
        /// TVCtrl queries this method to
        /// determine which controls should appear in the TV pane
        /// </summary>
        public abstract FeatureSetting[] Make(SDeviceTV sDeviceTV_);

        /// <summary>
        /// Parses the filler passed in
        /// and store the result in the SDeviceTV object
        /// </summary>
        public abstract void Parse(SDeviceTV sDeviceTV_, TVInfoStruct tvInfo_, bool bChangeRequested_);
        public abstract void Parse(SDeviceTV sDeviceTV_, TV2InfoStruct tvInfo_, bool bChangeRequested_);

        /// <summary>
        /// Applies the data in the SDeviceTV object
        /// to the hardware
        /// </summary>
        public abstract bool Apply(SDeviceTV sDeviceTV_, ref TVInfoStruct tvInfo_);
        public abstract bool Apply(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_);

        /// <summary>
        /// Apply temp settings
        /// </summary>
        public abstract void ApplyTempSettings(SDeviceTV sDeviceTV_, ref TVInfoStruct tvInfo_);
        public abstract void ApplyTempSettings(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_);

        /// <summary>
        /// Resets the settings to the last OS applied settings
        /// </summary>
        public abstract bool Reset(SDeviceTV sDeviceTV_);

        /// <summary>
        /// Resets the settings to the default installed state
        /// </summary>
        public abstract bool Factory(SDeviceTV sDeviceTV_);

        /// <summary>
        /// Applies the given settings to the hardware for preview purpose only
        /// </summary>
        public abstract void Preview(ApplyMode currApplyMode_);

        public DeviceTVSettingsController(SettingsControllerArgs settingsControllerArgs_)
        {
            SettingsControllerArgs = settingsControllerArgs_;
        }

        /// <summary>
        /// Helper method to find the corresponding HAdapter 
        /// index for which the TV is connected to
        /// </summary>
        protected SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceTV s_, HAdapter adapter_)
        {
            // Stays null unless an adapter in the caste's list has the TV's ActualAdapterIndex.
            SGraphicsAdapter actualSGraphicsAdapter = null;
            // This value is never read in this method.
            ICaste connectedCasteData = adapter_.Caste.SCaste.ICaste;

            // Takes the first adapter whose index matches; if indices repeat, later ones are
            // ignored.
            foreach (HAdapter adp in adapter_.Caste.AdapterList)
            {
                if (adp.SAdapter.Index == s_.DeviceInfo.ActualAdapterIndex)
                {
                    // Can still be null when the matching adapter is not an SGraphicsAdapter,
                    // which then falls through to the fallback below.
                    actualSGraphicsAdapter = adp.SAdapter as SGraphicsAdapter;
                    break;
                }
            }

            // Falls back to the adapter that was passed in and logs the miss, so callers get a
            // non-null result unless that adapter is not an SGraphicsAdapter either.
            if (actualSGraphicsAdapter == null)
            {
                actualSGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                LogMessages.LogError("Unable to obtain actual graphics adapter with index: " + s_.DeviceInfo.ActualAdapterIndex);
            }

            return actualSGraphicsAdapter;
        }
    }
}
