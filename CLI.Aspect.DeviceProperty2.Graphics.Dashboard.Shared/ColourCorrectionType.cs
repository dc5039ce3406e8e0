/*
 * Names three kinds of adjustment: hue, temperature and saturation.
 */
namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared
{
    internal enum ColourCorrectionType 
    {
        Hue,
        Temperature,
        Saturation
    };
}
