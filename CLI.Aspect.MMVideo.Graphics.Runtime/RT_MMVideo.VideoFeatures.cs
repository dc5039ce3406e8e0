using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    /// <summary>
    /// The members of RT_MMVideo that its files use and none declares: the log prefix, the power source that
    /// SMMVideo is told of, and the holders of the driver's multimedia features (Video_Feature), which the
    /// shared state hands back and the feature code (DoRefresh_VideoFeatures and its kin) fills.
    /// </summary>
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        private const string _LogPrefix = "RT_MMVideo";

        private Dictionary<int, Secured<FeatureCaps, Value_FeatureCaps>> FeatureCaps_Current;
        private Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> FeatureValues_Current;
        private Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> FeatureValues_Default;
        private Dictionary<int, Secured<Usability, Value_Usability>> VideoFeature_Usability;
        private List<string> Features_Supported = new List<string>();
        private int NumOfFeatures;

        /// <summary>
        /// Whether the machine runs on mains power (the power-play event SMMVideo is built for).
        /// </summary>
        private static bool isAC4PowerPlayEvent
        {
            get
            {
                WinAPIs.SYSTEM_POWER_STATUS status = new WinAPIs.SYSTEM_POWER_STATUS();
                return !WinAPIs.GetSystemPowerStatus(ref status) || status.ACLineStatus != (byte)WinAPIs.PowerStatus.PoweredByBattery;
            }
        }

        /// <summary>
        /// The suffix the driver gives the video names of this adapter (its VIDEO_NAME_SUFFIX setting: standard,
        /// primary, secondary); empty where it gives none. SMMVideo.nameModifier, which the pages' and hotkeys'
        /// names are made with.
        /// </summary>
        private string GetVideoName()
        {
            string suffix = string.Empty;
            if (!NullDriver && demDriverSettings != null
                && demDriverSettings.Get(Adapter.SAdapter.Index, videoNameSuffixReg, ref suffix) != 0)
            {
                suffix = string.Empty;
            }
            return suffix ?? string.Empty;
        }
    }
}
