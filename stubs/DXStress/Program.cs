// Stand-in for DXStress.exe, the 3D stress program that the OverDrive clock tests run: there is no 3D device
// here, so it puts its load on the simulated GPU instead. For the seconds given (10 by default) it keeps the
// device's load file (SimulatedDevice.Device.LoadFile: its process id and 100 percent), which the simulated
// GPU reads as its activity, and removes the file when it ends. Exit code 0.
namespace DXStress
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using SimulatedDevice;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            int seconds;
            if (args.Length == 0 || !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
            {
                seconds = 10;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Device.LoadFile));
            File.WriteAllText(Device.LoadFile, Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture) + " 100");
            try
            {
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
            }
            finally
            {
                File.Delete(Device.LoadFile);
            }
            return 0;
        }
    }
}
