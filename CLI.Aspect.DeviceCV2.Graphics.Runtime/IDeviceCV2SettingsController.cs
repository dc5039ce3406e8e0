namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    using VELVIVEX.DEM.Graphics;
    using Shared = VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Contract for moving DeviceCV2 settings between the shared object and the graphics adapter.
    /// With no access modifier, the interface is internal to its assembly. Reset is the only
    /// device-changing member that takes no HAdapter, so an implementation has to reach the device
    /// some other way. Apply, Reset and Factory return bool, while Parse and ApplyTempSettings
    /// return nothing and report no outcome to the caller. Make returns an array of FeatureSetting
    /// rather than a single object.
    /// </summary>
    interface IDeviceCV2SettingsController
    {
        /// <summary>
        /// Make FeatureSetting object to set.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object.</param>
        /// <returns>Feature setting object.</returns>
        FeatureSetting[] Make(Shared.SDeviceCV2 sDeviceCV2);

        /// <summary>
        /// Parse the settings from device.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object</param>
        /// <param name="adapter">The selected HAdapter.</param>
        void Parse(Shared.SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Set the current shared settings to device as current or temporary settings, if only temporary is specified.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object</param>
        /// <param name="adapter">The selected HAdapter</param>
        bool Apply(Shared.SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Set the current shared settings to device as temporary settings, if only temporary is specified.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object</param>
        /// <param name="adapter">The selected HAdapter</param>
        void ApplyTempSettings(Shared.SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Reset the user adjustable current settings of device with default settings.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object</param>
        bool Reset(Shared.SDeviceCV2 sDeviceCV2);

        /// <summary>
        /// Reset the user adjustable current settings of device with factory default settings.
        /// </summary>
        /// <param name="sDeviceCV2">Resource shared object</param>
        /// <param name="adapter">The selected HAdapter</param>
        bool Factory(Shared.SDeviceCV2 sDeviceCV2, HAdapter adapter);
    }
}
