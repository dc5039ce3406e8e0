/*
 * Builds one runtime framelock/genlock aspect per graphics adapter and handles its put, apply,
 * refresh, cancel, factory and get operations. The first instance discovers the GPU count, sync
 * connectors per GPU, GL displays and sync ports, and builds the shared SStatic_ object; later
 * instances copy those counts from the first registered instance. Each instance then builds its
 * own S_ for its adapter's GPU index, linked to SStatic_ and to the same ref fields. DoPut copies
 * client-requested values into S_ and then calls ReconfigureOnRequested. DoCancel puts unapplied
 * requests back to their current values, and DoRefresh re-reads hardware state before calling
 * DoCancel.
 */
using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    /// <summary>
    /// FramelockGenlock Class
    /// </summary>
    internal sealed class RT_FramelockGenlock : RT_GraphicsAspect
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adapter">Hardware Adapter</param>
        /// <param name="iGraphicsAdapter">Graphics if on Hardware Adapter</param>
        /// <param name="iGraphicsCaste">Graphics Caste</param>
        /// <param name="rtCastes">Caste Details</param>
        /// <param name="nullDriver">True when Null Driver is Being Used</param>
        /// <param name="firstFramelockGenlockAspect">Is this the first FramelockGenlock aspect instance</param>
        private RT_FramelockGenlock(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, RTCaste rtCastes, bool nullDriver, out bool firstFramelockGenlockAspect)
            : base(SFramelockGenlock.AspectName, adapter, MyAspectLock_, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            // The index is the number of instances built before this one, taken before the
            // increment; for example, with two earlier instances this one gets index 2.
            InstanceIdx = NoOfInstances;
            ++NoOfInstances;

            // The out parameter must be assigned on every path, so it starts false and is set to
            // true only in the branch that builds SStatic_.
            firstFramelockGenlockAspect = false;

            RTCaste_ = rtCastes;
            // S_ stays null until the per-instance object is built further down, after SStatic_ is
            // known to exist.
            S_ = null;
            NullDriver = nullDriver;

            // The same ProfileControlling_ value goes into both the shared and the per-instance
            // SFramelockGenlock constructors.
            ProfileControlling_ = ProfileControllingOptions.Driver;

            #region Allocate memory and generic items: Lock, Usability, Caps, etc.

            // The SStatic_ null check, the creation of SStatic_, the creation of S_ and the
            // registration in rtInstances all happen while LockCCAA is held.
            lock (LockCCAA)
            {
                int gpuIdx ;
                Usability useAbility;

                // A null SStatic_ means no earlier instance has built the shared object, so this
                // instance runs hardware discovery and fills in the shared counts.
                if (SStatic_ == null)
                {
                    //This is the first FramelockGenlock Aspect Instance here.
                    firstFramelockGenlockAspect = true;

                    //Initialize once static members that are common across all FramelockGenlock instances
                    sAllAdapters_ = IGraphicsCaste.GetSAdapters();                                                  //Get all adapters available
                    // GetNumberOfGPU returns the GPU count and also fills in, through out
                    // arguments, the adapter indexes, the cousin adapter indexes and the array of
                    // sync connector counts per GPU.
                    NumberOfGPUs_ = GetNumberOfGPU(IGraphicsCaste, NullDriver, out GPUAdapterIndexes_,              //Get number of valid GPUs, their adapter indexes, etc.
                                                    out GPUCousinAdapterIndexes_, out NumberOfGLSyncConnectors_);
                    // The per-GPU GL display counts are passed only to the shared constructor
                    // below, not stored in a field here.
                    int[] glDisps = GetNumberOfGlDisplays();                                                        //Get number of GL displays
                    GetNumberOfGLSPortsAndLEDs(out NumberOfGLSPorts_, out NumberOfGLSPortsLEDs_);                   //Get number of GL Sync Ports and LEDs
                    // This call depends on NumberOfGPUs_ and NumberOfGLSyncConnectors_, so it must
                    // come after GetNumberOfGPU.
                    InitializeADLGLSConnectorSignalSourceListList(NumberOfGPUs_, NumberOfGLSyncConnectors_);

                    // The shared object receives the discovered counts plus every state field by
                    // ref. It must exist before S_ is built, because S_ takes SStatic_ as its last
                    // argument.
                    SStatic_ = new SFramelockGenlock(this, ref Usability, ref HasChanges, ref HasUpdated, ProfileControlling_,
                                                     NullDriver, NumberOfGPUs_, NumberOfGLSyncConnectors_, glDisps, NumberOfGLSPorts_,
                                                     NumberOfGLSPortsLEDs_,
                                                     ref GLSModulesDtctReq_U, ref GLSModulesDtctReq_C, ref GLSModulesDtctReq_D,
                                                     ref GLSPortsRfreshReq_U, ref GLSPortsRfreshReq_C, ref GLSPortsRfreshReq_D,
                                                     ref NumberOfGLSModulesU_, ref NumberOfGLSModules_C, ref GLSParticipantsCapsU_,
                                                     ref PossibleTSOptions_C, ref PossibleTCOptions_C, ref PossiblePCOptions_C,
                                                     ref GLSPortsInfoListU_,
                                                     ref PortI_Type_List_C, ref PortState_List_C, ref PortFreq_List_C,
                                                     ref PortSignalType_List_C, ref PortSignalSource_List_C,
                                                     ref PortsLEDTypes_List_C, ref PortLEDColors_List_C,
                                                     ref GLSPortsControlListU_, ref PortC_Type_List_C, ref PortControl_List_C, ref PortControl_List_D,
                                                     ref PortParticipantType_List_C, ref PortParticipantType_List_D,
                                                     ref GLSConnectionInfosListListU_, ref GLSModuleID_ListList_C, ref GPUPortIndex_ListList_C,
                                                     ref SampleRateListListU_, ref SampleRate_ListList_C, ref SampleRate_ListList_D,
                                                     ref SampleRate_ListList_Min, ref SampleRate_ListList_Max, ref SampleRate_ListList_Step,
                                                     ref ScanRateCoefListListU_, ref ScanRateCoef_ListList_C, ref ScanRateCoef_ListList_D,
                                                     ref SyncDelayListListU_, ref SyncDelay_ListList_C, ref SyncDelay_ListList_D,
                                                     ref SyncDelay_ListList_Min, ref SyncDelay_ListList_Max, ref SyncDelay_ListList_Step,
                                                     ref SyncToField1ListListU_, ref SyncField1_ListList_C, ref SyncField1_ListList_D,
                                                     ref TriggerEdgeListListU_, ref TriggerEdge_ListList_C, ref TriggerEdge_ListList_D,
                                                     ref DisplayInfoListListU_, ref FriendlyName_ListList_C, ref DisplayType_ListList_C,
                                                     ref DisplayIndexADL_ListList_C, ref RefreshRate_ListList_C, ref SignalType_ListList_C,
                                                     ref IsSynced_ListList_C, ref AvailableGLSConnector_ListList_C, ref CanBeGLParticipant_ListList_C,
                                                     ref GLSConnectorListListU_, ref GLSConnector_ListList_C, ref GLSConnector_ListList_D,
                                                     ref GLSConnector_ListList_Min, ref GLSConnector_ListList_Max, ref GLSConnector_ListList_Step,
                                                     ref GLParticipantTypeListListU_, ref GLParticipantType_ListList_C, ref GLParticipantType_ListList_D);
                }

                // Later instances skip hardware discovery. They copy the GPU, connector, port and
                // LED counts from the first registered instance instead.
                if (firstFramelockGenlockAspect == false)
                {
                    // rtInstances is locked while LockCCAA is still held, so in this path the lock
                    // order is LockCCAA first, then rtInstances.
                    lock (rtInstances)
                    {
                        // When the list is empty or its first entry is null, none of the four
                        // counts is assigned here, and each keeps the value it already had.
                        if (rtInstances.Count > 0 && rtInstances[ZERO] != null)
                        {
                            //Use from the FramelockGenlock Aspect Instance
                            NumberOfGPUs_ = rtInstances[ZERO].NumberOfGPUs_;
                            NumberOfGLSyncConnectors_ = rtInstances[ZERO].NumberOfGLSyncConnectors_;
                            NumberOfGLSPorts_ = rtInstances[ZERO].NumberOfGLSPorts_;
                            NumberOfGLSPortsLEDs_ = rtInstances[ZERO].NumberOfGLSPortsLEDs_;
                        }
                    }
                }

                // The adapter's index is mapped to a GPU index, so this instance's S_ describes
                // only the GPU that belongs to its adapter.
                gpuIdx = GetGPUIndexOfTheAdapter(adapter.SAdapter.Index);
                // The per-instance object takes the GPU index and the same ref fields as the
                // shared object, and ends with SStatic_ to link the two.
                S_ = new SFramelockGenlock(this, gpuIdx, ref Usability, ref HasChanges, ref HasUpdated, ProfileControlling_,
                                            ref GLSModulesDtctReq_U, ref GLSModulesDtctReq_C, ref GLSModulesDtctReq_D,
                                            ref GLSPortsRfreshReq_U, ref GLSPortsRfreshReq_C, ref GLSPortsRfreshReq_D,
                                            ref NumberOfGLSModulesU_, ref NumberOfGLSModules_C, ref GLSParticipantsCapsU_,
                                            ref PossibleTSOptions_C, ref PossibleTCOptions_C, ref PossiblePCOptions_C,
                                            ref GLSPortsInfoListU_,
                                            ref PortI_Type_List_C, ref PortState_List_C, ref PortFreq_List_C,
                                            ref PortSignalType_List_C, ref PortSignalSource_List_C,
                                            ref PortsLEDTypes_List_C, ref PortLEDColors_List_C,
                                            ref GLSPortsControlListU_, ref PortC_Type_List_C, ref PortControl_List_C, ref PortControl_List_D,
                                            ref PortParticipantType_List_C, ref PortParticipantType_List_D,
                                            ref GLSConnectionInfosListListU_, ref GLSModuleID_ListList_C, ref GPUPortIndex_ListList_C,
                                            ref SampleRateListListU_, ref SampleRate_ListList_C, ref SampleRate_ListList_D,
                                            ref SampleRate_ListList_Min, ref SampleRate_ListList_Max, ref SampleRate_ListList_Step,
                                            ref ScanRateCoefListListU_, ref ScanRateCoef_ListList_C, ref ScanRateCoef_ListList_D,
                                            ref SyncDelayListListU_, ref SyncDelay_ListList_C, ref SyncDelay_ListList_D,
                                            ref SyncDelay_ListList_Min, ref SyncDelay_ListList_Max, ref SyncDelay_ListList_Step,
                                            ref SyncToField1ListListU_, ref SyncField1_ListList_C, ref SyncField1_ListList_D,
                                            ref TriggerEdgeListListU_, ref TriggerEdge_ListList_C, ref TriggerEdge_ListList_D,
                                            ref DisplayInfoListListU_, ref FriendlyName_ListList_C, ref DisplayType_ListList_C,
                                            ref DisplayIndexADL_ListList_C, ref RefreshRate_ListList_C, ref SignalType_ListList_C,
                                            ref IsSynced_ListList_C, ref AvailableGLSConnector_ListList_C, ref CanBeGLParticipant_ListList_C,
                                            ref GLSConnectorListListU_, ref GLSConnector_ListList_C, ref GLSConnector_ListList_D,
                                            ref GLSConnector_ListList_Min, ref GLSConnector_ListList_Max, ref GLSConnector_ListList_Step,
                                            ref GLParticipantTypeListListU_, ref GLParticipantType_ListList_C, ref GLParticipantType_ListList_D,
                                            SStatic_);

                //Set Usability
                useAbility = new Usability(true);
                // Supported and Accessible are read from the adapter for this aspect's name. The
                // object starts as new Usability(true) before both are overwritten.
                useAbility.Supported = IGraphicsAdapter.Supported(SFramelockGenlock.AspectName);
                useAbility.Accessible = IGraphicsAdapter.Accessible(SFramelockGenlock.AspectName);
                // Usability was passed by ref to both SFramelockGenlock constructors, so the value
                // is set after they are built.
                Usability.SetValue(useAbility);

                lock (rtInstances)
                {
                    // Registration comes after S_ and usability are set. A later constructor that
                    // reads rtInstances[ZERO] therefore finds a built instance.
                    rtInstances.Add(this);
                }

                //Register GCaste Updated Callbacks to Refresh the GCaste info
                if (NotifyGCasteValueUpdated == null)
                {
                    // MySGCaste is assigned before the handler is subscribed, so it is already set
                    // when NotifyeeGCValueUpdated can first be called.
                    MySGCaste = (adapter.Caste.SCaste as SGraphicsCaste);
                    NotifyGCasteValueUpdated = new NotifyGraphicsCaste(NotifyeeGCValueUpdated);
                    // Subscription happens only while NotifyGCasteValueUpdated is null, so the
                    // handler is not added again while that field already holds a delegate.
                    IGraphicsCaste.GraphicsCasteValueUpdated += NotifyGCasteValueUpdated;
                }
            }

            #endregion //Allocate memory and generic items: Lock, Usability, Caps, etc.

        }//RT_FramelockGenlock

        /// <summary>
        /// PUT
        /// Writer
        /// In sync with ICaste.Put only
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect_)
        {
            // A null argument or a different aspect type makes as return null, which leads to the
            // exception branch at the end.
            SFramelockGenlock putSFL = clientSAspect_ as SFramelockGenlock;
            if(putSFL != null)
            {
                // A module detect request takes priority over everything else. When it is set,
                // only RedetectGLSModule runs, and every other value in the client object is
                // ignored for this call.
                if (putSFL.GLSModulesDetectRequest.Want.Requested.Equals(true))
                {
                    RedetectGLSModule();
                    return;
                }

                // The port refresh request is checked second. If both requests are set, only
                // module detection runs, and the ports refresh is not performed in this call.
                if (putSFL.GLSPortsRefreshRequest.Want.Requested.Equals(true))
                {
                    RedetectGLSPorts();
                    return;
                }

                // Ports are indexed by S_'s port count, so the client object must hold controls
                // for at least NumberOfGLSPorts_ ports.
                for(int idx = ZERO; idx < NumberOfGLSPorts_; ++idx)
                {
                    // Only values that differ are written, so each property's requested value
                    // changes only where the client changed it.
                    if (this.S_.GetGLSPortControl(idx).GLParticipantType.Requested != putSFL.GetGLSPortControl(idx).GLParticipantType.Requested)
                    {
                        this.S_.GetGLSPortControl(idx).GLParticipantType.Requested = putSFL.GetGLSPortControl(idx).GLParticipantType.Requested;
                    }

                    if (this.S_.GetGLSPortControl(idx).PortControl.Requested != putSFL.GetGLSPortControl(idx).PortControl.Requested)
                    {
                        this.S_.GetGLSPortControl(idx).PortControl.Requested = putSFL.GetGLSPortControl(idx).PortControl.Requested;
                    }
                }

                for (int gpuIdx = ZERO; gpuIdx < NumberOfGPUs_; ++gpuIdx)
                {
                    // NumberOfGLSyncConnectors_ is an array holding one connector count per GPU;
                    // for example, with counts {2, 1}, this loop visits (0,0), (0,1) and (1,0).
                    for (int syncIdx = ZERO; syncIdx < NumberOfGLSyncConnectors_[gpuIdx]; ++syncIdx)
                    {
                        // The five genlock values are copied only when the client's scan rate
                        // coefficient is not NoOneIsGenlocked and its trigger edge is not None.
                        // Otherwise the whole group keeps S_'s existing requests.
                        if ((putSFL.GetScanRateCoef(gpuIdx, syncIdx).Want.Requested != ScanRateCoef.NoOneIsGenlocked) &&
                            (putSFL.GetTriggerEdge(gpuIdx, syncIdx).Want.Requested != TriggerEdge.None))
                        {
                            if (this.S_.GetSyncDelay(gpuIdx, syncIdx).Want.Requested != putSFL.GetSyncDelay(gpuIdx, syncIdx).Want.Requested)
                            {
                                this.S_.GetSyncDelay(gpuIdx, syncIdx).Want.Requested = putSFL.GetSyncDelay(gpuIdx, syncIdx).Want.Requested;
                            }

                            if (this.S_.GetSampleRate(gpuIdx, syncIdx).Want.Requested != putSFL.GetSampleRate(gpuIdx, syncIdx).Want.Requested)
                            {
                                this.S_.GetSampleRate(gpuIdx, syncIdx).Want.Requested = putSFL.GetSampleRate(gpuIdx, syncIdx).Want.Requested;
                            }

                            if (this.S_.GetScanRateCoef(gpuIdx, syncIdx).Want.Requested != putSFL.GetScanRateCoef(gpuIdx, syncIdx).Want.Requested)
                            {
                                this.S_.GetScanRateCoef(gpuIdx, syncIdx).Want.Requested = putSFL.GetScanRateCoef(gpuIdx, syncIdx).Want.Requested;
                            }

                            if (this.S_.GetSyncToField1(gpuIdx, syncIdx).Want.Requested != putSFL.GetSyncToField1(gpuIdx, syncIdx).Want.Requested)
                            {
                                this.S_.GetSyncToField1(gpuIdx, syncIdx).Want.Requested = putSFL.GetSyncToField1(gpuIdx, syncIdx).Want.Requested;
                            }

                            if (this.S_.GetTriggerEdge(gpuIdx, syncIdx).Want.Requested != putSFL.GetTriggerEdge(gpuIdx, syncIdx).Want.Requested)
                            {
                                this.S_.GetTriggerEdge(gpuIdx, syncIdx).Want.Requested = putSFL.GetTriggerEdge(gpuIdx, syncIdx).Want.Requested;
                            }
                        }
                    }
                }

                // These flags record whether any participant type or connector request changed, so
                // that ReconfigureOnRequested knows what was touched.
                bool partReq = false;
                bool glsReq = false;

                for (int gpuIdx = ZERO; gpuIdx < NumberOfGPUs_; ++gpuIdx)
                {
                    // The display count comes from S_'s current value, not from the client object,
                    // so the client lists must cover at least that many displays per GPU.
                    for (int displayIdx = ZERO; displayIdx < S_.GetNoOfDisplays(gpuIdx).Value.Current; ++displayIdx)
                    {
                        if (this.S_.GetGLSConnector(gpuIdx, displayIdx).Want.Requested != putSFL.GetGLSConnector(gpuIdx, displayIdx).Want.Requested)
                        {
                            this.S_.GetGLSConnector(gpuIdx, displayIdx).Want.Requested = putSFL.GetGLSConnector(gpuIdx, displayIdx).Want.Requested;
                            // glsReq is set only on a real difference in the connector request.
                            // Equal values leave the flag false.
                            glsReq = true;
                        }

                        if (this.S_.GetParticipantType(gpuIdx, displayIdx).Want.Requested != putSFL.GetParticipantType(gpuIdx, displayIdx).Want.Requested)
                        {
                            this.S_.GetParticipantType(gpuIdx, displayIdx).Want.Requested = putSFL.GetParticipantType(gpuIdx, displayIdx).Want.Requested;
                            partReq = true;
                        }
                    }
                }

                // The first argument is true when a participant type changed and the second when a
                // connector changed.
                ReconfigureOnRequested(partReq, glsReq);
            }
            else
            {
                // This is reached when the argument is null or is not an SFramelockGenlock.
                // Nothing in S_ has been changed at that point.
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not SFramelockGenlock");
            }
        }//DoPut

        /// <summary>
        /// Apply on the HW for FramelockGenlock Aspect
        /// </summary>
        protected override void DoApply()
        {
            // Applying runs under LockCCAA, the same lock the constructor holds while it builds
            // S_. PrivateApply is called with false.
            lock (LockCCAA)
            {
                PrivateApply(false);
            }

        }//DoApply

        /// <summary>
        /// DoRefresh FramelockGenlock Aspect
        /// </summary>
        protected override void DoRefresh()
        {
            // isHydra and hasPLL are filled in by the next call but are not used afterwards in
            // this method.
            bool isHydra = false;
            bool hasPLL = false;

            // Port info and control are read first, then the genlock configuration, then the
            // display data. The participant caps are refreshed last into the Current field.
            GetGLSPortsInfoAndControlList(ref isHydra, ref hasPLL);
            GetGenlockConfigurationListLists();
            RefreshDisplayDataListLists();

            GetGLSParticipantCaps(PropertyField.Current);
            // DoCancel runs after the fresh reads, so every unapplied request is reset to the
            // newly read current values, and the aspect is marked dirty.
            DoCancel();
        }//DoRefresh

        /// <summary>
        /// DoCancel FramelockGenlock Aspect
        /// </summary>
        protected override void DoCancel()
        {
            // A port's two sub-properties are checked only when the port control as a whole
            // reports UnApplied.
            for (int pIdx = ZERO; pIdx < NumberOfGLSPorts_; ++pIdx)
            {
                if (this.S_.GetGLSPortControl(pIdx).UnApplied())
                {
                    if (this.S_.GetGLSPortControl(pIdx).GLParticipantType.UnApplied())
                    {
                        // Setting the requested value back to the current value drops the pending
                        // change and leaves the current value untouched.
                        this.S_.GetGLSPortControl(pIdx).GLParticipantType.Requested = this.S_.GetGLSPortControl(pIdx).GLParticipantType.Current;
                    }

                    if (this.S_.GetGLSPortControl(pIdx).PortControl.UnApplied())
                    {
                        this.S_.GetGLSPortControl(pIdx).PortControl.Requested = this.S_.GetGLSPortControl(pIdx).PortControl.Current;
                    }
                }
            }

            for (int gpuIdx = ZERO; gpuIdx < NumberOfGPUs_; ++gpuIdx)
            {
                // This walks the same GPU and sync connector grid as DoPut, but it is not limited
                // by the NoOneIsGenlocked or None condition.
                for (int scIdx = ZERO; scIdx < NumberOfGLSyncConnectors_[gpuIdx]; ++scIdx)
                {
                    if (this.S_.GetSyncDelay(gpuIdx, scIdx).Want.UnApplied())
                    {
                        this.S_.GetSyncDelay(gpuIdx, scIdx).Want.Requested = this.S_.GetSyncDelay(gpuIdx, scIdx).Want.Current;
                    }

                    if (this.S_.GetSampleRate(gpuIdx, scIdx).Want.UnApplied())
                    {
                        this.S_.GetSampleRate(gpuIdx, scIdx).Want.Requested = this.S_.GetSampleRate(gpuIdx, scIdx).Want.Current;
                    }

                    if (this.S_.GetScanRateCoef(gpuIdx, scIdx).Want.UnApplied())
                    {
                        this.S_.GetScanRateCoef(gpuIdx, scIdx).Want.Requested = this.S_.GetScanRateCoef(gpuIdx, scIdx).Want.Current;
                    }

                    if (this.S_.GetSyncToField1(gpuIdx, scIdx).Want.UnApplied())
                    {
                        this.S_.GetSyncToField1(gpuIdx, scIdx).Want.Requested = this.S_.GetSyncToField1(gpuIdx, scIdx).Want.Current;
                    }

                    if (this.S_.GetTriggerEdge(gpuIdx, scIdx).Want.UnApplied())
                    {
                        this.S_.GetTriggerEdge(gpuIdx, scIdx).Want.Requested = this.S_.GetTriggerEdge(gpuIdx, scIdx).Want.Current;
                    }
                }
            }

            bool partReq = false;
            bool glsReq = false;
            for (int gpu = ZERO; gpu < NumberOfGPUs_; ++gpu)
            {
                // The display count is read from S_'s current value, as in DoPut.
                for (int dsp = ZERO; dsp < S_.GetNoOfDisplays(gpu).Value.Current; ++dsp)
                {
                    if (this.S_.GetGLSConnector(gpu, dsp).Want.UnApplied())
                    {
                        this.S_.GetGLSConnector(gpu, dsp).Want.Requested = this.S_.GetGLSConnector(gpu, dsp).Want.Current;
                        partReq = true;
                    }

                    if (this.S_.GetParticipantType(gpu, dsp).Want.UnApplied())
                    {
                        this.S_.GetParticipantType(gpu, dsp).Want.Requested = this.S_.GetParticipantType(gpu, dsp).Want.Current;
                        glsReq = true;
                    }
                }
            }

            // The arguments are passed swapped, so the first one is true for a participant type
            // revert and the second for a connector revert. This matches the meaning of the
            // arguments in DoPut's call.
            ReconfigureOnRequested(glsReq, partReq);
            // Dirty is set on every cancel, whether or not anything was reverted.
            HasChanges.Dirty = true;

        }//DoCancel

        /// <summary>
        /// DoFactory FramelockGenlock Aspect
        /// </summary>
        protected override void DoFactory()
        {
            // Factory reset does exactly what cancel does: unapplied requests go back to their
            // current values, and nothing else is restored.
            DoCancel();

        }//DoFactory

        /// <summary>
        /// GET
        /// Reader
        /// In sync with ICaste.Get only
        /// </summary>
        protected override SCCAA DoGet()
        {
            // Callers get a new SFramelockGenlock built from S_, not S_ itself.
            return new SFramelockGenlock(this.S_);
        }
        /// <summary>
        /// Unlike DoGet, this returns the live S_ object itself, so any change made through the
        /// result affects this aspect directly.
        /// </summary>
        protected sealed override SCCAA DoRealGet()
        {
            // The return value is null only if the constructor did not reach the creation of S_.
            return S_;
        }
    }//RT_FramelockGenlock

}//namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
