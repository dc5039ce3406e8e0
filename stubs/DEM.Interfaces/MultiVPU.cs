// Stand-in for the outside versioned driver-settings contracts of several graphics processors working as
// one (MultiVPU, QuadVPU) and of Overdrive 5 (clocks, fan, temperature, activity).
using System.Collections.Generic;
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public interface IDEMMultiVPUSettings_0601 : IDEMI
    {
        int GetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info);
        int GetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info, int slaveIndex);
        int SetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info);
    }

    public interface IDEMQuadVPUSettings_0709 : IDEMI
    {
        int GetQuadVPUInfo(int adapterIndex, string udid, ref QuadVPUInfoStruct info);
        int GetQuadVPUStateInfo(int adapterIndex, string udid, List<int> slaveIndexList, ref SlaveComboStruct combination);
        int SetQuadVPU(int adapterIndex, string udid, bool enable, List<int> slaveIndexList);
    }

    public interface IDEMPMOverdrive5Settings_0703 : IDEMI
    {
        int GetOD5FeatureSettings(int adapterIndex, string udid, int featureId, ref bool supported);
        int GetOD5ParameterInfo(int adapterIndex, string udid, ref ODParameters parameters, out List<ODPerformanceLevel> defaultLevels, out List<ODPerformanceLevel> currentLevels, ref bool activityReportingSupported);
        int GetOD5Activity(int adapterIndex, string udid, ref List<ODPerformanceLevel> currentLevels, ref int activityPercent, ref int performanceLevelCount);
        int GetOD5Activity(int adapterIndex, string udid, out ODPerformanceLevel currentLevel, out int activityPercent, out int currentVoltage);
        int SetOD5PerformanceLevels(int adapterIndex, string udid, List<ODPerformanceLevel> levels);
        int GetOD5TemperatureAndOffset(int adapterIndex, string udid, ref int temperature, ref int offset);
        int GetFanSpeedInfo(int adapterIndex, string udid, out List<FanSpeedInfo> fanSpeeds);
        int SetFanSpeed(int adapterIndex, string udid, int speedType, int speed);
        int ResetDefaultFanSpeed(int adapterIndex, string udid);
    }

    public interface IDEMPMOverdrive5Settings_0709 : IDEMI
    {
        int GetOD5CountOfEvent(int adapterIndex, string udid, int eventType, ref int count);
        int PMSetFeatureSettings(int adapterIndex, string udid, int featureId, bool enable);
    }
}
