/*
 * Trackbar handlers receive a name string and an integer directly, not an EventArgs subclass.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal delegate void TrackbarChangedEventHandler(object sender, string nameIn, int valueIn);    
}
