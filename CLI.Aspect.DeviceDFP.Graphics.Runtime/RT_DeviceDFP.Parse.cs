/*
 * Rebuilds the cached default values, current values and usability of a display device's settings
 * from driver queries, then passes the device to its per-feature controllers. Parse first
 * refreshes connector state, and device state too when asked. With a real driver and an enabled
 * display it reads each setting in turn: DVI options, ITC, CE-only timings, image scaling, DDC
 * info, forced HDTV modes, pixel format and custom formats. Each result goes into a Usability,
 * Default and Current value. Under NullDriver it skips the queries and runs only the controllers.
 * Parse_CustomFormats and GetActualSGraphicsAdapter serve the custom-format step, which also
 * decides whether a new mode may be added.
 */
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.ADL;

using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using System.Collections.Generic;
using System.Drawing;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    // Inside the namespace, so that CustomFormats names the type, not the namespace VELVIVEX.CLI.Aspect.CustomFormats.
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;

    internal sealed partial class RT_DeviceDFP : RT_GraphicsAspect, IDeviceDFP
    {
        #region Common

        /// <summary>
        /// When refreshDeviceInfo is true, device state is updated before connector state. Both
        /// updates happen before any setting is read from deviceDfp, so every value below is read
        /// after them.
        /// </summary>
        private void Parse(bool refreshDeviceInfo)
        {
            if (refreshDeviceInfo)
            {
                UpdateDeviceState();
            }

            UpdateDeviceConnectorState();

            int status;
            int defaultStatus;
            int defaultAdapterIndex;
            // With a real driver, the whole settings pass runs only when the display state, cast
            // to int, equals DevicePropertyState.Enabled. For any other state nothing in this
            // branch runs, and only the split display check at the end of Parse can change a
            // value.
            if (NullDriver == false)
            {
                defaultStatus = -1;
                defaultAdapterIndex = (int)deviceDfp.DeviceInfo.DisplayState;
                if ((int)DevicePropertyState.Enabled == defaultAdapterIndex)
                {
                    // Alternate DVI setting
                    bool alternateDVISettingAvailable = false, alternateDVISettingCurrent = false;

                    if (NullDriver == false)
                    {
                        // A non-zero status is only logged. Both ref flags then stay false, so the
                        // setting is reported unavailable with a false default rather than
                        // stopping the parse.
                        defaultStatus = _IDEMDeviceDFP2Settings.GetDFP2DVIAlternateModeInfo(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref alternateDVISettingAvailable, ref alternateDVISettingCurrent);
                        if (defaultStatus != 0)
                            LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2DVIAlternateModeInfo failed with status " + defaultStatus);
                    }

                    // Supported mirrors Available. Accessible is copied from the stored usability,
                    // so a privilege set elsewhere is kept across parses. The same pattern is used
                    // for the reduced DVI, ITC and CE-only settings below.
                    Usability tempUsability = new Usability();
                    tempUsability.Available = alternateDVISettingAvailable;
                    tempUsability.Supported = tempUsability.Available;
                    tempUsability.Accessible = _UsabilityAlternateDVISetting.Value.Value.Accessible;
                    _UsabilityAlternateDVISetting.SetValue(tempUsability);
                    _AlternateDVISetting_Default.SetValue(alternateDVISettingCurrent);
                    _AlternateDVISetting_Current.SetValue(deviceDfp.AlternateDVISettingControls.Control.Default);


                    // reduced DVI setting
                    bool reduceDVISettingAvailable = false, reduceDVISettingCurrent = false;
                    if (NullDriver == false)
                    {
                        bool modeChangeRequired = false;
                        // modeChangeRequired is a third output of this query. It is checked only
                        // inside this block, so under NullDriver it is never consulted.
                        defaultStatus = _IDEMDeviceDFP2Settings.GetDFP2DVIReduceBlankingInfo(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref reduceDVISettingAvailable, ref reduceDVISettingCurrent, ref modeChangeRequired);
                        if (defaultStatus != 0)
                            LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2DVIReduceBlankingInfo failed with status " + defaultStatus);

                        // A reported mode change sets DVIModeSwitchRequired to true. Nothing in
                        // this method sets it back to false, so once raised it stays raised across
                        // later parses. Writing it only when it is currently false avoids a
                        // redundant SetValue.
                        if (modeChangeRequired)
                        {
                            if (false == DVIModeSwitchRequired.Value.Value)
                                DVIModeSwitchRequired.SetValue(true);
                        }
                    }

                    Usability tempUsability1 = new Usability();
                    tempUsability1.Available = reduceDVISettingAvailable;
                    tempUsability1.Supported = tempUsability1.Available;
                    tempUsability1.Accessible = _UsabliityReduceDVISetting.Value.Value.Accessible;
                    _UsabliityReduceDVISetting.SetValue(tempUsability1);
                    _ReduceDVISetting_Default.SetValue(reduceDVISettingCurrent);
                    _ReduceDVISetting_Current.SetValue(deviceDfp.ReduceDVISettingControls.Control.Default);

                    // ITC Setting
                    bool itcAvaialble = false;
                    int ITCFlag_new = 0;
                    int ITCFlag_old = 0;

                    // The ITC flag is queried only when the _0812 settings interface exists.
                    // Without it, availability stays false and both flags stay 0, so Default and
                    // Current both become false.
                    if (NullDriver == false && _IDEMDeviceDFP2Settings_0812 != null)
                    {
                        defaultStatus = _IDEMDeviceDFP2Settings_0812.GetDFP2ITCFlag(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref itcAvaialble, ref ITCFlag_new, ref ITCFlag_old);
                        if (defaultStatus != 0)
                            LogMessages.LogError("_IDEMDeviceDFP2Settings_0812.GetDFP2ITCFlag failed with status " + defaultStatus);
                    }

                    Usability tempUsability2 = new Usability();
                    tempUsability2.Available = itcAvaialble;
                    tempUsability2.Supported = tempUsability2.Available;
                    tempUsability2.Accessible = _UsabilityITCFlag.Value.Value.Accessible;
                    _UsabilityITCFlag.SetValue(tempUsability2);
                    // Only a value of exactly 1 maps to true. For example, a driver value of 2
                    // gives false. ITCFlag_old feeds the Default value and ITCFlag_new feeds
                    // Current.
                    _ITCFlag_Default.SetValue((ITCFlag_old == 1) ? true : false);
                    _ITCFlag_Current.SetValue((ITCFlag_new == 1) ? true : false);

                    // allow only ce modes
                    int isSupportedStatus = 1;
                    int currentValue = 0;
                    int defaultValue = 0;

                    if (NullDriver == false)
                    {
                        // Current and Default are updated only when the entry point exists and
                        // returns 0. On any failure they keep their previous values, and
                        // isSupportedStatus is forced to 0 so that the option shows as
                        // unavailable.
                        if ((null != ADL.ADL.ADL_DFP_AllowOnlyCETimings_Get) && 0 == ADL.ADL.ADL_DFP_AllowOnlyCETimings_Get(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref isSupportedStatus, ref currentValue, ref defaultValue))
                        {
                            _AllowOnlyCEModes_Current.SetValue((currentValue == 1) ? true : false);
                            _AllowOnlyCEModes_Default.SetValue((defaultValue == 1) ? true : false);
                        }
                        else
                        {
                            isSupportedStatus = 0;
                            LogMessages.LogError("FAILED: ADL.ADL.ADL_DFP_AllowOnlyCETimings_Get");
                        }
                    }

                    // Under NullDriver, isSupportedStatus keeps its starting value of 1, so the
                    // CE-only option appears available and supported even though nothing was
                    // queried.
                    Usability tempAllowOnlyCEUsability = new Usability();
                    tempAllowOnlyCEUsability.Available = (isSupportedStatus == 1) ? true : false;
                    tempAllowOnlyCEUsability.Supported = tempAllowOnlyCEUsability.Available;
                    tempAllowOnlyCEUsability.Accessible = _UsabilityAllowOnlyCEModes.Value.Value.Accessible;
                    _UsabilityAllowOnlyCEModes.SetValue(tempAllowOnlyCEUsability);

                    //ImageScale
                    bool imageExpansion = false;
                    /* modes */
                    int imageExpansionMode = -1;
                    int tempUpScalingMode = -1;
                    int currentAspectRatio = -1;

                    // Copies of the stored image scale values are edited and written back, so any
                    // fields not assigned here keep their previous contents.
                    DFPImageScale ImgScaleDefault = new DFPImageScale(this._DfpImageScale_Default.Value.Value);
                    DFPImageScale ImgScaleCurrent = new DFPImageScale(this._DfpImageScale_Current.Value.Value);
                    // The key is the prefix followed by the two indices with no separator. For
                    // example, adapter 0 and display 3 give "GPUScaling03".
                    String scalingString = "GPUScaling" + deviceDfp.DeviceInfo.ActualAdapterIndex + deviceDfp.DeviceInfo.DisplayIndex;

                    // These starting values are what remains under NullDriver: GPU scaling is
                    // reported as supported and enabled, and enabled by default.
                    Boolean MyGPUScalingSupported = true;
                    Int32 MyGPUScalingEnabled = 1;
                    Int32 MyGPUScalingEnabledDefault = 1;
                    //GPUScaling entries
                    if (NullDriver == false)
                    {
                        // The per-adapter driver setting is tried first. Only when that lookup
                        // returns non-zero does the DFP2 query run, and that query also fills
                        // Supported and the default. When the first lookup succeeds, Supported
                        // stays true and the default stays 1.
                        defaultStatus = _IDEMDriverSettings.Get(this.Adapter.SAdapter.Index, scalingString, ref MyGPUScalingEnabled);
                        if (defaultStatus != 0)
                        {
                            defaultStatus = _IDEMDeviceDFP2Settings_0712.GetDFP2GPUScaling(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref MyGPUScalingSupported, ref MyGPUScalingEnabled, ref MyGPUScalingEnabledDefault);
                        }
                    }

                    int isPreservedAspectRatioEnabled = 1;
                    int isPreservedAspectRatioEnabledDefault = 1;
                    int preserveAspectRatioSupported = 1;
                    // The return value of this call is not checked. If the entry point is missing,
                    // or under NullDriver, all three values stay 1, so aspect ratio preservation
                    // reads as supported and enabled.
                    if (NullDriver == false && null != ADL.ADL.ADL_Display_PreservedAspectRatio_Get)
                    {
                        ADL.ADL.ADL_Display_PreservedAspectRatio_Get(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref preserveAspectRatioSupported, ref isPreservedAspectRatioEnabled, ref isPreservedAspectRatioEnabledDefault);
                    }


                    ImgScaleDefault.MaintainAspectRatioEnabled = (isPreservedAspectRatioEnabledDefault == 1) ? true : false;
                    ImgScaleDefault.GPUScalingEnabled = (MyGPUScalingEnabledDefault == 1) ? true : false;
                    ImgScaleDefault.GPUScalingSupported = MyGPUScalingSupported;

                    ImgScaleCurrent.MaintainAspectRatioEnabled = (isPreservedAspectRatioEnabled == 1) ? true : false;
                    ImgScaleCurrent.GPUScalingEnabled = (MyGPUScalingEnabled == 1) ? true : false;
                    ImgScaleCurrent.GPUScalingSupported = MyGPUScalingSupported;

                    // Image scaling is enabled in both copies unless the OS is Vista and preserved
                    // aspect ratio was reported unsupported (0). Only that combination turns it
                    // off.
                    ImgScaleDefault.ImageScaleEnabled = true;
                    ImgScaleCurrent.ImageScaleEnabled = true;

                    if (Utilities.OSType.OS_TYPE_VISTA == Utilities.OSVersion)
                    {
                        if (preserveAspectRatioSupported == 0)
                        {
                            ImgScaleDefault.ImageScaleEnabled = false;
                            ImgScaleCurrent.ImageScaleEnabled = false;
                        }
                    }


                    /* modes */
                    if ((null != ADL.ADL.ADL_Display_ImageExpansion_Get) && 0 == ADL.ADL.ADL_Display_ImageExpansion_Get(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref tempUpScalingMode, ref imageExpansionMode, ref currentAspectRatio))
                    {
                        /* image expansion mode */
                        imageExpansion = imageExpansionMode == 1;
                    }
                    else
                    {
                        // When the query fails or the entry point is missing, imageExpansion stays
                        // false, so the current scale falls back to native. This query is not
                        // gated on NullDriver.
                        LogMessages.LogError("FAILED: ADL.ADL.ADL_Display_ImageExpansion_Get");
                    }

                    // Default is always native scaling. Current depends on two values: expansion
                    // with preserved aspect ratio set to 1 gives MAINTAIN_ASPECT_RATIO, expansion
                    // with any other value gives STRECHED, and no expansion gives NATIVE_SCALING.
                    // Example: imageExpansionMode 1 and isPreservedAspectRatioEnabled 0 give
                    // STRECHED.
                    ImgScaleDefault.CurrentImageScale = IMAGESCALE.NATIVE_SCALING;
                    if (imageExpansion)
                        if (isPreservedAspectRatioEnabled == 1)
                            ImgScaleCurrent.CurrentImageScale = IMAGESCALE.MAINTAIN_ASPECT_RATIO;
                        else
                            ImgScaleCurrent.CurrentImageScale = IMAGESCALE.STRECHED;
                    else
                        ImgScaleCurrent.CurrentImageScale = IMAGESCALE.NATIVE_SCALING;

                    this._DfpImageScale_Current.SetValue(ImgScaleCurrent);
                    this._DfpImageScale_Default.SetValue(ImgScaleDefault);

                    // On Vista, the Default just stored is overwritten with the Current copy, so
                    // both hold the same scaling settings.
                    if (Utilities.OSType.OS_TYPE_VISTA == Utilities.OSVersion)
                    {
                        this._DfpImageScale_Default.SetValue(ImgScaleCurrent);
                    }



                    // DFP information
                    DFP2DDCStruct pDFP2DDCData = new DFP2DDCStruct();
                    if (NullDriver == false)
                    {
                        // A failure is only logged. The default info below is then built from the
                        // freshly constructed struct.
                        defaultStatus = _IDEMDeviceDFP2Settings.GetDFP2DDCInfo(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref pDFP2DDCData);
                        if (defaultStatus != 0)
                            LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2DDCInfo failed with status " + defaultStatus);
                    }

                    // Default info takes the name, a "WxH" resolution string and the refresh rate
                    // from DDC data; for example, 1920 and 1080 give "1920x1080". Audio support
                    // and connector type are carried over from the stored current info. Current is
                    // then copied from the control's default.
                    _DfpInfo_Default.SetValue(new DFPInfo(pDFP2DDCData.DisplayName,
                        pDFP2DDCData.MaxResolutionX + "x" + pDFP2DDCData.MaxResolutionY,
                        pDFP2DDCData.MaxRefreshRate.ToString(),
                        _DfpInfo_Current.Value.Value.IsBaseAudioSupported,
                        _DfpInfo_Current.Value.Value.ConnectorType

                        ));
                    this._DfpInfo_Current.SetValue(deviceDfp.DFPInfoText.Control.Default);

                    #region DTV mode specific Parsers and Sets


                    // DTV mode Information 
                    if (NullDriver == false)
                    {
                        // The HDTV force-mode array is stored in the shared _ShareWithCousins
                        // field, so other readers of that field see this parse's result. Under
                        // NullDriver no query is made, and the loop reads whatever array the field
                        // already holds.
                        status = _IDEMDeviceCommon2Settings.GetDeviceHDTVForceModeInfo(Adapter.SAdapter.Index, deviceDfp.DeviceInfo.DisplayIndex, out _ShareWithCousins.forceHDTVModeInfoStruct);
                        if (status != 0)
                            LogMessages.LogError("IDEMDeviceCommon2Settings_0601.GetDeviceHDTVForceModeInfo failed with status " + status);
                    }

                    bool supported720p60 = false;
                    bool enabled720p60 = false;
                    bool supported720p50 = false;
                    bool enabled720p50 = false;
                    bool supported1080i30 = false;
                    bool enabled1080i30 = false;
                    bool supported1080i25 = false;
                    bool enabled1080i25 = false;
                    bool supported1080p60 = false;
                    bool enabled1080p60 = false;
                    bool supported1080p24 = false;
                    bool enabled1080p24 = false;
                    bool supported1080p30 = false;
                    bool enabled1080p30 = false;
                    bool supported1080p25 = false;
                    bool enabled1080p25 = false;
                    bool supported1080p50 = false;
                    bool enabled1080p50 = false;

                    // Each entry with both names non-null is keyed by ForceModeName from the sixth
                    // character on, followed by RefreshRateName. For example, a remainder of
                    // "1080p" and a rate of "24" give "1080p24". Keys outside the nine cases are
                    // ignored, and if a key repeats, the last entry wins.
                    for (int i = 0; i < _ShareWithCousins.forceHDTVModeInfoStruct.Length; i++)
                    {
                        if (_ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName != null && _ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName != null)
                        {
                            string val = _ShareWithCousins.forceHDTVModeInfoStruct[i].ForceModeName.Substring(5) + _ShareWithCousins.forceHDTVModeInfoStruct[i].RefreshRateName;

                            switch (val)
                            {
                                case "720p60":
                                    supported720p60 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled720p60 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "720p50":
                                    supported720p50 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled720p50 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080i30":
                                    supported1080i30 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080i30 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080i25":
                                    supported1080i25 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080i25 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080p60":
                                    supported1080p60 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080p60 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080p24":
                                    supported1080p24 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080p24 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080p30":
                                    supported1080p30 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080p30 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080p25":
                                    supported1080p25 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080p25 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                                case "1080p50":
                                    supported1080p50 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Supported;
                                    enabled1080p50 = _ShareWithCousins.forceHDTVModeInfoStruct[i].Enabled;
                                    break;
                            }
                        }
                    }

                    // Under NullDriver all nine modes are marked supported. The enabled flags keep
                    // whatever the loop found.
                    if (NullDriver)
                    {
                        supported720p60 = true;
                        supported720p50 = true;
                        supported1080i30 = true;
                        supported1080i25 = true;
                        supported1080p60 = true;
                        supported1080p24 = true;
                        supported1080p30 = true;
                        supported1080p25 = true;
                        supported1080p50 = true;
                    }

                    // Default carries the same supported flags with all nine enabled flags false.
                    // Current carries the enabled flags reported for each mode.
                    this._TroubleShoot_Default.SetValue(new TroubleShoot(supported720p60, supported720p50, supported1080i30, supported1080i25, supported1080p60, supported1080p24, supported1080p30, supported1080p25, supported1080p50, false, false, false, false, false, false, false, false, false));

                    this._TroubleShoot_Current.SetValue(new TroubleShoot(supported720p60, supported720p50, supported1080i30, supported1080i25, supported1080p60, supported1080p24, supported1080p30, supported1080p25, supported1080p50, enabled720p60, enabled720p50, enabled1080i30, enabled1080i25, enabled1080p60, enabled1080p24, enabled1080p30, enabled1080p25, enabled1080p50));


                    #region DFP pixel format

                    DisplayModeDataStruct pMode = new DisplayModeDataStruct();

                    Usability pixelFormatSupport = _UsabilityPixelFormat.Value.Value;
                    // Supported comes from whether the adapter reports the pixel format feature by
                    // name. It is one of the two conditions tested on the next line.
                    pixelFormatSupport.Supported = IGraphicsAdapter.Supported(PixelFormat_Feature.MyName);

                    // The pixel format block runs under NullDriver, or when the current connector
                    // type equals 2 and the adapter supports the feature. In every other case the
                    // setting is marked unsupported and unavailable, and the stored default and
                    // current formats are left unchanged.
                    if (NullDriver || (2 == (int)deviceDfp.DFPInfoText.Control.Current.ConnectorType && true == pixelFormatSupport.Supported))
                    {
                        // status starts at -1. Under NullDriver the failure branch is still
                        // skipped, because that branch also requires a real driver.
                        status = -1;
                        if (NullDriver == false)
                        {
                            status = _IDEMDeviceCommon3Settings_0706.GetDisplayAdjustmentBitVectorSettings(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, PIXEL_FORMAT_ID, ref pMode);
                            if (status != 0)
                                LogMessages.LogError("IDEMDeviceCommon3Settings_0706.GetDisplayAdjustmentBitVectorSettings failed with status " + status);
                        }

                        // When the driver query fails, the setting is marked unusable and the
                        // supported-mode list is left as it was. Default and Current are still set
                        // afterwards, from the freshly constructed pMode.
                        if (NullDriver == false && status != 0)
                        {
                            Usability tempUsability3 = new Usability(false);
                            tempUsability3.Supported = false;
                            tempUsability3.Available = false;
                            _UsabilityPixelFormat.SetValue(tempUsability3);
                        }
                        else
                        {
                            Usability usability = new Usability(true);
                            usability.Supported = true;
                            usability.Available = true;
                            this._UsabilityPixelFormat.SetValue(usability);

                            //If we are in NullDriver mode there will be no changes from base to tmds
                            if (NullDriver)
                            {
                                // NullDriver simulation: on the first run with no revert pending,
                                // current and default are seeded to BIT12 and firstRun is cleared.
                                // On later runs, current is taken from the requested control
                                // value, so a requested format appears applied. All four bits are
                                // always reported as supported.
                                if (!_needRevertPixelFormat && firstRun)
                                {
                                    pMode.ModeChangeRequired = false;
                                    pMode.ModeCurrent = DeLinearizedPixelFormatExt.BIT12;
                                    pMode.ModeDefault = DeLinearizedPixelFormatExt.BIT12;
                                    pMode.ModesSupported = DeLinearizedPixelFormatExt.BIT12 | DeLinearizedPixelFormatExt.BIT18 | DeLinearizedPixelFormatExt.BIT24 | DeLinearizedPixelFormatExt.BIT24DUALEDGE;
                                    pMode.ModesSupportedTemp = DeLinearizedPixelFormatExt.BIT12 | DeLinearizedPixelFormatExt.BIT18 | DeLinearizedPixelFormatExt.BIT24 | DeLinearizedPixelFormatExt.BIT24DUALEDGE;
                                    firstRun = false;
                                }
                                else
                                {
                                    pMode.ModeChangeRequired = false;
                                    pMode.ModeCurrent = this.getRequestedDriverPixelFormat(deviceDfp.PixelFormat.Control.Requested);
                                    pMode.ModeDefault = DeLinearizedPixelFormatExt.BIT12;
                                    pMode.ModesSupported = DeLinearizedPixelFormatExt.BIT12 | DeLinearizedPixelFormatExt.BIT18 | DeLinearizedPixelFormatExt.BIT24 | DeLinearizedPixelFormatExt.BIT24DUALEDGE;
                                    pMode.ModesSupportedTemp = DeLinearizedPixelFormatExt.BIT12 | DeLinearizedPixelFormatExt.BIT18 | DeLinearizedPixelFormatExt.BIT24 | DeLinearizedPixelFormatExt.BIT24DUALEDGE;
                                }
                            }

                            // The list is rebuilt from ModesSupportedTemp, with each bit mapped to
                            // one PixelFormat in a fixed order. For example, BIT12 and BIT24 set
                            // together give constrained RGB followed by YPbPr422.
                            _PixelFormat_SupportedModes.Clear();
                            if ((pMode.ModesSupportedTemp & DeLinearizedPixelFormatExt.BIT12) == DeLinearizedPixelFormatExt.BIT12)
                                _PixelFormat_SupportedModes.Add(PixelFormat.PIXEL_CONSTRAINED_RGB);
                            if ((pMode.ModesSupportedTemp & DeLinearizedPixelFormatExt.BIT18) == DeLinearizedPixelFormatExt.BIT18)
                                _PixelFormat_SupportedModes.Add(PixelFormat.PIXEL_UNCONSTRAINED_RGB);
                            if ((pMode.ModesSupportedTemp & DeLinearizedPixelFormatExt.BIT24) == DeLinearizedPixelFormatExt.BIT24)
                                _PixelFormat_SupportedModes.Add(PixelFormat.PIXEL_YPBPR422);
                            if ((pMode.ModesSupportedTemp & DeLinearizedPixelFormatExt.BIT24DUALEDGE) == DeLinearizedPixelFormatExt.BIT24DUALEDGE)
                                _PixelFormat_SupportedModes.Add(PixelFormat.PIXEL_YPBPR422_HDTV_);
                        }

                        // Driver format values are converted back to PixelFormat for both Default
                        // and Current. The driver's mode-change flag is then kept in
                        // pixelFormatModeChange.
                        PixelFormat Mode = getPixelFormatDriverConversion(pMode.ModeDefault);
                        _PixelFormat_Default.SetValue(Mode);

                        Mode = getPixelFormatDriverConversion(pMode.ModeCurrent);
                        _PixelFormat_Current.SetValue(Mode);

                        this.pixelFormatModeChange = pMode.ModeChangeRequired;
                    }
                    else
                    {
                        Usability tempUsability3 = new Usability(false);
                        tempUsability3.Supported = false;
                        tempUsability3.Available = false;
                        _UsabilityPixelFormat.SetValue(tempUsability3);
                    }

                    #endregion

                    #region CustomFormats

                    // Custom formats are parsed after the pixel format step. Any exception inside
                    // that step is caught and logged there, so it cannot stop the controller
                    // parses that follow.
                    Parse_CustomFormats(deviceDfp);

                    #endregion

                    #endregion

                    #region TMDS mode specific Parsers and Sets

                    // color correction
                    _ColorCorrectionController.Parse(deviceDfp);

                    // LCD overdrive
                    _LcdOverdriveController.Parse(deviceDfp);

                    // Scaling mode
                    _DisplayScalingController.Parse(deviceDfp);

                    //SplitDisplay
                    if (deviceDfp.SplitDisplay.Usability.Accessible != Privilege.Nobody)
                    {
                        // The split display controller parses only when its setting is accessible
                        // to some privilege level. The custom resolutions controller always
                        // parses.
                        SplitDisplayController.Parse(deviceDfp);
                    }
                    CustomResolutionsController.Parse(deviceDfp);

                    #endregion
                }
            }
            else
            {
                // NullDriver path: no driver settings are read. Color correction is parsed and
                // then reset, and split display parses without the accessibility check used in the
                // driver path.
                _ColorCorrectionController.Parse(deviceDfp);
                _ColorCorrectionController.Reset(deviceDfp);
                _LcdOverdriveController.Parse(deviceDfp);
                _DisplayScalingController.Parse(deviceDfp);
                SplitDisplayController.Parse(deviceDfp);
            }

            // In both paths, when split display is on with a fixed-ratio type, aspect usability
            // keeps its Available flag but Supported is forced to false.
            if (this.SDState_Current.Value.Value == true)
                if (this.SDType_Current.Value.Value == SplitDisplayType.FixedRatio)
                {
                    Usability tempUsability = new Usability();
                    tempUsability.Available = _UsabilityAspect.Value.Value.Available;
                    tempUsability.Supported = false;
                    _UsabilityAspect.SetValue(tempUsability);
                }
        }
        #endregion 

        #region CustomFormats and AddMode
        /// <summary>
        /// Reads the display's customized modes into the current custom formats list. It also sets
        /// their usability, whether a new mode may be added and how many more are allowed. It acts
        /// only when the display is enabled. Any exception is logged and swallowed, so values set
        /// before the throw stay set.
        /// </summary>
        private void Parse_CustomFormats(SDeviceDFP s)
        {
            try
            {
                if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                {
                    IDEMDeviceCommonSettings_0601 commonSet1 = this._IDEMDeviceCommonSettings;
                    IDEMDeviceCommonSettings_0805 commonSet2 = this._IDEMDeviceCommonSettings_0805;
                    bool supported = false;
                    // Support is always checked through the 0601 interface. A non-zero status or
                    // an unsupported result marks the list unsupported and blocks adding modes,
                    // and leaves the stored list and count untouched.
                    int status = commonSet1.GetCustomizedModeSupport(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref supported);
                    Usability usability;

                    if ((status != 0) || (supported == false))
                    {
                        usability = new Usability(); usability.Supported = false;
                        s.CustomFormatsControls.AddModeAvailable = false;
                    }
                    else
                    {
                        usability = new Usability(); usability.Supported = true;
                        usability.Available = true;

                        int maximoCustomizedModes = 0;
                        List<DisplayCustomizedMode> customizedModes = new List<DisplayCustomizedMode>();
                        CustomFormats current = s.CustomFormatsControls.Control.Current;
                        // This copy of the current list is taken before the new list is stored,
                        // and only its count is used later to detect changes.
                        List<DisplayCustomizedMode> currentModes = new List<DisplayCustomizedMode>(current.GetModeList());
                        s.CustomFormatsControls.SupportedBaseFormats.Clear();
                        s.CustomFormatsControls.AddModeAvailable = false;
                        DisplayCustomizedModeStruct[] dcm;
                        if (commonSet2 == null)
                        {
                            status = commonSet1.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out dcm);
                        }
                        else
                        {
                            status = commonSet2.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out dcm, out maximoCustomizedModes);
                        }

                        // dcm is read only when status is 0. An empty array leaves both the
                        // customized list and the base formats empty.
                        if ((status == 0) && dcm.Length != 0)
                        {
                            foreach (DisplayCustomizedModeStruct dcms1 in dcm)
                            {
                                DisplayCustomizedMode encodedMode = new DisplayCustomizedMode((int)dcms1.ModeWidth, (int)dcms1.ModeHeight, (int)dcms1.BaseModeWidth, (int)dcms1.BaseModeHeight, (int)dcms1.RefreshRate, (int)dcms1.ModeFlag);

                                // Bit 1 of ModeFlag puts a mode in the customized list, and bit 16
                                // puts it in the base formats. The two are tested independently:
                                // ModeFlag 17 lands in both lists, and ModeFlag 0 in neither.
                                if (1L == (encodedMode.ModeFlag & 1L))
                                {
                                    customizedModes.Add(encodedMode);
                                }
                                if (16L == (encodedMode.ModeFlag & 16L))
                                {
                                    s.CustomFormatsControls.SupportedBaseFormats.Add(encodedMode);
                                }
                            }

                        }
                        /* Add Mode  */
                        ModeInfo currentMode = GetActualSGraphicsAdapter(s, this.Adapter).DisplaysManagerInfo.Mode.Control.Current;
                        // Adding a mode is allowed only when the current display mode of the
                        // actual adapter passes IsModeAValidBaseMode. It was reset to false
                        // earlier, so the value stays false if an exception is thrown before this
                        // point.
                        s.CustomFormatsControls.AddModeAvailable = IsModeAValidBaseMode(s, currentMode);

                        /* Check for changes */
                        if (customizedModes.Count != currentModes.Count)
                        {
                            // Dirty is set only when the counts differ, so the same count with
                            // different entries does not mark changes. This method never clears
                            // the flag.
                            this.HasChanges.Dirty = true;
                        }

                        if (customizedModes.Count == 0)
                        {
                            // With no customized modes, the list stays supported but is shown as
                            // unavailable.
                            usability.Available = false;
                        }
                        CustomFormats modes = new CustomFormats(customizedModes);
                        /* set the modes */
                        _CustomFormatsList_Current.SetValue(modes);

                        if (commonSet2 == null)
                        {
                            // Fallback limit: the allowed maximum minus the number of modes in the
                            // control's current list, read after the new list is stored. For
                            // example, a maximum of 10 with 3 modes gives 7.
                            maximoCustomizedModes = s.CustomFormatsControls.MAX_ALLOWED_CUSTOMIZED_MODES - s.CustomFormatsControls.Control.Current.GetModeList().Count;
                        }

                        _NumOfAllowedCustomModes_Current.SetValue(maximoCustomizedModes);
                    }

                    // Usability is written in both branches, so an unsupported display also gets
                    // its usability updated. Only the supported branch touches the list and the
                    // count.
                    this._UsabilityCustomFormatsList.SetValue(usability);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Searches the caste's adapter list for the first adapter whose index equals the device's
        /// ActualAdapterIndex. If no adapter matches, or the match is not an SGraphicsAdapter, it
        /// logs an error and falls back to the adapter passed in.
        /// </summary>
        private SGraphicsAdapter GetActualSGraphicsAdapter(SDeviceDFP s_, HAdapter adapter_)
        {
            SGraphicsAdapter actualSAdapter = null;

            ICaste hc = adapter_.Caste.SCaste.ICaste;
            foreach (HAdapter a in adapter_.Caste.AdapterList)
            {
                if (a.SAdapter.Index == s_.DeviceInfo.ActualAdapterIndex)
                {
                    actualSAdapter = a.SAdapter as SGraphicsAdapter;
                    break;
                }
            }

            if (null == actualSAdapter)
            {
                actualSAdapter = adapter_.SAdapter as SGraphicsAdapter;
                LogMessages.LogError("Unable to obtain actual graphics adapter with index: " + s_.DeviceInfo.ActualAdapterIndex);
            }

            return actualSAdapter;
        }
        #endregion


    }
}
