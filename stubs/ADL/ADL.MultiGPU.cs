// Stand-in for the multi-GPU (CrossFire) functions of the vendor's display library VELVIVEX.ADL (see ADL.cs)
// over the CrossFire set of SimulatedDevice.Device: local display is how many displays of its own each slave
// GPU may drive (0 to Device.LocalDisplaysPerSlave), kept in Device.Settings under "MultiGPU\LocalDisplays".
// With one GPU there is no set, and the functions say so.
namespace VELVIVEX.ADL
{
    using System;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Adapter_LocalDisplayConfig_Get_Delegate ADL_Adapter_LocalDisplayConfig_Get = LocalDisplayConfigGet;
        public static ADL_Adapter_LocalDisplayConfig_Set_Delegate ADL_Adapter_LocalDisplayConfig_Set = LocalDisplayConfigSet;

        private const string LocalDisplaysKey = "MultiGPU\\LocalDisplays";

        /// <summary>ADL_OK for the master of a CrossFire set, else the error to return.</summary>
        private static int MasterStatus(int adapterIndex)
        {
            return !Device.IsGPU(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : !IsAdapter(adapterIndex) || Device.GPUs < 2 ? Result.ADL_ERR_NOT_SUPPORTED : Result.ADL_OK;
        }

        /// <summary>The range, default and current setting, and per slave (given by its PCI location) the most it can drive.</summary>
        private static int LocalDisplayConfigGet(int masterAdapterIndex, int numSlaves, IntPtr slavesBDF, ref int minimum, ref IntPtr maximumPerSlave,
            ref int defaultValue, ref int current)
        {
            int status = MasterStatus(masterAdapterIndex);
            if (status == Result.ADL_OK)
            {
                int[] maximum = new int[Math.Max(0, numSlaves)];
                for (int i = 0; i < maximum.Length; i++)
                {
                    int slave = FromBuffer<ADLBDF>(slavesBDF, i).BusID - Device.BusNumber;
                    maximum[i] = Device.PossibleSlaves().Contains(slave) ? Device.LocalDisplaysPerSlave : 0;
                }
                minimum = defaultValue = 0;
                current = AdapterValue(LocalDisplaysKey, 0);
                maximumPerSlave = ToBuffer(maximum);
            }
            return status;
        }

        private static int LocalDisplayConfigSet(int masterAdapterIndex, int value, bool blockAdapter)
        {
            int status = MasterStatus(masterAdapterIndex);
            if (status == Result.ADL_OK)
            {
                if (value < 0 || value > Device.LocalDisplaysPerSlave)
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
                Device.Set(Device.Settings, LocalDisplaysKey, value);
            }
            return status;
        }
    }
}
