using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    /// <summary>
    /// The colour presets of the adjustments step, by the value the video state's main set takes for each.
    /// </summary>
    internal enum PresetType
    {
        CUSTOM = MAINOVERLAYSET.MAIN_CUSTOM,
        PRESET1 = MAINOVERLAYSET.MAIN_PRESET1,
        PRESET2 = MAINOVERLAYSET.MAIN_PRESET2,
        PRESET3 = MAINOVERLAYSET.MAIN_PRESET3,
        PRESET4 = MAINOVERLAYSET.MAIN_PRESET4
    }
}
