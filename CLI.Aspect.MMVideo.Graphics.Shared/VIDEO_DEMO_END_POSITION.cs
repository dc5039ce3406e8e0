namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Where demo mode splits the picture into the processed and the plain part (SMMDemoModeFeature.DemoModeMode).
    /// </summary>
    public enum VIDEO_DEMO_END_POSITION
    {
        VIDEO_DEMO_MODE_LEFTRIGHT = 1,
    }
}
