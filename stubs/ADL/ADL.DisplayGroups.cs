// Stand-in for the display group (SLS) functions of the vendor's display library VELVIVEX.ADL (see ADL.cs), which the
// Graphics caste's runtime adapter calls (197 RT_GraphicsAdapter.SLS.cs): whether displays can form a grid, defining
// the desktop's group, switching it on or off, putting its displays into other cells, bezel compensation, and reading
// the group back. SimulatedDevice.Device.DisplayGroups.cs keeps the groups. The desktop is the adapter's own
// (its controller: the first on the one adapter).
namespace VELVIVEX.ADL
{
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public delegate int ADL_Display_SLSMapConfig_Valid_Delegate(int adapterIndex, int columns, int rows, int[] displays, ref int valid);
    public delegate int ADL_Display_SLSMapConfig_Create_Delegate(int adapterIndex, int columns, int rows, int[] displays, ref int mapIndex);
    public delegate int ADL_Display_SLSMapConfig_SetState_Delegate(int adapterIndex, int mapIndex, int active);
    public delegate int ADL_Display_SLSMapConfig_Rearrange_Delegate(int adapterIndex, int mapIndex, int[] displays);
    public delegate int ADL_Display_BezelOffset_Set_Delegate(int adapterIndex, int mapIndex, int enable, float[] offsets);
    public delegate int ADL_Display_SLSMapConfig_Get_Delegate(int adapterIndex, ref int mapIndex, ref int columns, ref int rows, ref int[] displays,
        ref int active, ref int bezel, ref float[] offsets, ref int width, ref int height, ref int displayWidth, ref int displayHeight);

    public static partial class ADL
    {
        public static ADL_Display_SLSMapConfig_Valid_Delegate ADL_Display_SLSMapConfig_Valid = SLSValid;
        public static ADL_Display_SLSMapConfig_Create_Delegate ADL_Display_SLSMapConfig_Create = SLSCreate;
        public static ADL_Display_SLSMapConfig_SetState_Delegate ADL_Display_SLSMapConfig_SetState = SLSSetState;
        public static ADL_Display_SLSMapConfig_Rearrange_Delegate ADL_Display_SLSMapConfig_Rearrange = SLSRearrange;
        public static ADL_Display_BezelOffset_Set_Delegate ADL_Display_BezelOffset_Set = BezelOffsetSet;
        public static ADL_Display_SLSMapConfig_Get_Delegate ADL_Display_SLSMapConfig_Get = SLSGet;

        private static int SLSValid(int adapterIndex, int columns, int rows, int[] displays, ref int valid)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            valid = Device.IsDisplayGroupValid(columns, rows, displays) ? ADL_TRUE : ADL_FALSE;
            return Result.ADL_OK;
        }

        private static int SLSCreate(int adapterIndex, int columns, int rows, int[] displays, ref int mapIndex)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            mapIndex = Device.CreateDisplayGroup(Device.ControllerOfAdapter(adapterIndex), columns, rows, displays);
            return mapIndex < 0 ? Result.ADL_ERR_INVALID_PARAM : Result.ADL_OK;
        }

        private static int SLSSetState(int adapterIndex, int mapIndex, int active)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : Device.SetDisplayGroupActive(mapIndex, active == ADL_TRUE) ? Result.ADL_OK : Result.ADL_ERR_INVALID_PARAM;
        }

        private static int SLSRearrange(int adapterIndex, int mapIndex, int[] displays)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : Device.RearrangeDisplayGroup(mapIndex, displays) ? Result.ADL_OK : Result.ADL_ERR_INVALID_PARAM;
        }

        private static int BezelOffsetSet(int adapterIndex, int mapIndex, int enable, float[] offsets)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : Device.SetDisplayGroupBezel(mapIndex, enable == ADL_TRUE, offsets) ? Result.ADL_OK : Result.ADL_ERR_INVALID_PARAM;
        }

        /// <summary>The group of the adapter's desktop (mapIndex -1 when it has none), its desktop size and one display's.</summary>
        private static int SLSGet(int adapterIndex, ref int mapIndex, ref int columns, ref int rows, ref int[] displays,
            ref int active, ref int bezel, ref float[] offsets, ref int width, ref int height, ref int displayWidth, ref int displayHeight)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                DisplayGroup group = Device.GroupOfController(Device.ControllerOfAdapter(adapterIndex));
                mapIndex = group == null ? -1 : group.Index;
                if (group != null)
                {
                    Mode common = Device.CommonMode(group.Displays);
                    columns = group.Columns;
                    rows = group.Rows;
                    displays = (int[])group.Displays.Clone();
                    active = group.Active ? ADL_TRUE : ADL_FALSE;
                    bezel = group.Bezel ? ADL_TRUE : ADL_FALSE;
                    offsets = (float[])group.Offsets.Clone();
                    width = group.Width;
                    height = group.Height;
                    displayWidth = common.Width;
                    displayHeight = common.Height;
                }
            }
            return Result.ADL_OK;
        }
    }
}
