// Stand-in for the desktop side of the vendor's display library VELVIVEX.ADL (see ADL.cs), as the simulated card
// shows its desktops (SimulatedDevice Device.Cousins.cs): with an adapter per desktop, each controller of the first
// GPU is a logical adapter, and the library answers on each of them as on the first (ADL.IsAdapter); a desktop's
// DisplayMapIndex is then the index of its logical adapter, as the operating system numbers its display devices
// (\\.\DISPLAY1 is map 0). ADL_Display_DisplayMapConfig_Get reports an adapter's own desktop, or with this option
// every desktop of its GPU.
namespace VELVIVEX.ADL
{
    public static partial class ADL
    {
        private const int MapOptionGPUInfo = 1;
    }
}
