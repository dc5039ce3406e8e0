/*
 * Decides which displays can join a GLSync framelock/genlock setup, watches the graphics driver's
 * lost-connection event, and supplies settings-backed replacements for ADL calls when NullDriver
 * is set. The participation checks run in a fixed order: is the display enabled and genlock
 * capable, is its GPU wired to a GLSync module, and then, depending on the driver, is a connector
 * free or is the display in the topology the driver accepts. GetGLSupportedTopology rebuilds the
 * shared GLCapableDisplays list on every call, and the new-driver check reads that list.
 * Lost-connection events are debounced through a one-shot timer guarded by
 * LostConnectionEventTimerLock, and the timer then either refreshes or waits for configured
 * displays to unlock before signalling RuntimeContext_. The NullDrv methods persist port state and
 * genlock configuration through Settings, so a Set followed by a Get reads back the same values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.AEM.Plugin.GD.Shared;
using System.Threading;
using System.Timers;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    /// <summary>
    /// This class is declared as 'sealed' because it's not meant to be inherited within ACE,
    /// but feel free to remove such restriction if you need this class to be inherited
    /// </summary>
    sealed partial class RT_FramelockGenlock : RT_GraphicsAspect
    {
        #region Methods

        /// <summary>
        /// Scans GPUs in order, and each GPU's displays in order, for the first display whose
        /// participant type in the chosen property field is TimingPrimary or TimingSecondary. It
        /// then maps that display's GLS connector to a GPU port index through
        /// GPUPortIndex_ListList_C. It returns true when such a display is found. An out-of-range
        /// connector or port index is reported through ReportErrorAndThrowException.
        /// </summary>
        private bool GetGPUPortIndexForTimingServer(PropertyField askedField, ref int gpuPortIndexOfTS)
        {
            // Reset first, so a false return always leaves the output at -1.
            gpuPortIndexOfTS = -1;
            bool TSdetected = false;

            for (int i = 0; i < NumberOfGPUs_; ++i)
            {
                for (int j = 0; j < S_.GetNoOfDisplays(i).Value.Current; ++j)
                {
                    // Defaults to Disabled, so a field the switch does not handle counts as a
                    // non-timing display.
                    GLParticipantType participantType = GLParticipantType.Disabled;
                    GLParticipantTypeProperty participantTypeProperty = S_.GetParticipantType(i, j).Want;

                    switch (askedField)
                    {
                        case PropertyField.Current:
                            participantType = participantTypeProperty.Current;
                            break;
                        case PropertyField.Requested:
                            participantType = participantTypeProperty.Requested;
                            break;
                        case PropertyField.Client:
                            participantType = participantTypeProperty.Client;
                            break;
                        case PropertyField.Default:
                            participantType = participantTypeProperty.Default;
                            break;
                    }
                    // Only the first timing display counts, and any later timing displays are
                    // ignored.
                    if (participantType.Equals(GLParticipantType.TimingPrimary) || participantType.Equals(GLParticipantType.TimingSecondary))
                    {
                        IntegerStepsProperty connectorTSProperty = S_.GetGLSConnector(i, j).Want;
                        int connectorTSIndex = -1;
                        switch (askedField)
                        {
                            case PropertyField.Current:
                                connectorTSIndex = connectorTSProperty.Current;
                                break;
                            case PropertyField.Requested:
                                connectorTSIndex = connectorTSProperty.Requested;
                                break;
                            case PropertyField.Client:
                                connectorTSIndex = connectorTSProperty.Client;
                                break;
                            case PropertyField.Default:
                                connectorTSIndex = connectorTSProperty.Default;
                                break;
                        }
                        // The connector must index this GPU's own connector list. For example,
                        // with NumberOfGLSyncConnectors_[i] equal to 2, only 0 and 1 are accepted,
                        // and an unassigned -1 is reported as out of bounds.
                        if (connectorTSIndex >= 0 && connectorTSIndex < NumberOfGLSyncConnectors_[i])
                        {
                            gpuPortIndexOfTS = GPUPortIndex_ListList_C[i][connectorTSIndex].Value.Value;
                        }
                        else
                        {
                            LogMessages.ReportErrorAndThrowException("GLS Connector for the Timing Server is out of bounds: " + connectorTSIndex.ToString());
                        }
                        TSdetected = true;
                        // This break leaves only the display loop, and the TSdetected test below
                        // stops the GPU loop as well.
                        break;
                    }
                }
                if (TSdetected)
                {
                    break;
                }
            }
            if (TSdetected)
            {
                // The port range is checked only when a timing display was found, because
                // otherwise the index is still -1.
                if (gpuPortIndexOfTS < 0 || gpuPortIndexOfTS > NumberOfGLSGPUPorts_)
                {
                    LogMessages.ReportErrorAndThrowException("GPU port index for the Timing Server is out of bounds: " + gpuPortIndexOfTS.ToString());
                }
            }
            return TSdetected;
        }

        /// <summary>
        /// Returns the first display on the GPU whose Requested GLS connector equals glsConnector,
        /// or -1 when no display uses it. Any field other than Requested is rejected through
        /// ReportNullArgumentAndThrowException before the search runs.
        /// </summary>
        private int GetDisplayForGLSConnector(int gpuIndex, int glsConnector, PropertyField askedField)
        {
            int retDisplayI = -1;

            if (askedField != PropertyField.Requested)
            {
                LogMessages.ReportNullArgumentAndThrowException("This method is only supported for Requested property");
            }

            for (int i = 0; i < S_.GetNoOfDisplays(gpuIndex).Value.Current; ++i)
            {
                if (glsConnector == S_.GetGLSConnector(gpuIndex, i).Want.Requested)
                {
                    retDisplayI = i;
                    break;
                }
            }
            
            return retDisplayI;
        }

        /// <summary>
        /// Returns true when an adapter that maps to currentGPUIndex lists an available display
        /// with this ADL index whose status is on and whose AdapterIndex is not -1. Any exception
        /// is logged and the result stays false.
        /// </summary>
        private bool IsDisplayEnabled(int currentGPUIndex, int displayIndexADL)
        {
            bool ret = false;

            try
            {
                foreach (SAdapter adapter in sAllAdapters_)
                {
                    SGraphicsAdapter graphicsAdapt = adapter as SGraphicsAdapter;
                    // Several adapters can map to the same GPU index, so the search goes on across
                    // adapters until a match is found.
                    if (currentGPUIndex == GetGPUIndexOfTheAdapter(adapter.Index))
                    {
                        foreach (DisplayInfo displayinfo in graphicsAdapt.DisplaysManagerInfo.GetAvailableDisplays())
                        {
                            if (displayIndexADL == displayinfo.DisplayIndex && displayinfo.DisplayStatus && displayinfo.AdapterIndex != -1)
                            {
                                ret = true;
                                break;
                            }
                        }
                        // Stops the adapter loop once the inner loop has found a match.
                        if (ret)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return ret;
        }

        /// <summary>
        /// With NullDriver every display counts as genlock capable. Otherwise a GPU index outside
        /// GPUAdapterIndexes_ gives false, and the ADL query decides the answer. Exceptions are
        /// logged and give false.
        /// </summary>
        private bool IsDisplayGenlockCapable(int GPUIndex, int displayIndexADL)
        {
            int displayIsGenlockCapable = 0;
            try
            {
                if (NullDriver)
                {
                    displayIsGenlockCapable = 1;
                }
                else if (GPUIndex < GPUAdapterIndexes_.Count)
                {
                    int adapterIndex = GPUAdapterIndexes_[GPUIndex];
                    if (ADL.ADL.ADL_Workstation_DisplayGenlockCapable_Get(adapterIndex, displayIndexADL, ref displayIsGenlockCapable) != ADL.ADL.ADL_OK)
                    {
                        // A non-OK status discards any value written through the ref, so a failed
                        // call reads as not capable.
                        displayIsGenlockCapable = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            // Any positive value from ADL counts as capable, and 0 or a negative value does not.
            return displayIsGenlockCapable > 0; 
        }

        /// <summary>
        /// Chooses the topology-aware check when the ADL supported-topology entry point exists on a
        /// real driver, or when NullDriver is mocking it with GLSyncTopology_ set. Otherwise it
        /// uses the connector-assignment check. If either path throws, the result stays
        /// CannotEnableNoGLmodule.
        /// </summary>
        private CanParticipate GetIfCanBeGLSParticipant(int GPUIndex, int displayListIndex, ref int availableGLSConnector)
        {
            CanParticipate retValue = CanParticipate.CannotEnableNoGLmodule;

            try
            {
                if ((ADL.ADL.ADL_Workstation_GLSyncSupportedTopology_Get != null && !NullDriver) || (NullDriver && GLSyncTopology_)) //mock-up
                {
                    retValue = GetIfCanBeGLSParticipant_NewDrv(GPUIndex, displayListIndex, ref availableGLSConnector);
                }
                else
                {
                    retValue = GetIfCanBeGLSParticipant_OldDrv(GPUIndex, displayListIndex, ref availableGLSConnector);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Checks that the display is enabled and genlock capable, then lets
        /// IsGPUConnectedToGLSModule fill availableGLSConnector. It refuses the display when
        /// IsGLSConnectorAssigned reports that connector as taken. Exceptions are logged and give
        /// CannotEnableNoGLmodule.
        /// </summary>
        private CanParticipate GetIfCanBeGLSParticipant_OldDrv(int GPUIndex, int displayListIndex, ref int availableGLSConnector)
        {
            try
            {
                int displayIndexADL = DisplayIndexADL_ListList_C[GPUIndex][displayListIndex].Value.Value;
                if ((!IsDisplayEnabled(GPUIndex, displayIndexADL) || !IsDisplayGenlockCapable(GPUIndex, DisplayIndexADL_ListList_C[GPUIndex][displayListIndex].Value.Value)))
                {
                    return CanParticipate.CannotEnableNotGLcapable;
                }
                else
                {
                    if (IsGPUConnectedToGLSModule(GPUIndex, ref availableGLSConnector))
                    {
                        if (IsGLSConnectorAssigned(availableGLSConnector, GPUIndex, displayListIndex))
                        {
                            // Cleared so the caller is not handed a connector that another display
                            // already holds.
                            availableGLSConnector = -1;
                            return CanParticipate.CannotEnableNoGLsyncConnectorLeft;
                        }
                        return CanParticipate.CanEnable;
                    }
                    else
                    {
                        return CanParticipate.CannotEnableNoGLmodule;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return CanParticipate.CannotEnableNoGLmodule;
        }

        /// <summary>
        /// Rebuilds GLCapableDisplays from the Current settings before running the checks. After
        /// the enabled, capable and connected tests pass, it gives CanEnable only when that list
        /// holds an entry with this display's ADL index, and CannotEnableUnsupportedTopology
        /// otherwise. In the unsupported case availableGLSConnector keeps the value
        /// IsGPUConnectedToGLSModule wrote.
        /// </summary>
        private CanParticipate GetIfCanBeGLSParticipant_NewDrv(int gpuIndex, int displayListIndex, ref int availableGLSConnector)
        {
            try
            {
                SGraphicsAdapter adapter = FindSGraphicsAdapter(GPUAdapterIndexes_[gpuIndex]);
                // Must run before the lookup below, because it clears and refills the shared list
                // that the lookup reads.
                GetGLSupportedTopology(adapter, gpuIndex, PropertyField.Current);
                int displayIndexADL = DisplayIndexADL_ListList_C[gpuIndex][displayListIndex].Value.Value;

                if ((!IsDisplayEnabled(gpuIndex, DisplayIndexADL_ListList_C[gpuIndex][displayListIndex].Value.Value) || !IsDisplayGenlockCapable(gpuIndex, DisplayIndexADL_ListList_C[gpuIndex][displayListIndex].Value.Value)))
                {
                    return CanParticipate.CannotEnableNotGLcapable;
                }
                else
                {
                    if (IsGPUConnectedToGLSModule(gpuIndex, ref availableGLSConnector))
                    {
                        if (GLCapableDisplays.Count > 0)
                        {
                            for (int i = 0; i < GLCapableDisplays.Count; i++)
                            {
                                if (GLCapableDisplays[i].DisplayIndex == displayIndexADL)
                                {
                                    return CanParticipate.CanEnable;
                                }
                            }
                        }

                        return CanParticipate.CannotEnableUnsupportedTopology;
                    }
                    else
                    {
                        return CanParticipate.CannotEnableNoGLmodule;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return CanParticipate.CannotEnableNoGLmodule;
        }

        /// <summary>
        /// Builds one ADLGlSyncMode2 for each display with an assigned connector, copies the array
        /// to unmanaged memory and asks ADL, or its NullDriver replacement, for the supported
        /// topology. It then appends every entry the driver returns. GLCapableDisplays therefore
        /// ends up holding both the request entries and the returned entries. fieldType Current
        /// reads Current values, and any other field reads Requested values.
        /// </summary>
        private void GetGLSupportedTopology(SGraphicsAdapter sa, int GPUIndex, PropertyField fieldType)
        {
            int gLSyncConnectorIndex = -1;
            IntPtr adlGLsModes = IntPtr.Zero;
            int adlPort_RetNumOfEntries = 0;

            // Cleared so the list reflects only this call's request and reply.
            GLCapableDisplays.Clear();

            GLSYNC_MODECNTL controlAdlType = GLSYNC_MODECNTL.NONE;

            //Allocate space for adlGLSyncModeS[number_of_connected_ports]
            List<ADLGlSyncMode2> adlGLSyncModeS = new List<ADLGlSyncMode2>();
            IntPtr adlGlSyncModeS_tmp = IntPtr.Zero;

            for (int i = 0; i < S_.GetNoOfDisplays(GPUIndex).Value.Current; i++)
            {
                if ((int)fieldType == (int)PropertyField.Current)
                {
                    gLSyncConnectorIndex = S_.GetGLSConnector(GPUIndex, i).Want.Current;
                }
                else
                {
                    gLSyncConnectorIndex = S_.GetGLSConnector(GPUIndex, i).Want.Requested;
                }
                
                // -1 means no connector is assigned, so that display is left out of the request.
                if (gLSyncConnectorIndex != -1)
                {
                    ADLGlSyncMode2 adlGLSyncMode = new ADLGlSyncMode2();
                    // The request's connector comes from the display's AvailableGLSConnector
                    // Current value, not from the connector index read above.
                    adlGLSyncMode.GLSyncConnectorIndex = S_.GetDisplayInfo(GPUIndex, i).AvailableGLSConnector.Current;


                    //Get from participantType_ -> controlAdlType
                    if ((int)fieldType == (int)PropertyField.Current)
                    {
                        SDK_DisplayParticipantType_To_ADL_ModeControl(S_.GetParticipantType(GPUIndex, i).Want.Current, ref controlAdlType);
                    }
                    else
                    {
                        SDK_DisplayParticipantType_To_ADL_ModeControl(S_.GetParticipantType(GPUIndex, i).Want.Requested, ref controlAdlType);
                    }

                    adlGLSyncMode.ControlVector = controlAdlType;
                    // Status follows control. NONE gives UNLOCKED, and any participating mode
                    // gives LOCKED.
                    adlGLSyncMode.StatusVector = controlAdlType == GLSYNC_MODECNTL.NONE ? GLSYNC_MODECNTL_STATUS.UNLOCKED: GLSYNC_MODECNTL_STATUS.LOCKED;
                    adlGLSyncMode.DisplayIndex = S_.GetDisplayInfo(GPUIndex, i).DisplayIndexADL.Current;
                  
                    adlGLSyncModeS.Add(adlGLSyncMode);
                    GLCapableDisplays.Add(adlGLSyncMode);
                }
            }

            // One contiguous block of Count times the struct size is allocated. When the list is
            // empty nothing is allocated, and the pointer stays IntPtr.Zero.
            if (adlGLSyncModeS.Count > 0)
            {
                adlGlSyncModeS_tmp = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(ADLGlSyncMode2)) * adlGLSyncModeS.Count);
            }

            for (int i = 0; i < adlGLSyncModeS.Count; i++)
            {
                // Each struct is written at base plus i times its size. For example, with a struct
                // size of S the third entry lands at base plus 2S. The memory is fresh, so there
                // is nothing old to release.
                Marshal.StructureToPtr(adlGLSyncModeS[i], new IntPtr(adlGlSyncModeS_tmp.ToInt64() + i * Marshal.SizeOf(adlGLSyncModeS[i])), false);
            }

            int ret = -1;

            if (NullDriver)
            {
                // The NullDriver replacement takes the managed list and the adapter's available
                // displays instead of the unmanaged buffer.
                ret = NullDrv_ADL_Workstation_GLSyncSupportedTopology_Get(sa.Index, adlGLSyncModeS.Count, sa.DisplaysManagerInfo.GetAvailableDisplays(), adlGLSyncModeS, ref adlPort_RetNumOfEntries, ref adlGLsModes);
            }
            else
            {
                ret = ADL.ADL.ADL_Workstation_GLSyncSupportedTopology_Get(sa.Index, adlGLSyncModeS.Count, adlGlSyncModeS_tmp, ref adlPort_RetNumOfEntries, ref adlGLsModes);
            }

            // The request buffer is freed right after the call, whatever the result. The driver's
            // reply is in adlGLsModes, not in this buffer.
            if (adlGlSyncModeS_tmp != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(adlGlSyncModeS_tmp);
            }
            
            ADLGlSyncMode2 adlGLs_retrieved = new ADLGlSyncMode2();
            
            // On any non-OK status nothing from the driver is appended, and the list keeps only
            // the request entries.
            if (ret == ADL.ADL.ADL_OK) //Get the info for the capable GPUs
            {
                for (int i = 0; i < adlPort_RetNumOfEntries; i++)
                {
                    // Reads the returned entries at the same per-struct stride, starting from the
                    // pointer the driver filled in.
                    adlGLs_retrieved = (ADLGlSyncMode2)Marshal.PtrToStructure(new IntPtr(adlGLsModes.ToInt64() + i*Marshal.SizeOf(adlGLs_retrieved)), adlGLs_retrieved.GetType());
                    GLCapableDisplays.Add(adlGLs_retrieved);
                }
            }
        }

		#region Lost Connection handling
		
        /// <summary>
        /// Creates the action that runs LostConnectionEventHandler and the event for
        /// LostConnectionEventName, then binds them. The null test makes a repeated call do
        /// nothing, so no second binding is made.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            if ((PrivateGDAction_ == null) && (PrivateGDEvent_ == null))
            {
                PrivateGDAction_ = new PrivateAction(LostConnectionEventHandler);
                PrivateGDEvent_ = new PrivateEvent(new GDEventDescriptor(LostConnectionEventName));

                PrivateGDAction_.Bind(PrivateGDEvent_);
            }
        }

        /// <summary>
        /// Unbinds before deleting either object, then clears both fields so that
        /// RegisterGraphicsDriverEvent will create a new pair.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if ((PrivateGDAction_ != null) && (PrivateGDEvent_ != null))
            {
                PrivateGDAction_.Unbind(PrivateGDEvent_);
                PrivateGDAction_.Delete();
                PrivateGDEvent_.Delete();
                PrivateGDAction_ = null;
                PrivateGDEvent_ = null;
            }
        }

        private void ReRegisterGraphicsDriverEvent()
        {
            // Unregistering first clears both fields, so the following register call always builds
            // a new action and event.
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Debounces bursts of lost-connection events: the first event starts a one-shot 1000 ms
        /// timer, and each later event restarts the countdown. For example, events at 0 ms and 600
        /// ms give a single Elapsed callback at about 1600 ms.
        /// </summary>
        private void LostConnectionEventHandler(object sender, EventArgs eventArgs)
        {
            lock (LostConnectionEventTimerLock)
            {
                if (LostConnectionEventTimer == null)
                {
                    LostConnectionEventTimer = new System.Timers.Timer();
                    LostConnectionEventTimer.Interval = 1000;
                    // One-shot, so the timer fires once per quiet period and not every second.
                    LostConnectionEventTimer.AutoReset = false;
                    LostConnectionEventTimer.Elapsed += new ElapsedEventHandler(LostConnectionEventTimer_Elapsed);
                    LostConnectionEventTimer.Start();
                }
                else
                {
                    // Stopping and starting again makes the full 1000 ms count from this latest
                    // event.
                    LostConnectionEventTimer.Stop();
                    LostConnectionEventTimer.Interval = 1000;
                    LostConnectionEventTimer.Start();
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread under the same lock as the handler, so an event cannot restart a
        /// timer while it is being discarded. Clearing the field lets the next event create a new
        /// timer. The refresh or the display checks also run while the lock is held.
        /// </summary>
        private void LostConnectionEventTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (LostConnectionEventTimerLock)
            {
                if (LostConnectionEventTimer != null)
                {
                    LostConnectionEventTimer.Stop();
                    LostConnectionEventTimer = null;
                }

                // With no displays pending, a full Refresh is done. Otherwise each pending display
                // is checked until the driver reports it as no longer unlocked.
                if (GLConfiguredDisplayIndexList.Count == 0)
                {
                    Refresh();
                }
                else
                {
                    for(int i =0; i < NumberOfGPUs_; i++)
                    {
                        for (int j = 0; j < S_.GetNoOfDisplays(i).Value.Current; j++)
                        {
                            if(GLConfiguredDisplayIndexList.Contains(DisplayIndexADL_ListList_C[i][j].Value.Value))
                            {
                                // Preset to NONE and UNLOCKED, so if GetGLSyncMode leaves the
                                // struct unchanged the display stays pending.
                                ADLGlSyncMode o_NewModeParams = new ADLGlSyncMode();
                                o_NewModeParams.ControlVector = GLSYNC_MODECNTL.NONE;
                                o_NewModeParams.StatusVector = GLSYNC_MODECNTL_STATUS.UNLOCKED;
                                
                                GetGLSyncMode(i,DisplayIndexADL_ListList_C[i][j].Value.Value, ref o_NewModeParams);

                                // A display is removed once its mode shows any control other than
                                // NONE or any status other than UNLOCKED.
                                if(o_NewModeParams.ControlVector != GLSYNC_MODECNTL.NONE || o_NewModeParams.StatusVector != GLSYNC_MODECNTL_STATUS.UNLOCKED)
                                {
                                    GLConfiguredDisplayIndexList.Remove(DisplayIndexADL_ListList_C[i][j].Value.Value);
                                }
                            }
                        }
                    }

                    // Reached only when displays were pending at entry. RuntimeContext_ is set
                    // once every one of them has been removed.
                    if (GLConfiguredDisplayIndexList.Count == 0)
                    {
                        RuntimeContext_.Set();
                    }
                }
            }
        }
        #endregion

        #region NullDrv Local Methods (ADL replacements)

        /// <summary>
        /// Builds port info for the NullDriver. BNC gets fixed values with one flashing green LED.
        /// Each RJ45 port reads PortState and SignalSource from Settings under a path ending in the
        /// port type name, and any read or parse failure falls back to a per-port default. The LED
        /// array is copied into newly allocated CoTaskMem that is returned through adlLEDsInfo.
        /// Always returns 0.
        /// </summary>
        static int NullDrv_ADL_Workstation_GLSyncPortState_Get(ADL.GLSYNC_PORT adlPortType, ref ADLGlSyncPortInfo adlPortInfo, ref IntPtr adlLEDsInfo)
        {
            adlPortInfo = new ADLGlSyncPortInfo();
            adlLEDsInfo = new IntPtr();
            GlSyncLEDInfoArray GlSync_Leds = new GlSyncLEDInfoArray();
            // This is the same path NullDrv_ADL_Workstation_GLSyncPortState_Set writes to, so a
            // stored state is read back here.
            string[] Path = { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "GLSPortInfo", adlPortType.ToString() };

            adlPortInfo.PortType = adlPortType;

            switch (adlPortType)
            {
                case ADL.GLSYNC_PORT.BNC:
                    adlPortInfo.Frequency = 59940; //Hz
                    adlPortInfo.PortState = GLSYNC_PORTSTATE.INPUT;
                    adlPortInfo.SignalSource = (int)ADL.GLSYNC_SIGNALCNTL.UNDEFINED;
                    adlPortInfo.SignalType = GLSYNC_SIGNALTYPE.SYNC_LEVEL_TTL | GLSYNC_SIGNALTYPE.SIGNALTYPE_CUSTOM | GLSYNC_SIGNALTYPE.SIGNALTYPE_TEST; ;
                    adlPortInfo.NumOfLEDs = 1;

                    // Each branch allocates eight LED slots and fills only the first NumOfLEDs of
                    // them. The remaining slots keep the enum's zero value.
                    GlSync_Leds.GlSyncLEDsInfo = new ADL.GLSYNC_LEDCOLOR[8];
                    GlSync_Leds.GlSyncLEDsInfo[0] = ADL.GLSYNC_LEDCOLOR.FLASH_GREEN;
                    break;

                case ADL.GLSYNC_PORT.RJ45_PORT1:
                    adlPortInfo.Frequency = 0; //Hz
                    try
                    {
                        adlPortInfo.PortState = (GLSYNC_PORTSTATE)Enum.Parse(typeof(GLSYNC_PORTSTATE), Settings.ReadSetting(Path, "PortState"));
                    }
                    catch
                    {
                        // The fallback differs by port: RJ45_PORT1 defaults to IDLE, while
                        // RJ45_PORT2 defaults to INPUT.
                        adlPortInfo.PortState = ADL.GLSYNC_PORTSTATE.IDLE;
                    }
                    try
                    {
                        adlPortInfo.SignalSource = int.Parse(Settings.ReadSetting(Path, "SignalSource"));
                    }
                    catch
                    {
                        adlPortInfo.SignalSource = (int)ADL.GLSYNC_SIGNALCNTL.UNDEFINED;
                    }
                    adlPortInfo.SignalType = 0;
                    adlPortInfo.NumOfLEDs = 2;

                    GlSync_Leds.GlSyncLEDsInfo = new ADL.GLSYNC_LEDCOLOR[8];
                    GlSync_Leds.GlSyncLEDsInfo[0] = ADL.GLSYNC_LEDCOLOR.NOLIGHT;
                    GlSync_Leds.GlSyncLEDsInfo[1] = ADL.GLSYNC_LEDCOLOR.GREEN;

                    break;
                case ADL.GLSYNC_PORT.RJ45_PORT2:
                    adlPortInfo.Frequency = 60000; //Hz
                    try
                    {
                        adlPortInfo.PortState = (GLSYNC_PORTSTATE)Enum.Parse(typeof(GLSYNC_PORTSTATE), Settings.ReadSetting(Path, "PortState"));
                    }
                    catch
                    {
                        adlPortInfo.PortState = ADL.GLSYNC_PORTSTATE.INPUT;
                    }
                    try
                    {
                        adlPortInfo.SignalSource = int.Parse(Settings.ReadSetting(Path, "SignalSource"));
                    }
                    catch
                    {
                        adlPortInfo.SignalSource = (int)ADL.GLSYNC_SIGNALCNTL.UNDEFINED;
                    }
                    adlPortInfo.SignalType = 0;
                    adlPortInfo.NumOfLEDs = 2;

                    GlSync_Leds.GlSyncLEDsInfo = new ADL.GLSYNC_LEDCOLOR[8];
                    GlSync_Leds.GlSyncLEDsInfo[0] = ADL.GLSYNC_LEDCOLOR.RED;
                    GlSync_Leds.GlSyncLEDsInfo[1] = ADL.GLSYNC_LEDCOLOR.YELLOW;
                    break;
            }

            int sizeOfStruct = Marshal.SizeOf(GlSync_Leds);
            // This replaces the IntPtr set at the top of the method with the block that holds the
            // marshalled LED colours.
            adlLEDsInfo = Marshal.AllocCoTaskMem(sizeOfStruct);
            Marshal.StructureToPtr(GlSync_Leds, adlLEDsInfo, true);

            return 0; //OK
        }

        /// <summary>
        /// Stores a port control as state. OUTPUT control becomes OUTPUT state, and every other
        /// control becomes IDLE. The values are written as text under the path the Get replacement
        /// reads, and the method always returns 0.
        /// </summary>
        static int NullDrv_ADL_Workstation_GLSyncPortState_Set(ADL.ADLGlSyncPortControl adlPortControl)
        {
            ADLGlSyncPortInfo adlPortInfo = new ADLGlSyncPortInfo();
            adlPortInfo.PortType = adlPortControl.PortType;
            adlPortInfo.PortState = (GLSYNC_PORTCNTL.OUTPUT == adlPortControl.ControlVector) ? GLSYNC_PORTSTATE.OUTPUT : GLSYNC_PORTSTATE.IDLE;
            adlPortInfo.SignalSource = adlPortControl.SignalSource;
            string[] Path = { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "GLSPortInfo", adlPortInfo.PortType.ToString() };
            Settings.WriteSetting(Path, "PortState", adlPortInfo.PortState.ToString());
            Settings.WriteSetting(Path, "SignalSource", adlPortInfo.SignalSource.ToString());
            return 0; //OK
        }

        /// <summary>
        /// Reads six genlock values for one GPU and connector from Settings. Each value falls back
        /// on its own when missing or unparsable: SyncDelay and SampleRate to 0, SignalSource to
        /// FREERUN, SyncField to BOTH, TriggerEdge to FALL and ScanRateCoeff to ONE. The method
        /// always returns 0.
        /// </summary>
        static int NullDrv_ADL_Workstation_GLSyncGenlockConfiguration_Get(int gpuIndex, int glsConnectorIdx, ref ADLGLSyncGenlockConfig adlGenlockConfig)
        {
            string[] Path = { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "GenlockConfig", "GPU " + gpuIndex.ToString(), "GLSConnector " + glsConnectorIdx.ToString() };
            try
            {
                adlGenlockConfig.SyncDelay = int.Parse(Settings.ReadSetting(Path, "SyncDelay"));
            }
            catch
            {
                adlGenlockConfig.SyncDelay = 0;
            }
            try
            {
                adlGenlockConfig.SignalSource = int.Parse(Settings.ReadSetting(Path, "SignalSource"));
            }
            catch
            {
                adlGenlockConfig.SignalSource = (int)ADL.GLSYNC_SIGNALCNTL.FREERUN;
            }
            try
            {
                adlGenlockConfig.SampleRate = int.Parse(Settings.ReadSetting(Path, "SampleRate"));
            }
            catch
            {
                adlGenlockConfig.SampleRate = 0;
            }
            try
            {
                adlGenlockConfig.SyncField = (GLSYNC_SYNCFIELD)Enum.Parse(typeof(GLSYNC_SYNCFIELD), Settings.ReadSetting(Path, "SyncField"));
            }
            catch
            {
                adlGenlockConfig.SyncField = GLSYNC_SYNCFIELD.BOTH;
            }
            try
            {
                adlGenlockConfig.TriggerEdge = (GLSYNC_TRIGGEREDGE)Enum.Parse(typeof(GLSYNC_TRIGGEREDGE), Settings.ReadSetting(Path, "TriggerEdge"));
            }
            catch
            {
                adlGenlockConfig.TriggerEdge = GLSYNC_TRIGGEREDGE.FALL;
            }
            try
            {
                // The setting key is ScanRateCoef, matching the key the Set replacement writes.
                adlGenlockConfig.ScanRateCoeff = (GLSYNC_SCANRATECOEFF)Enum.Parse(typeof(GLSYNC_SCANRATECOEFF), Settings.ReadSetting(Path, "ScanRateCoef"));
            }
            catch
            {
                adlGenlockConfig.ScanRateCoeff = GLSYNC_SCANRATECOEFF.ONE;
            }

            //Values validity
            adlGenlockConfig.ValidMask |= GLSYNC_CONFIGMASK.ENABLE_SIGNALSOURCE;
            // The flags are ORed into the caller's ValidMask, so bits already set are kept. Five
            // flags are added here, and there is no flag for SampleRate.
            adlGenlockConfig.ValidMask |= GLSYNC_CONFIGMASK.ENABLE_MAXSYNCDELAY;
            adlGenlockConfig.ValidMask |= GLSYNC_CONFIGMASK.ENABLE_SCANRATECOEFF;
            adlGenlockConfig.ValidMask |= GLSYNC_CONFIGMASK.ENABLE_SYNCFIELD;
            adlGenlockConfig.ValidMask |= GLSYNC_CONFIGMASK.ENABLE_TRIGGEREDGE;

            return 0; //OK
        }

        /// <summary>
        /// Writes all six genlock values as text under the same per-GPU, per-connector path the Get
        /// replacement reads. Enums are stored by name, so Enum.Parse can read them back, and the
        /// method always returns 0.
        /// </summary>
        static int NullDrv_ADL_Workstation_GLSyncGenlockConfiguration_Set(int gpuIndex, int glsConnectorIdx, ADLGLSyncGenlockConfig adlGenlockConfig)
        {
            string[] Path = { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "GenlockConfig", "GPU " + gpuIndex.ToString(), "GLSConnector " + glsConnectorIdx.ToString() };
            Settings.WriteSetting(Path, "SyncDelay", adlGenlockConfig.SyncDelay.ToString());
            Settings.WriteSetting(Path, "SignalSource", adlGenlockConfig.SignalSource.ToString());
            Settings.WriteSetting(Path, "SampleRate", adlGenlockConfig.SampleRate.ToString());
            Settings.WriteSetting(Path, "SyncField", adlGenlockConfig.SyncField.ToString());
            Settings.WriteSetting(Path, "TriggerEdge", adlGenlockConfig.TriggerEdge.ToString());
            Settings.WriteSetting(Path, "ScanRateCoef", adlGenlockConfig.ScanRateCoeff.ToString());

            return 0; //OK
        }
        #endregion

        #endregion
    }
}
