/*
 * Reads the current state of the GLS sync module and its displays through ADL, or through the
 * NullDrv_ calls when NullDriver is set, and copies it into the class's _C and _D property lists
 * together with per-index feature supported/available flags. GetGLSPortsInfoAndControlList walks
 * every GLS port, and GetGenlockConfigurationListLists walks every connector of every GPU.
 * RefreshDisplayDataListLists matches each SDK display slot to an ADL display and hands it to
 * RefreshOneDisplayData or RefreshDisabledAndPrecedingDisplays. RefreshOneDisplayData reads the
 * per-connector signal source left in ADLGLSConnectorSignalSourceListList_ by the latest
 * configuration pass. ReconfigureOnRequested checks requested participant types and connectors
 * against the possible-option bit masks, then calls ChangeAndNotify.
 */
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    sealed internal partial class RT_FramelockGenlock : VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect
    {

        #region Get GLS Port Info and  Control
        /// <summary>
        /// Refreshes each GLS port's state, frequency, signal source, signal type, LED colours,
        /// control and participant type. Through its ref parameters it reports whether any port
        /// newly became an input or stopped being one, judged against the cached PortState_List_C
        /// value from the previous pass before that value is overwritten.
        /// </summary>
        private void GetGLSPortsInfoAndControlList( ref bool anyBecameIn, ref bool anyLostIn)
        {
            try
            {
                // Both flags are reset here, so whatever the caller passes in is ignored; each
                // ends true only if at least one port changed its input status in this pass.
                anyBecameIn = false;
                anyLostIn = false;

                int adapterIndex = -1;
                int GLSConnectorIndex = -1;
                // The first connected connector supplies the adapter and connector indexes used
                // for every port query below. When none is found, no port is queried, but every
                // port is still written with the defaults set in the loop.
                bool connectedFound = FindFirstConnectedGLSConnector(ref adapterIndex, ref GLSConnectorIndex);
                if (!connectedFound)
                {
                    LogMessages.LogError($" Get GLS Port Info: No GPU is connected to the GLS Module ");
                }

                for (int glsPortIndex = 0; glsPortIndex < NumberOfGLSPorts_; glsPortIndex++)
                {
                    // Defaults that are published when no connector is connected or the ADL query
                    // fails.
                    PortState portState = PortState.Invalid;
                    SignalSource signalSource = SignalSource.Undefined;
                    SignalType signalType = SignalType.Auto;
                    int portFreq = 0;

                    // One entry per LED of this port; all start off, so a failed or skipped read
                    // publishes every LED as off.
                    LEDColor[] LEDColors = new LEDColor[NumberOfGLSPortsLEDs_[glsPortIndex]];
                    for (int j = 0; j < NumberOfGLSPortsLEDs_[glsPortIndex]; j++)
                    {
                        LEDColors[j] = LEDColor.LED_Off;
                    }

                    // Only overwritten when a connected connector was found; the
                    // supported/available flags for port info are derived from this value below.
                    int adlReturnValue = -1;
                    if (connectedFound)
                    {
                        GLSYNC_PORT adlPort = 0;
                        // Converts this port's SDK port type into the ADL port enum that the
                        // driver query expects.
                        SDKToADL_PortType(PortI_Type_List_C[glsPortIndex].Value.Value, ref adlPort);

                        // When NullDriver is set, the query goes to
                        // NullDrv_ADL_Workstation_GLSyncPortState_Get instead of the driver; both
                        // paths fill portInfo and ledInfo.
                        ADLGlSyncPortInfo portInfo = new ADLGlSyncPortInfo();
                        // Receives an unmanaged LED array from the query; it is read only when
                        // non-zero and is handed to ADL_Main_Memory_Free once the port has been
                        // processed.
                        IntPtr ledInfo = IntPtr.Zero; // VELVIVEX.ADL.GlSyncLEDInfoArray

                        //<ADL_port_state>
                        adlReturnValue = NullDriver
                            ? NullDrv_ADL_Workstation_GLSyncPortState_Get(adlPort, ref portInfo, ref ledInfo)
                            : VELVIVEX.ADL.ADL.ADL_Workstation_GLSyncPortState_Get(adapterIndex, GLSConnectorIndex, (int)adlPort, NumberOfGLSPortsLEDs_[glsPortIndex], ref portInfo, out ledInfo);
                        // On success each ADL field is converted to its SDK enum; the
                        // signal-source conversion also takes NumberOfGLSGPUPorts_.
                        if ((int)ADLResults.ADL_SUCCESS == adlReturnValue)
                        {
                            ADLToSDK_PortState(portInfo.PortState, ref portState);
                            ADLToSDK_SignalSource(portInfo.SignalSource, NumberOfGLSGPUPorts_, ref signalSource);
                            ADLToSDK_SignalType(portInfo.SignalType, ref signalType);
                            portFreq = portInfo.Frequency;

                            if (IntPtr.Zero != ledInfo)
                            {
                                VELVIVEX.ADL.GlSyncLEDInfoArray LEDsInfo = new VELVIVEX.ADL.GlSyncLEDInfoArray();
                                // Copies the unmanaged block into the managed struct; only the
                                // first portInfo.NumOfLEDs entries are converted, and any later
                                // entries of LEDColors stay LED_Off.
                                LEDsInfo = (VELVIVEX.ADL.GlSyncLEDInfoArray)Marshal.PtrToStructure(ledInfo, LEDsInfo.GetType());
                                for (int i = 0; i < portInfo.NumOfLEDs; i++)
                                {
                                    ADLToSDK_LEDColor(LEDsInfo.GlSyncLEDsInfo[i], ref LEDColors[i]);
                                }
                            }
                        }
                        else
                        {
                            // On failure the defaults above are kept and published for this port.
                            LogMessages.LogError($"FAILED: ADL_Workstation_GLSyncPortState_Get for: ( AdapterIndex = {adapterIndex}; GLSConnectorIndex = {GLSConnectorIndex}; GLSPort = {adlPort} ) returned: {adlReturnValue}");
                        }

                        // free the data
                        VELVIVEX.ADL.ADL.ADL_Main_Memory_Free(ledInfo);
                        //</ADL_port_state>
                    }

                    // This comparison must run before PortState_List_C is overwritten further
                    // down; moving that SetValue earlier would make both flags always false.
                    // Example: cached PortIsInput and new PortCanBeUsed sets anyLostIn. Once a
                    // flag is true, the check is skipped for the remaining ports.
                    if (false == anyLostIn)
                    {
                        if (PortState.PortIsInput == PortState_List_C[glsPortIndex].Value.Value)
                        {
                            if (PortState.PortIsInput != portState)
                            {
                                anyLostIn = true;
                            }
                        }
                    }

                    // Mirror of the check above: the new state is PortIsInput while the cached
                    // state was something else.
                    if (false == anyBecameIn)
                    {
                        if (PortState.PortIsInput == portState)
                        {
                            if (PortState.PortIsInput != PortState_List_C[glsPortIndex].Value.Value)
                            {
                                anyBecameIn = true;
                            }
                        }
                    }

                    // The cache is replaced only after both change checks have read the previous
                    // value.
                    PortState_List_C[glsPortIndex].SetValue(portState);
                    PortFreq_List_C[glsPortIndex].SetValue(portFreq);
                    PortSignalSource_List_C[glsPortIndex].SetValue(signalSource);
                    PortSignalType_List_C[glsPortIndex].SetValue(signalType);

                    // Every LED slot of the port is written, including those the driver did not
                    // report.
                    for (int j = 0; j < NumberOfGLSPortsLEDs_[glsPortIndex]; j++)
                    {
                        PortLEDColors_List_C[glsPortIndex][j].SetValue(LEDColors[j]);
                    }

                    // info data
                    SetDicFeatureSupported(FlGlFeatureID.GLSPortsInfoList, glsPortIndex, adlReturnValue == ((int)ADLResults.ADL_SUCCESS));
                    // Port info is marked both supported and available exactly when the ADL query
                    // for this port succeeded.
                    SetDicFeatureAvailable(FlGlFeatureID.GLSPortsInfoList, glsPortIndex, adlReturnValue == ((int)ADLResults.ADL_SUCCESS));

                    // Control data is derived from the values just stored in the lists, not read
                    // from ADL directly.
                    bool hasPortPC = false;
                    bool canControl = false;
                    PortControl portControl = PortControl.PortIsOff;
                    GLParticipantType participantType = GLParticipantType.NoGLParticipant;

                    // Ports whose control type is Unused keep every default here: no control,
                    // PortIsOff, NoGLParticipant and the control feature unsupported.
                    if (PortType.Unused != PortC_Type_List_C[glsPortIndex].Value.Value)
                    {
                        hasPortPC = true;

                        // Control is available for PortCanBeUsed or PortInUse, but only PortInUse
                        // reports PortIsOn. Example: PortCanBeUsed gives canControl true with
                        // portControl PortIsOff.
                        if (PortState.PortCanBeUsed == PortState_List_C[glsPortIndex].Value.Value ||
                            PortState.PortInUse == PortState_List_C[glsPortIndex].Value.Value)
                        {
                            canControl = true;
                        }

                        if (PortState.PortInUse == PortState_List_C[glsPortIndex].Value.Value)
                        {
                            portControl = PortControl.PortIsOn;
                        }

                        // FreeRun maps to TimingSource and External to GenlockSource; any other
                        // source leaves NoGLParticipant.
                        switch (PortSignalSource_List_C[glsPortIndex].Value.Value)
                        {
                            case SignalSource.FreeRun:
                                participantType = GLParticipantType.TimingSource;
                                break;
                            case SignalSource.External:
                                participantType = GLParticipantType.GenlockSource;
                                break;
                            default:
                                break;
                        }
                    }

                    // The _C and _D entries receive the same value.
                    PortControl_List_C[glsPortIndex].SetValue(portControl);
                    PortControl_List_D[glsPortIndex].SetValue(portControl);

                    PortParticipantType_List_C[glsPortIndex].SetValue(participantType);
                    PortParticipantType_List_D[glsPortIndex].SetValue(participantType);

                    // control data
                    SetDicFeatureSupported(FlGlFeatureID.GLSPortsControlList, glsPortIndex, hasPortPC);
                    // The control feature is supported whenever the port has a control type, but
                    // available only when canControl was set.
                    SetDicFeatureAvailable(FlGlFeatureID.GLSPortsControlList, glsPortIndex, canControl);
                } // end for glsPortIndex
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

        /// <summary>
        /// For each GPU and each of its GLS connectors, reads the genlock configuration and
        /// publishes each field only if its ValidMask bit is set; otherwise the field's default is
        /// published with its feature flags false.
        /// </summary>
        private void GetGenlockConfigurationListLists()
        {
            try
            {
                for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
                {
                    for (int connectorIndex = 0; connectorIndex < NumberOfGLSyncConnectors_[gpuIndex]; connectorIndex++)
                    {
                        int sampleRate = 0;
                        ScanRateCoef scanRateCoef = ScanRateCoef.Invalid;
                        int syncDelay = 0;
                        bool syncField1 = false;
                        TriggerEdge triggerEdge = TriggerEdge.Undefined;

                        // Kept when the signal source is not read; RefreshOneDisplayData uses the
                        // same 256 for displays with no connector.
                        int signalSource = 256;

                        bool hasSampleRate = false;
                        bool hasScanRateCoef = false;
                        bool hasSyncDelay = false;
                        bool hasSyncField1 = false;
                        bool hasTriggerEdge = false;

                        // info data/control data
                        if (!GPUPortIndex_ListList_C[gpuIndex][connectorIndex].Value.Value.Equals(-1))
                        {
                            // Reached only for connectors whose port index is not -1; skipped
                            // connectors publish the defaults above with every feature flag false.
                            int adapterIndex = GPUAdapterIndexes_[gpuIndex];

                            ADLGLSyncGenlockConfig retrievedConfig = new ADLGLSyncGenlockConfig();
                            // The NullDrv_ path is keyed by gpuIndex, the driver path by the GPU's
                            // adapter index.
                            int adlReturnValue = NullDriver
                                ? NullDrv_ADL_Workstation_GLSyncGenlockConfiguration_Get(gpuIndex, connectorIndex, ref retrievedConfig)
                                : VELVIVEX.ADL.ADL.ADL_Workstation_GLSyncGenlockConfiguration_Get(adapterIndex, connectorIndex, 63, ref retrievedConfig);

                            if ((int)ADLResults.ADL_SUCCESS == adlReturnValue)
                            {
                                // Each field is copied only when its ValidMask bit is set: 4
                                // sample rate, 32 scan-rate coefficient, 8 sync delay, 2 sync
                                // field, 16 trigger edge, 1 signal source. Example: ValidMask 6
                                // (4|2) sets only hasSampleRate and hasSyncField1.
                                if (0 != (4 & (int)retrievedConfig.ValidMask))
                                {
                                    hasSampleRate = true;
                                    sampleRate = retrievedConfig.SampleRate;
                                }

                                if (0 != (32 & (int)retrievedConfig.ValidMask))
                                {
                                    hasScanRateCoef = true;
                                    ADLToSDK_ScanRateCoef(retrievedConfig.ScanRateCoeff, ref scanRateCoef);
                                }

                                if (0 != (8 & (int)retrievedConfig.ValidMask))
                                {
                                    hasSyncDelay = true;
                                    syncDelay = retrievedConfig.SyncDelay;
                                }

                                if (0 != (2 & (int)retrievedConfig.ValidMask))
                                {
                                    hasSyncField1 = true;
                                    ADLToSDK_SyncToField1(retrievedConfig.SyncField, ref syncField1);
                                }

                                if (0 != (16 & (int)retrievedConfig.ValidMask))
                                {
                                    hasTriggerEdge = true;
                                    ADLToSDK_TriggerEdge(retrievedConfig.TriggerEdge, ref triggerEdge);
                                }

                                // The signal source has no has-flag; it is stored only in
                                // ADLGLSConnectorSignalSourceListList_.
                                if (0 != (1 & (int)retrievedConfig.ValidMask))
                                {
                                    signalSource = retrievedConfig.SignalSource;
                                }
                            }
                            else
                            {
                                // On failure every field keeps its default and every feature flag
                                // stays false.
                                LogMessages.LogError($"FAILED: ADL_Workstation_GLSyncGenlockConfiguration_Get for: ( AdapterIndex = {adapterIndex}; GLSConnectorIndex = {connectorIndex} ) returned: {adlReturnValue}");
                            }
                        }

                        // Written for every connector, queried or not, so values from a previous
                        // pass never linger.
                        SampleRate_ListList_C[gpuIndex][connectorIndex].SetValue(sampleRate);
                        SampleRate_ListList_D[gpuIndex][connectorIndex].SetValue(sampleRate);

                        ScanRateCoef_ListList_C[gpuIndex][connectorIndex].SetValue(scanRateCoef);
                        ScanRateCoef_ListList_D[gpuIndex][connectorIndex].SetValue(scanRateCoef);

                        SyncDelay_ListList_C[gpuIndex][connectorIndex].SetValue(syncDelay);
                        SyncDelay_ListList_D[gpuIndex][connectorIndex].SetValue(syncDelay);

                        SyncField1_ListList_C[gpuIndex][connectorIndex].SetValue(syncField1);
                        SyncField1_ListList_D[gpuIndex][connectorIndex].SetValue(syncField1);

                        TriggerEdge_ListList_C[gpuIndex][connectorIndex].SetValue(triggerEdge);
                        TriggerEdge_ListList_D[gpuIndex][connectorIndex].SetValue(triggerEdge);

                        // The raw ADL value, later read by RefreshOneDisplayData using the
                        // display's GPU and connector index.
                        ADLGLSConnectorSignalSourceListList_[gpuIndex][connectorIndex] = signalSource;

                        // Supported and available are both set from the same has-flag.
                        SetDicDicFeatureSupported(FlGlFeatureID.SampleRateListList, gpuIndex, connectorIndex, hasSampleRate);
                        SetDicDicFeatureAvailable(FlGlFeatureID.SampleRateListList, gpuIndex, connectorIndex, hasSampleRate);

                        SetDicDicFeatureSupported(FlGlFeatureID.ScanRateCoefListList, gpuIndex, connectorIndex, hasScanRateCoef);
                        SetDicDicFeatureAvailable(FlGlFeatureID.ScanRateCoefListList, gpuIndex, connectorIndex, hasScanRateCoef);

                        SetDicDicFeatureSupported(FlGlFeatureID.SyncDelayListList, gpuIndex, connectorIndex, hasSyncDelay);
                        SetDicDicFeatureAvailable(FlGlFeatureID.SyncDelayListList, gpuIndex, connectorIndex, hasSyncDelay);

                        SetDicDicFeatureSupported(FlGlFeatureID.SyncToField1ListList, gpuIndex, connectorIndex, hasSyncField1);
                        SetDicDicFeatureAvailable(FlGlFeatureID.SyncToField1ListList, gpuIndex, connectorIndex, hasSyncField1);

                        SetDicDicFeatureSupported(FlGlFeatureID.TriggerEdgeListList, gpuIndex, connectorIndex, hasTriggerEdge);
                        SetDicDicFeatureAvailable(FlGlFeatureID.TriggerEdgeListList, gpuIndex, connectorIndex, hasTriggerEdge);
                    } // end foreach connector
                } // end for gpuIndex
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }
        /// <summary>
        /// Walks all adapters in order, grouping consecutive adapters of the same GPU onto that
        /// GPU's SDK display slots. For each slot of an active adapter, it binds an ADL display not
        /// yet matched for the GPU and refreshes it. Afterwards, any slot whose ADL index was not
        /// matched is disabled.
        /// </summary>
        private void RefreshDisplayDataListLists()
        {
            int adapterDisplayIndex = -1;

            int GPUIndex = -1;

            int lastGPUIndex = -1;
            int displayListIndex = -1;
            int noOfDisplays = -1;

            // Per GPU, the ADL display indexes already matched in this pass; the Where filter
            // below keeps one ADL display from filling two slots of a GPU.
            Dictionary<int, List<int>> updatedDisplayListOfGPU = new Dictionary<int, List<int>>();
            List<int> updatedDisplayListByDislpayIndexADL = new List<int>();

            try
            {
                // refresh the display info 
                foreach (SAdapter mySAdapter in sAllAdapters_)
                {
                    // Adapters that map to no GPU (-1) are skipped entirely.
                    GPUIndex = GetGPUIndexOfTheAdapter(mySAdapter.Index);
                    if (-1 != GPUIndex)
                    {
                        // next GPU is reached?
                        if (GPUIndex != lastGPUIndex)
                        {
                            // save the last list of updated displays:
                            if (0 <= lastGPUIndex)
                            {
                                // On a change of GPU, the matched list of the previous GPU is
                                // stored and a new list is started. This grouping relies on the
                                // adapters of one GPU appearing consecutively in sAllAdapters_.
                                updatedDisplayListOfGPU[lastGPUIndex] = updatedDisplayListByDislpayIndexADL;
                                updatedDisplayListByDislpayIndexADL = new List<int>();
                            }

                            // reset the Display list and the nr of displays
                            lastGPUIndex = GPUIndex;
                            adapterDisplayIndex = 0;
                            // The slot count comes from the SDK's display count for this GPU.
                            noOfDisplays = (int)S_.GetNoOfDisplays(lastGPUIndex).Value.Current;
                        }
                        else
                        // the next adapter index is associated with the same GPU, so reset the Diplay list
                        //  since the display list of each adapter has its own index numbering
                        if (adapterDisplayIndex == noOfDisplays)
                        {
                            // Another adapter of the same GPU restarts at slot 0 only if the
                            // previous one reached the end. Example: 3 slots, adapter A walks 0..2
                            // and leaves the index at 3, so adapter B rescans slots 0..2. An
                            // inactive adapter leaves the index unchanged.
                            adapterDisplayIndex = 0;
                        }

                        // refresh the display data for this mySAdapter?
                        if (mySAdapter.Active)
                        {
                            SGraphicsAdapter sAdapter = mySAdapter as SGraphicsAdapter;
                            // This adapter's ADL displays, filtered for each slot against the
                            // displays already matched on this GPU.
                            var ADLDisplays = sAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            // refresh the data for each display of this adapter 
                            while ((0 < noOfDisplays && adapterDisplayIndex < noOfDisplays))
                            {
                                // The slot's bound ADL display index; -1 means the slot is not
                                // bound to a display yet.
                                displayListIndex = (int)S_.GetDisplayInfo(lastGPUIndex, adapterDisplayIndex).DisplayIndexADL.Current;

                                // find the right display id this iteration
                                bool ADLDisplayFoundAndUpdated = false;

                                // an available display for this adapter?
                                foreach (var ADLDisplayInfo in ADLDisplays.Where(di => false == updatedDisplayListByDislpayIndexADL.Contains(di.DisplayIndex)))
                                {
                                    // the display is already associated with a list index
                                    if (-1 != displayListIndex)
                                    {
                                        // A bound slot accepts only its own ADL display on this
                                        // adapter. An enabled display gets a full refresh, while a
                                        // disabled one marks the slot unable to participate.
                                        // Either way the index counts as matched.
                                        if (mySAdapter.Index.Equals(ADLDisplayInfo.AdapterIndex) &&
                                           (-1 != ADLDisplayInfo.AdapterIndex) &&
                                           ADLDisplayInfo.DisplayIndex.Equals(displayListIndex))
                                        {
                                            if (ADLDisplayInfo.DisplayStatus)
                                            {
                                                RefreshOneDisplayData(sAdapter, ADLDisplayInfo, lastGPUIndex, adapterDisplayIndex);
                                            }
                                            else
                                            {
                                                RefreshDisabledAndPrecedingDisplays(lastGPUIndex, adapterDisplayIndex);
                                            }

                                            ADLDisplayFoundAndUpdated = true;
                                        }
                                    }
                                    else
                                    // the display is not associated with a list index - update the 1st available disabled SGraphicsAdapter
                                    if (mySAdapter.Index.Equals(ADLDisplayInfo.AdapterIndex) &&
                                       (-1 != ADLDisplayInfo.AdapterIndex) && ADLDisplayInfo.DisplayStatus)
                                    {
                                        // An unbound slot takes the first enabled, not yet matched
                                        // display of this adapter; disabled displays are passed
                                        // over.
                                        RefreshOneDisplayData(sAdapter, ADLDisplayInfo, lastGPUIndex, adapterDisplayIndex);
                                        ADLDisplayFoundAndUpdated = true;
                                    }

                                    if (ADLDisplayFoundAndUpdated)
                                    {
                                        // Recording the index and leaving the scan keeps this
                                        // display from being assigned to a later slot.
                                        updatedDisplayListByDislpayIndexADL.Add(ADLDisplayInfo.DisplayIndex);
                                        break;
                                    }
                                }
                                
                                // iterrate through the adapters
                                adapterDisplayIndex++;

                                // The slot index has already advanced whether or not a display
                                // matched. Unmatched slots keep their old data here and are
                                // handled by the pass after the adapter loop.
                                if (ADLDisplayFoundAndUpdated)
                                {
                                    // jump the loop
                                    ADLDisplayFoundAndUpdated = false;
                                }
                            } // (0 < noOfDisplays && adapterDisplayIndex < noOfDisplays)
                        }  // if (sa.Active)
                    } // if (-1 != GPUIndex)
                } // foreach
               
                // save the last list of updated displays:
                updatedDisplayListOfGPU[lastGPUIndex] = updatedDisplayListByDislpayIndexADL;

                // disable the displays that are not present anymore:
                for (int GPUIndexCounter = 0; GPUIndexCounter < NumberOfGPUs_; GPUIndexCounter++)
                {
                    // Slots are scanned only when the matched count differs from the SDK count.
                    // Example: 3 SDK slots with 2 matched disables the slot whose ADL index is
                    // missing. Every GPU index below NumberOfGPUs_ must have been recorded above,
                    // or the lookup throws and the catch ends the pass.
                    int displayCountEnabledReportedByADL = updatedDisplayListOfGPU[GPUIndexCounter].Count;

                    int displayCountEnabledReportedBySDK = (int)S_.GetNoOfDisplays(GPUIndexCounter).Value.Current;

                    if(displayCountEnabledReportedByADL != displayCountEnabledReportedBySDK)
                    {
                        for (int displayListCounter = 0; displayListCounter < displayCountEnabledReportedBySDK; displayListCounter++)
                        {
                            int displayIndexADL = (int)S_.GetDisplayInfo(GPUIndexCounter, displayListCounter).DisplayIndexADL.Current;
                            if (false == updatedDisplayListOfGPU[GPUIndexCounter].Contains(displayIndexADL))
                            {
                                RefreshDisabledAndPrecedingDisplays(GPUIndexCounter, displayListCounter);
                            }
                        }
                    }
                }
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

        /// <summary>
        /// Writes one display slot: name, type, ADL index, refresh rate, signal type, sync status,
        /// participant type, connector and its range, and whether the slot can participate. A
        /// failed index check goes through ReportErrorAndThrowException, and any exception is
        /// logged by the catch, leaving the remaining fields unwritten.
        /// </summary>
        private void RefreshOneDisplayData(SGraphicsAdapter sa, DisplayInfo displayInfo, int GPUIndex, int displayListIndex)
        {
            try
            {
                if (GPUIndex < 0 || GPUIndex > NumberOfGPUs_ || displayListIndex < 0 || displayListIndex > S_.GetNoOfDisplays(GPUIndex).Value.Current)
                {
                    LogMessages.ReportErrorAndThrowException($"Wrong GPUIndex = {GPUIndex} or DisplayListIndex = {displayListIndex}");
                }

                SAdapter mySAdapter = sa;

                // The format is "<SurfaceIndex>.<DisplayName> : <AdapterName>".
                FriendlyName_ListList_C[GPUIndex][displayListIndex].SetValue(mySAdapter.SurfaceIndex + "." + displayInfo.DisplayName + " : " + sa.AdapterName);

                DisplayType_ListList_C[GPUIndex][displayListIndex].SetValue(displayInfo.DisplayType);

                DisplayIndexADL_ListList_C[GPUIndex][displayListIndex].SetValue(displayInfo.DisplayIndex);
                LogMessages.LogError($"From DisplayInfo: ADLDisplayIndex={displayInfo.DisplayIndex} on AdapterIndex={displayInfo.AdapterIndex}");

                // Refresh rate and signal type come from the adapter's current mode, so every
                // display refreshed through the same adapter gets the same values.
                RefreshRate_ListList_C[GPUIndex][displayListIndex].SetValue(sa.DisplaysManagerInfo.Mode.Control.Current.RefreshRate);

                SignalType signalType = SignalType.Auto;
                ModeControlToSDK_SignalType(sa.DisplaysManagerInfo.Mode.Control.Current.XRes, sa.DisplaysManagerInfo.Mode.Control.Current.YRes, sa.DisplaysManagerInfo.Mode.Control.Current.ModeFlag, ref signalType);

                SignalType_ListList_C[GPUIndex][displayListIndex].SetValue(signalType);

                ADLGlSyncMode glSyncMode = new ADLGlSyncMode();
                // The sync mode is queried with the ADL index just stored in
                // DisplayIndexADL_ListList_C, so that store must stay before this call.
                GetGLSyncMode(GPUIndex, DisplayIndexADL_ListList_C[GPUIndex][displayListIndex].Value.Value, ref glSyncMode);

                bool pendingModeSwitch = false;
                // When the status vector reports a pending mode switch, the adapter is looked up
                // by the display's ADL adapter index and asked to switch immediately; a missing
                // IGraphicsAdapter is only logged.
                ADL_ModeStatus_To_SDK_NeedModeSwitch(glSyncMode.StatusVector, ref pendingModeSwitch);
                if (true == pendingModeSwitch)
                {
                    LogMessages.LogError("Pending mode switch; do it now");
                    IGraphicsAdapter igAdapter = ((SAdapter)FindSGraphicsAdapter(displayInfo.AdapterIndex)).IAdapter as IGraphicsAdapter;
                    if (igAdapter == null)
                    {
                        LogMessages.LogError($"No IGraphicsAdapter for this display {displayInfo.DisplayIndex}");
                    }
                    else
                    {
                        igAdapter.RequestModeSwitchNow();
                    }
                }

                bool isSynced = false;
                ADL_ModeStatus_To_SDK_IsSynced(glSyncMode.StatusVector, ref isSynced);
                IsSynced_ListList_C[GPUIndex][displayListIndex].SetValue(isSynced);

                GLParticipantType participantType = GLParticipantType.NoGLParticipant;
                // A display with connector -1 uses 256, the same default as
                // GetGenlockConfigurationListLists. Otherwise it takes the source recorded for its
                // GPU and connector. Example: connector 1 reads
                // ADLGLSConnectorSignalSourceListList_[GPUIndex][1].
                int signalSourceFromHWPortReadFromAdapter = -1 == glSyncMode.GLSyncConnectorIndex ? 256 : ADLGLSConnectorSignalSourceListList_[GPUIndex][glSyncMode.GLSyncConnectorIndex];

                // The participant type combines the control vector, the connector's signal source,
                // the GPU port count and TCExistsOnSameGLSPortOfTS evaluated on current values.
                ADL_ModeControl_And_SignalSource_To_SDK_ParticipantType(glSyncMode.ControlVector, signalSourceFromHWPortReadFromAdapter, NumberOfGLSGPUPorts_, TCExistsOnSameGLSPortOfTS(GPUIndex, PropertyField.Current), ref participantType);

                GLParticipantType_ListList_C[GPUIndex][displayListIndex].SetValue(participantType);
                GLParticipantType_ListList_D[GPUIndex][displayListIndex].SetValue(participantType);

                GLSConnector_ListList_C[GPUIndex][displayListIndex].SetValue(glSyncMode.GLSyncConnectorIndex);
                GLSConnector_ListList_D[GPUIndex][displayListIndex].SetValue(glSyncMode.GLSyncConnectorIndex);
                // The connector range runs from -1 (none) to the connector count minus one in
                // steps of 1. Example: 2 connectors give -1..1.
                GLSConnector_ListList_Max[GPUIndex][displayListIndex].SetValue(NumberOfGLSyncConnectors_[GPUIndex] - 1);
                GLSConnector_ListList_Min[GPUIndex][displayListIndex].SetValue(-1);
                GLSConnector_ListList_Step[GPUIndex][displayListIndex].SetValue(1);


                int possibleGLSConnectorIndex = -1;
                // Asks whether this slot can join and which connector it could use; that connector
                // index is published with the answer.
                CanParticipate canBeGenPar = GetIfCanBeGLSParticipant(GPUIndex, displayListIndex, ref possibleGLSConnectorIndex);

                CanBeGLParticipant_ListList_C[GPUIndex][displayListIndex].SetValue( canBeGenPar);
                AvailableGLSConnector_ListList_C[GPUIndex][displayListIndex].SetValue(possibleGLSConnectorIndex);
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

        /// <summary>
        /// Marks a slot as unable to participate. If a connector was requested for it, clears that
        /// request and the slot's current connector, then recomputes participation and available
        /// connector for slots 0..currentDisplay-1 only. With no try/catch here, an exception from
        /// the index check reaches the caller.
        /// </summary>
        private void RefreshDisabledAndPrecedingDisplays(int currentGPUIndex, int currentDisplay)
        {
            if (currentGPUIndex < 0 || currentGPUIndex > NumberOfGPUs_ || currentDisplay < 0 || currentDisplay > S_.GetNoOfDisplays(currentGPUIndex).Value.Current)
            {
                LogMessages.ReportErrorAndThrowException($"Wrong GPUIndex = {currentGPUIndex} or DisplayListIndex = {currentDisplay}");
            }

            CanBeGLParticipant_ListList_C[currentGPUIndex][currentDisplay].SetValue( CanParticipate.CanNotParticipate);

            // Only a slot with a requested connector (not -1) triggers the reset. Example:
            // currentDisplay 2 re-evaluates slots 0 and 1.
            if (-1 != S_.GetGLSConnector(currentGPUIndex, currentDisplay).Want.Requested)
            {
                S_.GetGLSConnector(currentGPUIndex, currentDisplay).Want.Requested = -1;
                GLSConnector_ListList_C[currentGPUIndex][currentDisplay].SetValue(-1);

                for (int k = 0; k < currentDisplay; k++)
                {
                    int possibleGLSConnectorIndex2 = -1;
                    CanParticipate canBeGenPar2 = GetIfCanBeGLSParticipant(currentGPUIndex, k, ref possibleGLSConnectorIndex2);

                    CanBeGLParticipant_ListList_C[currentGPUIndex][k].SetValue(canBeGenPar2);
                    AvailableGLSConnector_ListList_C[currentGPUIndex][k].SetValue(possibleGLSConnectorIndex2);
                }
            }
        }

        /// <summary>
        /// Presets no mode control and connector -1, so a skipped or failed query leaves the caller
        /// seeing an unattached display. After the query, the connector is forced back to -1
        /// whenever the control vector is NONE. Failures are only logged.
        /// </summary>
        private void GetGLSyncMode(int GPUIndex, int displayIndexADL, ref ADLGlSyncMode glSyncMode)
        {
            try
            {
                glSyncMode.ControlVector = GLSYNC_MODECNTL.ADL_GLSYNC_MODECNTL_NONE;
                glSyncMode.GLSyncConnectorIndex = -1;

                // A GPUIndex outside GPUAdapterIndexes_ skips the query and leaves the presets.
                if (GPUIndex < GPUAdapterIndexes_.Count)
                {
                    int adapterIndex = GPUAdapterIndexes_[GPUIndex];

                    //<ADL_mode_status_control_port_no>
                    int adlReturnValue = NullDriver
                        ? NullDrv_ADL_Workstation_DisplayGLSyncMode_Get(GPUIndex, displayIndexADL, ref glSyncMode)
                        : VELVIVEX.ADL.ADL.ADL_Workstation_DisplayGLSyncMode_Get(adapterIndex, displayIndexADL, ref glSyncMode);

                    // A display with no mode control is treated as unattached even if a connector
                    // index came back.
                    if (glSyncMode.ControlVector.Equals(GLSYNC_MODECNTL.ADL_GLSYNC_MODECNTL_NONE))
                    {
                        glSyncMode.GLSyncConnectorIndex = -1;
                    }

                    if ((int)ADLResults.ADL_SUCCESS != adlReturnValue)
                    {
                        LogMessages.LogError($"FAILED: ADL_Workstation_DisplayGLSyncMode_Get for: ( AdapterIndex = {adapterIndex}; DisplayIndex = {displayIndexADL} ) returned: {adlReturnValue}");
                    }
                    //</ADL_mode_status_control_port_no>
                }
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

        /// <summary>
        /// A participant-type change recomputes the participant caps from requested values, then
        /// runs CheckParticipantTypes. Either kind of change runs CheckGLSConnector.
        /// ChangeAndNotify is called once if anything ran, and nothing happens when both flags are
        /// false.
        /// </summary>
        private void ReconfigureOnRequested(bool displayParticipantTypeUpdated, bool displayGlsConnectorUpdated)
        {
            bool updated = false;

            if (displayParticipantTypeUpdated)
            {
                // participant type as requested
                GetGLSParticipantCaps(PropertyField.Requested);
                // perform checks on requested values

                CheckParticipantTypes();

                updated = true;
            }

            // Runs after CheckParticipantTypes, so any request it reset is already in place.
            if (displayParticipantTypeUpdated || displayGlsConnectorUpdated)
            {
                CheckGLSConnector();
                updated = true;
            }

            if (updated)
            {
                ChangeAndNotify();
            }
        }

        /// <summary>
        /// Resets requested participant types that the possible-option bit masks do not allow. For
        /// ports, TimingSource needs bit 4 and GenlockSource bit 8 of PossiblePCOptions_C. Other
        /// requested types are never reset.
        /// </summary>
        private void CheckParticipantTypes()
        {
            try
            {
                for (int glsPortIndex = 0; glsPortIndex < NumberOfGLSPorts_; glsPortIndex++)
                {
                    bool typeErased = false;

                    // grab the requested participant type
                    GLParticipantType participantTypeWanted = S_.GetGLSPortControl(glsPortIndex).GLParticipantType.Requested;
                    
                    // if the GPU cannot do it, request invalid for this port
                    switch (participantTypeWanted)
                    {
                        case GLParticipantType.TimingSource:
                            // Example: PossiblePCOptions_C 12 allows both port types, while 4
                            // erases a GenlockSource request.
                            if (((int)PossiblePCOptions_C.Value.Value & 4) != 4)
                            {
                                typeErased = true;
                            }
                            break;
                        case GLParticipantType.GenlockSource:
                            if (((int)PossiblePCOptions_C.Value.Value & 8) != 8)
                            {
                                typeErased = true;
                            }
                            break;
                        default:
                            break;
                    }

                    // if the result of the check is false, restore the participant tpe and port control to gray values
                    if (typeErased)
                    {
                        // A rejected port request is reset together with its port control; the
                        // display reset below touches only the participant type.
                        S_.GetGLSPortControl(glsPortIndex).GLParticipantType.Requested = GLParticipantType.NoGLParticipant;
                        S_.GetGLSPortControl(glsPortIndex).PortControl.Requested = PortControl.PortIsOff;
                    }
                } // for glsPortIndex

                for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
                {
                    // The bound is re-read from the SDK display count on each iteration.
                    for (int displayListIndex = 0; displayListIndex < S_.GetNoOfDisplays(gpuIndex).Value.Current; displayListIndex++)
                    {
                        bool typeErased = false;

                        // grab the requested participant type
                        GLParticipantType participantTypeWanted = S_.GetParticipantType(gpuIndex, displayListIndex).Want.Requested;

                        // if the GPU cannot do it, request invalid for this port
                        switch (participantTypeWanted)
                        {
                            // SwapMasterAsSlave needs bit 2 of PossibleTSOptions_C. The genlock
                            // types need PossibleTCOptions_C bits 8, 4, 16 and 32 respectively.
                            // Example: PossibleTCOptions_C 12 keeps GenlockMasterAsSlave and
                            // GenlockSlave but erases both RefTiming variants.
                            case GLParticipantType.SwapMasterAsSlave:
                                if (((int)PossibleTSOptions_C.Value.Value & 2) != 2)
                                {
                                    typeErased = true;
                                }
                                break;
                            case GLParticipantType.GenlockMasterAsSlave:
                                if (((int)PossibleTCOptions_C.Value.Value & 8) != 8)
                                {
                                    typeErased = true;
                                }
                                break;
                            case GLParticipantType.GenlockSlave:
                                if (((int)PossibleTCOptions_C.Value.Value & 4) != 4)
                                {
                                    typeErased = true;
                                }
                                break;
                            case GLParticipantType.GenlockSlave_RefTiming:
                                if (((int)PossibleTCOptions_C.Value.Value & 16) != 16)
                                {
                                    typeErased = true;
                                }
                                break;
                            case GLParticipantType.GenlockSlave_AutoRefTiming:
                                if (((int)PossibleTCOptions_C.Value.Value & 32) != 32)
                                {
                                    typeErased = true;
                                }
                                break;
                            default:
                                break;
                        }

                        if (typeErased)
                        {
                            S_.GetParticipantType(gpuIndex, displayListIndex).Want.Requested = GLParticipantType.NoGLParticipant;
                        }
                    } // for displayListIndex
                }
            }
            catch (Exception exc) { LogMessages.Exception(exc); }
        }

       

        
        #endregion
    } // class
} // namespace
