// Stand-in for the adapter settings of ATIDEMOS.DLL: what the simulated adapter is, the features its driver
// offers, and the operating system's view of it (its colour is in Colour.cs). The
// adapter is a PCI Express card whose platform's integrated GPU takes a frame buffer from system memory
// (its size is set here); it has no recovery dumps, and stereo only as a workstation card
// (SimulatedDevice.Device.Workstation). Its second desktop is a logical adapter of its own (SimulatedDevice
// Device.Cousins.cs), named as the system names a card's secondary adapter, whose driver offers the desktop's
// settings and the displays' (their device aspects share their state with the first adapter's).
using System;
using System.IO;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS :
        IDEMATIAdapterInfo_0601, IDEMDisplaysManagerOptionsSettings_0601, IDEMUMAFrameBufferSettings_0601,
        IDEMVPURecoverInfo_0601, IDEMWorkstationSettings_0601, IDEMVeryLargeDesktopSettings_0601, IDEMOSInfo_0602, IDEMOSAdapterInfo_0602
    {
        const int FamilyId = 71;
        const long MemorySize = 512L * 1024 * 1024;
        const int CoreClock = 75000;      // 10 kHz units, as the overdrive clocks
        const int MemoryClock = 90000;
        const int PcieLanes = 16;
        const string BiosVersion = "113-B50701-100";
        const string BiosPartNumber = "113-B50701-100";
        const string BiosDate = "2009/05/11";
        /// <summary>The widest desktop one surface of the adapter shows; a wider one is a very large desktop.</summary>
        const int SurfaceWidth = 4096;
        const string ActiveKey = "Active";
        const string AspectListKey = "DriverSettings\\AspectList";
        const string UMAKey = "UMAFrameBuffer";
        static readonly int[] UMASizes = { 32, 64, 128, 256 };

        /// <summary>What the driver offers on a secondary adapter: the settings of its desktop (and of its displays, DeviceAspects).</summary>
        const string CousinAspects = "DisplaysManager";
        const string Secondary = " Secondary";

        /// <summary>The features the driver offers: those of the adapter, then one per kind of display it has (the CRT and the TV in both their versions).</summary>
        static string DriverAspects()
        {
            return DeviceAspects("DisplaysManager;InfoCentre;Welcome;DisplaysOptions;" + Device.ColourAspect + ";Radeon3D;MMVideo;TransCode;Overdrive5,Overdrive5.Desktop;AForce;VPURecover;IntegratedUMAFrameBuffer;SmartGart;Overdrive3;Overdrive2" + MultiGPUAspects() + InformationAspects() + VeryLargeDesktopAspects());
        }

        /// <summary>The list and one device aspect per kind of display that the adapter reports (each adapter of the card reports them all).</summary>
        static string DeviceAspects(string list)
        {
            foreach (Display display in Device.Displays)
            {
                string aspect = display.Kind == DisplayKind.Crt ? "DeviceCRT,DeviceCRT2" : display.Kind == DisplayKind.Tv ? "DeviceTV;DeviceTV2"
                    : display.Kind == DisplayKind.ComponentVideo ? "DeviceCV2" : Device.NotebookPanel ? (Device.OlderNotebookPanel ? "DeviceLCD2" : "DeviceLCD") : Device.OlderFlatPanel ? "DeviceDFP2" : "DeviceDFP";
                if (!list.Contains(aspect))
                {
                    list += ";" + aspect;
                }
            }
            return list;
        }

        public int GetPRIRETIAAdapterInfo(int adapterIndex, ref PRIRETIAAdapterInfoDataStruct info)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0)
            {
                return BadParameter;
            }
            info.FamilyID = FamilyId;
            info.DeviceID = Device.DeviceId;
            info.BusType = (uint)BUSTYPE.BUSTYPE_PCIE;
            info.CurrentPCIELaneWidth = info.MaxPCIELaneWidth = PcieLanes;
            // The bus bridge offers AGP 1x, 2x, 4x and 8x (a mask), and runs at the fastest.
            info.SupportedAGPSpeed = 1 | 2 | 4 | 8;
            info.CurrentAGPSpeed = 8;
            info.CoreClock = CoreClock;
            info.MemoryClock = MemoryClock;
            info.MemorySize = MemorySize;
            info.MemoryTypeString = "GDDR3";
            info.DriverPath = AppDomain.CurrentDomain.BaseDirectory;
            info.NBVendorID = info.SBVendorID = info.NBDeviceID = info.SBDeviceID = 0;
            info.VideoBIOSVersion = BiosVersion;
            info.VideoBIOSPartNumber = BiosPartNumber;
            info.VideoBIOSDate = BiosDate;
            return Ok;
        }

        /// <summary>The driver's feature list (the adapter's driver setting AspectList), separated by ';'.</summary>
        public bool InitAspectList(int adapterIndex, ref string aspectList)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0)
            {
                return false;
            }
            aspectList = Device.IsGPU(adapterIndex) ? Device.Get(Device.Settings, AspectListKey, DriverAspects()) : DeviceAspects(CousinAspects);
            return true;
        }

        /// <summary>Headless: no display is connected.</summary>
        public bool IsHeadless(int adapterIndex)
        {
            lock (Device.Sync)
            {
                return !IsAdapter(adapterIndex) ? Device.IsGPU(adapterIndex) : !Device.Displays.Exists(d => d.Connected);
            }
        }

        /// <summary>No program holds the simulated adapter for itself.</summary>
        public bool IsExclusiveMode(int adapterIndex)
        {
            return false;
        }

        public int GetLCDDisplayNativeRes(int adapterIndex, ref int width, ref int height)
        {
            return IsAdapter(adapterIndex) ? NotSupported : BadParameter;
        }

        public int IsSamePhysicalAdapter(int adapterIndex, int otherAdapterIndex, ref bool same)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0 || Device.GPUOfAdapter(otherAdapterIndex) < 0)
            {
                return BadParameter;
            }
            same = Device.GPUOfAdapter(adapterIndex) == Device.GPUOfAdapter(otherAdapterIndex);
            return Ok;
        }

        public void NofityDEMAdapterEnabled(int adapterIndex)
        {
            if (IsAdapter(adapterIndex))
            {
                Device.Set(Device.Settings, ActiveKey, 1);
            }
        }

        /// <summary>The operating system's view of the adapter is read when asked for, so there is nothing to refresh.</summary>
        public void RefreshOSAdapterInfoInDEMGX()
        {
        }

        public int GetUMAFrameBufferInfo(int adapterIndex, ref int current, ref int count, out int[] sizes)
        {
            sizes = (int[])UMASizes.Clone();
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            current = Load(Device.Settings, UMAKey, 1);
            count = sizes.Length;
            return Ok;
        }

        public int SetUMAFrameBufferInfo(int adapterIndex, int index, int count)
        {
            if (!IsAdapter(adapterIndex) || count != UMASizes.Length || index < 0 || index >= count)
            {
                return BadParameter;
            }
            Keep(Device.Settings, UMAKey, index);
            return Ok;
        }

        /// <summary>The simulated adapter never hangs, so there is no dump of a recovery.</summary>
        public int GetDriverDumpData(ref bool needReboot, ref string filePath, ref int adapterIndex)
        {
            needReboot = false;
            return Fail;
        }

        public int GetStereoSupport(int adapterIndex, ref int stereoSupportType)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            stereoSupportType = Device.Workstation ? StereoViaConnector : 0;
            return Ok;
        }

        /// <summary>Whether the mapped displays together are wider than one surface of the adapter, or its desktop is spread over other adapters.</summary>
        public bool IsCurrentModeVeryLargeDesktopMode(int adapterIndex)
        {
            lock (Device.Sync)
            {
                int right = 0;
                foreach (Display display in Device.Displays)
                {
                    if (display.Mapped && display.Current != null)
                    {
                        right = Math.Max(right, display.X + display.Current.Width);
                    }
                }
                return (IsAdapter(adapterIndex) && right > SurfaceWidth) || Device.VeryLargeDesktopMaster == adapterIndex;
            }
        }

        /// <summary>The operating system this runs on; memory and processor speed as the system reports them, 0 where it does not.</summary>
        public int GetOSInfo(ref OSInfoDataStruct info)
        {
            info.WindowsVersion = Environment.OSVersion.VersionString;
            info.PhysicalMemory = SystemNumber("/proc/meminfo", "MemTotal:") * 1024;
            info.CPUSpeed = (int)SystemNumber("/proc/cpuinfo", "cpu MHz");
            return Ok;
        }

        /// <summary>The first number on the line of file that starts with label; 0 when there is none.</summary>
        static long SystemNumber(string file, string label)
        {
            try
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.StartsWith(label))
                    {
                        string text = line.Substring(line.IndexOf(':') + 1).Trim().Split(' ', '.')[0];
                        long value;
                        return long.TryParse(text, out value) ? value : 0;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return 0;
        }

        /// <summary>Longhorn (Windows Vista) or later; an operating system other than Windows counts as a current one.</summary>
        public bool IsOSTypeLHOrAbove()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform != PlatformID.Win32NT || os.Version.Major >= 6;
        }

        public int GetOSAdapterInfo(int adapterIndex, ref OSAdapterInfoDataStruct info)
        {
            if (Device.GPUOfAdapter(adapterIndex) < 0)
            {
                return BadParameter;
            }
            info.AdapterName = Device.AdapterName + (Device.IsGPU(adapterIndex) ? "" : Secondary);
            info.PNPDeviceID = string.Format(@"PCI\VEN_{0:X4}&DEV_{1:X4}&SUBSYS_{1:X4}{0:X4}&REV_00", Device.VendorId, Device.DeviceId);
            // The system's screens, one a desktop in the controllers' order, name the display devices (Mono on X:
            // "Display 0", "Display 1"); an adapter without a screen of its own keeps the Windows name.
            int controller = Device.ControllerOfAdapter(adapterIndex);
            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            info.DisplayDeviceName = 0 <= controller && controller < screens.Length ? screens[controller].DeviceName : @"\\.\DISPLAY" + (adapterIndex + 1);
            return Ok;
        }
    }
}
