// Stand-in for the very large desktop in ATIDEMOS.DLL's aspect list: the driver of a card with more than one
// adapter offers it (SimulatedDevice.Device.VeryLargeDesktop.cs keeps its state).
using SimulatedDevice;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS
    {
        /// <summary>The very large desktop, which the driver adds to the list where a second adapter can take part.</summary>
        static string VeryLargeDesktopAspects()
        {
            return Device.GPUs > 1 ? ";VeryLargeDesktop" : "";
        }
    }
}
