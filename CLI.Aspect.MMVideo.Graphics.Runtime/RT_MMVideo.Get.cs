/*
 * Hands out the video settings as aspect values: the plain get and the pre-notify step each build
 * a new SMMVideo from them, while the real get returns the settings object itself.
 */
using System.Drawing;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        protected override void DoPreNotify()
        {
            // The change is noted before SAspect is rebuilt, so the new SMMVideo sees the settings
            // after the change is recorded.
            mmVideoSettings.NoteChange();
            SAspect = new SMMVideo(mmVideoSettings);
        }

        protected override SCCAA DoGet()
        {
            return new SMMVideo(mmVideoSettings);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // Unlike DoGet, no SMMVideo is built; callers receive the field's own instance.
            return mmVideoSettings;
        }
    }
}
