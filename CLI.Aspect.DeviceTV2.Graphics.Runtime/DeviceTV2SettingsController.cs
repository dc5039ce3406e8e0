/*
 * Base for TV-device settings controllers. It stores the arguments given at construction and the
 * current apply mode, and declares the Make, Parse, Apply, ApplyTempSettings, Reset, Factory and
 * Preview operations that each subclass implements. A helper finds the graphics adapter that
 * matches a device's actual adapter index, falling back to a given adapter.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    public abstract partial class DeviceTV2SettingsController : IDeviceTV2SettingsController
    {

        protected const int SUCCESS = 0;
        /// <summary>
        /// Assigned in the constructor before any subclass constructor body runs, so subclasses can
        /// read it while building their own state.
        /// </summary>
        protected internal SettingsControllerArgs SettingsControllerArgs;

        /// <summary>
        /// The Apply Mode
        /// </summary>
        protected internal ApplyMode applyMode;

        public abstract FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_);
        public abstract void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_);
        public abstract bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_);
        public abstract void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_);
        public abstract bool Reset(SDeviceTV2 sDeviceTV2_);
        public abstract bool Factory(SDeviceTV2 sDeviceTV2_);
        public abstract void Preview(ApplyMode currApplyMode_);


        public DeviceTV2SettingsController(SettingsControllerArgs settingsControllerArgs_)
        {
            SettingsControllerArgs = settingsControllerArgs_;
        }

        /// <summary>
        /// returns the runtime SGraphicsAdapter corresponding to ActualAdapterIndex of the
        /// SDeviceProperty2 of the given device; falls back to the given adapter.
        /// </summary>
        protected SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceTV2 s_, HAdapter adapter_)
        {
            SGraphicsAdapter adapter = null;
            ICaste iCaste = adapter_.Caste.SCaste.ICaste;
            // Linear scan, and the first match wins. For example, with ActualAdapterIndex 2 and
            // adapters indexed 0, 1, 2, the third entry is chosen.
            foreach (HAdapter haa in adapter_.Caste.AdapterList)
            {
                if (haa.SAdapter.Index == ((SDeviceProperty2)s_).DeviceInfo.ActualAdapterIndex)
                {
                    adapter = (haa.SAdapter as SGraphicsAdapter);
                    break;
                }
            }

            // The variable is also null when the matching adapter is not an SGraphicsAdapter,
            // because "as" yields null. The fallback can itself be null for the same reason.
            if (adapter == null)
            {
                adapter = (adapter_.SAdapter as SGraphicsAdapter);
                Services.LogError("Unable to obtain actual graphics adapter with index: " + ((SDeviceProperty2)s_).DeviceInfo.ActualAdapterIndex);
            }

            return adapter;
        }
    }
}
