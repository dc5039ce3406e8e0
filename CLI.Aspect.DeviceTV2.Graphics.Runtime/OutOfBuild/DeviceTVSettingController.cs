/*
 * Defines the contract that every per-feature TV settings controller follows, plus an abstract
 * base class holding the arguments all controllers share. In the runtime aspect shown here, the
 * flow is: Make builds each controller's features, then Parse copies the values read from DEM into
 * the SDeviceTV. After that, Apply, ApplyTempSettings or Factory pass one TV2InfoStruct by
 * reference through every controller, so each writes its part before the caller sends it once.
 * GetActualSGraphicsAdapter finds the graphics adapter that actually drives the display.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    public interface IDeviceTVSettingsController
    {
        FeatureSetting[] Make(SDeviceTV sDeviceTV);
        void Parse(SDeviceTV sDeviceTV, AdaptersI adapter, TV2InfoStruct TVInfo);
        /// <summary>
        /// The bool result tells the caller whether this controller changed anything. The shared
        /// ref struct collects every controller's fields for a single send.
        /// </summary>
        bool Apply(SDeviceTV sDeviceTV,AdaptersI adapter,ref TV2InfoStruct TVInfo);
        void ApplyTempSettings(SDeviceTV sDeviceTV, AdaptersI adapter, ref TV2InfoStruct TVInfo);
        bool Reset(SDeviceTV sDeviceTV);
        bool Factory(SDeviceTV sDeviceTV, AdaptersI adapter, ref TV2InfoStruct TVInfo);
        void Preview(ApplyMode currApplyMode);
    }
    public abstract class DeviceTVSettingsController : IDeviceTVSettingsController
    {
        protected const int SUCCESS = 0;
        protected SettingsControllerArgs settingsControllerArgs;
        protected ApplyMode applyMode;

        public abstract FeatureSetting[] Make(SDeviceTV sDeviceTV);
        public abstract void Parse(SDeviceTV sDeviceTV, AdaptersI adapter, TV2InfoStruct TVInfo);
        public abstract bool Apply(SDeviceTV sDeviceTV, AdaptersI adapter, ref TV2InfoStruct TVInfo);
        public abstract void ApplyTempSettings(SDeviceTV sDeviceTV, AdaptersI adapter, ref TV2InfoStruct TVInfo);
        public abstract bool Reset(SDeviceTV sDeviceTV);
        public abstract bool Factory(SDeviceTV sDeviceTV, AdaptersI adapter, ref TV2InfoStruct TVInfo);
        public abstract void Preview(ApplyMode currApplyMode);

        public DeviceTVSettingsController(SettingsControllerArgs _settingsControllerArgs)
        {
            settingsControllerArgs = _settingsControllerArgs;
        }

        /// <summary>
        /// Walks adapter.caste.adapterList and stops at the first entry whose sAdapter.index equals
        /// s.DeviceInfo.ActualAdapterIndex. For example, if ActualAdapterIndex is 2 and the list
        /// holds indexes 0, 1 and 2, the third entry is returned.
        /// </summary>
        protected SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceTV s, AdaptersI adapter)
        {
            SGraphicsAdapter sGraphicsAdapter = null;

            int caste = adapter.caste.sCaste.iCaste;
            foreach (AdaptersI actualGraphicsAdapter in adapter.caste.adapterList)
            {
                if (actualGraphicsAdapter.sAdapter.index == s.DeviceInfo.ActualAdapterIndex)
                {
                    // If the matching entry's sAdapter is not an SGraphicsAdapter, the cast yields
                    // null and the fallback below is taken even though a match was found.
                    sGraphicsAdapter = actualGraphicsAdapter.sAdapter as SGraphicsAdapter;
                    break;
                }
            }

            // When no index matches (for example, ActualAdapterIndex was left at -1 because the
            // display was not found), the passed adapter's own sAdapter is used and an error is
            // logged. The result is still null if that cast also fails.
            if (null == sGraphicsAdapter)
            {
                sGraphicsAdapter = adapter.sAdapter as SGraphicsAdapter;
                Services.LogError("Unable to obtain actual graphics adapter with index: " + s.DeviceInfo.ActualAdapterIndex);
            }

            return sGraphicsAdapter;
        }

    }
}
