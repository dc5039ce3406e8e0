// Stand-in for the outside versioned driver-settings contracts of video: overlay, theater mode, video
// adjustments, de-interlacing, video capabilities and playback.
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public interface IDEMVideoOverlaySettings_0600 : IDEMI
    {
        int GetVideoOverlayAdjustDataAndInfo(int adapterIndex, out OverlayDataStruct[] data);
        int SetVideoOverlayAdjustData(int adapterIndex, int item, int value);
        int GetVideoOverlayTheaterModeInfo(int adapterIndex, ref int displayMode, ref int theaterSettings);
        int SetVideoOverlayTheaterModeInfo(int adapterIndex, int displayMode, int theaterSettings);
    }

    public interface IDEMVideoTheaterModeSettings_0601 : IDEMI
    {
        int GetVideoTheaterModeInfo(int adapterIndex, ref int displayMode, ref int theaterSettings);
        int SetVideoTheaterModeInfo(int adapterIndex, int displayMode, int theaterSettings);
    }

    public interface IDEMMMVideoSettings_0804 : IDEMI
    {
        int GetMMVideoAdjustInfo(int adapterIndex, out MMVideoDataStruct[] data, ref bool applicationDecides);
        int SetMMVideoAdjustData(int adapterIndex, MMVideoSetDataStruct[] data, bool commit);
        int SetMMVideoAdjustData(int adapterIndex, MMVideoSetDataStruct[] data, bool commit, bool applicationDecides);
    }

    public interface IDEMMMVideoSettings_1010 : IDEMI
    {
        int GetMMVideoAdjustInfo(int adapterIndex, BDFDataStruct bdf, out MMVideoDataStruct[] data, ref bool applicationDecides);
        int SetMMVideoAdjustData(int adapterIndex, BDFDataStruct bdf, MMVideoSetDataStruct[] data, bool commit);
        int SetMMVideoAdjustData(int adapterIndex, BDFDataStruct bdf, MMVideoSetDataStruct[] data, bool commit, bool applicationDecides);
    }

    public interface IDEMMMDeIntLacingSettings_0601 : IDEMI
    {
        int GetMMDeIntLacingInfo(int adapterIndex, out MMDeIntLacingDataStruct data, ref bool enabled);
        int SetMMDeIntLacingData(int adapterIndex, int mode, bool commit);
        int EnableLetApplicationDecideForDeIntLacing(int adapterIndex);
    }

    public interface IDEMMMDeIntLacingSettings_1010 : IDEMI
    {
        int GetMMDeIntLacingInfo(int adapterIndex, BDFDataStruct bdf, ref MMDeIntLacingDataStruct data, ref bool enabled);
        int SetMMDeIntLacingData(int adapterIndex, BDFDataStruct bdf, int mode, bool commit);
        int EnableLetApplicationDecideForDeIntLacing(int adapterIndex, BDFDataStruct bdf);
    }

    public interface IDEMGraphicsVideoCaps_0906 : IDEMI
    {
        int GetVideoCapability(int adapterIndex, int videoWidth, int videoHeight, ref MMVideoCapsStruct sdCaps, ref MMVideoCapsStruct hdCaps, ref MMVideoGenericCapsStruct genericCaps);
    }

    public interface IDEMGraphicsVideoCaps_1010 : IDEMI
    {
        int GetVideoCapability(int adapterIndex, BDFDataStruct bdf, int videoWidth, int videoHeight, ref MMVideoCapsStruct sdCaps, ref MMVideoCapsStruct hdCaps, ref MMVideoGenericCapsStruct genericCaps);
    }

    public interface IDEMMMPlayback_0601 : IDEMI
    {
    }
}
