/*
 * Works out, for each GPU and display, whether the display can take part in GLSync framelock and
 * which GLS connector it could use. It also pushes requested connector, display and module-port
 * settings to the driver, either through ADL workstation calls or through the NullDrv_
 * counterparts when NullDriver is set. PrivateApply runs the apply steps in a fixed order: GPU
 * connector genlock configuration, then display sync modes, then module port state. Each step
 * reports whether it applied anything and sets a shared error flag by reference. An error leads to
 * re-detecting the module; otherwise any applied change triggers a refresh. Small helpers scan the
 * per-GPU connector tables for connected connectors and assignments.
 */
using System;

using VELVIVEX.ADL;

using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;

using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    internal sealed partial class RT_FramelockGenlock : RT_GraphicsAspect
    {
        #region Optimistic approach to validate GLS connector can participate

        /// <summary>
        /// Chooses between the two capability checks. Any exception from either check is logged and
        /// swallowed, so the capability tables may be left partly updated.
        /// </summary>
        private void CheckGLSConnector()
        {
            try
            {
                // The topology-aware path runs when the ADL topology entry point is present on a
                // real driver, or when the null driver is in use and GLSyncTopology_ is set; every
                // other case falls back to the older per-GPU rule.
                if ((ADL.ADL.ADL_Workstation_GLSyncSupportedTopology_Get != null && !NullDriver) || (NullDriver && GLSyncTopology_))
                {
                    CheckGLSConnector_NewDrv();
                }
                else
                {
                    CheckGLSConnector_OldDrv();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Older rule, applied per GPU, only to displays currently marked CAN_SLAVE or CAN_TC. Such
        /// a display becomes CAN_TC when no other display on the same GPU requests a connector, and
        /// otherwise becomes CAN_SLAVE with no available connector (-1). Example: display 1
        /// requests connector 0 and display 0 requests -1. Display 0 sees display 1's request and
        /// becomes CAN_SLAVE, while display 1 sees none and becomes CAN_TC.
        /// </summary>
        private void CheckGLSConnector_OldDrv()
        {
            try
            {
                for (int j = 0; j < NumberOfGPUs_; ++j)
                {
                    for (int i = 0; i < S_.GetNoOfDisplays(j).Value.Current; ++i)
                    {
                        var canPart = S_.GetDisplayInfo(j, i).CanBeGLSParticipant.Current;
                        if (canPart == CanParticipate.CAN_SLAVE || canPart == CanParticipate.CAN_TC)
                        {
                            // A requested connector index of 0 or more counts as a claim on a
                            // connector; negative values mean none. The display being evaluated is
                            // skipped, so its own request never blocks it.
                            bool anyDisplayConfiguredToGLSConnector = false;
                            for (int k = 0; k < S_.GetNoOfDisplays(j).Value.Current; ++k)
                            {
                                if (k != i)
                                {
                                    if (S_.GetGLSConnector(j, k).Want.Requested >= 0)
                                    {
                                        anyDisplayConfiguredToGLSConnector = true;
                                        break;
                                    }
                                }
                            }

                            if (!anyDisplayConfiguredToGLSConnector)
                            {
                                CanBeGLParticipant_ListList_C[j][i].SetValue(CanParticipate.CAN_TC);
                                int GLSConnectorIndex = -1;
                                // When the GPU has no connector with a module attached, the
                                // display is still marked CAN_TC but its available-connector entry
                                // keeps whatever value it had before.
                                if (IsGPUConnectedToGLSModule(j, ref GLSConnectorIndex))
                                {
                                    AvailableGLSConnector_ListList_C[j][i].SetValue(GLSConnectorIndex);
                                }
                            }
                            else
                            {
                                CanBeGLParticipant_ListList_C[j][i].SetValue(CanParticipate.CAN_SLAVE);
                                AvailableGLSConnector_ListList_C[j][i].SetValue(-1);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                return;
            }
        }

        /// <summary>
        /// Topology-aware rule. For each active adapter it first calls GetGLSupportedTopology, then
        /// reads GLCapableDisplays, matching entries by the ADL display index of each display on
        /// that GPU. Three outcomes are possible. A matched display on a GPU with an attached
        /// module becomes CAN_TC with that connector. A matched display without a module is left as
        /// it was. An unmatched display becomes CAN_PLACEHOLDER with connector -1. Displays already
        /// marked CAN_NOT are never changed.
        /// </summary>
        private void CheckGLSConnector_NewDrv()
        {
            var GLCapFound = false;
            try
            {
                foreach (var d in sAllAdapters_)
                {
                    // The GPU index is resolved before the Active test, so it is looked up for
                    // inactive adapters too, but only used for active ones.
                    var gpu = GetGPUIndexOfTheAdapter(d.Index);
                    if (d.Active)
                    {
                        GetGLSupportedTopology(d as SGraphicsAdapter, gpu, PropertyField.Requested);
                        for (int disp = 0; disp < ((Foundation.Immutable<int, Value_int>)S_.GetNoOfDisplays(gpu).Value).Current; ++disp)
                        {
                            var adlGLDisplayIndex = DisplayIndexADL_ListList_C[gpu][disp].Value.Value;
                            // Only displays whose requested and current connector agree are
                            // re-evaluated; a display with a pending connector change keeps its
                            // capability values untouched in this pass.
                            if (S_.GetGLSConnector(gpu, disp).Want.Requested == S_.GetGLSConnector(gpu, disp).Want.Current)  // No Restriction for GLS that are Un-Applied
                            {

                                if (CanBeGLParticipant_ListList_C[gpu][disp].Value.Value != CanParticipate.CAN_NOT)
                                {
                                    if (GLCapableDisplays.Count > 0)
                                    {
                                        for (int y = 0; y < GLCapableDisplays.Count; y++)
                                        {
                                            if (GLCapableDisplays[y].DisplayIndex == adlGLDisplayIndex)
                                            {
                                                GLCapFound = true;
                                                int glsConnector = -1;
                                                if (IsGPUConnectedToGLSModule(gpu, ref glsConnector))
                                                {
                                                    CanBeGLParticipant_ListList_C[gpu][disp].SetValue(CanParticipate.CAN_TC);
                                                    AvailableGLSConnector_ListList_C[gpu][disp].SetValue(glsConnector);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // GLCap not found
                                    if (!GLCapFound)
                                    {
                                        CanBeGLParticipant_ListList_C[gpu][disp].SetValue(CanParticipate.CAN_PLACEHOLDER);
                                        AvailableGLSConnector_ListList_C[gpu][disp].SetValue(-1); //Negative one for No GLSConnector available
                                    }
                                    // Reset per display: without it, a match on one display would
                                    // stop later unmatched displays from being marked
                                    // CAN_PLACEHOLDER.
                                    GLCapFound = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                return;
            }
        }

        #endregion

        /// <summary>
        /// Scans every display of the GPU, reading either the Current or the Requested participant
        /// type. It returns the first MASTER or NON_BLOCKING_MASTER found, and NOT_PARTICIPATING
        /// otherwise, including when the GPU has no displays. Example: types [SLAVE,
        /// NON_BLOCKING_MASTER, MASTER] return NON_BLOCKING_MASTER, because the scan stops at index
        /// 1.
        /// </summary>
        private GLParticipantType TCExistsOnSameGLSPortOfTS(int gpuIndex, PropertyField propertyField)
        {
            GLParticipantType glPart = GLParticipantType.NOT_PARTICIPATING;
            for (int z = 0; z < S_.GetNoOfDisplays(gpuIndex).Value.Current; z++)
            {
                if (propertyField == PropertyField.Current)
                {
                    glPart = S_.GetParticipantType(gpuIndex, z).Want.Current;
                }
                else
                {
                    glPart = S_.GetParticipantType(gpuIndex, z).Want.Requested;
                }

                switch (glPart)
                {
                    case GLParticipantType.MASTER:
                        return GLParticipantType.MASTER;
                    case GLParticipantType.NON_BLOCKING_MASTER:
                        return GLParticipantType.NON_BLOCKING_MASTER;
                    default:
                        break;
                }
            }
            return GLParticipantType.NOT_PARTICIPATING;
        }

        /// <summary>
        /// Entry point for pushing all requested GLSync settings to the driver. The |= keeps
        /// displaysApplied true once any step applies something, and every step runs even after an
        /// earlier one reports an error.
        /// </summary>
        private void PrivateApply(bool forceApply)
        {
            var displaysApplied = false;
            var adlErrors = false;

            // The order of these is important. The timing server (and hence proper, working Genlock) is
            // setup first.

            displaysApplied |= Apply_GPUGLSConnectors(ref adlErrors);

            // Display modes go after the connector configuration, so each connector's signal
            // source is already set when displays are bound to it.
            displaysApplied |= Apply_GPUDisplays(ref adlErrors);

            // Module ports go last, and each port's signal source is resolved from its requested
            // participant type when it is applied.
            displaysApplied |= Apply_GLSPorts(ref adlErrors);

            // An error takes priority: the module is re-detected instead of refreshed, even if
            // some changes went through.
            if (adlErrors)
            {
                RedetectGLSModule();
            }
            else if (displaysApplied)
            {
                DoRefresh();
            }
        }

        /// <summary>
        /// Applies pending GLS module port settings. The module is addressed through the first
        /// connected GPU connector, so with none connected the method flags an error and applies
        /// nothing. For each port with unapplied changes it builds an ADLGlSyncPortControl from the
        /// current port type, the requested control and a signal source derived from the requested
        /// participant type. The loop stops at the first failed call, leaving the remaining ports
        /// pending.
        /// </summary>
        private bool Apply_GLSPorts(ref bool adlError)
        {
            bool didApply = false;

            int adapterIndex = -1;
            int GLSConnector = -1;
            if (!FindFirstConnectedGLSConnector(ref adapterIndex, ref GLSConnector))
            {
                adlError = true;
                LogMessages.LogError("No GPU GLS Connector is connected - can't perform GSL Module Port control");
                return didApply;
            }

            for (int index = 0; index < NumberOfGLSPorts_; ++index)
            {
                var port = S_.GetGLSPortControl(index);

                if (port.UnApplied())
                {
                    GLParticipantType desired = S_.GetGLSPortControl(index).GLParticipantType.Requested;

                    int GPUPortIndex = -1;
                    // Only a TIMING port needs the GPU port index of the timing server; for any
                    // other type GPUPortIndex stays -1 when the signal source is computed.
                    if (GLParticipantType.TIMING == desired)
                    {
                        GetGPUPortIndexForTimingServer(PropertyField.Requested, ref GPUPortIndex);
                    }

                    // Get ADL Equivalents
                    ADLGlSyncPortControl port_control = new ADLGlSyncPortControl();

                    SDKToADL_PortType(port.PortType.Current, ref port_control.PortType);

                    SDKToADL_PortControl(port.PortControl.Requested, ref port_control.ControlVector);

                    SDK_PortParticipantType_To_ADL_SignalSource(desired, GPUPortIndex, NumberOfGLSGPUPorts_,
                        ref port_control.SignalSource);

                    // The NullDrv_ path takes only the port control, whereas the ADL call also
                    // needs the adapter and connector found above.
                    var result = NullDriver ? NullDrv_ADL_Workstation_GLSyncPortState_Set(port_control) :
                        ADL.ADL.ADL_Workstation_GLSyncPortState_Set.Invoke(adapterIndex, GLSConnector, port_control);

                    if (ADL_Ok == result)
                    {
                        didApply = true;
                    }
                    else
                    {
                        adlError = true;
                        LogMessages.LogError("FAILED: ADL_Workstation_GLSyncPortState_Set for: ( AdapterIndex = "
                            + adapterIndex + "; GLSConnector = " + GLSConnector + " ) returned: " + result);

                        break;
                    }
                }
            }

            return didApply;
        }

        /// <summary>
        /// For each GPU and each of its GLSync connectors, gathers the genlock settings whose
        /// requested value is still unapplied. It also recomputes the connector's signal source
        /// from the display that requests it. When anything differs, it sends one genlock
        /// configuration call for that connector. A failed call sets adlError and is logged, but
        /// the loop carries on with the remaining connectors.
        /// </summary>
        private bool Apply_GPUGLSConnectors(ref bool adlError)
        {
            bool didApply = false;

            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; ++GPUIndex)
            {
                int adapterIndex = GPUAdapterIndexes_[GPUIndex];

                for (int GLSConnectorIndex = 0; GLSConnectorIndex < NumberOfGLSyncConnectors_[GPUIndex]; ++GLSConnectorIndex)
                {
                    // The cached signal source is both the default and the baseline for the
                    // sigSource comparison below; it only changes when a participating display
                    // requests this connector.
                    int adlSignalSource = ADLGLSConnectorSignalSourceListList_[GPUIndex][GLSConnectorIndex];

                    int displayIndex = GetDisplayForGLSConnector(GPUIndex, GLSConnectorIndex, PropertyField.Requested);
                    // -1 means no display requests this connector in Requested, so the cached
                    // signal source is kept.
                    if (-1 != displayIndex)
                    {
                        var reqType = S_.GetParticipantType(GPUIndex, displayIndex).Want.Requested;

                        int GPUPortIndex = -1;
                        if (GLParticipantType.TIMING == reqType)
                        {
                            GetGPUPortIndexForTimingServer(PropertyField.Requested, ref GPUPortIndex);
                        }

                        // NOT_PARTICIPATING and MASTER displays leave the signal source as cached;
                        // other types derive it, also passing the master type found on the same
                        // GPU.
                        if (reqType != GLParticipantType.NOT_PARTICIPATING && reqType != GLParticipantType.MASTER)
                        {
                            SDK_DisplayParticipantType_To_ADL_SignalSource(reqType,GPUPortIndex, NumberOfGLSGPUPorts_, TCExistsOnSameGLSPortOfTS(GPUIndex, PropertyField.Requested), ref adlSignalSource);
                        }
                    }

                    bool sampleRate = S_.GetSampleRate(GPUIndex, GLSConnectorIndex).UnApplied();
                    bool scanRateCoef = S_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).UnApplied();
                    bool syncDelay = S_.GetSyncDelay(GPUIndex, GLSConnectorIndex).UnApplied();
                    bool syncToField1 = S_.GetSyncToField1(GPUIndex, GLSConnectorIndex).UnApplied();
                    bool triggerEdge = S_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).UnApplied();
                    bool sigSource = adlSignalSource != ADLGLSConnectorSignalSourceListList_[GPUIndex][GLSConnectorIndex];

                    // With no unapplied setting and an unchanged signal source, this connector
                    // gets no ADL call at all.
                    if (sampleRate || scanRateCoef || syncDelay || syncToField1 || triggerEdge || sigSource)
                    {
                        ADLGLSyncGenlockConfig adlConfig = new ADLGLSyncGenlockConfig();

                        // The mask starts empty and each changed setting ORs in its own bit.
                        // Example: if only the sync delay and signal source differ, ValidMask is
                        // SYNCDELAY | SIGNALSOURCE and the other fields are left at their
                        // defaults.
                        adlConfig.ValidMask = GLSYNC_CONFIGMASK.NONE;
                        if (sampleRate)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.SAMPLERATE;
                            adlConfig.SampleRate = S_.GetSampleRate(GPUIndex, GLSConnectorIndex).Want.Requested;
                        }
                        if (scanRateCoef)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.SCANRATECOEFF;
                            SDKToADL_ScanRateCoef(S_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).Want.Requested, ref adlConfig.ScanRateCoeff);
                        }
                        if (syncDelay)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.SYNCDELAY;
                            adlConfig.SyncDelay = S_.GetSyncDelay(GPUIndex, GLSConnectorIndex).Want.Requested;
                        }
                        if (syncToField1)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.SYNCFIELD;
                            SDKToADL_SyncToField1(S_.GetSyncToField1(GPUIndex, GLSConnectorIndex).Want.Requested, ref adlConfig.SyncField);
                        }
                        if (triggerEdge)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.TRIGGEREDGE;
                            SDKToADL_TriggerEdge(S_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).Want.Requested, ref adlConfig.TriggerEdge);
                        }
                        if (sigSource)
                        {
                            adlConfig.ValidMask |= GLSYNC_CONFIGMASK.SIGNALSOURCE;
                            adlConfig.SignalSource = adlSignalSource;
                        }

                        // The NullDrv_ variant is given the GPU list index, while the ADL call
                        // gets the ADL adapter index from GPUAdapterIndexes_.
                        var result = NullDriver ? NullDrv_ADL_Workstation_GLSyncGenlockConfiguration_Set(GPUIndex, GLSConnectorIndex, adlConfig) :
                            ADL.ADL.ADL_Workstation_GLSyncGenlockConfiguration_Set.Invoke(adapterIndex, GLSConnectorIndex, adlConfig);

                        if (ADL_Ok == result)
                        {
                            didApply = true;
                        }
                        else
                        {
                            adlError = true;
                            LogMessages.LogError("FAILED: ADL_Workstation_GLSyncGenlockConfiguration_Set for: ( AdapterIndex = "
                                + adapterIndex + "; GLSConnector = " + GLSConnectorIndex + " ) returned: " + result);
                        }
                    }
                }
            }

            return didApply;
        }

        /// <summary>
        /// Applies display sync modes in four ordered passes. First come non-participating displays
        /// on every GPU. Next is the first master found, in GPU then display order. Then come the
        /// slave and timing displays on the master's GPU, and last the slave and timing displays on
        /// all other GPUs. Only one master is applied; later master requests are not visited.
        /// </summary>
        private bool Apply_GPUDisplays(ref bool adlError)
        {
            bool didApply = false;

            // first pass, apply Secondary
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; ++GPUIndex)
            {
                for (int displayListIndex = 0; displayListIndex < S_.GetNoOfDisplays(GPUIndex).Value.Current; ++displayListIndex)
                {
                    if (S_.GetParticipantType(GPUIndex, displayListIndex).Want.Requested.Equals(GLParticipantType.NOT_PARTICIPATING) == true)
                    {
                        if (Apply_OneDisplay(GPUIndex, displayListIndex, ref adlError))
                        {
                            didApply = true;
                        }

                    }
                }
            }

            // second pass, apply Master
            // Check for more than one master is not implemented, but there's no reason it couldn't be added
            bool masterFound = false;
            // Stays -1 when no master or non-blocking master is requested, which skips the third
            // pass and lets the fourth pass cover every GPU.
            int masterGPUIndex = -1;
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; ++GPUIndex)
            {
                for (int displayListIndex = 0; displayListIndex < S_.GetNoOfDisplays(GPUIndex).Value.Current; ++displayListIndex)
                {
                    GLParticipantType participantType = S_.GetParticipantType(GPUIndex, displayListIndex).Want.Requested;
                    if (participantType.Equals(GLParticipantType.MASTER) ||
                        participantType.Equals(GLParticipantType.NON_BLOCKING_MASTER))
                    {
                        if (Apply_OneDisplay(GPUIndex, displayListIndex, ref adlError))
                        {
                            didApply = true;
                            this.GLConfiguredDisplayIndexList.Add(this.DisplayIndexADL_ListList_C[GPUIndex][displayListIndex].Value.Value);
                        }

                        // The master is recorded even if Apply_OneDisplay applied nothing, because
                        // nothing was pending or the call failed, so the later passes are still
                        // ordered around it.
                        masterGPUIndex = GPUIndex;
                        masterFound = true;
                        break;
                    }
                }
                // This wait sits inside the GPU loop, so it can run after each GPU scanned before
                // the master is found. This method never clears GLConfiguredDisplayIndexList, so
                // entries already in the list also cause a wait. The result of WaitOne is not
                // checked, so the passes continue either way.
                if (!NullDriver)
                {
                    //
                    // Waiting for Display mode change
                    //
                    if (this.GLConfiguredDisplayIndexList.Count > 0)
                    {
                        RuntimeContext_.WaitOne(30000, false);  // Wait until a mode change request has been put into the front buffer.
                    }
                }
                if (masterFound)
                {
                    break;
                }
            }

            //The 3rd and 4th pass is for Triple Non-Blocking Display. These displays should wait until the master display is fully configured before configuring themselves.
            if (-1 != masterGPUIndex)
            {
                // Third pass: slave and timing displays on the master's GPU. Each one successfully
                // applied is added to GLConfiguredDisplayIndexList, followed by a second wait on a
                // real driver.
                for (int displayListIndex = 0; displayListIndex < S_.GetNoOfDisplays(masterGPUIndex).Value.Current; ++displayListIndex)
                {
                    GLParticipantType participantType = S_.GetParticipantType(masterGPUIndex, displayListIndex).Want.Requested;
                    if (participantType.Equals(GLParticipantType.SLAVE) ||
                        participantType.Equals(GLParticipantType.SLAVE_ON_SAME_PORT) ||
                        participantType.Equals(GLParticipantType.SLAVE_ON_SAME_CONNECTOR) ||
                        participantType.Equals(GLParticipantType.TIMING))
                    {
                        if (Apply_OneDisplay(masterGPUIndex, displayListIndex, ref adlError))
                        {
                            this.GLConfiguredDisplayIndexList.Add(this.DisplayIndexADL_ListList_C[masterGPUIndex][displayListIndex].Value.Value);
                            didApply = true;
                        }
                    }
                }
                if (!NullDriver)
                {
                    //
                    // Waiting for Display mode change
                    //
                    if (this.GLConfiguredDisplayIndexList.Count > 0)
                    {
                        RuntimeContext_.WaitOne(30000, false);  // Wait until a mode change request has been put into the front buffer.
                    }
                }
            }

            // Fourth pass: the same participant types on every GPU except the master's. These are
            // not added to the list and no wait follows.
            for (int GPUIndex = 0; GPUIndex < NumberOfGPUs_; ++GPUIndex)
            {
                if (GPUIndex != masterGPUIndex)
                {
                    for (int displayListIndex = 0; displayListIndex < S_.GetNoOfDisplays(GPUIndex).Value.Current; ++displayListIndex)
                    {
                        GLParticipantType participantType = S_.GetParticipantType(GPUIndex, displayListIndex).Want.Requested;
                        if (participantType.Equals(GLParticipantType.SLAVE) ||
                            participantType.Equals(GLParticipantType.SLAVE_ON_SAME_PORT) ||
                            participantType.Equals(GLParticipantType.SLAVE_ON_SAME_CONNECTOR) ||
                            participantType.Equals(GLParticipantType.TIMING))
                        {
                            if (Apply_OneDisplay(GPUIndex, displayListIndex, ref adlError))
                            {
                                didApply = true;
                            }
                        }
                    }
                }
            }
            return didApply;
        }

        /// <summary>
        /// Sets the sync mode of one display, but only when its requested connector or participant
        /// type differs from the applied value. The mode carries the requested connector index and
        /// a control vector derived from the requested participant type. The display is addressed
        /// by its ADL display index; the real driver gets the ADL adapter index and the null driver
        /// the GPU list index. A result of ADL_Ok or 2 counts as applied, and any other result sets
        /// adlError and returns false.
        /// </summary>
        private bool Apply_OneDisplay(int gpuIndex, int displayListIndex, ref bool adlError)
        {
            bool didApply = false;

            if (S_.GetGLSConnector(gpuIndex, displayListIndex).Want.UnApplied() ||
                    S_.GetParticipantType(gpuIndex, displayListIndex).Want.UnApplied())
            {
                var adlGLDisplayIndex = S_.GetDisplayInfo(gpuIndex, displayListIndex).DisplayIndexADL.Current;

                ADLGlSyncMode adlMode = new ADLGlSyncMode();

                adlMode.GLSyncConnectorIndex = S_.GetGLSConnector(gpuIndex, displayListIndex).Want.Requested;

                SDK_DisplayParticipantType_To_ADL_ModeControl(S_.GetParticipantType(gpuIndex, displayListIndex).Want.Requested,
                    ref adlMode.ControlVector);

                int result;

                if (!NullDriver)
                {
                    result = ADL.ADL.ADL_Workstation_DisplayGLSyncMode_Set.Invoke(
                                GPUAdapterIndexes_[gpuIndex], adlGLDisplayIndex, adlMode);
                }
                else
                {
                    result = NullDrv_ADL_Workstation_DisplayGLSyncMode_Set(gpuIndex, adlGLDisplayIndex, adlMode);
                }

                if (ADL_Ok == result || 2 == result)
                {
                    didApply = true;
                    // For result 2 the code logs the request and calls RequestModeSwitchNow on the
                    // adapter and then on its cousin, each only when it is active and exposes
                    // IGraphicsAdapter.
                    if (2 == result)
                    {
                        LogMessages.LogError("Requested mode switch for: " + S_.GetParticipantType(gpuIndex, displayListIndex).Want.Requested.ToString() + " (ADLDisplayIndex=" + adlGLDisplayIndex.ToString() + ") on GPU: " + gpuIndex.ToString());

                        SGraphicsAdapter sGraphicsAdapter = FindSGraphicsAdapter(GPUAdapterIndexes_[gpuIndex]);
                        if (sGraphicsAdapter.Active)
                        {
                            IGraphicsAdapter iGadapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                            if (iGadapter != null)
                            {
                                LogMessages.LogError("Do Mode Switch Now: ADL_AdapterIndex=" + GPUAdapterIndexes_[gpuIndex]  +" SAdapter.Index=" + sGraphicsAdapter.Index);
                                iGadapter.RequestModeSwitchNow();
                            }
                        }

                        // The cousin lookup is keyed by the same ADL adapter index; the log line
                        // maps it through GPUCousinAdapterIndexes_ to show the cousin's ADL index.
                        sGraphicsAdapter = FindSGraphicsAdapterinCousins(GPUAdapterIndexes_[gpuIndex]);
                        if (sGraphicsAdapter.Active)
                        {
                            IGraphicsAdapter iGOadapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                            if (iGOadapter != null)
                            {
                                LogMessages.LogError("Do Mode Switch Now (cousin): ADL_Adapterindex=" + GPUCousinAdapterIndexes_[GPUAdapterIndexes_[gpuIndex]] + " Sadapter.Index=" + sGraphicsAdapter.Index);
                                iGOadapter.RequestModeSwitchNow();
                            }
                        }
                    }
                }
                else
                {
                    adlError = true;
                    LogMessages.LogError("FAILED: ADL_Workstation_DisplayGLSyncMode_Set for: ( AdapterIndex = "
                        + GPUAdapterIndexes_[gpuIndex] + "; DisplayIndex = " + adlGLDisplayIndex
                        + " ) returned: " + result);
                }

            }
            return didApply;
        }

        /// <summary>
        /// Returns true with the first connector on the GPU whose module ID is nonzero. Example:
        /// module IDs [0, 7] give true and index 1. When no ID is nonzero the out value is left as
        /// the caller passed it, which the callers here set to -1.
        /// </summary>
        private bool IsGPUConnectedToGLSModule(int gpuIndex, ref int GLSConnectorIndex)
        {
            bool retVal = false;
            for (int i = 0; i < NumberOfGLSyncConnectors_[gpuIndex]; ++i)
            {
                if (GLSModuleID_ListList_C[gpuIndex][i].Value.Value != 0)
                {
                    retVal = true;
                    GLSConnectorIndex = i;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Walks GPUs in list order, considering only those whose adapter or cousin adapter is
        /// active. On the first of these it picks the first connector whose GPU port index is not
        /// -1. It returns that connector and the ADL adapter index, not the list index. When
        /// nothing matches, both ref values are left unchanged and the result is false.
        /// </summary>
        private bool FindFirstConnectedGLSConnector(ref int iAdapterIndex, ref int iGLSConnector)
        {
            bool retVal = false;
            for (int gpuListIndex = 0; gpuListIndex < NumberOfGPUs_; ++gpuListIndex)
            {
                if (FindSGraphicsAdapter(GPUAdapterIndexes_[gpuListIndex]).Active || FindSGraphicsAdapterinCousins(GPUAdapterIndexes_[gpuListIndex]).Active)
                {
                    for (int y = 0; y < NumberOfGLSyncConnectors_[gpuListIndex]; ++y)
                    {
                        if (!GPUPortIndex_ListList_C[gpuListIndex][y].Value.Value.Equals(-1))
                        {
                            iGLSConnector = y;
                            iAdapterIndex = GPUAdapterIndexes_[gpuListIndex];
                            retVal = true;
                            break;
                        }
                    }
                    if (retVal) break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// True when any other display on the same GPU requests this connector; the display being
        /// checked is skipped, and a GPU with no displays gives false.
        /// </summary>
        private bool IsGLSConnectorAssigned(int GLSConnectorIndex, int currentGPUIndex, int displayListIndex)
        {
            bool retVal = false;
            for (int displayIndex = 0; displayIndex < S_.GetNoOfDisplays(currentGPUIndex).Value.Current; ++displayIndex)
            {
                //skipping the current display being checked.
                if (displayIndex != displayListIndex)
                {
                    if (S_.GetGLSConnector(currentGPUIndex, displayIndex).Want.Requested.Equals(GLSConnectorIndex))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Linear search of the port-type list. Example: types [X, Y] searched for Y give true with
        /// index 1, while a type not found gives false with index -1.
        /// </summary>
        private bool GetPortIndex(PortType portType, ref int index)
        {
            bool retVal = false;
            index = 0;
            while (index < NumberOfGLSPorts_)
            {
                if (portType == PortI_Type_List_C[index].Value.Value)
                {
                    retVal = true;
                    break;
                }
                ++index;
            }
            if (!retVal) index = -1;
            return retVal;
        }


    }
}
