// Stand-in for the outside versioned contracts of the operating-system driver-settings library (DEM.OS):
// the operating system and its view of the adapters.
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.OS
{
    public interface IDEMOSInfo_0602 : IDEMI
    {
        int GetOSInfo(ref OSInfoDataStruct info);
        bool IsOSTypeLHOrAbove();
    }

    public interface IDEMOSAdapterInfo_0602 : IDEMI
    {
        int GetOSAdapterInfo(int adapterIndex, ref OSAdapterInfoDataStruct info);
    }

    public struct OSInfoDataStruct
    {
        public string WindowsVersion;
        public int CPUSpeed;
        public long PhysicalMemory;
    }

    public struct OSAdapterInfoDataStruct
    {
        public string AdapterName;
        public string PNPDeviceID;
        /// <summary>The display device of the adapter's desktop, as the system names the screen that shows it.</summary>
        public string DisplayDeviceName;
    }
}
