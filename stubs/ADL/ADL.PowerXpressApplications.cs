// Stand-in for the PowerXpress application functions of the vendor's display library VELVIVEX.ADL (see ADL.cs and
// ADL.PowerXpress.cs): in the dynamic scheme the driver runs each application on the GPU its entry of the driver's
// application list assigns (ADL_PX_GPU_*); the list is kept in SimulatedDevice.Device.Settings. The applications
// that run now on the high performance GPU are the system's processes (/proc) whose program an entry names with
// that GPU.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    /// <summary>An application of the driver's list: its program's file name, folder and version, and its GPU.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ADLPXApplication
    {
        public string strName;
        public string strPath;
        public string strVersion;
        public int iGPU;
    }

    public delegate int ADL_PowerXpress_Applications_Get_Delegate(int adapterIndex, ref ADLPXApplication[] applications);
    public delegate int ADL_PowerXpress_Applications_Set_Delegate(int adapterIndex, ADLPXApplication[] applications);

    public static partial class ADL
    {
        public const int ADL_PX_GPU_NOT_ASSIGNED = 0;
        public const int ADL_PX_GPU_POWER_SAVING = 1;
        public const int ADL_PX_GPU_HIGH_PERFORMANCE = 2;

        public static ADL_PowerXpress_Applications_Get_Delegate ADL_PowerXpress_Applications_Get = PowerXpressApplicationsGet;
        public static ADL_PowerXpress_Applications_Set_Delegate ADL_PowerXpress_Applications_Set = PowerXpressApplicationsSet;
        public static ADL_PowerXpress_Applications_Get_Delegate ADL_PowerXpress_RunningApplications_Get = PowerXpressRunningApplicationsGet;

        private const string PXApplicationsKey = "PowerXpress\\Applications";

        private static int PowerXpressApplicationsGet(int adapterIndex, ref ADLPXApplication[] applications)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                applications = (ADLPXApplication[])Device.Get(Device.Settings, PXApplicationsKey, new ADLPXApplication[0]).Clone();
            }
            return status;
        }

        /// <summary>Takes the whole list, or nothing when an entry has no name or no GPU of this platform.</summary>
        private static int PowerXpressApplicationsSet(int adapterIndex, ADLPXApplication[] applications)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                if (applications == null || Array.Exists(applications, a => string.IsNullOrEmpty(a.strName) || a.iGPU < ADL_PX_GPU_NOT_ASSIGNED || a.iGPU > ADL_PX_GPU_HIGH_PERFORMANCE))
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
                Device.Set(Device.Settings, PXApplicationsKey, applications.Clone());
            }
            return status;
        }

        /// <summary>In the dynamic scheme, the listed high performance applications whose program runs now.</summary>
        private static int PowerXpressRunningApplicationsGet(int adapterIndex, ref ADLPXApplication[] applications)
        {
            ADLPXApplication[] listed = null;
            int status = PowerXpressApplicationsGet(adapterIndex, ref listed);
            if (status == Result.ADL_OK)
            {
                HashSet<string> programs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                bool dynamicScheme = AdapterValue(PXSchemeKey, Device.PowerXpressDynamic ? ADL_PX_SCHEME_DYNAMIC : ADL_PX_SCHEME_FIXED) == ADL_PX_SCHEME_DYNAMIC;
                foreach (string process in dynamicScheme && Directory.Exists("/proc") ? Directory.GetDirectories("/proc") : new string[0])
                {
                    try
                    {
                        string commandLine = File.ReadAllText(Path.Combine(process, "cmdline")).Split('\0')[0];
                        programs.Add(Path.GetFileName(commandLine));
                    }
                    catch (Exception)
                    {
                        // not a process, or one that has ended
                    }
                }
                applications = Array.FindAll(listed, a => a.iGPU == ADL_PX_GPU_HIGH_PERFORMANCE && programs.Contains(a.strName));
            }
            return status;
        }
    }
}
