// Stand-in for the outside driver-settings library ATIDEMOS.DLL (class VELVIVEX.DEM.OS.ATIDEMOS), which DEM.OS
// loads by file name and asks for its interfaces by full type name. It serves every driver-settings interface
// over the one simulated adapter of SimulatedDevice: what the program sets is kept there and read back.
// Results: 0 (NAEM_SUCCESS) on success, a negative NAEM_RESULT otherwise. Controller indexes are accepted as
// given: each display is addressed by its own index.
using System;
using SimulatedDevice;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS : IDEM
    {
        const int Ok = (int)NAEM_RESULT.NAEM_SUCCESS;
        const int Fail = (int)NAEM_RESULT.NAEM_FAIL;
        const int NotSupported = (int)NAEM_RESULT.NAEM_NOT_SUPPORTED;
        const int BadParameter = (int)NAEM_RESULT.NAEM_INVALID_PARAMETER;

        /// <summary>This object when it implements the interface named interfaceName, else null.</summary>
        public IDEMI GetIDEMI(string interfaceName)
        {
            foreach (Type type in GetType().GetInterfaces())
            {
                if (type.FullName == interfaceName && typeof(IDEMI).IsAssignableFrom(type))
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>Whether the adapter is one of the simulated card's logical adapters (its desktops, SimulatedDevice Device.Cousins.cs).</summary>
        static bool IsAdapter(int adapterIndex)
        {
            return Device.GPUOfAdapter(adapterIndex) == Device.AdapterIndex;
        }

        /// <summary>The display, or null when the adapter or display index is not the simulated one's.</summary>
        static Display FindDisplay(int adapterIndex, int displayIndex)
        {
            return IsAdapter(adapterIndex) ? Device.FindDisplay(displayIndex) : null;
        }

        /// <summary>The display when it exists and is of the given kind, else null.</summary>
        static Display FindDisplay(int adapterIndex, int displayIndex, DisplayKind kind)
        {
            Display display = FindDisplay(adapterIndex, displayIndex);
            return display != null && display.Kind == kind ? display : null;
        }

        /// <summary>The result for a call on a display that FindDisplay did not find.</summary>
        static int Missing(int adapterIndex, int displayIndex)
        {
            return FindDisplay(adapterIndex, displayIndex) == null ? BadParameter : NotSupported;
        }

        /// <summary>The value kept under key in store, or initial when none was kept yet.</summary>
        static T Load<T>(System.Collections.Generic.Dictionary<string, object> store, string key, T initial)
        {
            return Device.Get(store, "DEM." + key, initial);
        }

        static void Keep(System.Collections.Generic.Dictionary<string, object> store, string key, object value)
        {
            Device.Set(store, "DEM." + key, value);
        }

        static AdjustmentDataStruct Adjustment(int min, int max, int step, int defaultValue)
        {
            AdjustmentDataStruct adjustment = new AdjustmentDataStruct();
            adjustment.Adjustable = true;
            adjustment.MinValue = min;
            adjustment.MaxValue = max;
            adjustment.Step = step;
            adjustment.DefaultValue = defaultValue;
            adjustment.CurrentValue = defaultValue;
            return adjustment;
        }

        static SwitchDataStruct Switch(bool defaultValue)
        {
            SwitchDataStruct value = new SwitchDataStruct();
            value.Adjustable = true;
            value.DefaultValue = defaultValue;
            value.CurrentValue = defaultValue;
            return value;
        }

        /// <summary>The given value when the caller flagged it (Adjustable) as one to set.</summary>
        static void Take(ref AdjustmentDataStruct kept, AdjustmentDataStruct given)
        {
            if (given.Adjustable)
            {
                kept.CurrentValue = given.CurrentValue;
            }
        }

        /// <summary>Whether every current value lies in its range and on its steps.</summary>
        static bool InRange(params AdjustmentDataStruct[] adjustments)
        {
            foreach (AdjustmentDataStruct a in adjustments)
            {
                if (a.CurrentValue < a.MinValue || a.CurrentValue > a.MaxValue || (a.Step > 0 && (a.CurrentValue - a.MinValue) % a.Step != 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The largest mode of the display: width, height and the highest refresh rate it has.</summary>
        static void Largest(Display display, out int width, out int height, out int refreshRate)
        {
            width = height = refreshRate = 0;
            foreach (Mode mode in display.Modes)
            {
                if (mode.Width * mode.Height > width * height)
                {
                    width = mode.Width;
                    height = mode.Height;
                }
                refreshRate = Math.Max(refreshRate, mode.RefreshRate);
            }
        }
    }
}
