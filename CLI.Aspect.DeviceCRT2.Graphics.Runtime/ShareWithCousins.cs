/*
 * Holds one HDTV mode info entry in a one-slot array created at construction.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Runtime
{
    using VELVIVEX.DEM.Graphics;

    sealed class ShareWithCousins
    {
        internal DeviceCommon2HDTVModeInfoStruct[] forceHDTVModeInfoStruct;

        internal ShareWithCousins()
            : base()
        {
            // Length is one, so index 0 is the only valid slot.
            forceHDTVModeInfoStruct = new DeviceCommon2HDTVModeInfoStruct[1];
        }
    }
}
