/*
 * Graphics aspect contract adding curve points for a settings type, colour mode and bounding
 * rectangle, two black-and-white presets, and registering or unregistering an IMBRO for the
 * block-gamma-set event.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    public interface IAspect_DisplaysColour2 : IGraphicsAspect
    {
        System.Drawing.Point[] GetCurvePoints(TypeSettings type_, ColourMode colourMode_, System.Drawing.Rectangle rcBound_);
        void SetPC_Standard_black_white();
        void SetMicrosoft_MCE_black_white();
        void RegisterBlockGammaSetEvent(LOG.Foundation.IMBRO imbro);
        void UnRegisterBlockGammaSetEvent(LOG.Foundation.IMBRO imbro);
    }
}
