/*
 * Builds the runtime aspect for one digital flat-panel display on a graphics adapter, named after
 * the display index and tied to the adapter's caste. The constructor stores the driver-settings
 * interfaces, hooks the adapter's value-updated event and the caste's pre-apply event, and then,
 * under the aspect lock, creates the SDeviceDFP state object, which receives every value, range
 * and usability field by reference. If GetCousinAspect yields an existing RT_DeviceDFP, the new
 * state object is built from the cousin's state object, and the shared objects are assigned from
 * the cousin. Otherwise usability for each feature is read from the adapter and fresh shared
 * objects are made. Feature controllers are then built over the same fields on both paths, and the
 * remaining usabilities are filled in only when there is no cousin.
 */
using System;
using System.Runtime.CompilerServices;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.NEWAEM.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    sealed internal partial class RT_DeviceDFP : RT_GraphicsAspect, IDeviceDFP, IDeviceCustomResolution
    {
        #region Construction
        /// <summary>
        /// The base name is SDeviceDFP.AspectName, a dot and the display index, so display index 2
        /// gives a name ending in ".2". _Locker appears in the constructor initializer, which C#
        /// allows only for static members, so every instance passes the same lock object to the
        /// base.
        /// </summary>
        private RT_DeviceDFP(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, IDEMDriverSettings_0601 iDEMDriverSettings, IDEMDeviceDFPSettings_0601 iDEMDeviceDFPSettings, IDEMDeviceDFP2Settings_0601 iDEMDeviceDFP2Settings, IDEMDeviceDFP2Settings_0712 iDEMDeviceDFP2Settings_0712, IDEMDeviceDFP2Settings_0812 iDEMDeviceDFP2Settings_0812, IDEMDeviceCommonSettings_0601 iDEMDeviceCommonSettings, IDEMDeviceCommonSettings_0805 iDEMDeviceCommonSettings_0805, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings, IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2, IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings, IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706, IDEMMMVideoSettings_0804 iDEMDeviceLCDRtcSettings, bool nd, DeviceInfo info, out bool cousinAspect)
            : base(SDeviceDFP.AspectName + "." + info.DisplayIndex.ToString(), adapter, _Locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            // An out parameter must be definitely assigned before the constructor returns, so it
            // gets false first; only the cousin branch turns it to true.
            cousinAspect = false;
            // The settings interfaces are kept as fields; the controllers at the end of the
            // constructor receive the same objects through the parameters rather than through
            // these fields.
            _IDEMDriverSettings = iDEMDriverSettings;
            _IDEMDeviceDFPSettings = iDEMDeviceDFPSettings;
            _IDEMDeviceDFP2Settings = iDEMDeviceDFP2Settings;
            _IDEMDeviceDFP2Settings_0712 = iDEMDeviceDFP2Settings_0712;
            _IDEMDeviceDFP2Settings_0812 = iDEMDeviceDFP2Settings_0812;
            _IDEMDeviceCommonSettings = iDEMDeviceCommonSettings;
            _IDEMDeviceCommonSettings_0805 = iDEMDeviceCommonSettings_0805;
            _IDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            _IDEMDeviceCommon2Settings2 = iDEMDeviceCommon2Settings2;
            _IDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            _IDEMDeviceCommon3Settings_0706 = iDEMDeviceCommon3Settings_0706;
            _IDEMDeviceLCDRtcSettings = iDEMDeviceLCDRtcSettings;
            // NullDriver must be set before the controllers are built, because each controller
            // constructor reads it as its last argument.
            NullDriver = nd;

            // Records the adapter's SAdapter as it is when this aspect is created.
            OldSAdapter = Adapter.SAdapter;

            // The handler delegate is kept in a field rather than created inline; C# removes a
            // handler only when given a delegate equal to the one attached, so the stored instance
            // is what a later removal would need.
            _DeviceDFPNotifyAdapterValueUpdated = new NotifyCCAA(NotifyeeValueUpdated);
            ((ICCAA)IGraphicsAdapter).ValueUpdated += _DeviceDFPNotifyAdapterValueUpdated;

            // Adapter.Caste is cast with as, so the member access on the next line needs the caste
            // to be an RTCaste or it throws NullReferenceException.
            DeviceDFPPreApplyValueChanges = new RTCaste.RequestPreApplyValueChanges(RTCastesPreApplyValueChanges);
            ((Adapter.Caste as RTCaste)).PreApplyValueChanges += DeviceDFPPreApplyValueChanges;
            // The post-apply delegate is created and stored here, but this constructor attaches it
            // to no event.
            DeviceDFPPostApplyValueChanges = new RTCaste.RequestPostApplyValueChanges(RTCastesPostApplyValueChanges);

            // The cousin lookup, the SDeviceDFP construction and the setup of the shared objects
            // all run while LockCCAA is held, so no other holder of that lock sees these fields
            // part-way through these steps.
            lock (this.LockCCAA)
            {
                // Whatever GetCousinAspect returns is cast with as; null, or any object that is
                // not an RT_DeviceDFP, sends construction down the non-cousin branch.
                RT_DeviceDFP cousin = GetCousinAspect() as RT_DeviceDFP;
                // The profile-control mode is fixed before either SDeviceDFP constructor runs,
                // since both receive it by value.
                ProfileControlling_ = ProfileControllingOptions.ProfileControllable;

                if (cousin != null)
                {
                    cousinAspect = true;
                    // Every field goes in by ref, so SDeviceDFP can assign this aspect's own
                    // fields directly; the final argument is the cousin's state object, in place
                    // of the nd and info arguments used on the other branch.
                    deviceDfp = new SDeviceDFP(this,
                                       ref _UsabilityAspect, ref _DfpInfo_Current, ref _DfpInfo_Default, ref _UsabilityDfpInfo,
                                       ref _DfpImageScale_Current, ref _DfpImageScale_Default, ref _UsabilityDfpImageScale,
                                       ref _AlternateDVISetting_Current, ref _AlternateDVISetting_Default, ref _UsabilityAlternateDVISetting,
                                       ref _ReduceDVISetting_Current, ref _ReduceDVISetting_Default, ref _UsabliityReduceDVISetting,
                                       ref _TroubleShoot_Current, ref _TroubleShoot_Default, ref _UsabilityTroubleShoot,
                                       ref _CustomFormatsList_Current, ref _CustomFormatsList_Default, ref _NumOfAllowedCustomModes_Current, ref _UsabilityCustomFormatsList,
                                       ref _Hue_Current, ref _Hue_Default, ref _Hue_MaxValue, ref _Hue_MinValue, ref _Hue_Step, ref _Hue_Adjustable,
                                       ref _Saturation_Current, ref _Saturation_Default, ref _Saturation_MaxValue, ref _Saturation_MinValue, ref _Saturation_Step, ref _Saturation_Adjustable,
                                       ref _Brightness_Current, ref _Brightness_Default, ref _Brightness_MaxValue, ref _Brightness_MinValue, ref _Brightness_Step, ref _Brightness_Adjustable,
                                       ref _Contrast_Current, ref _Contrast_Default, ref _Contrast_MaxValue, ref _Contrast_MinValue, ref _Contrast_Step, ref _Contrast_Adjustable,
                                       ref _Temperature_Current, ref _Temperature_Default, ref _Temperature_MaxValue, ref _Temperature_MinValue, ref _Temperature_Step, ref _Temperature_Adjustable, ref _TemperatureState_Current, ref _TemperatureState_Default, ref _TemperatureSupported, ref _TemperatureEDIDSupported, ref _TemperatureUserSupported, ref _UsabilityColorCorrection, ref _UsabilityColorAdjustments,
                                       ref _LcdoEnabled_Current, ref _LcdoEnabled_Default, ref _LcdoCalibration_Current, ref _LcdoCalibration_Default, ref _LcdoCalibration_MaxValue, ref _LcdoCalibration_MinValue, ref _LcdoCalibration_Step, ref _UsabilityLcdOverdrive,
                                       ref _UnderscanScaling_Current, ref _UnderscanScaling_Default, ref _UsabilityUnderscanScaling,
                                       ref _CustomizedSettings_Current, ref _CustomizedSettings_Default, ref _UsabilityCustomizedSettings,
                                       ref _PixelFormat_Current, ref _PixelFormat_Default, ref _PixelFormat_SupportedModes, ref _UsabilityPixelFormat,
                                       ref _UsabilityITCFlag, ref _ITCFlag_Current, ref _ITCFlag_Default,
                                       ref SDState_Current, ref SDState_Default, ref SDMode_Current, ref SDMode_Default, ref SDModeList_Current, ref SDType_Current, ref SDSiblingList_Current, ref UsabilitySplitDisplay,
                                       ref _UsabilityAllowOnlyCEModes, ref _AllowOnlyCEModes_Current, ref _AllowOnlyCEModes_Default,
                                       ref CustomResolutions_Current, ref CustomResolutions_Default, ref SelectedIndex_Current, ref SelectedIndex_Default, ref ActionType_Current, ref ActionType_Default, ref SLSMapIndexList_Current, ref CustomResolutions_Usability,
                                       ref HasChanges, ref HasUpdated, ProfileControlling_, cousin.deviceDfp);
                    // The cousin's ShareWithCousins and DVIModeSwitchRequired are assigned here
                    // instead of new ones being created, and neither usability block in this
                    // constructor runs for a cousin.
                    _ShareWithCousins = cousin._ShareWithCousins;
                    DVIModeSwitchRequired = cousin.DVIModeSwitchRequired;

                }
                else
                {
                    cousinAspect = false;
                    // Without a cousin, SDeviceDFP is built from the null-driver flag and this
                    // display's DeviceInfo instead of from another state object.
                    deviceDfp = new SDeviceDFP(this,
                                       ref _UsabilityAspect, ref _DfpInfo_Current, ref _DfpInfo_Default, ref _UsabilityDfpInfo,
                                       ref _DfpImageScale_Current, ref _DfpImageScale_Default, ref _UsabilityDfpImageScale,
                                       ref _AlternateDVISetting_Current, ref _AlternateDVISetting_Default, ref _UsabilityAlternateDVISetting,
                                       ref _ReduceDVISetting_Current, ref _ReduceDVISetting_Default, ref _UsabliityReduceDVISetting,
                                       ref _TroubleShoot_Current, ref _TroubleShoot_Default, ref _UsabilityTroubleShoot,
                                       ref _CustomFormatsList_Current, ref _CustomFormatsList_Default, ref _NumOfAllowedCustomModes_Current, ref _UsabilityCustomFormatsList,
                                       ref _Hue_Current, ref _Hue_Default, ref _Hue_MaxValue, ref _Hue_MinValue, ref _Hue_Step, ref _Hue_Adjustable,
                                       ref _Saturation_Current, ref _Saturation_Default, ref _Saturation_MaxValue, ref _Saturation_MinValue, ref _Saturation_Step, ref _Saturation_Adjustable,
                                       ref _Brightness_Current, ref _Brightness_Default, ref _Brightness_MaxValue, ref _Brightness_MinValue, ref _Brightness_Step, ref _Brightness_Adjustable,
                                       ref _Contrast_Current, ref _Contrast_Default, ref _Contrast_MaxValue, ref _Contrast_MinValue, ref _Contrast_Step, ref _Contrast_Adjustable,
                                       ref _Temperature_Current, ref _Temperature_Default, ref _Temperature_MaxValue, ref _Temperature_MinValue, ref _Temperature_Step, ref _Temperature_Adjustable, ref _TemperatureState_Current, ref _TemperatureState_Default, ref _TemperatureSupported, ref _TemperatureEDIDSupported, ref _TemperatureUserSupported, ref _UsabilityColorCorrection, ref _UsabilityColorAdjustments,
                                       ref _LcdoEnabled_Current, ref _LcdoEnabled_Default, ref _LcdoCalibration_Current, ref _LcdoCalibration_Default, ref _LcdoCalibration_MaxValue, ref _LcdoCalibration_MinValue, ref _LcdoCalibration_Step, ref _UsabilityLcdOverdrive, 
                                       ref _UnderscanScaling_Current, ref _UnderscanScaling_Default, ref _UsabilityUnderscanScaling, 
                                       ref _CustomizedSettings_Current, ref _CustomizedSettings_Default, ref _UsabilityCustomizedSettings,
                                       ref _PixelFormat_Current, ref _PixelFormat_Default, ref _PixelFormat_SupportedModes, ref _UsabilityPixelFormat,
                                       ref _UsabilityITCFlag, ref _ITCFlag_Current, ref _ITCFlag_Default,
                                       ref SDState_Current, ref SDState_Default, ref SDMode_Current, ref SDMode_Default, ref SDModeList_Current, ref SDType_Current, ref SDSiblingList_Current, ref UsabilitySplitDisplay,
                                       ref _UsabilityAllowOnlyCEModes, ref _AllowOnlyCEModes_Current, ref _AllowOnlyCEModes_Default,
                                       ref CustomResolutions_Current, ref CustomResolutions_Default, ref SelectedIndex_Current, ref SelectedIndex_Default, ref ActionType_Current, ref ActionType_Default, ref SLSMapIndexList_Current, ref CustomResolutions_Usability,
                                       ref HasChanges, ref HasUpdated, ProfileControlling_, nd, info);
                    // A new ShareWithCousins is made only here; any later cousin that finds this
                    // aspect assigns this value in the branch above.
                    _ShareWithCousins = new ShareWithCousins();
                    // usability management for all features
                    {
                        // One Usability value serves every feature in this block; each feature
                        // sets both Supported and Accessible before its SetValue call.
                        Usability tempUsability = new Usability(true);

                        // DeviceDFP
                        tempUsability.Supported = IGraphicsAdapter.Supported(SDeviceDFP.AspectName);
                        // For the aspect as a whole, Accessible is asked with the aspect name
                        // alone; each feature below asks with the aspect name and its feature
                        // name, while Supported is asked with the feature name only.
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName);
                        _UsabilityAspect.SetValue(tempUsability);

                        // DFPInfo
                        tempUsability.Supported = IGraphicsAdapter.Supported(DFPInfo_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, DFPInfo_Feature.MyName);
                        _UsabilityDfpInfo.SetValue(tempUsability);

                        // DFPImageScale
                        tempUsability.Supported = IGraphicsAdapter.Supported(DFPImageScale_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, DFPImageScale_Feature.MyName);
                        _UsabilityDfpImageScale.SetValue(tempUsability);

                        // AlternateDVISetting
                        tempUsability.Supported = IGraphicsAdapter.Supported(AlternateDVISetting_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, AlternateDVISetting_Feature.MyName);
                        _UsabilityAlternateDVISetting.SetValue(tempUsability);

                        // ReduceDVISetting
                        tempUsability.Supported = IGraphicsAdapter.Supported(ReduceDVISetting_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, ReduceDVISetting_Feature.MyName);
                        // _UsabliityReduceDVISetting is the field passed by ref to SDeviceDFP for
                        // the reduce-DVI feature, so the name is used as it stands.
                        _UsabliityReduceDVISetting.SetValue(tempUsability);

                        // TroubleShoot
                        tempUsability.Supported = IGraphicsAdapter.Supported(TroubleShoot_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, TroubleShoot_Feature.MyName);
                        _UsabilityTroubleShoot.SetValue(tempUsability);

                        // CustomFormatsList
                        tempUsability.Supported = IGraphicsAdapter.Supported(CustomFormats_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, CustomFormats_Feature.MyName);
                        // The custom-formats usability uses CustomFormats_Feature from the
                        // CustomFormats namespace, not a feature type of this aspect's own
                        // namespace.
                        _UsabilityCustomFormatsList.SetValue(tempUsability);

                        // PixelFormat
                        tempUsability.Supported = IGraphicsAdapter.Supported(PixelFormat_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, PixelFormat_Feature.MyName);
                        _UsabilityPixelFormat.SetValue(tempUsability);

                        // ITCFlag
                        tempUsability.Supported = IGraphicsAdapter.Supported(ITCFlag_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, ITCFlag_Feature.MyName);
                        _UsabilityITCFlag.SetValue(tempUsability);

                        // _AllowOnlyCEModes
                        tempUsability.Supported = IGraphicsAdapter.Supported(AllowOnlyCEModes_Feature.MyName);
                        tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, AllowOnlyCEModes_Feature.MyName);
                        // _AllowOnlyCEModes is the last feature set here; DVIModeSwitchRequired is
                        // created only after all the feature usabilities are stored.
                        _UsabilityAllowOnlyCEModes.SetValue(tempUsability);

                        // DVIModeSwitchRequired starts at false for the first aspect; a later
                        // cousin assigns this field in the branch above instead of creating its
                        // own.
                        DVIModeSwitchRequired = new Secured<bool, Value_bool>();
                        DVIModeSwitchRequired.SetValue(false);
                    }
                }
            }
            // Create DPT controller
            _ColorCorrectionController =
                new DevicePropertyColourCorrectionController(iDEMDeviceCommon2Settings, iDEMDeviceCommon2Settings2, iDEMDeviceCommon3Settings, iDEMDeviceCommon3Settings_0706, 
                                                             _Hue_Current, _Hue_Default, _Hue_MaxValue, _Hue_MinValue, _Hue_Step, _Hue_Adjustable, 
                                                             _Saturation_Current, _Saturation_Default, _Saturation_MaxValue, _Saturation_MinValue, _Saturation_Step, _Saturation_Adjustable, 
                                                             _Brightness_Current, _Brightness_Default, _Brightness_MaxValue, _Brightness_MinValue, _Brightness_Step, _Brightness_Adjustable, 
                                                             _Contrast_Current, _Contrast_Default, _Contrast_MaxValue, _Contrast_MinValue, _Contrast_Step, _Contrast_Adjustable, 
                                                             _Temperature_Current, _Temperature_Default, _Temperature_MaxValue, _Temperature_MinValue, _Temperature_Step, _Temperature_Adjustable, 
                                                             _TemperatureState_Current, _TemperatureState_Default, _TemperatureSupported, _TemperatureEDIDSupported, _TemperatureUserSupported, _UsabilityColorCorrection, _UsabilityColorAdjustments,
                                                             NullDriver);
            // The controllers are built after the lock is released and after SDeviceDFP has run,
            // so each receives the values those fields hold once SDeviceDFP has had the chance to
            // assign them through its ref parameters; building them before the SDeviceDFP call
            // would hand them the earlier values. Both branches reach this point.
            _LcdOverdriveController =
                new DevicePropertyLcdOverdriveController(iGraphicsAdapter, iDEMDeviceLCDRtcSettings,
                                                         _LcdoEnabled_Current, _LcdoEnabled_Default, _LcdoCalibration_Current, _LcdoCalibration_Default, _LcdoCalibration_MaxValue, _LcdoCalibration_MinValue, _LcdoCalibration_Step, 
                                                         _UsabilityLcdOverdrive, NullDriver);
            // The display-scaling controller takes the index of the adapter parameter's SAdapter
            // along with the driver and common settings interfaces.
            _DisplayScalingController =
                new DevicePropertyDisplayScalingController(adapter.SAdapter.Index, iDEMDriverSettings, iDEMDeviceCommon3Settings,
                                                           _UnderscanScaling_Current, _UnderscanScaling_Default, _UsabilityUnderscanScaling, 
                                                           _CustomizedSettings_Current, _CustomizedSettings_Default, _UsabilityCustomizedSettings, NullDriver);
            // IGraphicsAdapter goes in through an as cast to IRTGraphicsAdapter, which yields null
            // when the adapter does not implement that interface.
            SplitDisplayController =
                new DevicePropertySplitDisplayController(
                            IGraphicsAdapter as IRTGraphicsAdapter,
                            SDState_Current, SDState_Default,
                            SDMode_Current, SDMode_Default,
                            SDModeList_Current,
                            SDType_Current,
                            SDSiblingList_Current,
                            UsabilitySplitDisplay,
                            NullDriver);
            // The custom-resolutions controller gets the adapter interface plus the resolution
            // list, selected index, action type and SLS map index fields, together with their
            // usability field.
            CustomResolutionsController = new DevicePropertyCustomResController(iGraphicsAdapter, CustomResolutions_Current, CustomResolutions_Default,
                SelectedIndex_Current, SelectedIndex_Default, ActionType_Current, ActionType_Default, SLSMapIndexList_Current, CustomResolutions_Usability, NullDriver);

            // These usabilities are set only for the first aspect; a cousin aspect sets none of
            // them in this constructor.
            if (cousinAspect == false)
            {
                // init usabilities: colorproperty, colorproperty adjustments, LcdOverdrive, Underscan, CustomizedSettings, SplitDisplay
                {
                    Usability tempUsability = new Usability(true);

                    // ColourCorrection
                    tempUsability.Supported = IGraphicsAdapter.Supported(ColourCorrection_Feature.MyName);
                    tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, ColourCorrection_Feature.MyName);
                    // The colour-correction usability has to be stored before the adjustments
                    // usability is derived, because the adjustments read it back from
                    // _UsabilityColorCorrection.
                    _UsabilityColorCorrection.SetValue(tempUsability);

                    Usability adjustmentsUsability = new Usability(true);
                    Value_Usability tmp = _UsabilityColorCorrection.Value;
                    // Supported for adjustments is copied from the value just stored rather than
                    // asked of the adapter a second time.
                    adjustmentsUsability.Supported = tmp.Value.Supported;
                    {
                        // Accessible is inherited when colour correction is open to everyone or to
                        // nobody: colour correction at Privilege.Nobody gives adjustments
                        // Privilege.Nobody with no adapter query. Any other privilege is replaced
                        // by the adapter's answer for the adjustments name under the colour name.
                        if (tempUsability.Accessible == Privilege.Everyone || tempUsability.Accessible == Privilege.Nobody)
                        {
                            adjustmentsUsability.Accessible = tempUsability.Accessible;
                        }
                        else
                        {
                            // set combined usabilities for ColourCorrectionAdjustments
                            adjustmentsUsability.Accessible = IGraphicsAdapter.Accessible(ColourCorrection_Feature.ColorName, ColourCorrection_Feature.AdjustmentsName);
                        }
                    }
                    // The adjustments usability goes into _UsabilityColorAdjustments, the field
                    // the colour-correction controller was given alongside
                    // _UsabilityColorCorrection.
                    _UsabilityColorAdjustments.SetValue(adjustmentsUsability);

                    // LcdOverdrive
                    tempUsability = new Usability(true);
                    // Unlike the earlier block, each feature from here on starts from a new
                    // Usability(true) before its fields are set.
                    tempUsability.Supported = IGraphicsAdapter.Supported(LcdOverdrive_Feature.MyName);
                    tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, LcdOverdrive_Feature.MyName);
                    // This usability is set after the LCD overdrive controller was built with
                    // _UsabilityLcdOverdrive, so the order here follows controller creation.
                    _UsabilityLcdOverdrive.SetValue(tempUsability);

                    // UnderscanScaling
                    tempUsability = new Usability(true);
                    tempUsability.Supported = IGraphicsAdapter.Supported(UnderscanScaling_Feature.MyName);
                    tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, UnderscanScaling_Feature.MyName);
                    // Underscan and customized-settings usabilities go to the two usability fields
                    // the display-scaling controller received.
                    _UsabilityUnderscanScaling.SetValue(tempUsability);

                    // CustomizedSettings
                    tempUsability = new Usability(true);
                    tempUsability.Supported = IGraphicsAdapter.Supported(CustomizedSettings_Feature.MyName);
                    tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, CustomizedSettings_Feature.MyName);
                    _UsabilityCustomizedSettings.SetValue(tempUsability);

                    // SplitDisplay
                    tempUsability = new Usability(false);
                    // Split display is marked unsupported and accessible to nobody whatever the
                    // adapter reports; the adapter is not queried for it.
                    tempUsability.Supported = false;
                    tempUsability.Accessible = Privilege.Nobody;
                    UsabilitySplitDisplay.SetValue(tempUsability);

                    // CustomResolutions
                    tempUsability = new Usability(true);
                    // The custom-resolutions usability lands in CustomResolutions_Usability, the
                    // same field handed to the custom-resolutions controller above.
                    tempUsability.Supported = IGraphicsAdapter.Supported(CustomResolutionsFeature.MyName);
                    tempUsability.Accessible = IGraphicsAdapter.Accessible(SDeviceDFP.AspectName, CustomResolutionsFeature.MyName);
                    CustomResolutions_Usability.SetValue(tempUsability);
                }
            }
        }
        #endregion Construction
    }
}
