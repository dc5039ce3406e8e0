/*
 * Part of the runtime DFP device class that resets the device to factory values, keeps the
 * driver's customized display modes in step with the custom formats list, reacts to adapter
 * updates and drives split display. DeleteExistingModeIfAny finds the customized modes the custom
 * formats list lacks, rereads the driver list through _IDEMDeviceCommonSettings and deletes each
 * one. It uses FindCustomModeIndex to turn a position in the full driver list into a position that
 * skips revert modes. NotifyeeValueUpdated refreshes, cancels and notifies under LockCCAA when a
 * newer adapter structure concerns this display. The split display helpers call
 * SplitDisplayController under LockCCAA, while the hot key handlers call it, then Put and
 * IRTComponent.Apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using DisplayCustomizedModeStruct = VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct;
using DisplayXDTVModeDataStruct = VELVIVEX.DEM.Graphics.DisplayXDTVModeDataStruct;
using IDEMDeviceCommonSettings_0601 = VELVIVEX.DEM.Graphics.IDEMDeviceCommonSettings_0601;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    // Inside the namespace, so that CustomFormats names the type, not the namespace VELVIVEX.CLI.Aspect.CustomFormats.
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;

    internal sealed partial class RT_DeviceDFP : RT_GraphicsAspect, IDeviceDFP, IObserveValueUpdated
    {
        private static readonly object _Locker = new object();

        private static bool firstRun = true;

        #region Private methods

        /// <summary>
        /// Deletes from the driver each customized mode in modesStruct that has no exact match in
        /// the custom formats list of s, comparing base size, mode size, refresh rate and the whole
        /// ModeFlag. A first pass collects the missing modes and a second pass deletes them one at
        /// a time. Any exception is logged and swallowed, so the caller gets no sign that some
        /// deletions were not done.
        /// </summary>
        private void DeleteExistingModeIfAny(SDeviceDFP s, DisplayCustomizedModeStruct[] modesStruct)
        {
            // Holds the status of the last delete call; zero is treated as success below.
            int displayCustomizedModeStatus = 0;

            try
            {

                IDEMDeviceCommonSettings_0601 idemDeviceCommonSettings = _IDEMDeviceCommonSettings;
                ArrayList modesToBeAdded = new ArrayList();
                bool foundMode = false;

                // The custom formats list of s is the wanted set: a customized driver mode that is
                // absent from it gets deleted.
                CustomFormats customFormats = s.CustomFormatsControls.Control.Current;
                List<DisplayCustomizedMode> xppList = customFormats.GetModeList();

                //Go through the customized modes and collect the ones missing from the custom formats list
                for (int i = 0; i < modesStruct.Length; i++)
                {
                    //check if it is a customized mode
                    if (1u == (modesStruct[i].ModeFlag & 1u))
                    {
                        //compare with xpp's list of custom modes
                        foreach (DisplayCustomizedMode mode in xppList)
                        {
                            // Only entries with bit 0 of ModeFlag set (customized modes) reach
                            // this comparison. All six fields must agree, so a mode with the same
                            // sizes and refresh rate but a different ModeFlag is still collected
                            // for deletion.
                            if (modesStruct[i].BaseModeHeight == mode.baseModeHeight
                                && modesStruct[i].BaseModeWidth == mode.baseModeWidth
                                && modesStruct[i].ModeHeight == mode.modeHeight
                                && modesStruct[i].ModeWidth == mode.modeWidth
                                && modesStruct[i].RefreshRate == mode.RefreshRate
                                && modesStruct[i].ModeFlag == mode.ModeFlag)
                            {
                                foundMode = true;
                                break;
                            }
                            // foundMode is cleared after each entry that does not match, and it
                            // stays true only when the loop breaks on a match.
                            foundMode = false;
                        }
                        //if the mode is not found, add it to ArrayList modesToBeAdded
                        if (foundMode == false)
                        {
                            // modesToBeAdded holds the modes to delete, boxed in an ArrayList and
                            // cast back to DisplayCustomizedModeStruct in the deletion pass.
                            modesToBeAdded.Add(modesStruct[i]);
                        }

                    }
                }

                //actual deletion of custommoded from DAL
                if (modesToBeAdded.Count != 0)
                {
                    //Get the list of custom modes under display
                    idemDeviceCommonSettings.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex
                                                                       , out modesStruct);

                    // From here modesStruct holds the driver's current list, not the caller's
                    // array, so j is a position in that list, which is what FindCustomModeIndex
                    // expects.
                    for (int i = 0; i < modesToBeAdded.Count; i++)
                    {
                        for (int j = 0; j < modesStruct.Length; j++)
                        {
                            //if the mode is found, then remove it from DAL.
                            if (((DisplayCustomizedModeStruct)modesToBeAdded[i]).BaseModeHeight == modesStruct[j].BaseModeHeight
                                        && ((DisplayCustomizedModeStruct)modesToBeAdded[i]).BaseModeWidth == modesStruct[j].BaseModeWidth
                                        && ((DisplayCustomizedModeStruct)modesToBeAdded[i]).ModeHeight == modesStruct[j].ModeHeight
                                        && ((DisplayCustomizedModeStruct)modesToBeAdded[i]).ModeWidth == modesStruct[j].ModeWidth
                                        && ((DisplayCustomizedModeStruct)modesToBeAdded[i]).RefreshRate == modesStruct[j].RefreshRate
                                        && ((DisplayCustomizedModeStruct)modesToBeAdded[i]).ModeFlag == modesStruct[j].ModeFlag)
                            {
                                // Entries with bit 1 of ModeFlag set are revert modes. They are
                                // skipped and the search goes on, because FindCustomModeIndex does
                                // not count them and the index passed to
                                // DeleteDisplayCustomizedMode is counted the same way.
                                if (2u == (modesStruct[j].ModeFlag & 2u))
                                {
                                    continue;
                                }

                                //find the actual index to delete
                                int desiredModeIndex = FindCustomModeIndex(j, modesStruct);
                                // -1 means no equal non-revert entry was found, so this mode is
                                // left alone and the outer loop moves on to the next collected
                                // mode.
                                if (desiredModeIndex == -1)
                                    break;
                                //delete custom mode through DAL
                                displayCustomizedModeStatus = idemDeviceCommonSettings.DeleteDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, desiredModeIndex);
                                // A nonzero status is logged and this mode stays in the driver
                                // list, but the outer loop still goes on with the next collected
                                // mode.
                                if (displayCustomizedModeStatus != 0)
                                {
                                    LogMessages.LogError("Required custom mode has not been deleted!!!");
                                    break;
                                }
                                // At most one driver entry is deleted for each collected mode,
                                // even if the driver list holds duplicates.
                                break;
                            }
                        }
                        //refresh the LIST after Every iteration since the list will be changed after deletion of CM
                        idemDeviceCommonSettings.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends all remaining deletions; any modes already deleted stay
                // deleted.
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Turns position indexInDALList in the full list into a position counted over non-revert
        /// entries only. Example: entries A, R, B, where R has bit 1 of ModeFlag set and
        /// indexInDALList is 2. index becomes 0 at A, R is skipped, and index becomes 1 at B, which
        /// matches, so 1 is returned. The first equal non-revert entry wins, so with duplicates the
        /// earlier copy's position is returned. Returns -1 when nothing matches or when an
        /// exception, such as an index out of range, is logged.
        /// </summary>
        private int FindCustomModeIndex(int indexInDALList, DisplayCustomizedModeStruct[] modesStruct)
        {
            int indexToDelete = -1;
            // index counts the non-revert entries seen so far; it starts at -1 so the first one
            // counted gets position 0.
            int index = -1;

            try
            {
                //initializing the structure
                DisplayCustomizedModeStruct DALCustomMode = new DisplayCustomizedModeStruct();
                // A copy of the target entry, compared field by field with every entry in the scan
                // below.
                DALCustomMode.BaseModeHeight = modesStruct[indexInDALList].BaseModeHeight;
                DALCustomMode.BaseModeWidth = modesStruct[indexInDALList].BaseModeWidth;
                DALCustomMode.ModeHeight = modesStruct[indexInDALList].ModeHeight;
                DALCustomMode.ModeWidth = modesStruct[indexInDALList].ModeWidth;
                DALCustomMode.ModeFlag = modesStruct[indexInDALList].ModeFlag;
                DALCustomMode.RefreshRate = modesStruct[indexInDALList].RefreshRate;
                // Bit 1 of ModeFlag marks a revert mode. If the target entry is itself a revert
                // mode, it is never counted and the result is -1.
                const uint revertMode = 2u;

                for (int i = 0; i < modesStruct.Length; i++)
                {
                    //if it's not a revert mode
                    if (revertMode != (modesStruct[i].ModeFlag & revertMode))
                    {
                        index = index + 1;
                        //find the index to delete
                        if (DALCustomMode.BaseModeHeight == modesStruct[i].BaseModeHeight
                                && DALCustomMode.BaseModeWidth == modesStruct[i].BaseModeWidth
                                && DALCustomMode.ModeHeight == modesStruct[i].ModeHeight
                                && DALCustomMode.ModeWidth == modesStruct[i].ModeWidth
                                && DALCustomMode.ModeFlag == modesStruct[i].ModeFlag
                                && DALCustomMode.RefreshRate == modesStruct[i].RefreshRate)
                        {
                            indexToDelete = index;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // Also -1 when the try block threw before a match was found.
            return indexToDelete;
        }

        /// <summary>
        /// Check if DAL reports the mode as already existing
        /// </summary>
        /// <param name="sDeviceDFP"></param>
        /// <param name="heightToCompare"></param>
        /// <param name="widthToCompare"></param>
        /// <param name="refreshRate"></param>
        /// <returns></returns>
        private bool containsCustomFormat(SDeviceDFP sDeviceDFP, int heightToCompare, int widthToCompare, int refreshRate)
        {
            // Searches the custom formats list of sDeviceDFP, not the driver, and matches on base
            // height, base width and refresh rate only. Mode size and ModeFlag are ignored, and
            // the loop keeps scanning after a match.
            bool found = false;
            CustomFormats customFormats = sDeviceDFP.CustomFormatsControls.Control.Current;
            List<DisplayCustomizedMode> xppList = customFormats.GetModeList();
            for (int index = 0; index < xppList.Count; index++)
            {
                DisplayCustomizedMode mode = xppList[index];
                if (mode.baseModeHeight == heightToCompare && mode.baseModeWidth == widthToCompare && mode.RefreshRate == refreshRate)
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Check if DAL reports the mode as already existing
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private bool IDDCS_ContainsCustomFormat(DisplayCustomizedModeStruct mode)
        {
            bool found = false;
            IDEMDeviceCommonSettings_0601 idemDeviceCommonSettings = _IDEMDeviceCommonSettings;
            DisplayCustomizedModeStruct[] modesStruct;
            // Reads the driver's customized mode list for the display of deviceDfp, not for a
            // structure passed in. The match uses five fields and ignores ModeFlag, so a revert
            // entry with the same sizes and rate also counts as found.
            int retVal = idemDeviceCommonSettings.GetDisplayCustomizedMode(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, out modesStruct);

            for (int j = 0; j < modesStruct.Length; j++)
            {
                if (modesStruct[j].BaseModeHeight == mode.BaseModeHeight
                            && modesStruct[j].BaseModeWidth == mode.BaseModeWidth
                            && modesStruct[j].ModeHeight == mode.ModeHeight
                            && modesStruct[j].ModeWidth == mode.ModeWidth
                            && modesStruct[j].RefreshRate == mode.RefreshRate)
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// The DoFactory
        /// </summary>
        protected override void DoFactory()
        {
            // Nothing is reset unless the display is Enabled and NullDriver is false.
            if (deviceDfp.DeviceInfo.DisplayState == DevicePropertyState.Enabled && !NullDriver)
            {

                DoCancel();

                // A control that is accessible to Privilege.Nobody is left untouched. Its request
                // is written only when it differs from Default, so a control already at its
                // default causes no write.
                if (deviceDfp.TroubleShootControls.Usability.Accessible != Privilege.Nobody)
                {
                    if (deviceDfp.TroubleShootControls.Control.Requested != deviceDfp.TroubleShootControls.Control.Default)
                    {
                        deviceDfp.TroubleShootControls.Control.Requested = deviceDfp.TroubleShootControls.Control.Default;
                    }
                }

                if (deviceDfp.PixelFormat.Usability.Accessible != Privilege.Nobody)
                {
                    if (deviceDfp.PixelFormat.Control.Requested != deviceDfp.PixelFormat.Control.Default)
                    {
                        deviceDfp.PixelFormat.Control.Requested = deviceDfp.PixelFormat.Control.Default;
                    }
                }

                // These three controllers reset their parts for every enabled display, while split
                // display is reset only when it is accessible.
                _ColorCorrectionController.Factory(deviceDfp);
                _LcdOverdriveController.Factory(deviceDfp);
                _DisplayScalingController.Factory(deviceDfp);

                if (deviceDfp.SplitDisplay.Usability.Accessible != Privilege.Nobody)
                    this.SplitDisplayController.Factory(deviceDfp);

                // Applies only if the resets changed something. In preview mode the requested
                // values are submitted first, then DoApply runs.
                if (MadeChanges)
                {
                    if (Previewing)
                    {
                        SubmitRequestedValue();
                    }
                    DoApply();
                }
            }
        }

        //e.g. PRIRETIA 42PFGF1 in 480p
        private bool IsDFPModeSupported(DisplayCustomizedMode mode)
        {
            // True only when the driver's XDTV mode list has an entry with the same width, height
            // and refresh rate as mode. Base size and ModeFlag are not compared. Returns false
            // when deviceDfp is null, when the display is not Enabled, or when the driver call
            // returns nonzero.
            bool result = false;
            if (deviceDfp != null && deviceDfp.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                DisplayXDTVModeDataStruct[] modesStruct;
                IDEMDeviceCommonSettings_0601 idemDeviceCommonSettings = _IDEMDeviceCommonSettings;
                //Get the list of XPPs under in display
                int retVal = idemDeviceCommonSettings.GetXDTVModeListInfo(deviceDfp.DeviceInfo.ActualAdapterIndex, deviceDfp.DeviceInfo.DisplayIndex, out modesStruct);
                if (retVal == 0)
                {
                    foreach (DisplayXDTVModeDataStruct xppMode in modesStruct)
                    {
                        if (xppMode.XRes == mode.modeWidth && xppMode.YRes == mode.modeHeight && xppMode.RefreshRate == mode.RefreshRate)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when any of the nine forced troubleshoot formats is off in the current request of
        /// deviceDfp but on in s. Example: all current flags false and s with
        /// Force1080p24TroubleShoot true gives true. Turning a format off, or leaving all of them
        /// unchanged, gives false.
        /// </summary>
        private bool IsRevertNeeded(SDeviceDFP s)
        {
            return (!deviceDfp.TroubleShootControls.Control.Requested.Force720p60TroubleShoot && s.TroubleShootControls.Control.Requested.Force720p60TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force720p50TroubleShoot && s.TroubleShootControls.Control.Requested.Force720p50TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080i25TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080i25TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080i30TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080i30TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080p60TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080p60TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080p24TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080p24TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080p30TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080p30TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080p25TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080p25TroubleShoot)
                    || (!deviceDfp.TroubleShootControls.Control.Requested.Force1080p50TroubleShoot && s.TroubleShootControls.Control.Requested.Force1080p50TroubleShoot);
        }

        /// <summary>
        /// True when GetNumberOfEnabledCousins reports one or more for adapterIndex. Returns false
        /// also when the caste is not an IGraphicsCaste.
        /// </summary>
        private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
        {
            IGraphicsCaste iGrCaste = Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            if (iGrCaste != null && iGrCaste.GetNumberOfEnabledCousins(adapterIndex) >= 1)
            {
                return true;
            }
            return false;
        }

        #endregion Private methods

        #region IObserveValueUpdated

        /// <summary>
        /// Check if the SCCAA is newer. If so, it will update only the display controls and
        /// the control requests, using the new values.
        /// **WARNING** the lock must be already on in order to avoid concurrency issues.
        /// </summary>
        /// <param name="newSCCAA">The new SCCAA structure</param>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Updates that are not newer are ignored. OldSAdapter is replaced before the display
            // check, so a newer update that this display then skips still counts as seen.
            if (newSCCAA.IsNewerThan(OldSAdapter))
            {
                OldSAdapter = newSCCAA as SAdapter;
                bool applyChanges = false;
                SGraphicsAdapter sAdapter = newSCCAA as SGraphicsAdapter;

                // With enabled cousins, the update applies only if this display belongs to this
                // adapter. That holds when the display's entry lists sAdapter.Index, or when it
                // has AdapterIndex -1 and this adapter is first in ControllerDEMAdapterIndexList.
                // Example: AdapterIndex -1 with list [4, 5] applies for adapter 4 and is skipped
                // for adapter 5.
                if (IsMoreThanOneDesktopInTheGPU(sAdapter.Index))
                {
                    ReadOnlyCollection<DisplayInfo> displays = sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                    for (int I = 0; I < displays.Count; I++)
                    {
                        DisplayInfo currentDisplayInfo = displays[I];
                        if (currentDisplayInfo.DisplayIndex == deviceDfp.DeviceInfo.DisplayIndex)
                        {
                            if (currentDisplayInfo.AdapterIndex == sAdapter.Index)
                            {
                                applyChanges = true;
                                break;
                            }
                            else
                            {
                                if (currentDisplayInfo.AdapterIndex == -1 &&
                                    sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0 &&
                                    sAdapter.Index == sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                                {
                                    applyChanges = true;
                                    break;
                                }
                                // The first entry whose DisplayIndex matches decides the outcome,
                                // and later entries are never examined.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without enabled cousins, every newer update applies to this display.
                    applyChanges = true;
                }

                if (applyChanges)
                {
                    // A C# lock can be re-entered by the thread that already holds it, so a caller
                    // holding LockCCAA does not block here. Refresh, cancel and notify run as one
                    // step in that order.
                    lock (LockCCAA)
                    {
                        DoRefresh();
                        DoCancel();
                        this.ChangeAndNotify();
                    }
                }
            }
        }
        #endregion

        #region Split Display methods
        /// <summary>
        /// This method will try to change the devices graphics state but first will verifiy if there is a graphics caste.
        /// </summary>
        /// <returns>Returns true if the called graphics caste did something with the device information, otherwise returns false.</returns>
        private bool RTCastesPreApplyValueChanges()
        {
            // Returns false without calling the controller unless split display is
            // VisibleToPRIRETIA. An exception from the controller is logged and also gives false.
            bool graphicsCasteHandleTheChange = false;
            if (this.deviceDfp.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {
                    lock (LockCCAA)
                    {
                        graphicsCasteHandleTheChange = this.SplitDisplayController.GraphicsCastePreApply(IGraphicsCaste, this.deviceDfp);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }

            return graphicsCasteHandleTheChange;
        }

        /// <summary>
        /// This method will try to change the devices global state but first will verifiy if there is a global caste.
        /// </summary>
        /// <returns></returns>
        private bool RTCastesPostApplyValueChanges()
        {
            // Before calling the controller, DeviceDFPPostApplyValueChanges is removed from the
            // caste's PostApplyValueChanges, so later raises of that event do not reach it unless
            // it is added again. If Adapter.Caste is not an RTCaste, the cast yields null, the
            // exception is logged and false is returned.
            bool globalCasteHandleTheChange = false;
            if (this.deviceDfp.SplitDisplay.Usability.VisibleToPRIRETIA)
            {
                try
                {

                    (Adapter.Caste as RTCaste).PostApplyValueChanges -= DeviceDFPPostApplyValueChanges;

                    lock (LockCCAA)
                    {
                        globalCasteHandleTheChange = this.SplitDisplayController.GraphicsCastePostApply(IGraphicsCaste, this.deviceDfp);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
            return globalCasteHandleTheChange;
        }

        #endregion


        #region Hot Key Support

        /// <summary>
        /// Toggles Split Display from its previous state
        /// </summary>
        /// <param name="source">The object that triggered the call.</param>
        /// <param name="eventArgs">The event args.</param>
        [HotKeyAction("Toggle SplitView", true, true)]
        public void ToggleSplitDisplay(object source, EventArgs eventArgs)
        {
            // A filtering call only sets Ignored and returns without changing anything. The action
            // is ignored unless both the split display usability and the device are
            // VisibleToPRIRETIA; for example, a visible device with split display hidden gives
            // Ignored true.
            if (eventArgs is ActionFilterringEventArgs)
            {
                (eventArgs as ActionFilterringEventArgs).Ignored = !UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA ||
                                                                   !deviceDfp.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // The state is changed on deviceDfp first, then Put hands the changed structure on
                // before IRTComponent.Apply, so Apply works with the toggled state. Errors are
                // logged, not thrown back to the hot key caller.
                this.SplitDisplayController.ToggleSplitDisplayState(this.deviceDfp);

                Put(deviceDfp);

                IRTComponent.Apply();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Enables spit display on the device.
        /// </summary>
        /// <param name="source">The object that triggered the call.</param>
        /// <param name="eventArgs">The event args.</param>
        [HotKeyAction("Enable SplitView", true, true)]
        public void EnableSplitDisplay(object source, EventArgs eventArgs)
        {
            // Same filtering rule as ToggleSplitDisplay.
            if (eventArgs is ActionFilterringEventArgs)
            {
                (eventArgs as ActionFilterringEventArgs).Ignored = !UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA ||
                                                                   !deviceDfp.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // Same order of change, Put and Apply as the toggle, except that split display is
                // always turned on.
                this.SplitDisplayController.TurnOnSplitDisplay(this.deviceDfp);

                Put(deviceDfp);

                IRTComponent.Apply();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Disables spit view on the device.
        /// </summary>
        /// <param name="source">The object that triggered the call.</param>
        /// <param name="eventArgs">The event args.</param>
        [HotKeyAction("Disable SplitView", true, true)]
        public void DisableSplitDisplay(object source, EventArgs eventArgs)
        {
            // Same filtering rule as ToggleSplitDisplay.
            if (eventArgs is ActionFilterringEventArgs)
            {
                (eventArgs as ActionFilterringEventArgs).Ignored = !UsabilitySplitDisplay.Value.Value.VisibleToPRIRETIA ||
                                                                   !deviceDfp.VisibleToPRIRETIA;
                return;
            }

            try
            {
                // Same order of change, Put and Apply as the toggle, except that split display is
                // always turned off.
                this.SplitDisplayController.TurnOffSplitDisplay(this.deviceDfp);

                Put(deviceDfp);

                IRTComponent.Apply();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion Hot Key Support
    }
}
