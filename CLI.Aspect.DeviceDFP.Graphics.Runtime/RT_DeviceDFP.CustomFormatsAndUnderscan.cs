/*
 * Edits the requested list of custom display modes, turns underscan off and back on through the
 * DFP2 driver settings, and refreshes the display's adapter state and connector type. Custom
 * format edits rebuild the requested CustomFormats value from its mode list, then call NoteChange
 * and ChangeAndNotify. DisableUnderscanIfNeeded stores the driver's size and position in
 * _ShareWithCousins.DFP2InfoSave before forcing full size and zero offset, and RestoreUnderscan
 * writes that stored value back. UpdateDeviceState fills deviceDfp.DeviceInfo, whose adapter and
 * display indexes every driver call here uses, and UpdateDeviceConnectorState probes the driver
 * only when that state is Enabled. The add, remove and underscan methods skip all work while the
 * adapter is being destroyed.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    // Inside the namespace, so that CustomFormats names the type, not the namespace VELVIVEX.CLI.Aspect.CustomFormats.
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;

    sealed partial class RT_DeviceDFP : RT_GraphicsAspect, IObserveValueUpdated, IDeviceDFP
    {
        /// <summary>
        /// Appends the mode to the list taken from the currently requested CustomFormats, wraps the
        /// list in a new CustomFormats and assigns it back as Requested, then marks the device
        /// changed and notifies observers. No duplicate check is made here. Returns true whether or
        /// not the adapter was being destroyed.
        /// </summary>
        public bool AddCustomFormatMode(DisplayCustomizedMode customizedMode)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {                
                CustomFormats customFormats = deviceDfp.CustomFormatsControls.Control.Requested;
                List<DisplayCustomizedMode> customFormatsModes = customFormats.GetModeList();
                customFormatsModes.Add(customizedMode);

                CustomFormats newCustomFormats = new CustomFormats(customFormatsModes);
                // Requested gets the new CustomFormats before NoteChange and ChangeAndNotify run,
                // so anything notified reads the updated list.
                deviceDfp.CustomFormatsControls.Control.Requested = newCustomFormats;
                deviceDfp.NoteChange();
                ChangeAndNotify();
            }
            return (true);
        }

        /// <summary>
        /// Same steps as AddCustomFormatMode but removing the mode. List.Remove drops only the
        /// first element equal to customizedMode; if none matches, the list is unchanged, yet a new
        /// CustomFormats is still assigned and notification still fires. Always returns true.
        /// </summary>
        public bool RemoveCustomFormatMode(DisplayCustomizedMode customizedMode)
        {
            if (!((IRTAdapter)Adapter).Destroying)
            {
                CustomFormats customFormats = deviceDfp.CustomFormatsControls.Control.Requested;
                List<DisplayCustomizedMode> customFormatsModes = customFormats.GetModeList();
                customFormatsModes.Remove(customizedMode);

                CustomFormats newCustomFormats = new CustomFormats(customFormatsModes);
                deviceDfp.CustomFormatsControls.Control.Requested = newCustomFormats;
                deviceDfp.NoteChange();
                ChangeAndNotify();
            }
            return (true);
        }

        /// <summary>
        /// Asks the driver whether the display supports underscan and, if the current size or
        /// position differ from full size at zero offset, saves the current settings and writes
        /// full size with zero offset. isDisabled is set only when that write is attempted: true on
        /// success, false on failure; on every other path the caller's value is left as it was. The
        /// result is true when the last driver status seen is ADL_OK, so a display without
        /// underscan support, or one already at full size, also yields true.
        /// </summary>
        public bool DisableUnderscanIfNeeded(ref bool isDisabled)
        {
            bool LocalIsDisabled = false;
            bool toRet = false;

            if (!((IRTAdapter)Adapter).Destroying)
            {
                try
                {
                    // Stays -1 under NullDriver, which is not ADL_OK, so without a driver the
                    // method logs an error and returns false.
                    int status = -1;
                    if (!this.NullDriver)
                    {
                        status = _IDEMDeviceDFP2Settings.IsDFP2DisplaySupportUnderScan(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref LocalIsDisabled);
                    }

                    if (status == ADLStatus.ADL_OK)
                    {
                        if (LocalIsDisabled) //if underscan is supported
                        {
                            DFP2InfoSizeAndPosStruct sizeAndPos = new DFP2InfoSizeAndPosStruct();
                            if (!NullDriver)
                            {
                                status = _IDEMDeviceDFP2Settings.GetDFP2DisplaySizeAndPosition(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref sizeAndPos);
                            }

                            // Full size means current equals max on both axes and both positions
                            // are zero; any difference counts as underscan in effect. Example:
                            // horizontal current 90 with max 100 fails the first test, so the
                            // settings are reset.
                            if (sizeAndPos.ScreenSizeHorizontal.CurrentValue != sizeAndPos.ScreenSizeHorizontal.MaxValue ||
                                sizeAndPos.ScreenSizeVertical.CurrentValue != sizeAndPos.ScreenSizeVertical.MaxValue ||
                                sizeAndPos.ScreenPosHorizontal.CurrentValue != 0 ||
                                sizeAndPos.ScreenPosVertical.CurrentValue != 0)
                            {
                                // Only the horizontal size's Adjustable flag decides whether a
                                // write is attempted; otherwise an error is logged and nothing is
                                // written.
                                if (sizeAndPos.ScreenSizeHorizontal.Adjustable) //if underscan settings are adjustable while current underscan isn't set
                                {
                                    // Saved before the fields below are overwritten, so
                                    // RestoreUnderscan can write back the values that were in
                                    // effect.
                                    _ShareWithCousins.DFP2InfoSave = sizeAndPos;  //saving the underscan settings

                                    sizeAndPos.ScreenSizeHorizontal.CurrentValue = sizeAndPos.ScreenSizeHorizontal.MaxValue;
                                    sizeAndPos.ScreenSizeVertical.CurrentValue = sizeAndPos.ScreenSizeVertical.MaxValue;
                                    sizeAndPos.ScreenPosHorizontal.CurrentValue = 0;                                  
                                    sizeAndPos.ScreenPosVertical.CurrentValue = 0;

                                    // Reset so that, under NullDriver, the ADL_OK left by the read
                                    // above doesn't make the skipped write count as success.
                                    status = -1;
                                    if (!NullDriver)
                                    {
                                        status = _IDEMDeviceDFP2Settings.SetDFP2DisplaySizeAndPosition(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, sizeAndPos);
                                    }

                                    isDisabled = status == ADLStatus.ADL_OK ? true : false;
                                    if (status != ADLStatus.ADL_OK)
                                    {
                                        LogMessages.LogError("iDEMDeviceDFP2Settings.SetDFP2DisplaySizeAndPosition returned = " + status.ToString());
                                    }
                                }
                                else
                                {
                                    LogMessages.LogError("SetUnderscan is not supported by DAL!");
                                }
                            }

                        }
                    }
                    else
                    {
                        LogMessages.LogError("iDEMDeviceDFP2Settings.IsDFP2DisplaySupportUnderScan returned " + status.ToString());
                    }

                    // status here is whichever driver call ran last: the support query, the size
                    // read or the size write.
                    if (status == ADLStatus.ADL_OK)
                    {
                        toRet = true;
                    }
                }
                catch (System.Exception exc)
                {
                    // Exceptions are logged and leave the result false.
                    LogMessages.Exception(exc);
                }
            }
            return (toRet);
        }


        /// <summary>Whether a verified custom resolution waits for the user to keep it or let it go.</summary>
        public bool IsRestoreResolutionAvailable()
        {
            return CustomResolutionsController != null && CustomResolutionsController.IsRestoreAvailable();
        }

        /// <summary>
        /// Writes _ShareWithCousins.DFP2InfoSave, the settings stored by DisableUnderscanIfNeeded,
        /// back to the display and returns true only on ADL_OK. Under NullDriver status stays -1,
        /// so it logs an error and returns false.
        /// </summary>
        public bool RestoreUnderscan()
        {
            bool toRet = false;
            if (!((IRTAdapter)Adapter).Destroying)
            {
                try
                {
                    int status = -1;
                    if (!NullDriver)
                    {
                        status = _IDEMDeviceDFP2Settings.SetDFP2DisplaySizeAndPosition(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, _ShareWithCousins.DFP2InfoSave);
                    }

                    if (status == ADLStatus.ADL_OK)
                    {
                        toRet = true;
                    }
                    else
                    {
                        LogMessages.LogError("iDEMDeviceDFP2Settings.SetDFP2DisplaySizeAndPosition returned = " + status.ToString());
                    }
                }
                catch (System.Exception exc)
                {
                    LogMessages.Exception(exc);
                }
            }
            return (toRet);
        }

        /// <summary>
        /// Rebuilds this display's DeviceInfo from the adapter's available displays and replaces
        /// deviceDfp.DeviceInfo only when the result differs, then sets HasUpdated.Dirty. The
        /// defaults describe a display that was not found: Disabled, adapter -1, controller -1.
        /// </summary>
        private void UpdateDeviceState()
        {
            var SAdapter = OldSAdapter as SGraphicsAdapter;

            DeviceInfo deviceInfo = new DeviceInfo();

            deviceInfo.DisplayIndex = deviceDfp.DeviceInfo.DisplayIndex;
            deviceInfo.DisplayState = DevicePropertyState.Disabled;
            deviceInfo.ControllerIndex = -1;                    // controller is not associated to the display we're looking at

            // Going to active adapters only
            deviceInfo.ActualAdapterIndex = -1;

            var displays = SAdapter.DisplaysManagerInfo.GetAvailableDisplays();
            foreach (DisplayInfo displayInfo in displays)
            {
                if (displayInfo.DisplayIndex == deviceInfo.DisplayIndex)
                {
                    // Enabled needs both a true DisplayStatus and an adapter index other than -1;
                    // the adapter and controller indexes below are copied from the match either
                    // way, so a found but inactive display keeps them while staying Disabled.
                    if (displayInfo.DisplayStatus && (displayInfo.AdapterIndex != -1))
                    {
                        deviceInfo.DisplayState = DevicePropertyState.Enabled;
                    }
                    deviceInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
                    deviceInfo.ControllerIndex = displayInfo.ControllerIndex;
                    // The first display with a matching index ends the search.
                    break;
                }
            }

            // Comparing first keeps HasUpdated from being marked dirty on refreshes that change
            // nothing.
            if (!deviceDfp.DeviceInfo.Equals(deviceInfo))
            {
                deviceDfp.DeviceInfo.CloneInfo(deviceInfo);
                HasUpdated.Dirty = true;
            }
        }

        /// <summary>
        /// For an enabled display, starts from the current DFPInfo value, queries the driver to
        /// choose a connector type in the order DisplayPort, HDMI, DVI and to record base audio
        /// support, and stores the result in _DfpInfo_Current. Disabled displays leave the stored
        /// info untouched.
        /// </summary>
        private void UpdateDeviceConnectorState()
        {
            if (DevicePropertyState.Enabled == deviceDfp.DeviceInfo.DisplayState)
            {
                {
                    DFPInfo DfpInfo;
                    Value_DFPInfo CurrentValue = _DfpInfo_Current.Value;
                    DfpInfo = new DFPInfo(CurrentValue.Value);

                    // Cleared first so connector and audio values from the previous value don't
                    // carry over; under NullDriver the probes are skipped and the stored info
                    // keeps NONE and no audio.
                    DfpInfo.IsBaseAudioSupported = false; 
                    DfpInfo.ConnectorType = Connector.NONE;

                    int status = -1;

                    if (DfpInfo.ConnectorType == Connector.NONE && !NullDriver)
                    {
                        bool supportHiDPI = false;
                        status = _IDEMDeviceDFP2Settings.GetDFP2DisplayPortSupport(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref supportHiDPI);
                        // A failed query is only logged; the flag keeps its false default, so
                        // detection falls through to the next connector.
                        if (status != ADLStatus.ADL_OK)
                        {
                            LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2DisplayPortSupport failed with status " + status);
                        }
                        if (supportHiDPI)
                        {
                            DfpInfo.ConnectorType = Connector.DP;
                        }

                        bool isBaseAudioSupported = false;
                        status = _IDEMDeviceDFP2Settings.GetDFP2BaseAudioDeviceSupport(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref isBaseAudioSupported);
                        if (status != ADLStatus.ADL_OK)
                        {
                            LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2BaseAudioDeviceSupport failed with status " + status);
                        }

                        DfpInfo.IsBaseAudioSupported = isBaseAudioSupported;

                        // HDMI is tried only when DisplayPort was not found and the display
                        // reports base audio. Example: no DP, audio supported and an HDMI query
                        // returning true gives HDMI, while no DP and no audio goes straight to
                        // DVI.
                        if (DfpInfo.ConnectorType == Connector.NONE && DfpInfo.IsBaseAudioSupported)
                        {
                            var hasHdmiAudio = false;
                            status = _IDEMDeviceDFP2Settings.GetDFP2HDMIConnectType(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, ref hasHdmiAudio);
                            if (status != ADLStatus.ADL_OK)
                            {
                                LogMessages.LogError("iDEMDeviceDFP2Settings.GetDFP2HDMIConnectType failed with status " + status);
                            }

                            if (hasHdmiAudio)
                            {
                                DfpInfo.ConnectorType = Connector.HDMI;
                            }
                        }

                        // DVI is the fallback whenever neither DP nor HDMI was detected, including
                        // after failed queries.
                        if (DfpInfo.ConnectorType == Connector.NONE)
                        {
                            DfpInfo.ConnectorType = Connector.DVI;
                        }

                        string notImplemented = "fake";
                        DfpInfo.DisplayName = notImplemented;
                        DfpInfo.MaxReportedRefreshRate = notImplemented;
                        DfpInfo.MaxReportedResolution = notImplemented;
                    }

                    // Stored whether or not any field changed from the previous value.
                    _DfpInfo_Current.SetValue(DfpInfo);
                }
            }
        }
    }
}
