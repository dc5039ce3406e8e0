// Stand-in for the wireless display functions of the vendor's display library VELVIVEX.ADL (see ADL.cs), which
// RT_WirelessDisplay calls: the simulated card's wireless display adapter (SimulatedDevice.Device.Wireless.cs)
// scans for the displays in range, connects to one of them, pairing by the PIN the display shows or by its push
// button, disconnects, and keeps the name the user gives a display.
namespace VELVIVEX.ADL
{
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    /// <summary>One display a scan found.</summary>
    public struct ADLWirelessDisplayInfo
    {
        public int Id;
        public string Model;
        public string Manufacturer;
        public string MacAddress;
        public string Name;
        public float SignalStrength;
        /// <summary>ADL_TRUE: it pairs by a PIN it shows; ADL_FALSE: by its push button.</summary>
        public int PinPairing;
        public int Paired;
        public int Connected;
    }

    public delegate int ADL_WirelessDisplay_Caps_Delegate(int adapterIndex, ref int supported, ref int maxDisplays, ref int radioOn);
    public delegate int ADL_WirelessDisplay_Discovery_Set_Delegate(int adapterIndex, int scanning);
    public delegate int ADL_WirelessDisplay_Discovery_Get_Delegate(int adapterIndex, ref int scanning, ref int numDisplays);
    public delegate int ADL_WirelessDisplay_Info_Get_Delegate(int adapterIndex, int displayIndex, ref ADLWirelessDisplayInfo info);
    public delegate int ADL_WirelessDisplay_Connect_Delegate(int adapterIndex, int displayIndex, string pin, int pushedButton);
    public delegate int ADL_WirelessDisplay_Disconnect_Delegate(int adapterIndex, int displayIndex);
    public delegate int ADL_WirelessDisplay_Name_Set_Delegate(int adapterIndex, int displayIndex, string name);

    public static partial class ADL
    {
        /// <summary>What a connect returns when the display asks to be paired first (its PIN or its button).</summary>
        public const int ADL_WD_PAIRING_REQUIRED = 1;

        public static ADL_WirelessDisplay_Caps_Delegate ADL_WirelessDisplay_Caps = WirelessCaps;
        public static ADL_WirelessDisplay_Discovery_Set_Delegate ADL_WirelessDisplay_Discovery_Set = WirelessDiscoverySet;
        public static ADL_WirelessDisplay_Discovery_Get_Delegate ADL_WirelessDisplay_Discovery_Get = WirelessDiscoveryGet;
        public static ADL_WirelessDisplay_Info_Get_Delegate ADL_WirelessDisplay_Info_Get = WirelessInfoGet;
        public static ADL_WirelessDisplay_Connect_Delegate ADL_WirelessDisplay_Connect = WirelessConnect;
        public static ADL_WirelessDisplay_Disconnect_Delegate ADL_WirelessDisplay_Disconnect = WirelessDisconnect;
        public static ADL_WirelessDisplay_Name_Set_Delegate ADL_WirelessDisplay_Name_Set = WirelessNameSet;

        private static int WirelessCaps(int adapterIndex, ref int supported, ref int maxDisplays, ref int radioOn)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            supported = ADL_TRUE;
            maxDisplays = Device.MaxWirelessDisplays;
            radioOn = Device.WirelessRadioOn ? ADL_TRUE : ADL_FALSE;
            return Result.ADL_OK;
        }

        /// <summary>A scan, which needs the radio on, finds the displays in range that it had not found yet.</summary>
        private static int WirelessDiscoverySet(int adapterIndex, int scanning)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                if (scanning == ADL_TRUE && !Device.WirelessRadioOn)
                {
                    return Result.ADL_ERR;
                }
                Device.WirelessScanning = scanning == ADL_TRUE;
                foreach (WirelessDisplay display in Device.WirelessDisplaysInRange)
                {
                    if (Device.WirelessScanning && !Device.WirelessDisplaysFound.Contains(display) && Device.WirelessDisplaysFound.Count < Device.MaxWirelessDisplays)
                    {
                        Device.WirelessDisplaysFound.Add(display);
                    }
                }
            }
            return Result.ADL_OK;
        }

        private static int WirelessDiscoveryGet(int adapterIndex, ref int scanning, ref int numDisplays)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                scanning = Device.WirelessScanning ? ADL_TRUE : ADL_FALSE;
                numDisplays = Device.WirelessDisplaysFound.Count;
            }
            return Result.ADL_OK;
        }

        /// <summary>The found display at the index, or null with status set to the error.</summary>
        private static WirelessDisplay FoundDisplay(int adapterIndex, int displayIndex, out int status)
        {
            status = !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX
                : displayIndex < 0 || displayIndex >= Device.WirelessDisplaysFound.Count ? Result.ADL_ERR_INVALID_DISPLAY_IDX : Result.ADL_OK;
            return status == Result.ADL_OK ? Device.WirelessDisplaysFound[displayIndex] : null;
        }

        private static int WirelessInfoGet(int adapterIndex, int displayIndex, ref ADLWirelessDisplayInfo info)
        {
            lock (Device.Sync)
            {
                int status;
                WirelessDisplay display = FoundDisplay(adapterIndex, displayIndex, out status);
                if (display != null)
                {
                    info.Id = display.Id;
                    info.Model = display.Model;
                    info.Manufacturer = display.Manufacturer;
                    info.MacAddress = display.MacAddress;
                    info.Name = display.FriendlyName;
                    info.SignalStrength = display.SignalStrength;
                    info.PinPairing = display.Pin != null ? ADL_TRUE : ADL_FALSE;
                    info.Paired = display.Paired ? ADL_TRUE : ADL_FALSE;
                    info.Connected = display.Connected ? ADL_TRUE : ADL_FALSE;
                }
                return status;
            }
        }

        /// <summary>
        /// Connects to a display, the only one then; one not paired yet pairs first: with the PIN it shows, or with its
        /// button pushed (ADL_WD_PAIRING_REQUIRED while neither is given, ADL_ERR for a wrong PIN).
        /// </summary>
        private static int WirelessConnect(int adapterIndex, int displayIndex, string pin, int pushedButton)
        {
            lock (Device.Sync)
            {
                int status;
                WirelessDisplay display = FoundDisplay(adapterIndex, displayIndex, out status);
                if (display == null)
                {
                    return status;
                }
                if (!display.Paired)
                {
                    bool given = display.Pin != null ? !string.IsNullOrEmpty(pin) : pushedButton == ADL_TRUE;
                    if (!given)
                    {
                        return ADL_WD_PAIRING_REQUIRED;
                    }
                    if (display.Pin != null && pin != display.Pin)
                    {
                        return Result.ADL_ERR;
                    }
                    display.Paired = true;
                }
                foreach (WirelessDisplay other in Device.WirelessDisplaysFound)
                {
                    other.Connected = other == display;
                }
                return Result.ADL_OK;
            }
        }

        private static int WirelessDisconnect(int adapterIndex, int displayIndex)
        {
            lock (Device.Sync)
            {
                int status;
                WirelessDisplay display = FoundDisplay(adapterIndex, displayIndex, out status);
                if (display != null)
                {
                    display.Connected = false;
                }
                return status;
            }
        }

        private static int WirelessNameSet(int adapterIndex, int displayIndex, string name)
        {
            lock (Device.Sync)
            {
                int status;
                WirelessDisplay display = FoundDisplay(adapterIndex, displayIndex, out status);
                if (display != null)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        return Result.ADL_ERR_INVALID_PARAM;
                    }
                    display.FriendlyName = name;
                }
                return status;
            }
        }
    }
}
