using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo
{
    /// <summary>
    /// The bits of a multimedia feature's properties (FeatureCaps.FeatureProperties_) as the video pages read
    /// them: the kind of value the feature takes, whether it is a switch that others follow, and which view
    /// (standard or advanced) shows it. The bits are those of SMMVideo's FEATURE_PROPERTIES_ constants.
    /// </summary>
    public enum eFP_PRIRETIA
    {
        FP_NONE = 0,
        FP_BOOLEAN = 0,
        FP_INTEGER = SMMVideo.FEATURE_PROPERTIES_INT_RANGE,
        FP_FLOAT = SMMVideo.FEATURE_PROPERTIES_FLOAT_RANGE,
        FP_ENUM = SMMVideo.FEATURE_PROPERTIES_ENUM,
        FP_MASK_TYPE = SMMVideo.FEATURE_PROPERTIES_ADJUSTMASK,
        FP_INTERFACE_MASTER = SMMVideo.FEATURE_PROPERTIES_TOGGLE,
        FP_MASK_INTERFACE = SMMVideo.FEATURE_PROPERTIES_TOGGLE,
        FP_ACCESS_MASTER = SMMVideo.FEATURE_PROPERTIES_OVERRIDE,
        FP_MASK_ACCESS = SMMVideo.FEATURE_PROPERTIES_OVERRIDE,
        FP_PRIRETIAOnly = SMMVideo.FEATURE_PROPERTIES_ADVANCED,
        FP_OEMOnly = SMMVideo.FEATURE_PROPERTIES_STANDARD
    }

    /// <summary>
    /// The control a switch feature shows (SMMVideo's FEATURE_CONTROL_TYPE_ constants).
    /// </summary>
    public enum eControl
    {
        eCHECK = SMMVideo.FEATURE_CONTROL_TYPE_CHECKBOX,
        eBUTTON = SMMVideo.FEATURE_CONTROL_TYPE_RBUTTON
    }

    /// <summary>
    /// The control a feature with a value shows (SMMVideo's FEATURE_ADJUSTMENT_TYPE_ constants).
    /// </summary>
    public enum eStyle
    {
        eSLIDER = SMMVideo.FEATURE_ADJUSTMENT_TYPE_SLIDER,
        eSPINBOX = SMMVideo.FEATURE_ADJUSTMENT_TYPE_SPINBOX,
        eSLIDERSPINBOX = SMMVideo.FEATURE_ADJUSTMENT_TYPE_SLIDER_SBOX,
        eTEXTBOX = SMMVideo.FEATURE_ADJUSTMENT_TYPE_TEXT
    }

    /// <summary>
    /// Who a feature is shown to: the standard view (features marked FP_OEMOnly) or the advanced one
    /// (FP_PRIRETIAOnly), as the dashboard's user types number them.
    /// </summary>
    public enum eAccessMode
    {
        AM_CLIENT = 0,
        AM_PRIRETIA = 1
    }
}
