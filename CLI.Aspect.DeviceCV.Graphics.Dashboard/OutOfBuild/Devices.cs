/*
 * Declares an internal three-value enum, numbered implicitly from zero.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    internal enum Devices
    {
        /// <summary>
        /// Zero, so default(Devices) yields this.
        /// </summary>
        Device_NumNone,
        Device_NumOne,
        Device_NumTwo
    }
}
