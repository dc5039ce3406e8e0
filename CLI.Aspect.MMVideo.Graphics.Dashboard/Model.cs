using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// What the video page's controllers work on: the video state the page shows and changes, and which of the
    /// page's controls a change comes from.
    /// </summary>
    internal sealed class Model
    {
        internal Model(ref SMMVideo sharedAspect)
        {
            SharedAspect = sharedAspect;
        }

        internal SMMVideo SharedAspect { get; set; }

        internal string Source { get; set; }
    }
}
