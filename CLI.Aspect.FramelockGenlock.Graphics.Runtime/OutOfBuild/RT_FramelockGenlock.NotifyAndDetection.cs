/*
 * Keeps the framelock/genlock aspect in step with the graphics driver by detecting GL-Sync
 * modules, ports and displays and publishing them into the aspect's value lists. Static state (the
 * adapter snapshot, the GPU-to-cousin map, the shared static values object and the list of live
 * instances) is shared by every instance. GPUs are built from groups of cousin adapters that
 * report GL-Sync connectors, and adapters are mapped back to those GPUs. When the graphics caste
 * reports an update, the first live instance adds any new displays to the shared object. Every
 * instance then rebuilds its own lists from it, and the first instance raises the change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using log = VELVIVEX.LOG.Foundation.LogMessages;
using lap = VELVIVEX.LOG.Foundation.LogArgumentMessages;
using strMsg = VELVIVEX.FOUNDATION.STRING.Messages;
using lapt = VELVIVEX.LOG.Foundation.LogArgumentTags;
using State = VELVIVEX.CLI.Component.Runtime.Shared.Private.BaseRuntime.States;

using CCAA = VELVIVEX.CLI.Foundation.Private.CCAA;
using PermType = VELVIVEX.CLI.Foundation.Private.CCAA.Type;
using PermState = VELVIVEX.CLI.Foundation.Private.CCAA.State;
using PermGet = VELVIVEX.CLI.Foundation.Private.CCAA.Get;
using PermSet = VELVIVEX.CLI.Foundation.Private.CCAA.Set;
using PermSetM = VELVIVEX.CLI.Foundation.Private.CCAA.SetM;
using PermGetS = VELVIVEX.CLI.Foundation.Private.CCAA.GetS;
using PermSetS = VELVIVEX.CLI.Foundation.Private.CCAA.SetS;

using HAdapter = VELVIVEX.CLI.Foundation.HAdapter;
using HGraphicsAdapter = VELVIVEX.CLI.Caste.Graphics.Shared.HGraphicsAdapter;
using GraphicsAdapterScope = VELVIVEX.CLI.Foundation.Private.HGraphics.AdapterScope;
using DisplayType = VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType;


using ADL = VELVIVEX.ADL.ADL;
using GDValueNotifyingS = VELVIVEX.CLI.Foundation.GDValueNotifyingS;
using SAspect = VELVIVEX.CLI.Foundation.SAspect;
using T_ADLDisplayID = VELVIVEX.ADL.ADLDisplayID;
using ValueIndexS = VELVIVEX.CLI.Foundation.ValueIndexS;
using SGDValueualue = VELVIVEX.CLI.Caste.Graphics.Shared.SGDValue;
using Value_bool = VELVIVEX.CLI.Foundation.Value_bool;
using ValueIndex_string = VELVIVEX.CLI.Foundation.ValueIndex_string;
using Value_int = VELVIVEX.CLI.Foundation.Value_int;
using SDisplayType = VELVIVEX.CLI.Caste.Graphics.Shared.SDisplayType;
using SDisplaysManager = VELVIVEX.CLI.Caste.Graphics.Shared.SDisplaysManager;
using IGraphicsAdapter = VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter;
using IGraphicsCaste = VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
using ICaste = VELVIVEX.CLI.Foundation.ICaste;

using DisplayInfoF = VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo;

using System.Runtime.InteropServices;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
	/// <summary>
	/// Expresses and Implements ... a FramelockGenlock
	/// </summary>
	internal sealed partial class RT_FramelockGenlock : VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect
	{
        #region Framelock-Genlock Overrides 
        /// <summary>
        /// With cousinable set, returns the first aspect with this name found on another active
        /// adapter of the same caste, chosen by adapter list order and skipping this aspect's own
        /// adapter. It returns null when no such adapter has one. Without cousinable, the base
        /// lookup decides.
        /// </summary>
        protected override VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect FindCousinAspect(string name, VELVIVEX.CLI.Foundation.HAdapter hAdapter, VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect cousinAspect = null;
            if (cousinable)
            {
                List<HAdapter> adpL = hAdapter.Caste.AdapterList;

                for (int i = 0; i < adpL.Count; i++)
                {
                    RTAdapter rtAdp = adpL[i] as RTAdapter;

                    // Comparing SAdapter.Index leaves out the adapter this aspect lives on, so
                    // only a different adapter can supply the cousin.
                    if (rtAdp.SAdapter.Active && rtAdp.SAdapter.Index != Adapter.SAdapter.Index)
                    {
                        VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect aGraphicsAspect = rtAdp.GetRTAspect(name) as VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect;

                        if (aGraphicsAspect != null)
                        {
                            cousinAspect = aGraphicsAspect;
                            break;
                        }
                    }
                }
            }
            else
            {
                cousinAspect = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }

            return cousinAspect;
        }

        /// <summary>
        /// Only an aspect on an active adapter applies its values again and re-registers for driver
        /// events. An inactive one stays as it is.
        /// </summary>
        protected override void DoReconstruct()
        {
            if (Adapter.SAdapter.Active)
            {
                PrivateApply(true);
                ReRegisterGraphicsDriverEvent();
            }
        }

        protected override void DoDestroy()
        {
            // The instance list is shared by every instance, so removal and the last-instance
            // check happen under one lock. That way two destroys cannot both see a count of zero,
            // and neither can miss it.
            lock (rtInstances)
            {
                rtInstances.Remove(this);
                // Driver events and the caste handler are shared, so they are torn down only when
                // the last instance leaves. Clearing the handler means a stale delegate is not
                // kept.
                if (rtInstances.Count == 0)
                {
                    UnRegisterGraphicsDriverEvent();
                    IGraphicsCaste.GraphicsCasteValueUpdated -= NotifyGCasteValueUpdated;
                    NotifyGCasteValueUpdated = null;
                }
            }
        }

        /// <summary>
        /// Sets every shared static field to null. One effect is that
        /// InitializeADLGLSConnectorSignalSourceListList no longer meets an existing map and can
        /// build a new one.
        /// </summary>
        public static void Cleanup()
        {
            SStatic_ = null;
            GPUAdapterIndexes_ = null;
            GPUCousinAdapterIndexes_ = null;
            ADLGLSConnectorSignalSourceListList_ = null;
            NotifyGCasteValueUpdated = null;
            MySGCaste = null;
            FeatureUseObject_ = null;
            PrivateGDAction_ = null;
            PrivateGDEvent_ = null;
            LostConnectionEventTimer = null;
        }

        // try to make all our object Immutable in PreNotify Phase
        protected override void DoPreNotify()
        {
            // The change is noted on S_ before DoGet builds the snapshot stored in SAspect, so the
            // snapshot includes it.
            S_.NoteChange();
            this.SAspect = (DoGet() as SAspect);
        }

        // no notifies since we only want to notify on HasChanges
        protected override void AddFirstNotifyValueChanges()
        {
        }
        /// <summary>
        /// Empty, like AddFirstNotifyValueChanges, so no per-value notification is removed when the
        /// last listener goes.
        /// </summary>
        protected override void RemoveLastNotifyValueChanges()
        {
        }

        #endregion

        #region usefull method for the SStatic object

        /// <summary>
        /// Static handler for graphics caste updates. Snapshots that are not graphics castes, or
        /// are not newer than the stored one, are ignored, so an older or repeated update changes
        /// nothing. It runs only when the shared static object exists and a first instance is
        /// present.
        /// </summary>
        public static void NotifyeeGCValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {

            if (newSCaste is SGraphicsCaste && newSCaste.IsNewerThan(MySGCaste))
            {
                MySGCaste = newSCaste as SGraphicsCaste;
                sAllAdapters_ = newSAdapters;

                // Maps GPU index to the number of displays on it that are not yet known. It stays
                // empty when nothing new is attached.
                Dictionary<int, int> newDisplays = new Dictionary<int, int>();

                // The instance-list lock is held for the whole update, and each instance's
                // LockCCAA is taken inside it, in UpdateS and below. Code that takes both locks
                // must keep this order.
                lock (rtInstances)
                {
                    // The first instance stands in for all of them. Its value lists are handed to
                    // SStatic_ so the shared object grows to hold the new displays.
                    if (SStatic_ != null && rtInstances.Count > 0 && rtInstances[0] != null)
                    {
                        FindNewDisplays(ref newDisplays);
                        if(newDisplays.Count > 0)
                        {
                            RT_FramelockGenlock tRT_G_ = rtInstances[0];
                            SStatic_.AddDisplays(tRT_G_.HasChanges, tRT_G_.HasUpdated, newDisplays,
                                                 tRT_G_.DisplayInfoListListU_,
                                                 tRT_G_.FriendlyName_ListList_C, tRT_G_.DisplayType_ListList_C, tRT_G_.DisplayIndexADL_ListList_C,
                                                 tRT_G_.RefreshRate_ListList_C, tRT_G_.SignalType_ListList_C,
                                                 tRT_G_.IsSynced_ListList_C, tRT_G_.AvailableGLSConnector_ListList_C,
                                                 tRT_G_.CanBeGLParticipant_ListList_C,
                                                 tRT_G_.GLSConnectorListListU_, tRT_G_.GLSConnector_ListList_C,
                                                 tRT_G_.GLSConnector_ListList_D, tRT_G_.GLSConnector_ListList_Min,
                                                 tRT_G_.GLSConnector_ListList_Max, tRT_G_.GLSConnector_ListList_Step,
                                                 tRT_G_.GLParticipantTypeListListU_, tRT_G_.GLParticipantType_ListList_C,
                                                 tRT_G_.GLParticipantType_ListList_D);

                            // After the shared object has grown, each instance copies the new
                            // display entries into its own S_ under its own lock.
                            foreach (RT_FramelockGenlock rt_G_ in rtInstances)
                            {
                                if (rt_G_ != null)
                                {
                                    rt_G_.UpdateS();
                                }
                            }

                            // Usabilities for the new displays are added through the first
                            // instance only, after every instance has been updated.
                            rtInstances[0].AddPerGPUPerDisplayUsabilities(newDisplays);
                        }

                        // This block runs on every accepted update, even when no display was
                        // added. Refreshed display data is marked dirty, pending edits are
                        // cancelled and a change notification is raised.
                        lock (rtInstances[0].LockCCAA)
                        {
                            rtInstances[0].RefreshDisplayDataListLists();

                            rtInstances[0].HasChanges.Dirty = true;
                            rtInstances[0].HasUpdated.Dirty = true;
                            rtInstances[0].DoCancel();
                            rtInstances[0].ChangeAndNotify();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts, per GPU, the enabled displays on active adapters whose ADL display index is
        /// missing from the GPU's current display list in SStatic_. For example, a GPU already
        /// holding ADL displays 3 and 5, with adapter displays 3, 5 and 7 enabled, gets an entry of
        /// 1. Any exception is logged and whatever was counted so far is kept.
        /// </summary>
        private static void FindNewDisplays(ref Dictionary<int, int> newDisplays)
        {
            try
            {
                RT_FramelockGenlock tRT_G_ = rtInstances[0];
                int gpuIndex = -1;
                int oldGpuIndex = -1;

                int newDisplaysperGPU = 0;

                foreach (SAdapter sAdapter in sAllAdapters_)
                {
                    SGraphicsAdapter sga = sAdapter as SGraphicsAdapter;

                    newDisplaysperGPU = 0;

                    if (sAdapter.Active)
                    {
                        gpuIndex = tRT_G_.GetGPUIndexOfTheAdapter(sAdapter.Index);

                        // Adapters outside every cousin group have no GPU and are skipped.
                        if (gpuIndex == -1)
                            continue;

                        if (gpuIndex != oldGpuIndex)
                        {
                            oldGpuIndex = gpuIndex;
                        }

                        foreach (DisplayInfo displayInfo in sga.DisplaysManagerInfo.GetAvailableDisplays())
                        {
                            // Only displays that are enabled and that belong to this very adapter
                            // are counted, so a display listed by a cousin is not counted twice.
                            if (sAdapter.Index == displayInfo.AdapterIndex && displayInfo.DisplayStatus && displayInfo.AdapterIndex != -1)
                            {
                                bool found = false;

                                // The display count is read once, before the loop starts.
                                for (int i = 0, noOfDisplays = SStatic_.GetNoOfDisplays(gpuIndex).Value.Current; i < noOfDisplays; i++)
                                {
                                    if (tRT_G_.S_.GetDisplayInfo(gpuIndex, i).DisplayIndexADL.Current == displayInfo.DisplayIndex)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    newDisplaysperGPU++;
                                }
                            }
                        }
                        if (newDisplaysperGPU > 0)
                        {
                            // The GPU may already have a key, for example when two active
                            // cousins of one GPU both contribute displays; the counts are then
                            // summed.
                            newDisplays[gpuIndex] = (newDisplays.ContainsKey(gpuIndex) ? newDisplays[gpuIndex] : 0) + newDisplaysperGPU;
                            newDisplaysperGPU = 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
        }

        /// <summary>
        /// Rebuilds this instance's display-related lists in S_ from SStatic_. The instance lock is
        /// held so the lists do not change while this runs.
        /// </summary>
        private void UpdateS()
        {
            lock (LockCCAA)
            {
                S_.AddDisplays(DisplayInfoListListU_,
                               FriendlyName_ListList_C, DisplayType_ListList_C, DisplayIndexADL_ListList_C, RefreshRate_ListList_C, SignalType_ListList_C,
                               IsSynced_ListList_C, AvailableGLSConnector_ListList_C, CanBeGLParticipant_ListList_C,
                               GLSConnectorListListU_, GLSConnector_ListList_C, GLSConnector_ListList_D, GLSConnector_ListList_Min, GLSConnector_ListList_Max, GLSConnector_ListList_Step,
                               GLParticipantTypeListListU_, GLParticipantType_ListList_C, GLParticipantType_ListList_D,
                               SStatic_);
            }
        }

        /// <summary>
        /// Looks up the snapshot adapter by position in sAllAdapters_, so an adapter index must
        /// also be its array position. Out-of-range indexes and entries that are not graphics
        /// adapters are reported through ReportNullArgumentAndThrowException.
        /// </summary>
        public static SGraphicsAdapter FindSGraphicsAdapter(int adapterIndex)
        {
            if (adapterIndex < 0 || adapterIndex >= sAllAdapters_.Length)
                log.ReportNullArgumentAndThrowException("adapterIndex");

            SGraphicsAdapter sga = sAllAdapters_[adapterIndex] as SGraphicsAdapter;

            if (sga == null)
                log.ReportNullArgumentAndThrowException("sga");

            return sga;
        }

        /// <summary>
        /// Returns null when the index is in no cousin group. Otherwise it looks up that same
        /// adapter index through FindSGraphicsAdapter.
        /// </summary>
        public static SGraphicsAdapter FindSGraphicsAdapterinCousins(int adapterIndex)
        {
            SGraphicsAdapter sga = null;
            foreach (KeyValuePair<int, List<int>> cousinAdapterIndexes in GPUCousinAdapterIndexes_)
            {
                if (cousinAdapterIndexes.Value.Contains(adapterIndex))
                {
                    sga = FindSGraphicsAdapter(adapterIndex);
                    break;
                }
            }

            return sga;
        }

        /// <summary>
        /// GPU indexes are positions in GPUAdapterIndexes_, so they run from 0 to the GPU count
        /// minus one. The chosen adapter's interface is returned when that adapter is active.
        /// Otherwise the cousin lookup is used.
        /// </summary>
        public static IGraphicsAdapter FindGPUIGraphicsAdapter(int gpuIndex)
        {
            if (gpuIndex < 0 || gpuIndex >= GPUAdapterIndexes_.Count)
                log.ReportNullArgumentAndThrowException("gpuIndex");

            SGraphicsAdapter sga = FindSGraphicsAdapter(GPUAdapterIndexes_[gpuIndex]);

            if (sga.Active)
                return (sga.IAdapter as IGraphicsAdapter);
            else
            {
                sga = FindSGraphicsAdapterinCousins(GPUAdapterIndexes_[gpuIndex]);
                return (sga.IAdapter as IGraphicsAdapter);
            }
        }
        #endregion usefull method for the SStatic object

        #region Framelock-Genlock specific methods

        /// <summary>
        /// Feature usabilities are set up first, then module detection fills the per-GPU values,
        /// and driver events are registered last.
        /// </summary>
        private void Initialize()
        {
            this.InitializeFeaturesUsabilities();
            this.GLSModulesDetection();
            this.RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// For each GPU and each of its GL-Sync connectors, asks ADL (or the null driver) which
        /// module is attached. It writes the module ID, GPU port and sync-delay and sample-rate
        /// ranges into the per-connector lists. A failed query is logged, and that connector gets
        /// module 0, port -1 and maximums of 0. Exceptions are logged and end the scan.
        /// </summary>
        private void GLSModulesDetection()
        {
            try
            {
                int numberOfGLSModules = 0;
                List<int> glsModulesFound = new List<int>();

                for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
                {
                    // ADL is queried through the adapter chosen to represent the GPU. The
                    // null-driver path takes the GPU index instead.
                    int LDXAdapterIndex = GPUAdapterIndexes_[gpuIndex];

                    for (int glsIndex = 0; glsIndex < NumberOfGLSyncConnectors_[gpuIndex]; glsIndex++)
                    {
                        ADL.ADLGLSyncModuleID glsModuleID = new ADL.ADLGLSyncModuleID();
                        glsModuleID.ModuleID = 0;
                        glsModuleID.GlSyncGPUPort = -1;

                        int maxSyncDelay = 0;
                        int maxSampleRate = 0;

                        int iStatus = NullDriver
                                   ? NullDrv_ADL_Workstation_GLSyncModuleDetect_Get(gpuIndex, glsIndex, ref glsModuleID)
                                   : ADL.ADL.ADL_Workstation_GLSyncModuleDetect_Get(LDXAdapterIndex, glsIndex, ref glsModuleID);

                        if (iStatus == 0)
                        {
                            // A module ID of 0 means nothing is attached, so the port is forced to
                            // -1 whatever the driver returned.
                            if (glsModuleID.ModuleID == 0)
                            {
                                glsModuleID.GlSyncGPUPort = -1;
                            }

                            // Each distinct module ID is counted once. If two connectors report
                            // module 7, the count rises only for the first one, and the second
                            // keeps ID 7 without going through this block.
                            if (glsModuleID.ModuleID != 0 && !glsModulesFound.Contains(glsModuleID.ModuleID))
                            {
                                glsModulesFound.Add(glsModuleID.ModuleID);

                                numberOfGLSModules++;

                                // Hardware capabilities are read only for the first distinct
                                // module. A second distinct module is still counted, but its
                                // connector is written as ID 0 and port -1, with maximum delay and
                                // sample rate left at 0.
                                if (1 == glsModulesFound.Count)
                                {
                                    GetHWGLSModuleCaps(LDXAdapterIndex, glsIndex, ref maxSyncDelay, ref maxSampleRate);
                                }
                                else
                                {
                                    glsModuleID.ModuleID = 0;
                                    glsModuleID.GlSyncGPUPort = -1;
                                }
                            }
                        }
                        else
                        {
                            log.LogError("FAILED: ADL_Workstation_GLSyncModuleDetect_Get for: ( AdapterIndex = " + LDXAdapterIndex.ToString() + "; GLSConnectorIndex = " + glsIndex.ToString() + " ) returned: " + iStatus.ToString());
                        }

                        GLSModuleID_ListList_C[gpuIndex][glsIndex].SetValue(glsModuleID.ModuleID);
                        GPUPortIndex_ListList_C[gpuIndex][glsIndex].SetValue(glsModuleID.GlSyncGPUPort);
                        // Minimums are 0 and steps are 1. The maximums come from
                        // GetHWGLSModuleCaps, or stay 0 when it was not called.
                        SyncDelay_ListList_Min[gpuIndex][glsIndex].SetValue(0);
                        SyncDelay_ListList_Max[gpuIndex][glsIndex].SetValue(maxSyncDelay);
                        SyncDelay_ListList_Step[gpuIndex][glsIndex].SetValue(1);

                        SampleRate_ListList_Min[gpuIndex][glsIndex].SetValue(0);
                        SampleRate_ListList_Max[gpuIndex][glsIndex].SetValue(maxSampleRate);
                        SampleRate_ListList_Step[gpuIndex][glsIndex].SetValue(1);

                    }
                }
                NumberOfGLSModules_C.SetValue(numberOfGLSModules);
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
        }

        /// <summary>
        /// Fills in port types and LED types for the module on the given connector, and returns its
        /// maximum sync delay and sample rate through the ref arguments. Defaults are set first, so
        /// they are what gets published when the query fails or its data is rejected.
        /// </summary>
        private void GetHWGLSModuleCaps(int adapterIndex, int glsConnectorIndex, ref int maxSyncDelay, ref int maxSampleRate)
        {
            try
            {
                // Default layout: BNC with one LED, RJ45 with receive and stereo-sync LEDs, and
                // the third port as MiniDIN with the same two LEDs. This matches the three ports
                // and 1, 2, 2 LEDs from GetNumberOfGLSPortsAndLEDs.
                PortType[] portTypes = new PortType[NumberOfGLSPorts_];
                LEDType[][] ledTypes = new LEDType[NumberOfGLSPorts_][];

                portTypes[(int)GLSPort.BNC1] = PortType.BNC;
                ledTypes[(int)GLSPort.BNC1] = new LEDType[] { LEDType.Undefined };

                portTypes[(int)GLSPort.RJ45_1] = PortType.RJ45;
                ledTypes[(int)GLSPort.RJ45_1] = new LEDType[] { LEDType.Receive, LEDType.StereoSync };

                portTypes[(int)GLSPort.RJ45_2] = PortType.MiniDIN;
                ledTypes[(int)GLSPort.RJ45_2] = new LEDType[] { LEDType.Receive, LEDType.StereoSync };

                // Both ref results start at 0, so a failed query leaves the caller with maximums
                // of 0.
                maxSyncDelay = 0;
                maxSampleRate = 0;

                IntPtr pAdlGlSyncPortCapsArray = IntPtr.Zero;
                int noOfPorts = 0;

                int iStatus = NullDriver
                            ? NullDrv_ADL_Workstation_GLSyncModuleInfo_Get(ref NumberOfGLSGPUPorts_, ref noOfPorts, ref maxSyncDelay, ref maxSampleRate, out pAdlGlSyncPortCapsArray)
                            : ADL.ADL.ADL_Workstation_GLSyncModuleInfo_Get(adapterIndex, glsConnectorIndex, ref NumberOfGLSGPUPorts_, ref noOfPorts, ref maxSyncDelay, ref maxSampleRate, out pAdlGlSyncPortCapsArray);

                if (iStatus == 0 && IntPtr.Zero != pAdlGlSyncPortCapsArray)
                {
                    try
                    {
                        // The driver's port list must match the fixed port count. If it does not,
                        // the exception is swallowed by the empty catch below, and the defaults
                        // are published unchanged.
                        if (noOfPorts != NumberOfGLSPorts_)
                            log.ReportErrorAndThrowException("The GLS Module reported " + noOfPorts.ToString() + " GLS Ports but must have " + NumberOfGLSPorts_.ToString());
                        else
                        {
                            ADL.ADLGLSyncPortCapsArray glSyncPortCapsArray = new ADL.ADLGLSyncPortCapsArray();
                            // The unmanaged block is copied into a managed struct. The pointer is
                            // released with ADL_Main_Memory_Free after this branch.
                            glSyncPortCapsArray = (ADL.ADLGLSyncPortCapsArray)Marshal.PtrToStructure(pAdlGlSyncPortCapsArray, glSyncPortCapsArray.GetType());

                            for (int index = 0; index < NumberOfGLSPorts_; index++)
                            {
                                // The driver's port type replaces the default for this slot, and
                                // that type then decides which LED checks apply.
                                ADLToSDK_PortType(glSyncPortCapsArray.ADLGLSyncPortsCaps[index].PortType, ref portTypes[index]);

                                // An LED count that differs from the fixed layout ends the loop
                                // through the swallowed exception. Ports handled before that keep
                                // the types already set.
                                if (glSyncPortCapsArray.ADLGLSyncPortsCaps[index].NumOfLEDs != NumberOfGLSPortsLEDs_[index])
                                {
                                    log.ReportNullArgumentAndThrowException("The GLS Port " + portTypes[index].ToString() + " reported " + glSyncPortCapsArray.ADLGLSyncPortsCaps[index].NumOfLEDs.ToString() + " LEDs but must have " + NumberOfGLSPortsLEDs_[index].ToString());
                                }
                                else if (PortType.BNC == portTypes[index])
                                {
                                    if (1 != NumberOfGLSPortsLEDs_[index])
                                        log.ReportNullArgumentAndThrowException("BNC port reported " + NumberOfGLSPortsLEDs_[index].ToString() + " LEDs but must only have one LED");
                                    else
                                        ledTypes[index][(int)BNC_LED.LedtypeBNC] = LEDType.Undefined;
                                }
                                else if (PortType.RJ45 == portTypes[index] || PortType.MiniDIN == portTypes[index])
                                {
                                    if (2 != NumberOfGLSPortsLEDs_[index])
                                        log.ReportNullArgumentAndThrowException("RJ45 port reported " + NumberOfGLSPortsLEDs_[index].ToString() + " LEDs but must only have 2 LEDs");
                                    else
                                    {
                                        ledTypes[index][(int)RJ45_LED.LedTypeReceive] = LEDType.Receive;
                                        ledTypes[index][(int)RJ45_LED.LedtypeStereoSync] = LEDType.StereoSync;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    log.LogError("FAILED: ADL_Workstation_GLSyncModuleInfo_Get for: ( AdapterIndex = " + adapterIndex.ToString() + "; GLSConnectorIndex = " + glsConnectorIndex.ToString() + " ) returned: " + iStatus.ToString());
                }

                ADL.ADL.ADL_Main_Memory_Free(pAdlGlSyncPortCapsArray);

                for (int index = 0; index < NumberOfGLSPorts_; index++)
                {
                    PortI_Type_List_C[index].SetValue(portTypes[index]);
                    PortC_Type_List_C[index].SetValue(portTypes[index]);

                    for (int portLED = 0; portLED < NumberOfGLSPortsLEDs_[index]; portLED++)
                    {
                        PortsLEDTypes_List_C[index][portLED].SetValue(ledTypes[index][portLED]);
                    }
                }
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
        }

        /// <summary>
        /// Runs module detection again, refreshes all values, then notifies, so listeners see the
        /// new module data.
        /// </summary>
        private void RedetectGLSModule()
        {
            GLSModulesDetection();
            DoRefresh();
            ChangeAndNotify();
        }

        /// <summary>
        /// GetGLSPortsInfoAndControlList sets the two flags. When all capabilities changed, a full
        /// refresh is done. When only participants need redetecting, just the participant caps are
        /// rebuilt from requested values. A notification is raised in every case.
        /// </summary>
        private void RedetectGLSPorts()
        {
            bool redectGLSParticipants = false;
            bool allCapsChanged = false;

            GetGLSPortsInfoAndControlList(ref redectGLSParticipants, ref allCapsChanged);

            if (allCapsChanged)
            {
                DoRefresh();
            }
            else if (redectGLSParticipants)
            {
                GetGLSParticipantCaps(PropertyField.Requested);
            }

            ChangeAndNotify();
        }

        /// <summary>
        /// Returns whether the adapter has GL-Sync connectors, and their count through the ref
        /// argument. The null driver always reports 2. A driver without the ADL entry point reports
        /// 0 and false. A successful query that finds 0 connectors also returns false. An exception
        /// is logged and returns false.
        /// </summary>
        private static bool GetFramelockGenlockSupport(bool nullDriver, int adapterIndex, ref int noOfGLSConnectors)
        {
            bool glsConnectorSupportedOnAdapter = false;
            try
            {
                if (nullDriver)
                {
                    noOfGLSConnectors = 2;
                    glsConnectorSupportedOnAdapter = true;
                }
                else if (null != ADL.ADL.ADL_Workstation_AdapterNumOfGLSyncConnectors_Get)
                {
                    glsConnectorSupportedOnAdapter = (0 == ADL.ADL.ADL_Workstation_AdapterNumOfGLSyncConnectors_Get(adapterIndex, ref noOfGLSConnectors));
                    if (glsConnectorSupportedOnAdapter && noOfGLSConnectors == 0)
                    {
                        glsConnectorSupportedOnAdapter = false;
                    }
                }
                else
                {
                    noOfGLSConnectors = 0;
                }
            }
            catch (Exception e)
            {
                log.Exception(e);
            }

            return glsConnectorSupportedOnAdapter;
        }

        /// <summary>
        /// Groups adapters into GPUs. Each supporting adapter not yet placed starts a group made of
        /// its cousins plus itself. Only adapters that report at least one cousin form a GPU. For
        /// example, adapter 0 with cousins 1 and 2 gives group [1, 2, 0], and all three are marked
        /// as placed.
        /// </summary>
        private static int GetNumberOfGPU(IGraphicsCaste iGraphicsCaste, bool nullDriver, out List<int> GPUAdapterIndexes, out Dictionary<int, List<int>> GPUCousin, out int[] NoOfGLSConnectors)
        {
            int gpuCount = 0;
            GPUCousin = new Dictionary<int, List<int>>();
            GPUAdapterIndexes = new List<int>();
            List<int> tNoOfGLSConnectors = new List<int>();
            Dictionary<int, int> adapterFoundInCousin = new Dictionary<int, int>();

            foreach (SAdapter sAdapter in sAllAdapters_)
            {
                int noOfGLSConnectors = 0;
                if (GetFramelockGenlockSupport(nullDriver, sAdapter.Index, ref noOfGLSConnectors) && !adapterFoundInCousin.ContainsKey(sAdapter.Index))
                {
                    List<int> cousins = new List<int>();

                    iGraphicsCaste.GetAllCousins(sAdapter.Index, out cousins);

                    if (cousins != null && cousins.Count > 0)
                    {
                        cousins.Add(sAdapter.Index);
                        int tLDXAdapterIndex = sAdapter.Index;

                        foreach (int cousinIndex in cousins)
                        {
                            // Marking every group member as placed means a cousin met later in
                            // sAllAdapters_ does not start a second group for the same GPU.
                            adapterFoundInCousin[cousinIndex] = 0;
                            SGraphicsAdapter cousinSga = (iGraphicsCaste.GetSAdapter(cousinIndex) as SGraphicsAdapter);

                            // The adapter used for ADL calls is the last active member in group
                            // order, falling back to the starting adapter. In group [1, 2, 0] with
                            // 1 and 0 active, adapter 0 is chosen.
                            if (cousinSga != null && cousinSga.Active)
                            {
                                tLDXAdapterIndex = cousinSga.Index;
                            }
                        }
                        GPUCousin[gpuCount] = cousins;
                        // The connector count stored for the GPU is the one the starting adapter
                        // reported.
                        tNoOfGLSConnectors.Add(noOfGLSConnectors);
                        GPUAdapterIndexes.Add(tLDXAdapterIndex);
                        gpuCount++;
                    }
                }
            }

            NoOfGLSConnectors = tNoOfGLSConnectors.ToArray();
            return gpuCount;
        }

        /// <summary>
        /// Counts, per GPU, the enabled displays that belong to active adapters of that GPU.
        /// Adapters with no GPU are ignored. The array is sized by GPU count, so indexes line up
        /// with the other per-GPU lists.
        /// </summary>
        private int[] GetNumberOfGlDisplays()
        {
            int[] noGLDisplaysPerGPU = new int[NumberOfGPUs_];
            int gpuIndex = -1;
            int oldGpuIndex = -1;
            foreach (SAdapter sAdapter in sAllAdapters_)
            {
                SGraphicsAdapter sga = sAdapter as SGraphicsAdapter;

                if (sAdapter.Active)
                {
                    gpuIndex = GetGPUIndexOfTheAdapter(sAdapter.Index);

                    if (gpuIndex != -1)
                    {
                        if (gpuIndex != oldGpuIndex)
                        {
                            oldGpuIndex = gpuIndex;
                        }

                        foreach (DisplayInfo displayInfo in sga.DisplaysManagerInfo.GetAvailableDisplays())
                        {
                            if (sAdapter.Index == displayInfo.AdapterIndex && displayInfo.DisplayStatus && displayInfo.AdapterIndex != -1)
                            {
                                noGLDisplaysPerGPU[gpuIndex]++;
                            }
                        }
                    }
                }
            }
            return noGLDisplaysPerGPU;
        }

        /// <summary>
        /// Fixed layout of three ports, with 1, 2 and 2 LEDs in port order. GetHWGLSModuleCaps
        /// checks what the driver reports against it.
        /// </summary>
        private static void GetNumberOfGLSPortsAndLEDs(out int NoOfGLSPorts, out int[] NoOfGLSPortsLEDs)
        {
            NoOfGLSPorts = 3;
            NoOfGLSPortsLEDs = new int[] { 1, 2, 2 };
        }

        /// <summary>
        /// Builds the shared signal-source map, with every GPU and connector set to 256. Calling it
        /// while a map exists is reported through ReportNullArgumentAndThrowException, so Cleanup
        /// has to clear the map first.
        /// </summary>
        private static void InitializeADLGLSConnectorSignalSourceListList(int NumberOfGPUs, int[] NoOfGLSConnectors)
        {
            if (ADLGLSConnectorSignalSourceListList_ != null)
                log.ReportNullArgumentAndThrowException("ADLGLSConnectorSignalSourceListList_ already initialized");

            ADLGLSConnectorSignalSourceListList_ = new Dictionary<int, Dictionary<int, int>>();
            for (int i = 0; i < NumberOfGPUs; ++i)
            {
                ADLGLSConnectorSignalSourceListList_[i] = new Dictionary<int, int>();

                for (int j = 0; j < NoOfGLSConnectors[i]; ++j)
                {
                    ADLGLSConnectorSignalSourceListList_[i][j] = 256;
                }
            }
        }

        /// <summary>
        /// Returns the key of the first cousin group that contains the adapter, or -1 when the
        /// adapter belongs to no GPU.
        /// </summary>
        private int GetGPUIndexOfTheAdapter(int adapterIndex)
        {
            int gpuIndex = -1;

            foreach (KeyValuePair<int, List<int>> cousinAdapterIndexes in GPUCousinAdapterIndexes_)
            {
                if (cousinAdapterIndexes.Value.Contains(adapterIndex))
                {
                    gpuIndex = cousinAdapterIndexes.Key;
                    break;
                }
            }

            return gpuIndex;
        }

        /// <summary>
        /// Builds the participant option flags from the current port states. The timing server
        /// option always includes CanBeGLParticipant. Each port found in state Active_Detectable
        /// adds its client options. A GPU port for a timing server, from the given property field,
        /// adds the external options. Exceptions are logged, and then the options are not
        /// published.
        /// </summary>
        private void GetGLSParticipantCaps(PropertyField propertyField)
        {
            try
            {
                GLParticipantCaps timingServerPartcipant = GLParticipantCaps.CanBeGLParticipant;
                GLParticipantCaps timingClientPartcipant = GLParticipantCaps.None;
                GLParticipantCaps portClientPartcipant = GLParticipantCaps.None;

                int portIndex = -1;
                int gpuPortIndex = -1;

                if (GetPortIndex(PortType.BNC, ref portIndex))
                {
                    // A BNC port in this state adds to all three option sets at once. An RJ45 or
                    // MiniDIN port adds only a timing client option.
                    if ((int)PortState.Active_Detectable == (int)PortState_List_C[portIndex].Value.Value)
                    {
                        timingServerPartcipant = timingServerPartcipant |
                                                 GLParticipantCaps.CanBeSourceTimingSelectorSource;

                        timingClientPartcipant = timingClientPartcipant |
                                                 GLParticipantCaps.CanBeTimingClient;

                        portClientPartcipant = portClientPartcipant |
                                               GLParticipantCaps.CanBePortClientSource;
                    }
                }

                if (GetPortIndex(PortType.RJ45, ref portIndex))
                {
                    if ((int)PortState.Active_Detectable == (int)PortState_List_C[portIndex].Value.Value)
                    {
                        timingClientPartcipant = timingClientPartcipant |
                                                 GLParticipantCaps.CanBeRJ45PortClient;
                    }
                }

                if (GetPortIndex(PortType.MiniDIN, ref portIndex))
                {
                    if ((int)PortState.Active_Detectable == (int)PortState_List_C[portIndex].Value.Value)
                    {
                        timingClientPartcipant = timingClientPartcipant |
                                                 GLParticipantCaps.CanBeRJ41PortClient;
                    }
                }

                if (GetGPUPortIndexForTimingServer(propertyField, ref gpuPortIndex))
                {
                    timingClientPartcipant = timingClientPartcipant |
                                             GLParticipantCaps.CanBeExternalTimingClient;

                    portClientPartcipant = portClientPartcipant |
                                           GLParticipantCaps.CanBeExternalPortClient;
                }

                PossibleTSOptions_C.SetValue(timingServerPartcipant);
                PossibleTCOptions_C.SetValue(timingClientPartcipant);
                PossiblePCOptions_C.SetValue(portClientPartcipant);
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
        }
        #endregion Framelock-Genlock specific methods
    }
}
