// Stand-in for VELVIVEX.ADL.ADL, the managed face of the vendor's display library, which cannot be
// had on this machine. Each library function is a static delegate field, as the callers use them:
// they test a field for null and call it. The functions work on the one simulated adapter of
// SimulatedDevice (a digital flat panel, a CRT monitor and a TV): what is set is kept there and read
// back. Functions of hardware the simulated card lacks (local display,
// frame lock / genlock, multimedia features, Overdrive 5 power control) stay null, so callers take
// their "not available" path. Buffers handed out are allocated with Marshal.AllocCoTaskMem and are
// released with ADL_Main_Memory_Free, which also releases the CoTaskMem buffers callers pass in.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public const int ADL_OK = Result.ADL_OK;
        public const int ADL_SUCCESS = Result.ADL_OK;
        public const int ADL_ERR = Result.ADL_ERR;
        public const int ADL_TRUE = 1;
        public const int ADL_FALSE = 0;
        public const int PRIRETIA_TRUE = 1;
        public const int ADL_MAX_PATH = 256;
        public const int ADL_MAX_ADAPTERS = 8;
        public const int ADL_MAX_GLSYNC_PORTS = 8;
        public const int ADL_MAX_GLSYNC_PORT_LEDS = 8;
        public const int ADL_OD6_MAX_PERFORMANCE_LEVELS = 2;
        public const int ADL_DL_FANCTRL_SPEED_TYPE_PERCENT = 1;
        public const int ADL_DL_FANCTRL_SPEED_TYPE_RPM = 2;
        public const int ADL_OD6_THERMAL_LIMIT_LOCKED = 0;

        // ADLDisplayInfo.DisplayInfoValue bits.
        public const int ADL_DISPLAY_DISPLAYINFO_DISPLAYCONNECTED = 0x1;
        public const int ADL_DISPLAY_DISPLAYINFO_DISPLAYMAPPED = 0x2;
        public const int ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED = 0x8;
        public const int ADL_DISPLAY_DISPLAYINFO_MVPUSUPPORTED = 0x20;

        /// <summary>The result codes again, for callers that name them through this class.</summary>
        public static class ADLStatus
        {
            public const int ADL_OK = Result.ADL_OK;
        }

        /// <summary>Releases a buffer the library handed out (or one the caller took with AllocCoTaskMem).</summary>
        public static void ADL_Main_Memory_Free(IntPtr buffer)
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        /// <summary>Copies items into one buffer of consecutive structures.</summary>
        private static IntPtr ToBuffer<T>(IList<T> items)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocCoTaskMem(Math.Max(1, size * items.Count));
            for (int i = 0; i < items.Count; i++)
            {
                Marshal.StructureToPtr(items[i], new IntPtr(buffer.ToInt64() + i * size), false);
            }
            return buffer;
        }

        private static T FromBuffer<T>(IntPtr buffer, int index)
        {
            return (T)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + index * Marshal.SizeOf(typeof(T))), typeof(T));
        }

        /// <summary>Whether the adapter is one of the simulated card's logical adapters (a desktop of its first GPU, ADL.Cousins.cs).</summary>
        private static bool IsAdapter(int adapterIndex)
        {
            return Device.GPUOfAdapter(adapterIndex) == Device.AdapterIndex;
        }

        /// <summary>The display, or null with status set to the ADL error for a wrong adapter or display index.</summary>
        private static Display FindDisplay(int adapterIndex, int displayIndex, out int status)
        {
            Display display = IsAdapter(adapterIndex) ? Device.FindDisplay(displayIndex) : null;
            status = !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : display == null ? Result.ADL_ERR_INVALID_DISPLAY_IDX : Result.ADL_OK;
            return display;
        }

        private static int AdapterValue(string key, int fallback)
        {
            return Device.Get(Device.Settings, key, fallback);
        }
    }
}
