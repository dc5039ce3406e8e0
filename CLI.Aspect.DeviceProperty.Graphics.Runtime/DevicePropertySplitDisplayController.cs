/*
 * Keeps a display's split display feature in step with the ADL driver library and with the
 * runtime's requested settings. Parse reads the current state, mode, type, capabilities and
 * sibling displays through ADL_Display_SplitDisplay_Get. It converts them into the Secured holders
 * handed to the constructor, then pushes a snapshot of them to the graphics adapter. Reset,
 * Factory, Put and the turn-on, turn-off and toggle helpers only edit the Requested values of the
 * feature object. GraphicsCastePreApply reshapes display-manager assignments before split display
 * is turned on, and GraphicsCastePostApply sends the requested state and mode to
 * ADL_Display_SplitDisplay_Set. When the nullDriver flag is set, ADL is skipped and the holders
 * are written directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

using VELVIVEX.DEM.Graphics;
using VELVIVEX.ADL;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>
    /// Holds no split display values of its own: every value lives in Secured holders supplied by
    /// the caller, so writes made here through SetValue land in the caller's objects.
    /// </summary>
    public sealed class DevicePropertySplitDisplayController
    {
        /// <summary>
        /// Current and default on/off state. Parse writes both from ADL. In null-driver mode,
        /// GraphicsCastePostApply also writes the current state, copying it from the requested one.
        /// </summary>
        private readonly Secured<bool, Value_bool> SDState_Current;
        private readonly Secured<bool, Value_bool> SDState_Default;
        /// <summary>
        /// Current and default mode, handled the same way as the state pair above. Only None and
        /// Left_4_3 are ever produced by the conversions in this class.
        /// </summary>
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Current;
        private readonly Secured<SplitDisplayMode, Value_SplitDisplayMode> SDMode_Default;
        /// <summary>
        /// The modes ADL reports as possible (caps bit 2), together with the current type and the
        /// sibling list. Parse is the only writer of these three; CopySettings reads the type and
        /// the siblings.
        /// </summary>
        private readonly Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> SDModeList_Current;
        private readonly Secured<SplitDisplayType, Value_SplitDisplayType> SDType_Current;
        private readonly Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> SDSiblingList_Current;
        /// <summary>
        /// Supported, available and visibility flags for the feature. The visibility flag
        /// (VisibleToPRIRETIA) gates Parse, GraphicsCastePreApply and GraphicsCastePostApply.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> SD_Usability;
        /// <summary>
        /// When true, no ADL function is called by Parse or GraphicsCastePostApply, and results are
        /// set locally instead.
        /// </summary>
        private bool NullDriver;
        /// <summary>
        /// Receives the DisplaySplitDisplay snapshot at the end of each Parse that passes its gate.
        /// </summary>
        private IRTGraphicsAdapter IRTGraphicsAdapter_;
        /// <summary>
        /// The one ADL status Parse treats as "not supported", clearing both usability flags. Any
        /// other nonzero status is only logged.
        /// </summary>
        private static readonly int ADL_ERR_NOT_SUPPORTED = -8;

        public DevicePropertySplitDisplayController(IRTGraphicsAdapter iRTGraphicsAdapter,
                                                    Secured<bool, Value_bool> sdStateCurrentValue,
                                                    Secured<bool, Value_bool> sdStateDefaultValue,
                                                    Secured<SplitDisplayMode, Value_SplitDisplayMode> sdModeCurrentValue,
                                                    Secured<SplitDisplayMode, Value_SplitDisplayMode> sdModeDefaultValue,
                                                    Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> sdModeListCurrentValue,
                                                    Secured<SplitDisplayType, Value_SplitDisplayType> sdTypeCurrentValue,
                                                    Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> sdSiblingListCurrentValue,
                                                    Secured<Usability, Value_Usability> splitDisplayUsability,
                                                    bool nullDriver)
        {
            this.IRTGraphicsAdapter_ = iRTGraphicsAdapter;
            this.SDState_Current = sdStateCurrentValue;
            this.SDState_Default = sdStateDefaultValue;
            this.SDMode_Current = sdModeCurrentValue;
            this.SDMode_Default = sdModeDefaultValue;
            this.SDModeList_Current = sdModeListCurrentValue;
            this.SDType_Current = sdTypeCurrentValue;
            this.SDSiblingList_Current = sdSiblingListCurrentValue;
            this.SD_Usability = splitDisplayUsability;
            this.NullDriver = nullDriver;
        }

        /// <summary>
        /// Builds a settings entry with a single read-only property whose name is the instance name
        /// plus "_NA". For example, an instance named X yields a feature named X holding one
        /// property X_NA. No state, mode or ADL data is read here.
        /// </summary>
        public FeatureSetting Make(ISSplitDisplay iSplitDisplay)
        {
            if (null == iSplitDisplay)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSplitDisplay");
            }

            SplitDisplayFeature splitDisplay = iSplitDisplay.GetSplitDisplay;

            FeatureSetting outSplitDisplay = new FeatureSetting();
            PropertySetting[] SplitDisplayPropertySetting = new PropertySetting[1];

            SplitDisplayPropertySetting[0] = new PropertySetting();
            SplitDisplayPropertySetting[0].ReadOnly.PropertyName = splitDisplay.InstanceName + "_NA";

            outSplitDisplay.Name = splitDisplay.InstanceName;
            outSplitDisplay.PropertyList = SplitDisplayPropertySetting;

            return outSplitDisplay;
        }

        /// <summary>
        /// Refreshes the holders from the driver and hands the result to the adapter. Any
        /// exception, including one from the inner ADL block's own catch path, is logged by the
        /// outer catch, so the method never throws after the null check.
        /// </summary>
        public void Parse(ISSplitDisplay iSplitDisplay)
        {
            if (null == iSplitDisplay)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSplitDisplay");
            }

            try
            {
                // The usability value is edited below and written back as a whole at the
                // SD_Usability.SetValue call. The branches that don't touch it keep the stored
                // flags.
                Usability usability = this.SD_Usability.Value.Value;
                DeviceInfo currentDeviceInfo = iSplitDisplay.GetDeviceInfo;

                bool didAdlChange = false;

                // If the display is not enabled or the feature is not visible, nothing is read,
                // written or sent to the adapter.
                if (DevicePropertyState.Enabled == currentDeviceInfo.DisplayState && this.SD_Usability.Value.Value.VisibleToPRIRETIA)
                {
                    // A null ADL entry point means the function is unavailable. The else branch
                    // then marks the feature as neither supported nor available.
                    if (null != ADL.ADL.ADL_Display_SplitDisplay_Get)
                    {
                        #region ADL Gather SplitDisplay Info

                        int AdlStatus = -1;
                        // The same builder is used in GraphicsCastePostApply, so the Get and Set
                        // calls address the same logical display.
                        ADLDisplayID adlDisplayID = this.BuildADLDisplayID(currentDeviceInfo);
                        ADLSplitDisplayCaps adlSplitDisplayCaps = new ADLSplitDisplayCaps();
                        ADLSplitDisplayState adlSplitDisplayState = new ADLSplitDisplayState();
                        ADLSplitDisplayMode adlSplitDisplayMode = new ADLSplitDisplayMode();
                        ADLSplitDisplayType adlSplitDisplayType = new ADLSplitDisplayType();
                        int adlSplitDisplayLayoutNumSiblingTypes = 0;
                        // Receives an unmanaged array of sibling type entries from ADL. It is
                        // handed to ADL_Main_Memory_Free in the finally block whether the call
                        // succeeds, fails or throws.
                        IntPtr splitDisplayLayoutSiblingTypeBuffer = IntPtr.Zero;
                        ADLSplitDisplayState adlSplitDisplayStateDefault = new ADLSplitDisplayState();
                        ADLSplitDisplayMode adlSplitDisplayModeDefault = new ADLSplitDisplayMode();

                        if (!this.NullDriver)
                        {
                            try
                            {
                                AdlStatus = ADL.ADL.ADL_Display_SplitDisplay_Get(currentDeviceInfo.ActualAdapterIndex,
                                                                  adlDisplayID,
                                                                  ref adlSplitDisplayCaps,
                                                                  ref adlSplitDisplayState,
                                                                  ref adlSplitDisplayMode,
                                                                  ref adlSplitDisplayType,
                                                                  ref adlSplitDisplayLayoutNumSiblingTypes,
                                                                  out splitDisplayLayoutSiblingTypeBuffer,
                                                                  ref adlSplitDisplayStateDefault,
                                                                  ref adlSplitDisplayModeDefault);
                                // On failure none of the holders are updated, and the previously
                                // stored values are still sent to the adapter below.
                                if (0 != AdlStatus)
                                {
                                    LogMessages.LogError("Unable to obtain SplitDisplay information, ADL status: " + AdlStatus);
                                    // Only the not-supported status clears the usability flags.
                                    // With any other error code, Supported and Available keep
                                    // their earlier values.
                                    if (ADL_ERR_NOT_SUPPORTED == AdlStatus)
                                    {
                                        usability.Supported = false;
                                        usability.Available = false;
                                    }
                                }
                                else
                                {
                                    bool newStateCurrent;
                                    bool newStateDefault;
                                    SplitDisplayMode newModeCurrent;
                                    SplitDisplayMode newModeDefault;
                                    SplitDisplayModeListStruct newModeListCurrent;
                                    SplitDisplayType newTypeCurrent;
                                    SplitDisplaySiblingListStruct newSiblingList;
                                    bool newSupported;
                                    bool newAvailable;
                                    // Decodes all raw ADL results, including reading the sibling
                                    // entries out of the unmanaged buffer, into runtime types,
                                    // before anything is stored.
                                    this.ConvertADLtoRuntime(adlSplitDisplayState,
                                                             adlSplitDisplayStateDefault,
                                                             adlSplitDisplayMode,
                                                             adlSplitDisplayModeDefault,
                                                             adlSplitDisplayCaps,
                                                             adlSplitDisplayType,
                                                             adlSplitDisplayLayoutNumSiblingTypes,
                                                             splitDisplayLayoutSiblingTypeBuffer,
                                                             out newStateCurrent,
                                                             out newStateDefault,
                                                             out newModeCurrent,
                                                             out newModeDefault,
                                                             out newModeListCurrent,
                                                             out newTypeCurrent,
                                                             out newSiblingList,
                                                             out newSupported,
                                                             out newAvailable);

                                    // Update the master list if connect/disconnect state is changing
                                    if (!this.SDState_Current.Value.Value.Equals(newStateCurrent) ||
                                        !this.SDMode_Current.Value.Value.Equals(newModeCurrent))
                                    {
                                        // This comparison reads the stored values before the
                                        // SetValue calls below overwrite them. A change in either
                                        // state or mode, but not in type, caps or siblings, raises
                                        // the flag passed to UpdateSplitDisplaySettings.
                                        didAdlChange = true;
                                    }

                                    // Apply current values to runtime feature members
                                    this.SDState_Current.SetValue(newStateCurrent);
                                    this.SDState_Default.SetValue(newStateDefault);
                                    this.SDMode_Current.SetValue(newModeCurrent);
                                    this.SDMode_Default.SetValue(newModeDefault);
                                    this.SDModeList_Current.SetValue(newModeListCurrent);
                                    this.SDType_Current.SetValue(newTypeCurrent);
                                    this.SDSiblingList_Current.SetValue(newSiblingList);
                                    usability.Supported = newSupported;
                                    usability.Available = newAvailable;
                                }
                            }
                            catch (Exception exc)
                            {
                                LogMessages.Exception(exc);
                            }
                            finally
                            {
                                // Runs after the conversion, so the sibling buffer is read while
                                // it is still allocated and released only afterwards.
                                ADL.ADL.ADL_Main_Memory_Free(splitDisplayLayoutSiblingTypeBuffer);
                            }
                        }
                        else
                        {
                            // With a null driver, ADL is never called. The feature reports off,
                            // None, type Disabled, empty lists, and both supported and
                            // available.
                            this.SDState_Current.SetValue(false);
                            this.SDState_Default.SetValue(false);
                            this.SDMode_Current.SetValue(SplitDisplayMode.None);
                            this.SDMode_Default.SetValue(SplitDisplayMode.None);
                            this.SDModeList_Current.SetValue(new SplitDisplayModeListStruct());
                            this.SDType_Current.SetValue(SplitDisplayType.Disabled);
                            this.SDSiblingList_Current.SetValue(new SplitDisplaySiblingListStruct());

                            usability.Supported = true;
                            usability.Available = true;
                        }
                        #endregion
                    }
                    else
                    {
                        usability.Supported = false;
                        usability.Available = false;
                    }

                    // Stores the usability flags chosen by whichever branch ran: ADL success, ADL
                    // not-supported, null driver, or a missing entry point.
                    this.SD_Usability.SetValue(usability);

                    DisplaySplitDisplay currnetDisplaySplitDisplay;
                    // The snapshot is built from the holders after all updates above, so the
                    // adapter sees the values just stored.
                    this.CopySettings(out currnetDisplaySplitDisplay);
                    IRTGraphicsAdapter_.UpdateSplitDisplaySettings(currentDeviceInfo.DisplayIndex, currnetDisplaySplitDisplay, didAdlChange);
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Discards pending requests by copying Current into Requested for both the state and the
        /// mode. Returns true if either one differed; for example, requested on while current is
        /// off gives true.
        /// </summary>
        public bool Reset(ISSplitDisplay iSplitDisplay)
        {

            if (null == iSplitDisplay)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSplitDisplay");
            }

            bool resetApplied = false;

            SplitDisplayFeature splitDisplay = iSplitDisplay.GetSplitDisplay;

            if (splitDisplay.SplitDisplayState.Requested != splitDisplay.SplitDisplayState.Current)
            {
                splitDisplay.SplitDisplayState.Requested = splitDisplay.SplitDisplayState.Current;
                resetApplied = true;
            }

            if (splitDisplay.SplitDisplayMode.Requested != splitDisplay.SplitDisplayMode.Current)
            {
                splitDisplay.SplitDisplayMode.Requested = splitDisplay.SplitDisplayMode.Current;
                resetApplied = true;
            }

            return resetApplied;
        }

        /// <summary>
        /// Copies Default into Requested for both the state and the mode, returning true when at
        /// least one changed. An exception is logged, and the method then returns whatever was set
        /// before it.
        /// </summary>
        public bool Factory(ISSplitDisplay iSplitDisplay)
        {
            if (null == iSplitDisplay)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSplitDisplay");
            }

            bool wasUpdated = false;

            SplitDisplayFeature splitDisplay = iSplitDisplay.GetSplitDisplay;
            try
            {

                // A feature accessible to Nobody keeps its requests and the method returns false.
                if (splitDisplay.Usability.Accessible != Privilege.Nobody)
                {
                    if (splitDisplay.SplitDisplayState.Requested != splitDisplay.SplitDisplayState.Default)
                    {
                        splitDisplay.SplitDisplayState.Requested = splitDisplay.SplitDisplayState.Default;
                        wasUpdated = true;
                    }

                    if (splitDisplay.SplitDisplayMode.Requested != splitDisplay.SplitDisplayMode.Default)
                    {
                        splitDisplay.SplitDisplayMode.Requested = splitDisplay.SplitDisplayMode.Default;
                        wasUpdated = true;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return wasUpdated;
        }

        /// <summary>
        /// Merges the client's requested state and mode into the server's feature, returning true
        /// if either server value changed. No privilege check is made here, unlike in Factory.
        /// </summary>
        public bool Put(ISSplitDisplay iServerSplitDisplay, ISSplitDisplay iClientSplitDisplay)
        {
            bool wasApplied = false;

            SplitDisplayFeature serverSplitDisplay = iServerSplitDisplay.GetSplitDisplay;
            SplitDisplayFeature clientSplitDisplay = iClientSplitDisplay.GetSplitDisplay;

            // Sanity checking, if Mode is None, then the Requested state shall be False
            if (clientSplitDisplay.SplitDisplayState.Requested && SplitDisplayMode.None == clientSplitDisplay.SplitDisplayMode.Requested)
            {
                // This changes the client's object, not only the server copy. A request for "on"
                // with mode None becomes "off" before it is merged.
                clientSplitDisplay.SplitDisplayState.Requested = false;
            }

            // Compared after the normalization above, so a client asking for on with mode None
            // leaves the server requesting off.
            if (serverSplitDisplay.SplitDisplayState.Requested != clientSplitDisplay.SplitDisplayState.Requested)
            {
                serverSplitDisplay.SplitDisplayState.Requested = clientSplitDisplay.SplitDisplayState.Requested;
                wasApplied = true;
            }

            if (serverSplitDisplay.SplitDisplayMode.Requested != clientSplitDisplay.SplitDisplayMode.Requested)
            {
                serverSplitDisplay.SplitDisplayMode.Requested = clientSplitDisplay.SplitDisplayMode.Requested;
                wasApplied = true;
            }

            return wasApplied;
        }

        /// <summary>
        /// Turning on always requests mode Left_4_3, the only active mode the ADL conversion in
        /// this class can express.
        /// </summary>
        public void TurnOnSplitDisplay(ISSplitDisplay iSplitDisplay)
        {
            iSplitDisplay.GetSplitDisplay.SplitDisplayMode.Requested = SplitDisplayMode.Left_4_3;
            iSplitDisplay.GetSplitDisplay.SplitDisplayState.Requested = true;
        }

        public void TurnOffSplitDisplay(ISSplitDisplay iSplitDisplay)
        {
            iSplitDisplay.GetSplitDisplay.SplitDisplayMode.Requested = SplitDisplayMode.None;
            iSplitDisplay.GetSplitDisplay.SplitDisplayState.Requested = false;
        }

        /// <summary>
        /// Chooses from the requested state, not the current one. Calling it twice before an apply
        /// therefore returns to the original request.
        /// </summary>
        public void ToggleSplitDisplayState(ISSplitDisplay iSplitDisplay)
        {
            if (iSplitDisplay.GetSplitDisplay.SplitDisplayState.Requested)
            {
                this.TurnOffSplitDisplay(iSplitDisplay);
            }
            else
            {
                this.TurnOnSplitDisplay(iSplitDisplay);
            }
        }

        /// <summary>
        /// Prepares the other displays before split display is turned on. Nothing is done when
        /// turning off, when the display is disabled or not visible, or when there are no unapplied
        /// changes. Returns true only when a multiple-assign request was actually sent.
        /// </summary>
        public bool GraphicsCastePreApply(IGraphicsCaste iGraphicsCaste, ISSplitDisplay iSplitDisplay)
        {
            if (null == iGraphicsCaste)
            {
                LogMessages.ReportNullArgumentAndThrowException("iGraphicsCaste");
            }

            bool applied = false;

            DeviceInfo currentDeviceInfo = iSplitDisplay.GetDeviceInfo;

            if (DevicePropertyState.Enabled == currentDeviceInfo.DisplayState)
            {
                if (this.SD_Usability.Value.Value.VisibleToPRIRETIA)
                {
                    if (iSplitDisplay.GetSplitDisplay.UnApplied())
                    {
                        // If SplitDisplay is turning on, then primay is activated and sibling might be as well
                        if (iSplitDisplay.GetSplitDisplay.SplitDisplayState.Requested)
                        {
                            DMInfo access = null;
                            List<DMInfo> updateList = new List<DMInfo>();
                            // Each adapter gets a DMInfo built from the displays manager's
                            // requested active, primary, mode and mapping values. Only adapters
                            // whose settings need changing are queued.
                            foreach (SAdapter adapter in iGraphicsCaste.GetSAdapters())
                            {
                                SGraphicsAdapter sGraphicsAdapter = adapter as SGraphicsAdapter;

                                access = new DMInfo(sGraphicsAdapter.Index,
                                                    sGraphicsAdapter.OSAdapterIndex,
                                                    sGraphicsAdapter.Present,
                                                    sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested,
                                                    sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                                    sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested,
                                                    sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                                    false);

                                // If the Primary, is the one calling SplitDisplay, we need to properly set it up
                                if (currentDeviceInfo.ActualAdapterIndex == sGraphicsAdapter.Index)
                                {
                                    access.IsActive = true;

                                    // The owning adapter keeps only the first display ID in its
                                    // mapping. For example, a list of three IDs becomes one, and
                                    // the adapter is queued. With one ID or fewer it is not
                                    // queued, even though IsActive was set to true.
                                    if (1 < access.MapInfo.DisplayIDList.Count)
                                    {
                                        DisplayIDInfo keeper = access.MapInfo.DisplayIDList[0];
                                        access.MapInfo.DisplayIDList.Clear();
                                        access.MapInfo.DisplayIDList.Add(keeper);
                                        updateList.Add(access);
                                    }

                                }
                                else
                                {
                                    // If the sibling is marked ON ==> Turn it OFF and clear the mapping (ADL shall handle the sibling remap, when needed)
                                    if (sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested)
                                    {
                                        access.IsActive = false;
                                        access.MapInfo.DisplayIDList.Clear();

                                        updateList.Add(access);
                                    }
                                }
                            }

                            // Request from iGraphicsCaste only if it is needed
                            if (0 < updateList.Count)
                            {
                                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(updateList);
                                applied = true;
                            }
                        }
                    }
                }
            }
            return applied;
        }

        /// <summary>
        /// Sends the requested state and mode only when at least one of them differs from current.
        /// Returns true only after ADL reports status 0. A missing Set entry point or any exception
        /// leaves the result false.
        /// </summary>
        public bool GraphicsCastePostApply(IGraphicsCaste iGraphicsCaste, ISSplitDisplay iSplitDisplay)
        {
            if (null == iSplitDisplay)
            {
                LogMessages.ReportNullArgumentAndThrowException("iSplitDisplay");
            }

            bool postApplied = false;

            try
            {
                SplitDisplayFeature splitDisplay = iSplitDisplay.GetSplitDisplay;
                DeviceInfo currentDeviceInfo = iSplitDisplay.GetDeviceInfo;

                if (DevicePropertyState.Enabled == currentDeviceInfo.DisplayState && this.SD_Usability.Value.Value.VisibleToPRIRETIA &&
                   !(splitDisplay.SplitDisplayState.Current.Equals(splitDisplay.SplitDisplayState.Requested) &&
                     splitDisplay.SplitDisplayMode.Current.Equals(splitDisplay.SplitDisplayMode.Requested)))
                {
                    if (!this.NullDriver)
                    {
                        // The stored current values are not changed on this path; only Parse
                        // writes them from ADL.
                        if (null != ADL.ADL.ADL_Display_SplitDisplay_Set)
                        {
                            ADLSplitDisplayState adlSDState = new ADLSplitDisplayState();
                            ADLSplitDisplayMode adlSDMode = new ADLSplitDisplayMode();
                            ADLDisplayID adlDisplayID = this.BuildADLDisplayID(currentDeviceInfo);
                            this.ConvertRuntimetoADL(currentDeviceInfo.ActualAdapterIndex,
                                                     adlDisplayID,
                                                     splitDisplay.SplitDisplayState.Requested,
                                                     splitDisplay.SplitDisplayMode.Requested,
                                                     out adlSDState,
                                                     out adlSDMode);
                            int AdlStatus = ADL.ADL.ADL_Display_SplitDisplay_Set(currentDeviceInfo.ActualAdapterIndex,
                                                              adlDisplayID,
                                                              adlSDState,
                                                              adlSDMode);
                            if (0 == AdlStatus)
                            {
                                postApplied = true;
                            }
                            else
                            {
                                LogMessages.LogError("Unable to set SplitDisplay information, ADL status: " + AdlStatus);
                            }
                        }
                    }
                    else
                    {
                        // The null-driver path makes the request current at once but still returns
                        // false.
                        this.SDState_Current.SetValue(splitDisplay.SplitDisplayState.Requested);
                        this.SDMode_Current.SetValue(splitDisplay.SplitDisplayMode.Requested);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return postApplied;
        }

        #region Private Methods
        /// <summary>
        /// Decodes raw ADL results using single bits. State and mode are on, or Left_4_3, when bit
        /// 0 is set. For example, a mode value of 3 gives Left_4_3 and a mode value of 2 gives
        /// None.
        /// </summary>
        private void ConvertADLtoRuntime(ADLSplitDisplayState sdStateCurrent,
                                         ADLSplitDisplayState sdStateDefault,
                                         ADLSplitDisplayMode sdModeCurrent,
                                         ADLSplitDisplayMode sdModeDefault,
                                         ADLSplitDisplayCaps sdCaps,
                                         ADLSplitDisplayType sdType,
                                         int numSiblingType,
                                         IntPtr siblingTypeBuffer,
                                         out bool stateCurrent,
                                         out bool stateDefault,
                                         out SplitDisplayMode modeCurrent,
                                         out SplitDisplayMode modeDefault,
                                         out SplitDisplayModeListStruct modeListCurrent,
                                         out SplitDisplayType typeCurrent,
                                         out SplitDisplaySiblingListStruct siblingList,
                                         out bool supported,
                                         out bool available)
        {

            stateCurrent = (1 == (1 & sdStateCurrent.SplitDisplayStateValue));
            stateDefault = (1 == (1 & sdStateDefault.SplitDisplayStateValue));

            if (1 == (1 & sdModeCurrent.SplitDisplayModeValue))
            {
                modeCurrent = SplitDisplayMode.Left_4_3;
            }
            else
            {
                modeCurrent = SplitDisplayMode.None;
            }

            if (1 == (1 & sdModeDefault.SplitDisplayModeValue))
            {
                modeDefault = SplitDisplayMode.Left_4_3;
            }
            else
            {
                modeDefault = SplitDisplayMode.None;
            }

            modeListCurrent = new SplitDisplayModeListStruct();
            // Caps is a bit field. Bit 0 (value 1) means supported, bit 1 (value 2) means
            // available, and bit 2 (value 4) adds Left_4_3 to the mode list. For example caps 5 gives
            // supported, Left_4_3 listed, not available. Caps 0 gives an empty mode list and both
            // flags false.
            if (4 == (4 & sdCaps.SplitDisplayCapsValue))
            {
                modeListCurrent.SplitDisplayModeList.Add(SplitDisplayMode.Left_4_3);
            }

            typeCurrent = this.ConvertSplitDisplayTypeFromADL(sdType);

            siblingList = new SplitDisplaySiblingListStruct();
            siblingList.SplitDisplaySiblingList = new List<SplitDisplaySiblingStruct>();
            ADLSplitDisplayType adlSiblingSDType = new ADLSplitDisplayType();
            // Entries are laid out one after another in the unmanaged buffer, each
            // Marshal.SizeOf(ADLSplitDisplayType) bytes wide. Entry k is read at the buffer
            // address plus k times that size, so entry 2 starts at twice the size. A count of 0
            // leaves the list empty and the buffer unread.
            for (int k = 0; k < numSiblingType; k++)
            {
                adlSiblingSDType = (ADLSplitDisplayType)Marshal.PtrToStructure(new IntPtr(siblingTypeBuffer.ToInt64() + (k * Marshal.SizeOf(adlSiblingSDType))), adlSiblingSDType.GetType());

                SplitDisplaySiblingStruct splitDisplaySibling = new SplitDisplaySiblingStruct();
                // Each sibling keeps only the logical adapter index, logical display index and
                // converted type from its ADL entry.
                splitDisplaySibling.AdapterIndex = adlSiblingSDType.DisplayID.DisplayLogicalAdapterIndex;
                splitDisplaySibling.DisplayIndex = adlSiblingSDType.DisplayID.DisplayLogicalIndex;
                splitDisplaySibling.SplitDisplayType = this.ConvertSplitDisplayTypeFromADL(adlSiblingSDType);

                siblingList.SplitDisplaySiblingList.Add(splitDisplaySibling);
            }

            // Both flags start false, so the caps bit tests below only ever turn them on.
            supported = false;
            available = false;
            if (1 == (1 & sdCaps.SplitDisplayCapsValue))
            {
                supported = true;
            }

            if (2 == (2 & sdCaps.SplitDisplayCapsValue))
            {
                available = true;
            }
        }

        /// <summary>
        /// Used both for the display's own type and for each sibling entry, so both follow the same
        /// bit precedence.
        /// </summary>
        private SplitDisplayType ConvertSplitDisplayTypeFromADL(ADLSplitDisplayType adlSDType)
        {
            SplitDisplayType outSDType = SplitDisplayType.Disabled;

            // Bit 0 is tested first, so a value of 3 maps to Stretched, not Cloned. A value with
            // neither bit set stays Disabled.
            if (1 == (1 & adlSDType.SplitDisplayTypeValue))
            {
                outSDType = SplitDisplayType.Stretched;
            }
            else if (2 == (2 & adlSDType.SplitDisplayTypeValue))
            {
                outSDType = SplitDisplayType.Cloned;
            }

            return outSDType;
        }

        /// <summary>
        /// Fills the logical adapter and display indices from the device info. The physical indices
        /// are always set to -1.
        /// </summary>
        private ADLDisplayID BuildADLDisplayID(DeviceInfo currentDeviceInfo)
        {
            ADLDisplayID adlDisplayID = new ADLDisplayID();
            adlDisplayID.DisplayLogicalAdapterIndex = currentDeviceInfo.ActualAdapterIndex;
            adlDisplayID.DisplayLogicalIndex = currentDeviceInfo.DisplayIndex;
            adlDisplayID.DisplayPhysicalAdapterIndex = -1;
            adlDisplayID.DisplayPhysicalIndex = -1;

            return adlDisplayID;
        }

        /// <summary>
        /// Packs the requested state and mode into ADL structures, each tagged with the same
        /// adapter index and display ID. State true becomes 1 and false becomes 0.
        /// </summary>
        private void ConvertRuntimetoADL(int adapterIndex,
                                         ADLDisplayID adlDisplayID,
                                         bool requestedState,
                                         SplitDisplayMode requestedMode,
                                         out ADLSplitDisplayState adlRequestedState,
                                         out ADLSplitDisplayMode adlRequestedMode)
        {
            adlRequestedState = new ADLSplitDisplayState();
            adlRequestedState.AdapterIndex = adapterIndex;
            adlRequestedState.DisplayID = adlDisplayID;
            if (requestedState)
            {
                adlRequestedState.SplitDisplayStateValue = 1;
            }
            else
            {
                adlRequestedState.SplitDisplayStateValue = 0;
            }

            adlRequestedMode = new ADLSplitDisplayMode();
            adlRequestedMode.AdapterIndex = adapterIndex;
            adlRequestedMode.DisplayID = adlDisplayID;
            // Every mode other than Left_4_3 is sent as 0, the same as None.
            if (SplitDisplayMode.None == requestedMode)
            {
                adlRequestedMode.SplitDisplayModeValue = 0;
            }
            else if (SplitDisplayMode.Left_4_3 == requestedMode)
            {
                adlRequestedMode.SplitDisplayModeValue = 1;
            }
            else
            {
                adlRequestedMode.SplitDisplayModeValue = 0;
            }
        }

        /// <summary>
        /// Builds a snapshot from the current holders only: state, mode, type and siblings.
        /// Defaults, the mode list and usability are not included.
        /// </summary>
        private void CopySettings(out DisplaySplitDisplay splitDisplaySettings)
        {
            splitDisplaySettings = new DisplaySplitDisplay();

            splitDisplaySettings.State = this.SDState_Current.Value.Value;
            splitDisplaySettings.Mode = this.SDMode_Current.Value.Value;
            splitDisplaySettings.Type = this.SDType_Current.Value.Value;
            // The array is sized from the same list the loop walks, so each index j from 0 to
            // count minus 1 is filled in list order.
            splitDisplaySettings.Siblings = new DisplaySplitSibling[this.SDSiblingList_Current.Value.Value.SplitDisplaySiblingList.Count];

            int j = 0;
            foreach (SplitDisplaySiblingStruct sibling in this.SDSiblingList_Current.Value.Value.SplitDisplaySiblingList)
            {
                DisplaySplitSibling tempSiblings = new DisplaySplitSibling();

                tempSiblings.AdapterIndex = sibling.AdapterIndex;
                tempSiblings.DisplayIndex = sibling.DisplayIndex;
                tempSiblings.Type = sibling.SplitDisplayType;

                splitDisplaySettings.Siblings[j] = tempSiblings;
                j++;
            }
        }
        #endregion

    }
}
