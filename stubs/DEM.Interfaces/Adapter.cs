// Stand-in for the outside versioned driver-settings contracts of the adapter: adapter information, colour
// (gamma, black and white level), displays-manager options, shared-memory frame buffer, recovery dumps,
// workstation stereo and very large desktops.
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public interface IDEMATIAdapterInfo_0601 : IDEMI
    {
        int GetPRIRETIAAdapterInfo(int adapterIndex, ref PRIRETIAAdapterInfoDataStruct info);
        bool InitAspectList(int adapterIndex, ref string aspectList);
        bool IsHeadless(int adapterIndex);
        bool IsExclusiveMode(int adapterIndex);
        int GetLCDDisplayNativeRes(int adapterIndex, ref int width, ref int height);
        int IsSamePhysicalAdapter(int adapterIndex, int otherAdapterIndex, ref bool same);
        void NofityDEMAdapterEnabled(int adapterIndex);
        void RefreshOSAdapterInfoInDEMGX();
    }

    public interface IDEMDisplaysColourSettings_0601 : IDEMI
    {
        int GetGamma(int controllerIndex, ref ControllerGamma16Data gamma);
        int SetGamma(int controllerIndex, ControllerGamma16Data gamma);
        int GetBlackAndWhiteLevelSupport(int controllerIndex, ref bool supported);
        int GetBlackAndWhiteLevel(int controllerIndex, ref int level);
        int SetBlackAndWhiteLevel(int controllerIndex, int level);
    }

    public interface IDEMDisplaysManagerOptionsSettings_0601 : IDEMI
    {
    }

    public interface IDEMUMAFrameBufferSettings_0601 : IDEMI
    {
        int GetUMAFrameBufferInfo(int adapterIndex, ref int current, ref int count, out int[] sizes);
        int SetUMAFrameBufferInfo(int adapterIndex, int index, int count);
    }

    public interface IDEMVPURecoverInfo_0601 : IDEMI
    {
        int GetDriverDumpData(ref bool needReboot, ref string filePath, ref int adapterIndex);
    }

    public interface IDEMVeryLargeDesktopSettings_0601 : IDEMI
    {
        bool IsCurrentModeVeryLargeDesktopMode(int adapterIndex);
    }

    public interface IDEMWorkstationSettings_0601 : IDEMI
    {
        int GetStereoSupport(int adapterIndex, ref int stereoSupportType);
    }
}
