/*
 * D1 through D5 are 0 to 4, and NotSelected is fixed at 6.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    public enum JapaneseFormats
    {
        D1,
        D2,
        D3,
        D4,
        D5,
        NotSelected = 6
    }
}
