/*
 * Bundles the display options, the selected refresh-rate and panning indices, the detection mode,
 * and the refresh-rate and panning-mode arrays into the single argument of PopulateUIDelegate. The
 * fields are public, mutable and unvalidated.
 */
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
    public sealed class PopulateUIArgs
    {
        public SDisplaysOptions DisplayOptions;
        public int              SelectedRefreshRateIndex;
        public int              SelectedDesktopPanningIndex;
        public DisplayDetection SelectedDisplayDetectionMode;
        public int[]            RefreshRateList;
        public PANNINGMODE[]    DPModes;
    }
}
