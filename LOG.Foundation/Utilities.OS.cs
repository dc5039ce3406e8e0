namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// What the program needs to know of the operating system it runs on.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// The operating systems the program tells apart, oldest first, so that an older one compares lower.
        /// The Desktop names are the same systems as the desktop caste sees them.
        /// </summary>
        public enum OSType
        {
            /// <summary>Not a Windows NT system the program knows.</summary>
            OS_TYPE_NONE = 0,
            /// <summary>Windows 2000.</summary>
            Desktop = 1,
            OS_TYPE_XP = 2,
            DesktopXP = OS_TYPE_XP,
            /// <summary>Windows Vista and Windows 7.</summary>
            OS_TYPE_VISTA = 3,
            DesktopVistaWin7 = OS_TYPE_VISTA,
            /// <summary>Windows 8 and later.</summary>
            OS_TYPE_WIN8 = 4,
            // The multi-GPU aspects' names.
            W7 = OS_TYPE_VISTA, W8 = OS_TYPE_WIN8, Win10 = OS_TYPE_WIN8, Win10X64 = OS_TYPE_WIN8
        }

        /// <summary>
        /// The system this runs on; one other than Windows counts as a current one.
        /// </summary>
        public static OSType OSVersion
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                switch (os.Platform)
                {
                    case PlatformID.Win32NT:
                        return os.Version >= new Version(6, 2) ? OSType.OS_TYPE_WIN8
                            : os.Version.Major >= 6 ? OSType.OS_TYPE_VISTA
                            : os.Version.Major == 5 && os.Version.Minor >= 1 ? OSType.OS_TYPE_XP
                            : os.Version.Major == 5 ? OSType.Desktop : OSType.OS_TYPE_NONE;
                    case PlatformID.Unix:
                    case PlatformID.MacOSX:
                        return OSType.OS_TYPE_WIN8;
                    default:
                        return OSType.OS_TYPE_NONE;
                }
            }
        }

        /// <summary>
        /// True in a remote desktop (terminal server) session.
        /// </summary>
        public static bool RemoteSession
        {
            get { return SystemInformation.TerminalServerSession; }
        }

        /// <summary>
        /// Has the operating system list every mode of every display device again, as after a display change,
        /// so that what it reports next is the new layout.
        /// </summary>
        public static void EnumAllOSMode()
        {
            byte[] device = new byte[DisplayDeviceSize];
            BitConverter.GetBytes(DisplayDeviceSize).CopyTo(device, 0);
            for (int i = 0; EnumDisplayDevices(null, i, device, 0); i++)
            {
                string name = System.Text.Encoding.Default.GetString(device, 4, 32).TrimEnd('\0');
                byte[] mode = new byte[DevModeSize];
                BitConverter.GetBytes((short)DevModeSize).CopyTo(mode, DevModeSizeOffset);
                for (int m = 0; EnumDisplaySettings(name, m, mode); m++)
                {
                }
            }
        }

        /// <summary>
        /// Restarts the computer (the open programs are closed without asking when force is set); a refused restart
        /// is logged.
        /// </summary>
        public static void RebootSystem(bool force)
        {
            if (!ExitWindowsEx(EWX_REBOOT | (force ? EWX_FORCE : 0), SHTDN_REASON_FLAG_PLANNED))
            {
                LogMessages.LogError("The system refused to restart the computer (" + Marshal.GetLastWin32Error() + ")");
            }
        }

        private const int EWX_REBOOT = 0x2;
        private const int EWX_FORCE = 0x4;
        private const int SHTDN_REASON_FLAG_PLANNED = unchecked((int)0x80000000);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(int flags, int reason);

        /// <summary>
        /// Clears the mode the operating system keeps for each display device that is not part of the desktop
        /// (the DefaultSettings values under its registry key), so that a device attached later takes its mode anew.
        /// </summary>
        public static void CleanUnattachedDevicesModeInRegistery()
        {
            byte[] device = new byte[DisplayDeviceSize];
            BitConverter.GetBytes(DisplayDeviceSize).CopyTo(device, 0);
            for (int i = 0; EnumDisplayDevices(null, i, device, 0); i++)
            {
                string key = System.Text.Encoding.Default.GetString(device, DeviceKeyOffset, 128).TrimEnd('\0');
                if ((BitConverter.ToInt32(device, StateFlagsOffset) & AttachedToDesktop) == 0 && key.StartsWith(MachineKey, StringComparison.OrdinalIgnoreCase))
                {
                    using (Microsoft.Win32.RegistryKey settings = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.Substring(MachineKey.Length), true))
                    {
                        foreach (string name in settings == null ? new string[0] : new[] { "DefaultSettings.XResolution", "DefaultSettings.YResolution", "DefaultSettings.BitsPerPel", "DefaultSettings.VRefresh" })
                        {
                            settings.DeleteValue(name, false);
                        }
                    }
                }
            }
        }

        // DISPLAY_DEVICEA (cb, DeviceName[32], DeviceString[128], StateFlags, DeviceID[128], DeviceKey[128]) and
        // DEVMODEA (dmSize at 36), taken as plain buffers.
        private const int DisplayDeviceSize = 424;
        private const int StateFlagsOffset = 164;
        private const int DeviceKeyOffset = 296;
        private const int AttachedToDesktop = 0x1;
        private const string MachineKey = @"\Registry\Machine\";
        private const int DevModeSize = 156;
        private const int DevModeSizeOffset = 36;

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern bool EnumDisplayDevices(string device, int deviceIndex, byte[] displayDevice, int flags);

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern bool EnumDisplaySettings(string deviceName, int modeIndex, byte[] devMode);
    }
}
