// Stand-in for the very large desktop functions of the vendor's display library VELVIVEX.ADL (see ADL.cs), which
// RT_VeryLargeDesktop calls: which adapters may take part (every adapter the library counts), the grids they can
// form, which adapter holds the very large desktop now, and spreading an adapter's desktop over the others or
// taking it back (SimulatedDevice.Device.VeryLargeDesktop.cs keeps it).
namespace VELVIVEX.ADL
{
    using System.Collections.Generic;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public delegate int ADL_VeryLargeDesktop_Caps_Delegate(int adapterIndex, ref int supported);
    public delegate int ADL_VeryLargeDesktop_Participants_Get_Delegate(int adapterIndex, ref int[] participants, ref string[] arrangements);
    public delegate int ADL_VeryLargeDesktop_Get_Delegate(int adapterIndex, ref int enabled, ref string arrangement, ref int[] participants);
    public delegate int ADL_VeryLargeDesktop_Master_Get_Delegate(ref int masterAdapterIndex);
    public delegate int ADL_VeryLargeDesktop_Set_Delegate(int adapterIndex, int enable, string arrangement, int[] participants);

    public static partial class ADL
    {
        public static ADL_VeryLargeDesktop_Caps_Delegate ADL_VeryLargeDesktop_Caps = VeryLargeDesktopCaps;
        public static ADL_VeryLargeDesktop_Participants_Get_Delegate ADL_VeryLargeDesktop_Participants_Get = VeryLargeDesktopParticipantsGet;
        public static ADL_VeryLargeDesktop_Get_Delegate ADL_VeryLargeDesktop_Get = VeryLargeDesktopGet;
        public static ADL_VeryLargeDesktop_Master_Get_Delegate ADL_VeryLargeDesktop_Master_Get = VeryLargeDesktopMasterGet;
        public static ADL_VeryLargeDesktop_Set_Delegate ADL_VeryLargeDesktop_Set = VeryLargeDesktopSet;

        /// <summary>The adapters the library counts, each of which may take part.</summary>
        private static int VeryLargeDesktopAdapters()
        {
            int count = 0;
            NumberOfAdaptersGet(ref count);
            return count;
        }

        /// <summary>A very large desktop needs a second adapter to spread over.</summary>
        private static int VeryLargeDesktopCaps(int adapterIndex, ref int supported)
        {
            int count = VeryLargeDesktopAdapters();
            if (adapterIndex < 0 || adapterIndex >= count)
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            supported = count > 1 ? ADL_TRUE : ADL_FALSE;
            return Result.ADL_OK;
        }

        /// <summary>Every adapter the library counts, and the grids two or more of them can form.</summary>
        private static int VeryLargeDesktopParticipantsGet(int adapterIndex, ref int[] participants, ref string[] arrangements)
        {
            int count = VeryLargeDesktopAdapters();
            if (adapterIndex < 0 || adapterIndex >= count)
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            List<int> all = new List<int>();
            for (int i = 0; i < count; i++)
            {
                all.Add(i);
            }
            participants = all.ToArray();
            arrangements = Device.VeryLargeDesktopArrangements(count).ToArray();
            return Result.ADL_OK;
        }

        /// <summary>Whether the adapter holds the very large desktop, and the grid and adapters last set (before any were, the adapter alone: "1x1").</summary>
        private static int VeryLargeDesktopGet(int adapterIndex, ref int enabled, ref string arrangement, ref int[] participants)
        {
            if (adapterIndex < 0 || adapterIndex >= VeryLargeDesktopAdapters())
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                List<int> set = Device.VeryLargeDesktopParticipants;
                bool own = set.Count > 0 && set[0] == adapterIndex;
                enabled = Device.VeryLargeDesktopMaster == adapterIndex ? ADL_TRUE : ADL_FALSE;
                arrangement = own ? Device.VeryLargeDesktopArrangement : "1x1";
                participants = own ? set.ToArray() : new[] { adapterIndex };
            }
            return Result.ADL_OK;
        }

        private static int VeryLargeDesktopMasterGet(ref int masterAdapterIndex)
        {
            masterAdapterIndex = Device.VeryLargeDesktopMaster;
            return Result.ADL_OK;
        }

        private static int VeryLargeDesktopSet(int adapterIndex, int enable, string arrangement, int[] participants)
        {
            if (adapterIndex < 0 || adapterIndex >= VeryLargeDesktopAdapters())
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (enable != ADL_TRUE && enable != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            return Device.SetVeryLargeDesktop(adapterIndex, enable == ADL_TRUE, arrangement, participants == null ? null : new List<int>(participants), VeryLargeDesktopAdapters())
                ? Result.ADL_OK : Result.ADL_ERR_INVALID_PARAM;
        }
    }
}
