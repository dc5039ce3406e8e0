// Stand-in for the adapter functions of the vendor's display library VELVIVEX.ADL (see ADL.cs): the
// simulated card's desktops are its logical adapters (ADL.Cousins.cs), active while their desktop is shown,
// the primary one where the primary desktop is; its speed setting and unsafe-mode flag are
// kept in SimulatedDevice.Device.Settings. The other GPUs of a CrossFire set (ADL.MultiGPU.cs) have no
// displays, so they show no desktop.
namespace VELVIVEX.ADL
{
    using System;
    using System.Text;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Adapter_NumberOfAdapters_Get_Delegate ADL_Adapter_NumberOfAdapters_Get = NumberOfAdaptersGet;
        public static ADL_Adapter_Active_Get_Delegate ADL_Adapter_Active_Get = ActiveGet;
        public static ADL_Adapter_Active_Set_Delegate ADL_Adapter_Active_Set = ActiveSet;
        public static ADL_Adapter_Primary_Get_Delegate ADL_Adapter_Primary_Get = PrimaryGet;
        public static ADL_Adapter_Primary_Set_Delegate ADL_Adapter_Primary_Set = PrimarySet;
        public static ADL_Adapter_ModeSwitch_Delegate ADL_Adapter_ModeSwitch = ModeSwitch;
        public static ADL_Adapter_AdapterLocationPath_Get_Delegate ADL_Adapter_AdapterLocationPath_Get = LocationPathGet;
        public static ADL_Adapter_Speed_Caps_Delegate ADL_Adapter_Speed_Caps = SpeedCaps;
        public static ADL_Adapter_Speed_Get_Delegate ADL_Adapter_Speed_Get = SpeedGet;
        public static ADL_Adapter_Speed_Set_Delegate ADL_Adapter_Speed_Set = SpeedSet;
        public static ADL_Adapter_BigSW_Info_Get_Delegate ADL_Adapter_BigSW_Info_Get = DesktopSizeGet;
        public static ADL_Adapter_DriverSettings_Get_Delegate ADL_Adapter_DriverSettings_Get = DriverSettingsGet;
        public static ADL_Graphics_Platform_Get_Delegate ADL_Graphics_Platform_Get = PlatformGet;
        public static ADL_CDS_UnsafeMode_Set_Delegate ADL_CDS_UnsafeMode_Set = UnsafeModeSet;

        /// <summary>Key, in the adapter's store, under which the driver setting name is kept as a string.</summary>
        private static string DriverSettingKey(string name)
        {
            return "DriverSettings\\" + name;
        }

        private static int NumberOfAdaptersGet(ref int numAdapters)
        {
            numAdapters = Device.Adapters;
            return Result.ADL_OK;
        }

        private static int ActiveGet(int adapterIndex, ref int status)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0)
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            status = IsAdapter(adapterIndex) && Device.DesktopDisplays(Device.ControllerOfAdapter(adapterIndex)).Count > 0 ? ADL_TRUE : ADL_FALSE;
            return Result.ADL_OK;
        }

        private static int ActiveSet(int adapterIndex, int status, ref int newlyActivated)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0)
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (status != ADL_TRUE && status != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            // A GPU without displays has no desktop to show.
            if (!IsAdapter(adapterIndex))
            {
                return status == ADL_TRUE ? Result.ADL_ERR : Result.ADL_OK;
            }
            // The primary adapter carries the primary desktop and cannot be switched off.
            int controller = Device.ControllerOfAdapter(adapterIndex);
            bool wasActive = Device.DesktopDisplays(controller).Count > 0;
            if (!Device.SetDesktopShown(controller, status == ADL_TRUE))
            {
                return Result.ADL_ERR;
            }
            newlyActivated = !wasActive && status == ADL_TRUE ? ADL_TRUE : ADL_FALSE;
            return Result.ADL_OK;
        }

        private static int PrimaryGet(ref int primaryAdapterIndex)
        {
            primaryAdapterIndex = Device.AdapterOfController(Device.PrimaryController);
            return Result.ADL_OK;
        }

        /// <summary>Makes the adapter's desktop the primary one; it must be shown.</summary>
        private static int PrimarySet(int adapterIndex)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : Device.SetPrimaryController(Device.ControllerOfAdapter(adapterIndex)) ? Result.ADL_OK : Result.ADL_ERR;
        }

        private static int ModeSwitch(int adapterIndex)
        {
            return Device.IsGPU(adapterIndex) ? Result.ADL_OK : Result.ADL_ERR_INVALID_ADL_IDX;
        }

        /// <summary>Each GPU of the set on a bus of its own; the first GPU's other desktops are further functions of its device.</summary>
        private static int LocationPathGet(out IntPtr locationPaths)
        {
            ADLAdapterLocationPath[] paths = new ADLAdapterLocationPath[Device.Adapters];
            for (int i = 0; i < paths.Length; i++)
            {
                paths[i].AdapterIndex = i;
                paths[i].LocationPath = string.Format(@"PCI#VEN_{0:X4}&DEV_{1:X4}#{2}#{3}", Device.VendorId, Device.DeviceId, Device.BusNumber + Device.GPUOfAdapter(i), Math.Max(0, Device.ControllerOfAdapter(i)));
            }
            locationPaths = ToBuffer(paths);
            return Result.ADL_OK;
        }

        private static int SpeedCaps(int adapterIndex, ref int caps, ref int valid)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            caps = ADL_TRUE;
            valid = ADL_TRUE;
            return Result.ADL_OK;
        }

        private static int SpeedGet(int adapterIndex, ref int current, ref int defaultValue)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            current = AdapterValue("Speed", ADL_FALSE);
            defaultValue = ADL_FALSE;
            return Result.ADL_OK;
        }

        private static int SpeedSet(int adapterIndex, int speed)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (speed != ADL_TRUE && speed != ADL_FALSE)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(Device.Settings, "Speed", speed);
            return Result.ADL_OK;
        }

        /// <summary>The size of the desktop spanning every mapped display.</summary>
        private static int DesktopSizeGet(int adapterIndex, ref int width, ref int height, ref int orientation)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                width = 0;
                height = 0;
                foreach (Display display in Device.Displays)
                {
                    if (display.Mapped)
                    {
                        width = Math.Max(width, display.X + display.Current.Width);
                        height = Math.Max(height, display.Y + display.Current.Height);
                    }
                }
                orientation = Device.FindDisplay(0).Orientation;
            }
            return Result.ADL_OK;
        }

        /// <summary>Copies the driver setting keyName, as ANSI text, into buffer; fails when it was never set.</summary>
        private static int DriverSettingsGet(int adapterIndex, StringBuilder keyName, int flags, int bufferSize, int valueSize, IntPtr buffer)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (keyName == null || buffer == IntPtr.Zero)
            {
                return Result.ADL_ERR_NULL_POINTER;
            }
            string value = Device.Get<string>(Device.Settings, DriverSettingKey(keyName.ToString()), null);
            if (value == null)
            {
                return Result.ADL_ERR;
            }
            byte[] bytes = Encoding.Default.GetBytes(value);
            int count = Math.Min(bytes.Length, bufferSize - 1);
            if (count < 0)
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, buffer, count);
            System.Runtime.InteropServices.Marshal.WriteByte(buffer, count, 0);
            return Result.ADL_OK;
        }

        /// <summary>1: a plain platform with one graphics processor, not a switchable one.</summary>
        private static int PlatformGet(ref int platform)
        {
            platform = 1;
            return Result.ADL_OK;
        }

        private static int UnsafeModeSet(int adapterIndex, int unsafeMode)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            Device.Set(Device.Settings, "UnsafeMode", unsafeMode);
            return Result.ADL_OK;
        }
    }
}
