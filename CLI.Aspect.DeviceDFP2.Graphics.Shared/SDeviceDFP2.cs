using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared
{
    /// <summary>
    /// The runtime flat panel aspect of the older generation (RT_DeviceDFP2): the HDTV support page asks it whether a
    /// custom format is valid and has it turn underscan off around the format dialog and back on.
    /// </summary>
    public interface IDeviceDFP2 : IAspect
    {
        bool IsDFPCustomizedModeValid(DisplayCustomizedMode customizedMode);

        bool DisableUnderscanIfNeeded(ref bool isDisabled);

        bool RestoreUnderscan();
    }

    /// <summary>
    /// The older flat panel aspect of one display (named AspectName + "." + display index): what the panel reports
    /// (with its audio and HDMI connection), its image scaling (full panel or centred), the alternate DVI mode and
    /// reduced DVI frequency, the forced HDTV modes, the HDTV custom formats and the colour correction that the
    /// second-generation device aspects share. Its features are those of the newer flat panel aspect (SDeviceDFP).
    /// </summary>
    [Serializable]
    public sealed class SDeviceDFP2 : SDeviceProperty2
    {
        public static readonly string AspectName = "DeviceDFP2";

        public readonly DFPInfo_Feature DFPInfoText;
        public readonly DFPImageScale_Feature DFPImageScaleControls;
        public readonly AlternateDVISetting_Feature AlternateDVISettingControls;
        public readonly ReduceDVISetting_Feature ReduceDVISettingControls;
        public readonly TroubleShoot_Feature TroubleShootControls;
        /// <summary>The HDTV custom formats, in the older value model (as the component video aspect keeps them).</summary>
        public readonly SCustomFormats CustomFormats;

        public SDeviceDFP2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<DFPInfo, Value_DFPInfo> dfpInfo_Current, out Secured<DFPInfo, Value_DFPInfo> dfpInfo_Default, out Secured<Usability, Value_Usability> usabilityDFPInfo,
            out Secured<DFPImageScale, Value_DFPImageScale> imageScale_Current, out Secured<DFPImageScale, Value_DFPImageScale> imageScale_Default, out Secured<Usability, Value_Usability> usabilityImageScale,
            out Secured<bool, Value_bool> alternateDVI_Current, out Secured<bool, Value_bool> alternateDVI_Default, out Secured<Usability, Value_Usability> usabilityAlternateDVI,
            out Secured<bool, Value_bool> reduceDVI_Current, out Secured<bool, Value_bool> reduceDVI_Default, out Secured<Usability, Value_Usability> usabilityReduceDVI,
            out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Current, out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Default, out Secured<Usability, Value_Usability> usabilityTroubleShoot,
            out _CustomFormatsList_ customFormats_Current, out _CustomFormatsList_ customFormats_Default, out _Usability_ usabilityCustomFormats,
            out Secured<int, Value_int> hue_Current, out Secured<int, Value_int> hue_Default, out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue, out Secured<int, Value_int> saturation_Step, out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current, out Secured<int, Value_int> temperature_Default, out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Tracking hasChanges, out Tracking hasUpdated, SDeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex, iAspect, out usabilityAspect, info,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, out hasChanges, out hasUpdated, ProfileControllingOptions.Default, false)
        {
            DFPInfoText = new DFPInfo_Feature(hasChanges, hasUpdated, out usabilityDFPInfo, out dfpInfo_Current, out dfpInfo_Default);
            DFPImageScaleControls = new DFPImageScale_Feature(hasChanges, hasUpdated, out usabilityImageScale, out imageScale_Current, out imageScale_Default);
            AlternateDVISettingControls = new AlternateDVISetting_Feature(hasChanges, hasUpdated, out usabilityAlternateDVI, out alternateDVI_Current, out alternateDVI_Default);
            ReduceDVISettingControls = new ReduceDVISetting_Feature(hasChanges, hasUpdated, out usabilityReduceDVI, out reduceDVI_Current, out reduceDVI_Default);
            TroubleShootControls = new TroubleShoot_Feature(hasChanges, hasUpdated, out usabilityTroubleShoot, out troubleShoot_Current, out troubleShoot_Default);
            CustomFormats = new SCustomFormats(out customFormats_Current, out customFormats_Default, out usabilityCustomFormats, new _boolean_(), new _boolean_());
            Features = new Feature[] { DFPInfoText, DFPImageScaleControls, AlternateDVISettingControls, ReduceDVISettingControls, TroubleShootControls, ColourCorrection };
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceDFP2(SDeviceDFP2 old)
            : base(old)
        {
            DFPInfoText = new DFPInfo_Feature(old.DFPInfoText);
            DFPImageScaleControls = new DFPImageScale_Feature(old.DFPImageScaleControls);
            AlternateDVISettingControls = new AlternateDVISetting_Feature(old.AlternateDVISettingControls);
            ReduceDVISettingControls = new ReduceDVISetting_Feature(old.ReduceDVISettingControls);
            TroubleShootControls = new TroubleShoot_Feature(old.TroubleShootControls);
            CustomFormats = new SCustomFormats(old.CustomFormats);
            Features = new Feature[] { DFPInfoText, DFPImageScaleControls, AlternateDVISettingControls, ReduceDVISettingControls, TroubleShootControls, ColourCorrection };
        }
    }
}
