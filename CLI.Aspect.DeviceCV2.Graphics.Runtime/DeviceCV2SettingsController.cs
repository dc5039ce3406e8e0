namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.DEM.Graphics.I0601;

    /// <summary>
    /// Common functionality shared by all settings controller.
    /// </summary>
    internal abstract class DeviceCV2SettingsController : IDeviceCV2SettingsController
    {
        /// <summary>
        /// The controller SUCCESS state value
        /// </summary>
        protected internal const int SUCCESS = 0;

        /// <summary>
        /// Arguments associated with this settings controller
        /// </summary>
        protected internal SettingsControllerArgs SettingsControllerArgs;

        /// <summary>
        /// Applying mode
        /// </summary>
        protected internal ApplyMode applyMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCV2SettingsController"/> class.
        /// </summary>
        /// <param name="_settingsControllerArgs">Dependent settings controller arguments.</param>
        public DeviceCV2SettingsController(SettingsControllerArgs _settingsControllerArgs)
        {
            // The arguments are kept so that subclasses can read the per-feature ranges and
            // defaults they hold; they are never replaced after construction.
            SettingsControllerArgs = _settingsControllerArgs;
            // Every controller starts by applying the current values rather than defaults;
            // subclasses may change this mode later.
            applyMode = ApplyMode.ApplyCurrent;
        }

        /// <summary>
        /// Gets the actual S graphics adapter.
        /// </summary>
        /// <param name="s_">The s_.</param>
        /// <param name="adapter_">The adapter_.</param>
        /// <returns>SGraphicsAdapter.</returns>
        protected internal SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceCV2 s_, HAdapter adapter_)
        {
            // Stays null unless an adapter in the list carries the device's actual adapter index,
            // which triggers the fallback below.
            SGraphicsAdapter sActualAdapter = null;

            // Only the first adapter whose index matches is taken; later entries with the same
            // index are ignored because of the break.
            foreach (var observableAdapters in adapter_.Caste.AdapterList)
            {
                if (observableAdapters.SAdapter.Index == s_.DeviceInfo.ActualAdapterIndex)
                {
                    // The "as" cast yields null when the matching adapter is not an
                    // SGraphicsAdapter, so that case also falls through to the fallback.
                    sActualAdapter = observableAdapters.SAdapter as SGraphicsAdapter;
                    break;
                }
            }

            // Fallback: when no listed adapter matches, or the match is not a graphics adapter,
            // the adapter passed in is used instead.
            if (sActualAdapter == null)
            {
                sActualAdapter = adapter_.SAdapter as SGraphicsAdapter;
            }

            // May still be null if the passed adapter is not an SGraphicsAdapter either; callers
            // dereference the result directly.
            return sActualAdapter;
        }

        /// <summary>
        /// Determines whether [is a component video device connected] [the specified s_] this component Video is connected or not.
        /// </summary>
        /// <param name="s_">The s_.</param>
        /// <param name="adapter_">The adapter_.</param>
        /// <returns><c>true</c> if [is a component video device connected] [the specified s_]; otherwise, <c>false</c>.</returns>
        protected internal bool IsAComponentVideoDeviceConnected(SDeviceCV2 s_, HAdapter adapter_)
        {
            // actual adapter
            var sActualAdapter = GetActualSGraphicsAdapter(s_, adapter_);

            // Defaults to disconnected, so an empty display list reports false.
            bool isConnected = false;

            // Displays are read from the actual adapter rather than the one passed in, since the
            // device may be driven by a different adapter.
            var displays = sActualAdapter.DisplaysManagerInfo.GetAvailableDisplays();

            for (int i = 0; i < displays.Count; i++)
            {
                var display = displays[i];

                // A display counts only if both its index matches the device's display index and
                // its status flag is set; a matching but inactive display is treated as not
                // connected.
                if ((display.DisplayIndex == s_.DeviceInfo.DisplayIndex) && display.DisplayStatus)
                {
                    isConnected = true;
                    break;
                }
            }

            return isConnected;
        }

        /// <summary>
        /// Makes the specified sDeviceCV2.
        /// </summary>
        /// <param name="sDeviceCV2">The sDeviceCV2.</param>
        /// <returns>FeatureSetting[].</returns>
        abstract public FeatureSetting[] Make(SDeviceCV2 sDeviceCV2);

        /// <summary>
        /// Parses the specified sDeviceCV2.
        /// </summary>
        /// <param name="sDeviceCV2">The sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        abstract public void Parse(SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Applies the specified sDeviceCV2.
        /// </summary>
        /// <param name="sDeviceCV2">The sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        abstract public bool Apply(SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Applies the temporary settings.
        /// </summary>
        /// <param name="sDeviceCV2">The sDeviceCV2.</param>
        /// <param name="adapter">The adapter.</param>
        abstract public void ApplyTempSettings(SDeviceCV2 sDeviceCV2, HAdapter adapter);

        /// <summary>
        /// Resets the specified sDeviceCV2.
        /// </summary>
        /// <param name="sDeviceCV2">The sDeviceCV2.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        abstract public bool Reset(SDeviceCV2 sDeviceCV2);

        /// <summary>
        /// Sets the defaults.
        /// </summary>
        /// <param name="sDeviceCV2_">The sDeviceCV2_.</param>
        /// <param name="adapter_">The adapter_.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        abstract public bool Factory(SDeviceCV2 sDeviceCV2_, HAdapter adapter_);
    }
}
