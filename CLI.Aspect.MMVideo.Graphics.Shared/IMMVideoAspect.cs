/*
 * Declares what a video aspect offers on top of the graphics aspect interfaces. It can list and
 * read the main overlay sets and deinterlacing methods, and stage temporary overlay, theater and
 * deinterlacing settings, each reporting success as a bool. It can also reset or apply overlay
 * properties and enable the application preference.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Interface for MMVideo Aspects an Actor (timer) can use and Dashboard (user) Visualizes as needed.
    /// </summary>
     public interface IMMVideoAspect : IGraphicsAspect, IAspect, ICCAAFP, IMBRO, ICCAA
    {
        MAINOVERLAYSET[] GetMainSetList();
        MAINOVERLAYSET GetCurrentMainSet();
        bool SetTempMainSetting(MAINOVERLAYSET index);
        bool SetTempOverlayItem(OVERLAYITEMS item, float oValue);
        bool SetDefaultOverlay();
        void SetOverlayProperties();
        void ForceOverlayProperties();
        bool EnableApplicationPreference();
        bool SetTempTheaterInfo(int displayMode, int theaterSettings);
        bool SetTempDeinterlacingMethod(int newMethod);
        DEINTERLACINGMETHOD[] GetDeinterlacingMethodList();
        DEINTERLACINGMETHOD GetCurrentDeinterlacingMethod();

    }
}
