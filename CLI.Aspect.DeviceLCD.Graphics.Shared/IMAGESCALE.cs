namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    /// <summary>
    /// How the notebook panel shows a mode smaller than itself: expanded to the full panel, at its
    /// own size in the centre (the panel's expansion off), or expanded keeping its aspect ratio.
    /// The numbers are the page's radio button tags.
    /// </summary>
    public enum IMAGESCALE
    {
        IMAGE_EXPANSION = 0,
        GPU_SCALING = 1,
        ASPECT_RATIO_SCALING = 2,
    }
}
