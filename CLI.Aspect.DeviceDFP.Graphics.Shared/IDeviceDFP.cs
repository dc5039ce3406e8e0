using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// What the flat panel's runtime aspect offers its pages beside its values: the HDTV (custom
    /// format) modes the panel is given, checked first, and the underscan they may need switched off
    /// and back on.
    /// </summary>
    public interface IDeviceDFP : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        bool IsDFPCustomizedModeValid(DisplayCustomizedMode customizedMode);

        bool DisableUnderscanIfNeeded(ref bool isDisabled);

        bool AddCustomFormatMode(DisplayCustomizedMode customizedMode);

        bool RemoveCustomFormatMode(DisplayCustomizedMode customizedMode);

        bool RestoreUnderscan();
    }
}
