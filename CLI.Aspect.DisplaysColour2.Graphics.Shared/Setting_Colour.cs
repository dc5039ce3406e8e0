/*
 * Selectors for all or one of red, green and blue, and for all or one of gamma, brightness and
 * contrast.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    public enum ColourMode
    {
        Allchannels = 0,
        Red = 1,
        Green = 2,
        Blue = 3
    }
    public enum ColorChannel
    {
        Allchannels = 0,
        Gamma = 1,
        Brightness,
        Contrast,
    }
}
