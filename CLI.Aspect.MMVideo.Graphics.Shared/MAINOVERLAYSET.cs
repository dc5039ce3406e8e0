namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// MAIN_CUSTOM is 0, so an unset value means custom, not a preset.
    /// </summary>
    public enum MAINOVERLAYSET
    {
        MAIN_CUSTOM,
        MAIN_PRESET1,
        MAIN_PRESET2,
        MAIN_PRESET3,
        MAIN_PRESET4,

        // The names the runtime uses: no preset, or one of the four.
        MAINOVERLAYSET_NONE = MAIN_CUSTOM,
        MAINOVERLAYSET_SET1 = MAIN_PRESET1,
        MAINOVERLAYSET_SET2 = MAIN_PRESET2,
        MAINOVERLAYSET_SET3 = MAIN_PRESET3,
        MAINOVERLAYSET_SET4 = MAIN_PRESET4
    }
}
