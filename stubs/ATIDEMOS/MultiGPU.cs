// Stand-in for the multi-processor settings of ATIDEMOS.DLL (MultiVPU, QuadVPU) over the CrossFire set of
// SimulatedDevice.Device: adapter 0 is the master, the set's other GPUs are its possible slaves, and CrossFire
// is on with the slaves Device.CrossFireSlaves names. With one GPU there is no other to work with. The driver of
// a set of two offers CrossFire (MultiVPU2 and 3), of a larger set Quad CrossFire (MultiVPU4), of an ALI set ALI
// CrossFire; a workstation card's driver offers the workstation features too.
using System;
using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS : IDEMMultiVPUSettings_0601, IDEMQuadVPUSettings_0709
    {
        /// <summary>GetStereoSupport: stereo through the card's stereo connector.</summary>
        const int StereoViaConnector = 4;
        /// <summary>MVPUSTATE_NOINTERCONNECT: the asked-for slave is no GPU of the set.</summary>
        const int NoInterconnect = 1;
        static readonly string[] WorkstationKeys = { "Quad Buffer Stereo_NA", "Dual Screen Mode_NA", "WorkStation ProfileList_NA",
            "SWorkStationActiveProfileEntry_NA", "Capabilities_DEF", "CapabilitiesEx_DEF", "VisualEnhancements_Capabilities_DEF" };

        /// <summary>The features the driver of a multi-GPU set or of a workstation card adds to the list.</summary>
        static string MultiGPUAspects()
        {
            return (Device.GPUs < 2 ? "" : Device.ALI ? ";ALICrossfire" : Device.GPUs > 2 ? ";MultiVPU4" : ";MultiVPU2;MultiVPU3")
                + (Device.Workstation ? ";WorkstationConfig;FramelockGenlock" : "");
        }

        /// <summary>
        /// The driver's setting of a multi-GPU set or workstation card before the program sets one: CrossFire off for
        /// applications without a profile; the workstation features there (not "_NA"), the default profile, no
        /// capability bits.
        /// </summary>
        static string MultiGPUDefault(string subKeyName, string keyName)
        {
            if (Device.GPUs > 1 && subKeyName == "UMD" && keyName == "EnableCrossfireForNonProfileApps_DEF")
            {
                return "0";
            }
            bool workstationKey = string.IsNullOrEmpty(subKeyName) && Array.IndexOf(WorkstationKeys, keyName) >= 0;
            return !Device.Workstation ? null : keyName == "CurrentProfile_DEF" ? "Default" : workstationKey ? "0" : null;
        }

        public int GetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info)
        {
            if (!Device.IsGPU(adapterIndex))
            {
                return BadParameter;
            }
            List<int> slaves = Device.CrossFireSlaves;
            bool master = adapterIndex == Device.AdapterIndex && Device.GPUs > 1;
            info = new MultiVPUInfoStruct();
            info.Supported = master;
            info.DeviceIndex = adapterIndex;
            info.CurrentStatus = master && slaves.Count > 0;
            info.CurrentSlaveIndex = slaves.Count > 0 ? slaves[0] : master ? 1 : -1;
            info.DefaultSlaveIndex = master ? 1 : -1;
            info.PossibleMasters = master ? new[] { Device.AdapterIndex } : new int[0];
            info.PossibleSlaves = master ? Device.PossibleSlaves().ToArray() : new int[0];
            info.MaxPipes = master ? 16 * Device.GPUs : 0;
            info.MaxBanks = master ? 8 : 0;
            info.MaxFBSize = info.MaxVisFBSize = master ? 512 : 0;
            return Ok;
        }

        /// <summary>The state CrossFire would have with the given slave.</summary>
        public int GetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info, int slaveIndex)
        {
            int result = GetMultiVPUInfo(adapterIndex, ref info);
            info.State = Device.PossibleSlaves().Contains(slaveIndex) ? 0 : NoInterconnect;
            return result;
        }

        /// <summary>CrossFire on with info's slave, or off.</summary>
        public int SetMultiVPUInfo(int adapterIndex, ref MultiVPUInfoStruct info)
        {
            if (adapterIndex != Device.AdapterIndex || Device.GPUs < 2)
            {
                return Device.IsGPU(adapterIndex) ? NotSupported : BadParameter;
            }
            return Device.SetCrossFire(info.CurrentStatus ? new List<int> { info.CurrentSlaveIndex } : new List<int>()) ? Ok : BadParameter;
        }

        /// <summary>The master can work with the first one, two or three other GPUs of the set.</summary>
        public int GetQuadVPUInfo(int adapterIndex, string udid, ref QuadVPUInfoStruct info)
        {
            if (!Device.IsGPU(adapterIndex))
            {
                return BadParameter;
            }
            bool master = adapterIndex == Device.AdapterIndex && Device.GPUs > 1;
            info = new QuadVPUInfoStruct();
            info.Supported = master;
            info.CurrentSlaveIndexList = master ? Device.CrossFireSlaves : new List<int>();
            info.CurrentState = info.CurrentSlaveIndexList.Count > 0;
            info.PossibleSlaveCombinations = new List<SlaveComboStruct>();
            List<int> slaves = Device.PossibleSlaves();
            for (int count = 1; master && count <= slaves.Count; count++)
            {
                SlaveComboStruct combination = new SlaveComboStruct();
                GetQuadVPUStateInfo(adapterIndex, udid, slaves.GetRange(0, count), ref combination);
                info.PossibleSlaveCombinations.Add(combination);
            }
            return Ok;
        }

        /// <summary>The state of the combination; with no slaves named, that of the master (whether CrossFire is on).</summary>
        public int GetQuadVPUStateInfo(int adapterIndex, string udid, List<int> slaveIndexList, ref SlaveComboStruct combination)
        {
            if (adapterIndex != Device.AdapterIndex || Device.GPUs < 2)
            {
                return Device.IsGPU(adapterIndex) ? NotSupported : BadParameter;
            }
            combination.AdapterIndexList = new List<int>(slaveIndexList);
            List<int> slaves = Device.CrossFireSlaves;
            combination.SubSupported = slaveIndexList.TrueForAll(Device.PossibleSlaves().Contains);
            combination.SubState = slaveIndexList.Count == 0 ? slaves.Count > 0
                : combination.SubSupported && slaves.Count == slaveIndexList.Count && slaveIndexList.TrueForAll(slaves.Contains);
            combination.SubErrorCode = combination.SubSupported ? 0 : NoInterconnect;
            return Ok;
        }

        public int SetQuadVPU(int adapterIndex, string udid, bool enable, List<int> slaveIndexList)
        {
            if (adapterIndex != Device.AdapterIndex || Device.GPUs < 2)
            {
                return Device.IsGPU(adapterIndex) ? NotSupported : BadParameter;
            }
            if (enable && slaveIndexList.Count == 0)
            {
                return BadParameter;
            }
            return Device.SetCrossFire(enable ? slaveIndexList : new List<int>()) ? Ok : BadParameter;
        }
    }
}
