// Wireless displays near the simulated card (see Device.cs): what a scan of its wireless display adapter finds,
// which of them it pairs with (a PIN the display shows, or the display's push button), which one it is connected
// to, and the name the user gave each. The ADL stand-in (ADL.WirelessDisplay.cs) reads and sets it.
namespace SimulatedDevice
{
    using System.Collections.Generic;

    public sealed class WirelessDisplay
    {
        public readonly int Id;
        public readonly string Model;
        public readonly string Manufacturer;
        public readonly string MacAddress;
        /// <summary>The PIN the display shows to pair with it; null when it pairs by its push button.</summary>
        public readonly string Pin;
        public readonly float SignalStrength;
        public string FriendlyName;
        public bool Paired;
        public bool Connected;

        public WirelessDisplay(int id, string model, string manufacturer, string macAddress, string pin, float signalStrength)
        {
            Id = id;
            Model = model;
            Manufacturer = manufacturer;
            MacAddress = macAddress;
            Pin = pin;
            SignalStrength = signalStrength;
            FriendlyName = model;
        }
    }

    public static partial class Device
    {
        /// <summary>The card's wireless display adapter and its radio.</summary>
        public static bool WirelessRadioOn = true;

        /// <summary>How many displays the card can know at a time.</summary>
        public const int MaxWirelessDisplays = 4;

        /// <summary>Whether the card is scanning for displays; what it found by then stays found.</summary>
        public static bool WirelessScanning;

        public static readonly List<WirelessDisplay> WirelessDisplaysInRange = new List<WirelessDisplay>
        {
            new WirelessDisplay(1, "SIM-TV55", "SIM", "00:1B:2C:3D:4E:01", "12345670", 0.8f),
            new WirelessDisplay(2, "SIM-Projector", "SIM", "00:1B:2C:3D:4E:02", null, 0.6f),
        };

        /// <summary>The displays a scan has found, in the order it found them.</summary>
        public static readonly List<WirelessDisplay> WirelessDisplaysFound = new List<WirelessDisplay>();
    }
}
