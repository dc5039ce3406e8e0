// Stand-in for the kernel32 power functions behind the program's wrapper WinAPIs, which no file declares;
// Mono on Linux has no kernel32. GetSystemPowerStatus reads the power supplies the Linux kernel lists under
// /sys/class/power_supply (or in the folder the environment variable ACE_POWER_SUPPLY names, as the native
// stand-in stubs/Win32Native does): the machine is on mains power unless a mains supply there reports that it is
// offline (a desktop without such a supply is on mains power). The power broadcast numbers are the
// Windows WM_POWERBROADCAST event codes.
namespace VELVIVEX.LOG.Foundation
{
    using System.IO;

    public static class WinAPIs
    {
        public enum PowerStatus
        {
            PoweredByBattery = 0,
            PoweredByMains = 1,
        }

        public enum PowerManagementEvents
        {
            PBT_APMQUERYSUSPEND = 0x0000,
            PBT_APMQUERYSTANDBY = 0x0001,
            PBT_APMQUERYSUSPENDFAILED = 0x0002,
            PBT_APMQUERYSTANDBYFAILED = 0x0003,
            PBT_APMSUSPEND = 0x0004,
            PBT_APMSTANDBY = 0x0005,
            PBT_APMRESUMECRITICAL = 0x0006,
            PBT_APMRESUMESUSPEND = 0x0007,
            PBT_APMPOWERSTATUSCHANGE = 0x000A,
            PBT_APMRESUMEAUTOMATIC = 0x0012,

            /// <summary>
            /// Windows sends no such event, so no event carries this number.
            /// </summary>
            PBT_APMSTANDBYFAILED = -1,
        }

        public struct SYSTEM_POWER_STATUS
        {
            public byte ACLineStatus;
        }

        public static bool GetSystemPowerStatus(ref SYSTEM_POWER_STATUS lpSystemPowerStatus)
        {
            string supplies = System.Environment.GetEnvironmentVariable("ACE_POWER_SUPPLY");
            supplies = string.IsNullOrEmpty(supplies) ? "/sys/class/power_supply" : supplies;
            lpSystemPowerStatus.ACLineStatus = (byte)PowerStatus.PoweredByMains;
            if (Directory.Exists(supplies))
            {
                foreach (string supply in Directory.GetDirectories(supplies))
                {
                    string type = Path.Combine(supply, "type");
                    string online = Path.Combine(supply, "online");
                    if (File.Exists(type) && File.ReadAllText(type).Trim() == "Mains" &&
                        File.Exists(online) && File.ReadAllText(online).Trim() == "0")
                    {
                        lpSystemPowerStatus.ACLineStatus = (byte)PowerStatus.PoweredByBattery;
                    }
                }
            }
            return true;
        }
    }
}
