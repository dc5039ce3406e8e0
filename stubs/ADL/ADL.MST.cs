// Stand-in for the DisplayPort multi-stream (MST) topology function of the vendor's display library VELVIVEX.ADL
// (see ADL.cs): the displays on the simulated card's MST branch (SimulatedDevice's Device.MST.cs), each with its place
// in the topology (the hops from the connector, the ports taken) and its share of the link's bandwidth.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    /// <summary>A display on a DisplayPort MST branch; a logical index of -1 is a display that shows no desktop.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ADLDisplayDPMSTInfo
    {
        public ADLDisplayID DisplayID;
        public int TotalAvailableBandwidthInMbps;
        public int AllocatedBandwidthInMbps;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string GlobalUniqueIdentifier;
        /// <summary>The hops from the connector to the display.</summary>
        public int RADLinkCount;
        public int PhysicalConnectorID;
        /// <summary>The relative address: the port taken at each hop, dot-separated.</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string RAD;
    }

    public delegate int ADL_Display_DPMSTInfo_Get_Delegate(int adapterIndex, ref int numDisplays, out IntPtr displayDPMSTInfos);

    public static partial class ADL
    {
        public static ADL_Display_DPMSTInfo_Get_Delegate ADL_Display_DPMSTInfo_Get = DPMSTInfoGet;

        private static int DPMSTInfoGet(int adapterIndex, ref int numDisplays, out IntPtr displayDPMSTInfos)
        {
            displayDPMSTInfos = IntPtr.Zero;
            numDisplays = 0;
            if (!Device.IsGPU(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            // the branch hangs off the GPU with the displays; the set's other GPUs have none
            List<ADLDisplayDPMSTInfo> infos = new List<ADLDisplayDPMSTInfo>();
            lock (Device.Sync)
            {
                for (int port = 1; IsAdapter(adapterIndex) && port <= Device.MstBranch.Count; port++)
                {
                    Display display = Device.MstBranch[port - 1];
                    ADLDisplayDPMSTInfo info = new ADLDisplayDPMSTInfo();
                    info.DisplayID = DisplayID(display);
                    if (!display.Mapped)
                    {
                        info.DisplayID.DisplayLogicalIndex = -1;
                    }
                    info.TotalAvailableBandwidthInMbps = Device.DisplayPortBandwidthMbps;
                    info.AllocatedBandwidthInMbps = Device.MstAllocatedMbps(display);
                    info.GlobalUniqueIdentifier = Device.MstBranchGuid;
                    // the connector to the branch, then the branch's port
                    info.RADLinkCount = 2;
                    info.RAD = Device.DisplayPortConnector + "." + port;
                    info.PhysicalConnectorID = Device.DisplayPortConnector;
                    infos.Add(info);
                }
            }
            numDisplays = infos.Count;
            displayDPMSTInfos = ToBuffer(infos);
            return Result.ADL_OK;
        }
    }
}
