/*
 * Pushes a flat-panel display's requested settings to the graphics driver and then re-reads them
 * so the current and requested values line up again. DoApply checks each setting group for a
 * difference between its Current and Requested control values. It writes each changed group
 * through the DEM settings interfaces or ADL entry points, then hands colour correction,
 * overdrive, scaling and custom resolutions to their controllers. Flags gathered along the way
 * decide whether to submit, request a mode switch, no-revert apply or adapter refresh, and finally
 * whether to refresh and cancel. The pixel-format helpers translate between the UI enumeration and
 * the driver's integer codes, and the custom-format helpers reconcile the requested mode list with
 * the driver's.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Graphics runtime class, for DeviceDFP
    /// </summary>
    internal sealed partial class RT_DeviceDFP : RT_GraphicsAspect, IDeviceDFP
    {
        /// <summary>
        /// Applies the settings eligible for this aspect to the corresponding driver component.
        /// </summary>
        protected override void DoApply()
        {
            // Local alias of deviceDfp, passed to Apply_CustomFormats so the helpers read the same
            // snapshot.
            SDeviceDFP s = deviceDfp;

            // Nothing is applied unless the display is enabled and a real driver is present;
            // otherwise the method returns without touching any flag or calling refresh.
            if ((DevicePropertyState.Enabled == deviceDfp.DeviceInfo.DisplayState) && !NullDriver)
            {
                // The needSubmit flags are kept separate so that controller-driven changes and
                // this method's own changes can each trigger the submit and the final refresh.
                bool needSubmit = false;
                bool needSubmitCC = false;
                bool needSubmitLO = false;
                bool needSubmitDisplayScaling = false;
                // resultCode is reused by several sections, so each section checks it right after
                // its own driver call.
                int resultCode = 0;
                int resultCode1 = 0;
                bool needToSwitch = false;
                // Custom resolution changes do not cause a submit but still cause the refresh and
                // cancel at the end.
                bool customResolutionsChanges = false;

                try
                {
                    // These two flags are raised inside the try and acted on only after every
                    // setting group has run, so each request is issued at most once per apply.
                    bool requestNoRevert = false;
                    bool refreshAdapter = false;

                    if (deviceDfp.DFPInfoText.Control.Current != deviceDfp.DFPInfoText.Control.Requested)
                    {
                        needSubmit = true;
                    }

                    // Becomes true only when the GPU scaling state is written, and then forces the
                    // HDTV force-mode block below to run as well.
                    bool supportsImageExpansion = false;
                    if (deviceDfp.DFPImageScaleControls.Control.Current != deviceDfp.DFPImageScaleControls.Control.Requested)
                    {
                        if (!NullDriver)
                        {
                            // Defaults are overwritten by the query; they only matter if the query
                            // reports failure, in which case no GPU scaling write is made.
                            bool gpuScalingSupported = true;
                            int currentIndex = 1;
                            int alwaysIndex = 1;
                            if (_IDEMDeviceDFP2Settings_0712.GetDFP2GPUScaling(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref gpuScalingSupported, ref currentIndex, ref alwaysIndex) == 0)
                            {
                                // A driver index of 1 or 0 that already matches the requested
                                // GPUScalingEnabled value means nothing needs writing.
                                if ((currentIndex == 1) && (deviceDfp.DFPImageScaleControls.Control.Requested.GPUScalingEnabled))
                                {
                                    //no further action needed
                                }
                                else if ((currentIndex == 0) && (!deviceDfp.DFPImageScaleControls.Control.Requested.GPUScalingEnabled))
                                {
                                    //no further action needed
                                }
                                else
                                {
                                    // The key joins adapter and display indices as text, e.g.
                                    // adapter 0 and display 3 give "GPUScaling03".
                                    string key = "GPUScaling" + deviceDfp.DeviceInfo.ActualAdapterIndex + deviceDfp.DeviceInfo.DisplayIndex;
                                    if (deviceDfp.DFPImageScaleControls.Control.Requested.GPUScalingEnabled)
                                    {
                                        // The value is stored in the driver settings store first
                                        // and then applied to the live display, in that order for
                                        // both branches.
                                        _IDEMDriverSettings.Set(Adapter.SAdapter.Index, key, 1);
                                        resultCode = _IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, 1);
                                    }
                                    else
                                    {
                                        _IDEMDriverSettings.Set(Adapter.SAdapter.Index, key, 0);
                                        resultCode = _IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, 0);
                                    }

                                    supportsImageExpansion = true;
                                }
                            }

                            // Either ADL entry point may be unset, in which case the image-scale
                            // mode is left unchanged.
                            if ((ADL.ADL.ADL_Display_PreservedAspectRatio_Set != null) && (ADL.ADL.ADL_Display_ImageExpansion_Set != null))
                            {
                                // Stretched sets preserved aspect ratio to 0 and image expansion
                                // to 1; maintain-aspect-ratio sets 1 and 1; any other mode sets 0
                                // and 0. On Vista the call to the preserved-aspect-ratio setter is
                                // skipped for stretched and for other modes, and the
                                // image-expansion setter is skipped for maintain-aspect-ratio.
                                if (deviceDfp.DFPImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.STRECHED)
                                {
                                    if (Utilities.OSVersion != Utilities.OSType.OS_TYPE_VISTA)
                                    {
                                        resultCode1 = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 0);
                                    }

                                    resultCode1 = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 1);
                                }
                                else if (deviceDfp.DFPImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.MAINTAIN_ASPECT_RATIO)
                                {
                                    resultCode1 = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 1);

                                    if (Utilities.OSVersion != Utilities.OSType.OS_TYPE_VISTA)
                                    {
                                        resultCode1 = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 1);
                                    }
                                }
                                else
                                {
                                    if (Utilities.OSVersion != Utilities.OSType.OS_TYPE_VISTA)
                                    {
                                        resultCode1 = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 0);
                                    }

                                    resultCode1 = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, 0);
                                }
                            }

                            // resultCode1 holds only the status of the last ADL call made, so an
                            // earlier failing ADL call in the same branch is not logged.
                            if (resultCode != 0)
                            {
                                LogMessages.LogError("_IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling failed with status " + resultCode);
                            }

                            if (resultCode1 != 0)
                            {
                                LogMessages.LogError("FAILED :ADL_Display_ImageExpansion_Set with status " + resultCode1);
                            }
                        }

                        // A submit is requested whenever the group differed, whether or not the
                        // driver calls succeeded.
                        needSubmit = true;
                    }

                    if (deviceDfp.AlternateDVISettingControls.Control.Current != deviceDfp.AlternateDVISettingControls.Control.Requested)
                    {
                        if (!NullDriver)
                        {
                            resultCode = _IDEMDeviceDFP2Settings.SetDFP2DVIAlternateModeData(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, deviceDfp.AlternateDVISettingControls.Control.Requested);
                            if (resultCode != 0)
                            {
                                LogMessages.LogError("iDEMDeviceDFP2Settings.SetDFP2DVIAlternateModeData failed with status " + resultCode);
                            }
                        }
                        needSubmit = true;
                    }

                    if (deviceDfp.ReduceDVISettingControls.Control.Current != deviceDfp.ReduceDVISettingControls.Control.Requested)
                    {
                        if (!NullDriver)
                        {
                            resultCode = _IDEMDeviceDFP2Settings.SetDFP2DVIReduceBlankingData(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, deviceDfp.ReduceDVISettingControls.Control.Requested);
                            if (resultCode != 0)
                            {
                                LogMessages.LogError("iDEMDeviceDFP2Settings.SetDFP2DVIReduceBlankingData failed with status " + resultCode);
                            }
                        }
                        needSubmit = true;
                        // A mode switch is only queued here; RequestModeSwitchLater runs after the
                        // submit below.
                        if (DVIModeSwitchRequired.Value.Value)
                        {
                            needToSwitch = true;
                        }
                    }

                    // Runs on a troubleshoot change or when GPU scaling was just written; the
                    // whole shared force-mode array is rewritten either way.
                    if ((supportsImageExpansion) || (deviceDfp.TroubleShootControls.Control.Current != deviceDfp.TroubleShootControls.Control.Requested))
                    {
                        for (int index = 0; (index < _ShareWithCousins.forceHDTVModeInfoStruct.Length); index++)
                        {
                            if ((_ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName != null) && (_ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName != null))
                            {
                                // Drops the first five characters of the mode name and appends the
                                // refresh-rate name; only the nine combined texts listed below are
                                // mapped, and any other entry keeps its Enabled value.
                                string refreshRateText = _ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName.Substring(5) + _ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName;
                                switch (refreshRateText)
                                {
                                    case "720p60":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force720p60TroubleShoot;
                                        break;

                                    case "720p50":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force720p50TroubleShoot;
                                        break;

                                    case "1080i30":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080i30TroubleShoot;
                                        break;

                                    case "1080i25":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080i25TroubleShoot;
                                        break;

                                    case "1080p60":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080p60TroubleShoot;
                                        break;

                                    case "1080p24":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080p24TroubleShoot;
                                        break;

                                    case "1080p30":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080p30TroubleShoot;
                                        break;

                                    case "1080p25":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080p25TroubleShoot;
                                        break;

                                    case "1080p50":
                                        _ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = deviceDfp.TroubleShootControls.Control.Requested.Force1080p50TroubleShoot;
                                        break;
                                }
                            }
                        }

                        if (!NullDriver)
                        {
                            // The shared array is sent as a whole, so entries not matched above
                            // are sent with whatever Enabled value they already had.
                            resultCode = _IDEMDeviceCommon2Settings.SetDeviceHDTVForceModeInfo(Adapter.SAdapter.Index, deviceDfp.DeviceInfo.DisplayIndex, _ShareWithCousins.forceHDTVModeInfoStruct);
                        }
                        if (resultCode != 0)
                        {
                            LogMessages.LogError("iDEMDeviceCommon2Settings.SetDeviceHDTVForceModeInfo failed with status " + resultCode);
                        }

                        // Force-mode changes need an adapter refresh and a no-revert apply; both
                        // are requested after the submit.
                        refreshAdapter = true;
                        requestNoRevert = true;
                        needSubmit = true;
                    }

                    // Compared with Equals rather than !=, unlike the other groups.
                    if (!((deviceDfp.CustomFormatsControls.Control.Current.Equals(deviceDfp.CustomFormatsControls.Control.Requested))))
                    {
                        // The requested list is stored before Apply_CustomFormats runs, so the
                        // helper works after that update.
                        _CustomFormatsList_Current.SetValue(deviceDfp.CustomFormatsControls.Control.Requested);
                        // The helper queues refreshes for every adapter itself and clears
                        // refreshAdapter, so the single-adapter refresh below is not also
                        // requested.
                        Apply_CustomFormats(s, ref requestNoRevert, ref refreshAdapter);
                        needSubmit = true;
                    }

                    if (deviceDfp.PixelFormat.Control.Current != deviceDfp.PixelFormat.Control.Requested)
                    {
                        // Unless the component is applying in no-revert mode, the old pixel format
                        // is kept and flagged so it can be restored on revert.
                        if (IRTComponent != null && !((IComponent)IRTComponent).NoRevertApply)
                        {
                            _prePixelFormat = deviceDfp.PixelFormat.Control.Current;
                            _needRevertPixelFormat = true;
                        }

                        // Apply the new PixelFormat
                        if (!NullDriver)
                        {
                            // Converts the UI enumeration to the driver code, e.g. PIXEL_YPBPR422
                            // becomes 4; an unmapped value is sent as -1.
                            int requestPixelFormat = getRequestedDriverPixelFormat(deviceDfp.PixelFormat.Control.Requested);
                            resultCode = _IDEMDeviceCommon3Settings_0706.SetDisplayAdjustmentBitVectorSettings(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, PIXEL_FORMAT_ID, requestPixelFormat, pixelFormatModeChange);
                            if (resultCode != 0)
                            {
                                LogMessages.LogError("iDEMDeviceDFPSettings.SetDFPImageExpansion failed with status " + resultCode);
                            }
                        }

                        needSubmit = true;
                    }

                    if (deviceDfp.ITCFlag.Control.Current != deviceDfp.ITCFlag.Control.Requested)
                    {
                        // The ITC flag is written only when the 0812 settings interface is
                        // available, but a submit is requested either way.
                        if (!NullDriver && _IDEMDeviceDFP2Settings_0812 != null)
                        {
                            resultCode = _IDEMDeviceDFP2Settings_0812.SetDFP2ITCFlag(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, deviceDfp.ITCFlag.Control.Requested ? 1 : 0);
                            if (resultCode != 0)
                            {
                                LogMessages.LogError("_IDEMDeviceDFP2Settings_0812.SetDFP2ITCFlag failed with status " + resultCode);
                            }
                        }

                        needSubmit = true;
                    }

                    if (deviceDfp.AllowOnlyCEModes.Control.Current != deviceDfp.AllowOnlyCEModes.Control.Requested)
                    {
                        if (!NullDriver)
                        {
                            // A missing ADL entry point is logged as a failure, the same as a
                            // non-zero status.
                            if ((ADL.ADL.ADL_DFP_AllowOnlyCETimings_Set == null) || (ADL.ADL.ADL_DFP_AllowOnlyCETimings_Set(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, (deviceDfp.AllowOnlyCEModes.Control.Requested) ? 1 : 0) != 0))
                            {
                                LogMessages.LogError("FAILED: ADL.ADL.ADL_DFP_AllowOnlyCETimings_Set");
                            }
                        }

                        needSubmit = true;
                    }

                    // Each controller's Apply returns true when it changed something that needs
                    // submitting.
                    if (_ColorCorrectionController.Apply(deviceDfp))
                    {
                        needSubmitCC = true;
                    }

                    if (_LcdOverdriveController.Apply(deviceDfp))
                    {
                        needSubmitLO = true;
                    }

                    if (_DisplayScalingController.Apply(deviceDfp))
                    {
                        needSubmitDisplayScaling = true;
                    }

                    customResolutionsChanges = CustomResolutionsController.Apply(deviceDfp);

                    // While previewing, changes are written to the driver but not submitted.
                    if (!Previewing)
                    {
                        if (needSubmit || needSubmitCC || needSubmitLO || needSubmitDisplayScaling)
                        {
                            SubmitRequestedValue();
                        }
                    }

                    if (needToSwitch)
                    {
                        IGraphicsAdapter.RequestModeSwitchLater();
                    }

                    if (requestNoRevert)
                    {
                        IGraphicsCaste.RequestNoRevertApplyLater();
                    }

                    if (refreshAdapter)
                    {
                        IGraphicsCaste.RequestRefreshAdapterLater(deviceDfp.DeviceInfo.ActualAdapterIndex);
                    }

                    // When the split display group is visible, a post-apply handler is attached to
                    // the caste and a no-revert apply is requested.
                    if (deviceDfp.SplitDisplay.Usability.VisibleToPRIRETIA)
                    {
                        (Adapter.Caste as RTCaste).PostApplyValueChanges += DeviceDFPPostApplyValueChanges;
                        IGraphicsCaste.RequestNoRevertApplyLater();
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are logged and not rethrown; flags already set before the throw
                    // still drive the refresh below.
                    LogMessages.Exception(exception);
                }

                if (needSubmit || needSubmitCC || needSubmitLO || needSubmitDisplayScaling || customResolutionsChanges)
                {
                    // Refresh runs before DoCancel, in that order, whenever anything changed,
                    // including during preview.
                    PrivateRefresh(false);
                    DoCancel();
                }
            }
        }

        /// <summary>
        /// Read/Requested value differences allowed to be handled privately
        /// </summary>
        void DoPrivateApply()
        {
            // Starts at -1 so that, when no driver call is made, the check below logs status -1.
            int resultCode = -1;

            if (!NullDriver)
            {
                // Writes only the pixel format, using the same conversion and driver call as
                // DoApply but without saving a revert value.
                int requestPixelFormat = getRequestedDriverPixelFormat(deviceDfp.PixelFormat.Control.Requested);
                resultCode = _IDEMDeviceCommon3Settings_0706.SetDisplayAdjustmentBitVectorSettings(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.ControllerIndex, deviceDfp.DeviceInfo.DisplayIndex, PIXEL_FORMAT_ID, requestPixelFormat, pixelFormatModeChange);
            }

            if (resultCode != 0)
            {
                LogMessages.LogError("iDEMDeviceDFPSettings.SetDFPImageExpansion failed with status " + resultCode);
            }

            // Refresh and cancel follow in the same order as at the end of DoApply.
            PrivateRefresh(false);
            DoCancel();
        }

        /// <summary>
        /// Convert Pixel Format Requested in Graphics Control Panel in C# to the driver
        /// index.  CCC GUI and driver setting has a different order of pixel format
        /// index.
        /// </summary>
        /// <param name="requestedPixelFormat">Pixel Format Intendted in C# to be applied to the driver,
        /// returns driver index.</param>
        /// <returns>Driver's Pixel format index.</returns>
        private int getRequestedDriverPixelFormat(PixelFormat requestedPixelFormat)
        {
            // Returned unchanged, as -1, for any pixel format without a branch below.
            int requestedRawPixelFormat = -1;

            if (requestedPixelFormat == PixelFormat.PIXEL_UNCONSTRAINED_RGB)
            {
                // Codes here must stay the inverse of getPixelFormatDriverConversion:
                // unconstrained RGB maps to 2 and back to unconstrained RGB.
                requestedRawPixelFormat = 2;
            }
            else if (requestedPixelFormat == PixelFormat.PIXEL_YPBPR422)
            {
                requestedRawPixelFormat = 4;
            }
            else if (requestedPixelFormat == PixelFormat.PIXEL_YPBPR422_HDTV_)
            {
                requestedRawPixelFormat = 8;
            }
            else if (requestedPixelFormat == PixelFormat.PIXEL_CONSTRAINED_RGB)
            {
                requestedRawPixelFormat = 1;
            }
            return requestedRawPixelFormat;
        }

        /// <summary>
        /// Convert Pixel Format percieved by driver to Pixel Format that means something
        /// in CCC GUI.
        /// </summary>
        /// <param name="requestedPixelFormat">Driver's index</param>
        /// <returns>A UI pixel format value.</returns>
        private PixelFormat getPixelFormatDriverConversion(int requestedPixelFormat)
        {
            // Any driver code other than 1, 2, 4 or 8 falls back to constrained RGB, so -1 from
            // the forward conversion reads back as constrained RGB.
            PixelFormat pixelFormat = PixelFormat.PIXEL_CONSTRAINED_RGB;

            if (requestedPixelFormat == 1)
            {
                pixelFormat = PixelFormat.PIXEL_CONSTRAINED_RGB;
            }
            else if (requestedPixelFormat == 4)
            {
                pixelFormat = PixelFormat.PIXEL_YPBPR422;
            }
            else if (requestedPixelFormat == 8)
            {
                pixelFormat = PixelFormat.PIXEL_YPBPR422_HDTV_;
            }
            else if (requestedPixelFormat == 2)
            {
                pixelFormat = PixelFormat.PIXEL_UNCONSTRAINED_RGB;
            }
            return pixelFormat;
        }

        /// <summary>
        /// Reconciles the driver's customized modes with the current custom-format list, then
        /// queues a refresh for every adapter of the caste.
        /// </summary>
        private void Apply_CustomFormats(SDeviceDFP s, ref bool requestNoRevert, ref bool refreshAdapter)
        {
            try
            {
                // Driver modes are added or deleted whenever a current list exists, even an empty
                // one. Otherwise only the refresh below runs.
                if (s.CustomFormatsControls.Control.Current.GetModeList() != null)
                {
                    // The live driver list is read once and used by both the add and the delete
                    // passes.
                    IDEMDeviceCommonSettings_0601 IDEMDeviceCommonSettingsObj = _IDEMDeviceCommonSettings;

                    // Read the monitor modes
                    DisplayCustomizedModeStruct[] modesStruct;
                    IDEMDeviceCommonSettingsObj.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);

                    // New modes are added before stale ones are deleted.
                    AddNewModeIfAny(s, modesStruct);

                    DeleteExistingModeIfAny(s, modesStruct);
                }

                // A refresh is queued for every adapter in the caste even when no mode list
                // exists.
                IGraphicsCaste Caste = Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                foreach (HAdapter Adapter_loop in Adapter.Caste.AdapterList)
                {
                    Caste.RequestRefreshAdapterLater(Adapter_loop.SAdapter.Index);
                }
                // Tells DoApply that its own single-adapter refresh is no longer needed; an
                // exception before this line leaves refreshAdapter as the caller set it.
                refreshAdapter = false;
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Adds each mode of the current custom-format list that has no entry in the driver list
        /// with the same five size and rate values.
        /// </summary>
        private void AddNewModeIfAny(SDeviceDFP s, DisplayCustomizedModeStruct[] modesStruct)
        {
            try
            {
                IDEMDeviceCommonSettings_0601 IDEMDeviceCommonSettingsObj = _IDEMDeviceCommonSettings;
                bool isModeExist = false;
                // Reads the current list, which DoApply updated just before calling the helper.
                CustomFormats currentCustomFormat = s.CustomFormatsControls.Control.Current;
                List<DisplayCustomizedMode> modelist = currentCustomFormat.GetModeList();

                for (int cfLoopCount = 0; cfLoopCount < modelist.Count; cfLoopCount++)
                {
                    DisplayCustomizedMode mode = modelist[cfLoopCount];

                    // Loop through all modes anf find a match
                    for (int modeLoopCount = 0; modeLoopCount < modesStruct.Length; modeLoopCount++)
                    {
                        // A match needs base width and height, mode width and height, and refresh
                        // rate to be equal; ModeFlag is not compared, so a mode differing only in
                        // its flag counts as existing.
                        if (modesStruct[modeLoopCount].BaseModeHeight == mode.baseModeHeight &&
                            modesStruct[modeLoopCount].BaseModeWidth == mode.baseModeWidth &&
                            modesStruct[modeLoopCount].ModeHeight == mode.modeHeight &&
                            modesStruct[modeLoopCount].ModeWidth == mode.modeWidth &&
                            modesStruct[modeLoopCount].RefreshRate == mode.RefreshRate)
                        {
                            isModeExist = true;
                            break;
                        }

                        isModeExist = false;
                    }

                    // If the mode doesn't exist so far then we need to add it
                    if (!isModeExist)
                    {
                        // The five compared values and ModeFlag are cast to unsigned integers for
                        // the driver structure.
                        DisplayCustomizedModeStruct modeStruct = new DisplayCustomizedModeStruct();
                        modeStruct.BaseModeWidth = (uint)mode.baseModeWidth;
                        modeStruct.BaseModeHeight = (uint)mode.baseModeHeight;
                        modeStruct.ModeWidth = (uint)mode.modeWidth;
                        modeStruct.ModeHeight = (uint)mode.modeHeight;
                        modeStruct.RefreshRate = (uint)mode.RefreshRate;
                        modeStruct.ModeFlag = (uint)mode.ModeFlag;

                        int Res = IDEMDeviceCommonSettingsObj.AddDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, modeStruct);

                        if (Res != 0)
                        {
                            LogMessages.LogError("Unable to add a mode, dem status: " + Res);
                            // The first failed add stops the loop, so later modes in the list are
                            // not attempted during this apply.
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }
    }
}
