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
    }
}
