// Stand-in for the outside versioned driver-settings contracts of the displays: common display settings
// (custom modes, HDTV forced modes, adjustments and options), CRT, digital flat panel, laptop panel, TV and
// component video. Indexes: adapter, then controller where the call takes one, then display.
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public interface IDEMDeviceCommonSettings_0601 : IDEMI
    {
        int GetCustomizedModeSupport(int adapterIndex, int displayIndex, ref bool supported);
        int GetDisplayCustomizedMode(int adapterIndex, int displayIndex, out DisplayCustomizedModeStruct[] modes);
        int AddDisplayCustomizedMode(int adapterIndex, int displayIndex, DisplayCustomizedModeStruct mode);
        int DeleteDisplayCustomizedMode(int adapterIndex, int displayIndex, int modeIndex);
        int ValidDisplayCustomizedMode(int adapterIndex, int displayIndex, DisplayCustomizedModeStruct mode);
        int GetXDTVModeListInfo(int adapterIndex, int displayIndex, out DisplayXDTVModeDataStruct[] modes);
    }

    public interface IDEMDeviceCommonSettings_0805 : IDEMI
    {
        int GetDisplayCustomizedMode(int adapterIndex, int displayIndex, out DisplayCustomizedModeStruct[] modes, out int maximumModes);
    }

    public interface IDEMDeviceCommon2Settings_0601 : IDEMI
    {
        int GetDeviceCommon2DisplayDataAndInfo(int adapterIndex, int displayIndex, ref DeviceCommon2InfoStruct info);
        int SetDeviceCommon2DisplayDataAndInfo(int adapterIndex, int displayIndex, DeviceCommon2InfoStruct info);
        int GetDeviceHDTVForceModeInfo(int adapterIndex, int displayIndex, out DeviceCommon2HDTVModeInfoStruct[] modes);
        int SetDeviceHDTVForceModeInfo(int adapterIndex, int displayIndex, DeviceCommon2HDTVModeInfoStruct[] modes);
    }

    public interface IDEMDeviceCommon2Settings_0912 : IDEMI
    {
    }

    public interface IDEMDeviceCommon3Settings_0601 : IDEMI
    {
        int GetDisplayAdjustFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayAdjustDataStruct data);
        int SetDisplayAdjustFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, int value, bool commit);
        int GetDisplayOptionFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayOptionDataStruct data);
        int SetDisplayOptionFeatureSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, bool value, bool commit);
    }

    public interface IDEMDeviceCommon3Settings_0706 : IDEMI
    {
        int GetDisplayAdjustmentBitVectorSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, ref DisplayModeDataStruct data);
        int SetDisplayAdjustmentBitVectorSettings(int adapterIndex, int controllerIndex, int displayIndex, int featureId, int value, bool modeChange);
    }

    public interface IDEMDeviceCRTSettings_0601 : IDEMI
    {
        int GetCRTDisplayDataAndInfo(int adapterIndex, int displayIndex, ref CRTInfoStruct info);
        int SetCRTDisplayDataAndInfo(int adapterIndex, int displayIndex, CRTInfoStruct info);
        int GetCRTDisplayLimitsInfo(int adapterIndex, int displayIndex, out CRTDisplayLimitsInfoStruct limits);
        int SetCRTDisplayLimitsInfo(int adapterIndex, int displayIndex, CRTDisplayLimitsInfoStruct limits);
        int GetCRTDDCInfo(int adapterIndex, int displayIndex, ref CRTDDCStruct ddc);
        int GetCRTControllerSupportedResolution(int adapterIndex, int controllerIndex, int[] controllerStatus, out CRTControllerResolutionInfoStruct[] resolutions);
    }

    public interface IDEMDeviceDFPSettings_0601 : IDEMI
    {
    }

    public interface IDEMDeviceDFP2Settings_0601 : IDEMI
    {
        int GetDFP2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref DFP2InfoSizeAndPosStruct info);
        int SetDFP2DisplaySizeAndPosition(int adapterIndex, int displayIndex, DFP2InfoSizeAndPosStruct info);
        int IsDFP2DisplaySupportUnderScan(int adapterIndex, int displayIndex, ref bool supported);
        int GetDFP2DDCInfo(int adapterIndex, int displayIndex, ref DFP2DDCStruct ddc);
        int GetDFP2DVIAlternateModeInfo(int adapterIndex, int displayIndex, ref bool available, ref bool current);
        int SetDFP2DVIAlternateModeData(int adapterIndex, int displayIndex, bool enable);
        int GetDFP2DVIReduceBlankingInfo(int adapterIndex, int displayIndex, ref bool available, ref bool current, ref bool modeChangeRequired);
        int SetDFP2DVIReduceBlankingData(int adapterIndex, int displayIndex, bool enable);
        int GetDFP2DisplayPortSupport(int adapterIndex, int displayIndex, ref bool supported);
        int GetDFP2BaseAudioDeviceSupport(int adapterIndex, int displayIndex, ref bool supported);
        int GetDFP2HDMIConnectType(int adapterIndex, int displayIndex, ref bool hdmi);
    }

    public interface IDEMDeviceDFP2Settings_0712 : IDEMI
    {
        int GetDFP2GPUScaling(int adapterIndex, int displayIndex, ref bool supported, ref int current, ref int defaultValue);
        int SetDFP2GPUScaling(int adapterIndex, int controllerIndex, int displayIndex, int enable);
    }

    public interface IDEMDeviceDFP2Settings_0812 : IDEMI
    {
        int GetDFP2ITCFlag(int adapterIndex, int displayIndex, ref bool available, ref int current, ref int defaultValue);
        int SetDFP2ITCFlag(int adapterIndex, int controllerIndex, int displayIndex, int flag);
    }

    public interface IDEMDeviceLCDSettings_0601 : IDEMI
    {
        int GetLCDDDCInfo(int adapterIndex, int displayIndex, ref LCDDDCStruct ddc);
        int GetLCDImageExpansion(int adapterIndex, int controllerIndex, int displayIndex, ref bool supported, ref bool current, ref bool defaultValue);
        int SetLCDImageExpansion(int adapterIndex, int controllerIndex, int displayIndex, bool enable);
        int GetLCDPerservedAspectRatio(int adapterIndex, int displayIndex, ref bool supported, ref int current, ref int defaultValue);
        int SetLCDPerservedAspectRatio(int adapterIndex, int controllerIndex, int displayIndex, int scaleMode);
    }

    public interface IDEMDeviceTV2Settings : IDEMI
    {
        int GetTV2DisplayDataAndInfo(int adapterIndex, int displayIndex, ref TV2InfoStruct info);
        int SetTV2DisplayDataAndInfo(int adapterIndex, int displayIndex, TV2InfoStruct info);
    }

    public interface IDEMDeviceTV2Settings_0601 : IDEMDeviceTV2Settings
    {
        int GetTV2DisplayLimitsInfo(int adapterIndex, int displayIndex, ref TV2DisplayLimitsInfoStruct limits);
        int GetTV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref TV2InfoSizeAndPosStruct info);
        int SetTV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, TV2InfoSizeAndPosStruct info);
    }

    public interface IDEMDeviceTVSettings_0601 : IDEMI
    {
        int GetTVDisplayLimitsInfo(int adapterIndex, int displayIndex, out TVDisplayLimitsInfoStruct limits);
    }

    public interface IDEMDeviceComponentVideoSettings_0601 : IDEMI
    {
        int GetCV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref CV2InfoSizeAndPosStruct info);
        int SetCV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, CV2InfoSizeAndPosStruct info);
        int IsCV2DisplaySupportUnderScan(int adapterIndex, int displayIndex, ref bool supported);
        int GetComponentVideoCentreTimingSupport(int adapterIndex, int displayIndex, ref bool supported);
        int GetComponentVideoCentreTiming(int adapterIndex, int displayIndex, ref bool centred);
        int SetComponentVideoCentreTiming(int adapterIndex, int displayIndex, bool centred);
        int GetComponentVideoDongleSettings(int adapterIndex, int displayIndex, ref int connectType, ref uint dongleSettings, ref uint customSettingsSupport, ref uint customSettings);
        int SetComponentVideoUseDongleSetting(int adapterIndex, int displayIndex);
        int SetComponentVideoUseOverrideSetting(int adapterIndex, int displayIndex, uint settings);
    }
}
