// Stand-in for the outside versioned driver-settings contracts: driver registry settings read and written
// per adapter (IDEMDriverSettings_0601 adds sub-key overloads to DEM.Graphics' IDEMDriverSettings; 1010/1011
// name the adapter also by bus, device and function).
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public interface IDEMDriverSettings_0601 : IDEMDriverSettings
    {
        int Get(int DEMAdapterIndex, string subKeyName, string keyName, ref int keyValue);
        int Get(int DEMAdapterIndex, string subKeyName, string keyName, ref string keyValue);
        int Set(int DEMAdapterIndex, string subKeyName, string keyName, string keyValue);
        int Set(int DEMAdapterIndex, int driverPathOption, string subKeyName, string keyName, string keyValue);
    }

    public interface IDEMDriverSettings_1010 : IDEMI
    {
        int Get(int DEMAdapterIndex, BDFDataStruct bdf, AspectSetting[] aspectInfo);
        int Set(int DEMAdapterIndex, BDFDataStruct bdf, AspectSetting[] aspectInfo);
        int Get(int DEMAdapterIndex, BDFDataStruct bdf, string keyName, out string keyValue);
        int Set(int DEMAdapterIndex, BDFDataStruct bdf, string keyName, string keyValue);
    }

    public interface IDEMDriverSettings_1011 : IDEMDriverSettings_1010
    {
        int RestoreACEDefaults(int DEMAdapterIndex, BDFDataStruct bdf);
    }
}
