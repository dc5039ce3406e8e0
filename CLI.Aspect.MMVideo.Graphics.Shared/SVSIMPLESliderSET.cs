/*
 * Names four simple slider presets, each given its own single bit.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    public enum SVSIMPLESliderSET
    {
        MAIN_LOW=0x01,
        MAIN_MEDIUM=0x02,
        MAIN_HIGH=0x04,
        MAIN_CUSTOM=0x08
    }
}
