// The DisplayPort 1.2 output of the simulated card (see Device.cs) with a multi-stream (MST) branch device on it.
// SIMULATED_MST=n (1 to 4) at start plugs the branch in: the flat panel on its first port, a further DisplayPort
// monitor on each of the others (connected, not showing a desktop until the program maps it). The branch's
// displays share the link's bandwidth; each takes what its current mode needs while it shows a desktop.
namespace SimulatedDevice
{
    using System;
    using System.Collections.Generic;

    public static partial class Device
    {
        /// <summary>The card's DisplayPort connector that the branch hangs off.</summary>
        public const int DisplayPortConnector = 1;
        /// <summary>A DisplayPort 1.2 link: four lanes at 5.4 Gbit/s, less the 8b/10b coding, in Mbit/s.</summary>
        public const int DisplayPortBandwidthMbps = 17280;
        /// <summary>Bits a pixel takes on the link (8 per colour).</summary>
        const int LinkBitsPerPixel = 24;

        /// <summary>The displays on the branch's ports, port 1 first (lock Sync around their use); empty without a branch.</summary>
        public static readonly List<Display> MstBranch = new List<Display>();

        static partial void StartMst()
        {
            PlugMstBranch(Math.Min(4, Switch("SIMULATED_MST", 0)));
        }

        /// <summary>Plugs a branch device with the given number of ports into the DisplayPort output.</summary>
        public static void PlugMstBranch(int ports)
        {
            lock (Sync)
            {
                MstBranch.Clear();
                if (ports < 1)
                {
                    return;
                }
                MstBranch.Add(Displays.Find(d => d.Kind == DisplayKind.DigitalFlatPanel));
                for (int port = 2; port <= ports; port++)
                {
                    int index = 0;
                    Displays.ForEach(d => index = Math.Max(index, d.Index + 1));
                    MstBranch.Add(Add(new Display(index, "DisplayPort Monitor " + port, "SIM", DisplayKind.DigitalFlatPanel),
                        new[] { new Mode(1280, 1024, 32, 60), new Mode(1920, 1080, 32, 60) }));
                }
            }
        }

        /// <summary>Whether the display is on the DisplayPort output.</summary>
        public static bool OnDisplayPort(Display display)
        {
            lock (Sync)
            {
                return MstBranch.Contains(display);
            }
        }

        /// <summary>The link bandwidth the display takes: what its current mode sends while it shows a desktop.</summary>
        public static int MstAllocatedMbps(Display display)
        {
            lock (Sync)
            {
                Mode mode = display.Current;
                return display.Mapped && mode != null ? (int)((long)mode.Width * mode.Height * mode.RefreshRate * LinkBitsPerPixel / 1000000) : 0;
            }
        }

        /// <summary>The branch device's own identifier.</summary>
        public static string MstBranchGuid
        {
            get { return string.Format("{0:X4}{1:X4}-0000-0000-0000-{2:X12}", VendorId, DeviceId, DisplayPortConnector); }
        }
    }
}
