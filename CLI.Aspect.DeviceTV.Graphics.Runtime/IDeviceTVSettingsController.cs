/*
 * Declares the contract for moving TV settings between an SDeviceTV and TVInfoStruct or
 * TV2InfoStruct data, with one overload of Apply, ApplyTempSettings and Parse per struct.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.DEM.Graphics;

    public enum ApplyMode
    {
        ApplyCurrent,
        ApplyTemporary
    }

    public interface IDeviceTVSettingsController
    {
        /// <summary>
        /// The struct is passed by ref, so what an implementation writes into it reaches the
        /// caller.
        /// </summary>
        bool Apply(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo);
        bool Apply(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_);
        void ApplyTempSettings(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo);
        void ApplyTempSettings(SDeviceTV sDeviceTV_, ref TV2InfoStruct tvInfo_);
        bool Factory(SDeviceTV sDeviceTV);
        FeatureSetting[] Make(SDeviceTV sDeviceTV);
        /// <summary>
        /// Here the struct is passed by value, so writes to it never reach the caller.
        /// </summary>
        void Parse(SDeviceTV sDeviceTV, TVInfoStruct TVInfo, bool bChangeRequested);
        void Parse(SDeviceTV sDeviceTV_, TV2InfoStruct tvInfo_, bool bChangeRequested_);
        void Preview(ApplyMode currApplyMode);
        bool Reset(SDeviceTV sDeviceTV);
    }
}
