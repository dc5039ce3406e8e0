/*
 * Runs the multi-VPU setting for one graphics adapter: whether it is on and which slave adapter is
 * paired with it. Check validates the adapter, builds the aspect and does first-time setup. The
 * constructor builds the SMultiVPU3 state either fresh or from a cousin aspect's S_. DoPut checks
 * a client request, stores it in S_ and queues display remaps or primary-desktop moves. DoApply
 * writes registry downgrades and subscribes RTCastes_PostApplyValueChanges, which later sends the
 * request to the driver and refreshes other adapters. privateRefresh fills the Secured values from
 * the driver, or from a fixed stub when NullDriver is set, and most entry points run under
 * LockCCAA.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using VELVIVEX.ADL;
using VELVIVEX.AEM;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.LOG;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.DEM.Graphics;

using VELVIVEX.CLI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Runtime
{
    using MultiVPU3Info = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.MultiVPUInfo;
    using Value_MultiVPU3Info = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.Value_MultiVPUInfo;

    /// <summary>
    /// Multi-VPU aspect on one graphics adapter. Work driven by the caste goes through the Do*
    /// overrides. Public helpers such as requestRefreshNow, requestNoRefreshApply and
    /// RefreshFromOtherMVPU let other code, including instances on other adapters, push refreshes
    /// into it. Requested and Current values live in S_, and the Secured fields hold the values S_
    /// reports.
    /// </summary>
    internal sealed class RT_MultiVPU3 : RT_GraphicsAspect, IMultiVPU3Aspect
    {
        /// <summary>
        /// Settings location used with InstallEnableKey in EnableMVPUIfNeeded; it starts as null.
        /// </summary>
        private string [] regLocation_ = null;
        /// <summary>
        /// Value name read during first-time setup; when it reads as true, EnableMVPUIfNeeded
        /// writes False back and turns multi-VPU on with the first slave.
        /// </summary>
        private string InstallEnableKey = "InstallEnableMVPU";
        /// <summary>
        /// Stores the services, prepares the post-apply delegate and creates S_ under LockCCAA.
        /// cousinAspect comes back true when another RT_MultiVPU3 was found through
        /// GetCousinAspect, and Check then skips first-time setup for this instance. Throws through
        /// LogMessages if no SMultiVPU3 could be built.
        /// </summary>
        private RT_MultiVPU3    (
                                    HAdapter                        adapter,
                                    IGraphicsAdapter                iGraphicsAdapter,
                                    IGraphicsCaste                  iGraphicsCaste,
                                    RTCaste                         rtCastes,
                                    IDEMDriverSettings_0601         iDEMDriverSettings,
                                    IDEMMultiVPUSettings_0601       iDEMMultiVPUSettings,
                                    bool                            nd,
                                    out bool                        cousinAspect
                                )
            : base
            (
                name:                                       SMultiVPU3.AspectName,
                adapter:                                    adapter,
                aspectLock:                                 MyAspectLock_,
                casteName:                                  SGraphicsCaste.CasteName,
                iCaste:                                     iGraphicsCaste,
                iGraphicsAdapter:                           iGraphicsAdapter,
                aspectIsStartingWithUsabilityAvailableSet:  true,
                aspectIsStartingWithUsabilityAvailableTo:   false
            )
        {
            IDEMDriverSettings_ = iDEMDriverSettings;
            IDEMMultiVPUSettings_ = iDEMMultiVPUSettings;

            // When true, GetMultiVPUInfo's fixed stub stands in for driver queries and every
            // IDEMDriverSettings_/IDEMMultiVPUSettings_ call is skipped, so those fields may stay
            // null.
            NullDriver = nd;

            RTCaste_ = rtCastes;
            IGraphicsCaste_ = iGraphicsCaste;

            // Kept in a field so DoApply, DoDestroy and the handler itself add and remove the same
            // delegate on RTCaste_.PostApplyValueChanges.
            requestPostApplyValueChanges = RTCastes_PostApplyValueChanges;
            NoRefreshApply_ = false;
            // Passed to the SMultiVPU3 constructor, so it must be set before S_ is built below.
            ProfileControlling_ = ProfileControllingOptions.NeedsSetting;

            RT_MultiVPU3 cousin;

            // The cousin lookup and the choice of constructor happen as one step under LockCCAA.
            lock (LockCCAA)
            {
                // The 'as' cast makes a cousin of another aspect type count as no cousin, which
                // sends this instance down the fresh-state branch.
                cousin = GetCousinAspect() as RT_MultiVPU3;

                if (cousin == null)
                {
                    cousinAspect = false;

                    // First aspect of its group: the SMultiVPU3 constructor hands back, through
                    // out parameters, every Secured value and list that the rest of the class
                    // reads and writes. The nd flag goes in here only.
                    S_ = new SMultiVPU3
                    (
                        this,
                        out UsabilityAspect_,
                        out HasChanges,
                        out HasUpdated,
                        ProfileControlling_,
                        nd,
                        out MultiVPU3InfoCurrent_,
                        out MultiVPU3InfoDefault_,
                        out UsabilityMultiVPU3Info_,
                        out MVPUState_,
                        out MVPUFBSize_,
                        out MVPUFBBankSize_,
                        out MVPUVisibleFBSize_,
                        out MVPUPipes_,
                        out MastersList_,
                        out SlavesList_,
                        out currentMasterAdapterIndex_
                    );

                    // Aspect-level usability: Available is forced true, and Supported/Accessible
                    // come from what the adapter reports for the aspect name.
                    UsabilityAspect_.SetValue(UpdateUsability(true,
                        IGraphicsAdapter.Supported(SMultiVPU3.AspectName),
                        IGraphicsAdapter.Accessible(SMultiVPU3.AspectName)));

                    // Feature-level usability for MultiVPU3Info starts Available; privateRefresh
                    // later replaces Available with the driver's Supported flag and state bits.
                    UsabilityMultiVPU3Info_.SetValue(UpdateUsability(true,
                        IGraphicsAdapter.Supported(MultiVPU3Info_Feature.MyName),
                        IGraphicsAdapter.Accessible(SMultiVPU3.AspectName, MultiVPU3Info_Feature.MyName)));
                }
                else
                {
                    // A cousin exists: S_ is built from cousin.S_, and the usability setup done in
                    // the other branch is skipped here.
                    cousinAspect = true;

                    S_ = new SMultiVPU3
                    (
                        this,
                        out UsabilityAspect_,
                        out HasChanges,
                        out HasUpdated,
                        ProfileControlling_,
                        out MultiVPU3InfoCurrent_,
                        out MultiVPU3InfoDefault_,
                        out UsabilityMultiVPU3Info_,
                        out MVPUState_,
                        out MVPUFBSize_,
                        out MVPUFBBankSize_,
                        out MVPUVisibleFBSize_,
                        out MVPUPipes_,
                        out MastersList_,
                        out SlavesList_,
                        out currentMasterAdapterIndex_,
                        cousin.S_
                    );
                }

                // Raised inside the lock, so a failed construction ends in an exception that
                // Check's catch logs.
                if (S_ == null)
                {
                    LogMessages.ReportErrorAndThrowException("Constructor failed to create an SMultiVPU3 instance");
                }
            }
        }

        /// <summary>
        /// Factory entry for the caste. Each cast or lookup that fails logs and returns
        /// CheckType.None. Any exception thrown later is logged and the current retVal is returned.
        /// That value is Created once the aspect has been added to AspectList, even if later setup
        /// throws. hAspectCreateList and hAspectDestroyList are not touched here.
        /// </summary>
        public static Component.Runtime.Shared.Private.CheckType Check(HAdapter                 adapter,
                                                                       string                   aspectFilter,
                                                                       List<HAspect>            hAspectCreateList,
                                                                       List<HAspect>            hAspectDestroyList)
        {
            CheckType retVal = CheckType.None;

            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            RTCaste rtCastes;
            IDEMDriverSettings_0601 iDEMDriverSettings = null;
            IDEMMultiVPUSettings_0601 iDEMMultiVPUSettings = null;
            bool nd;

            try
            {
                if (adapter == null)
                {
                    LogMessages.LogError("adapter equals to null.");
                    return retVal;
                }

                iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return retVal;
                }

                if (adapter.Caste == null)
                {
                    LogMessages.LogError("adapter.caste equals to null.");
                    return retVal;
                }

                iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                if (iGraphicsCaste == null)
                {
                    LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return retVal;
                }

                rtCastes = adapter.Caste as RTCaste;
                if (rtCastes == null)
                {
                    LogMessages.LogError("adapter.caste typecast to RTCaste equals to null.");
                    return retVal;
                }

                // Decides the null-driver mode for this adapter; the result goes to the
                // constructor and into NullDriver.
                nd = CheckForNullDriver(adapter, SMultiVPU3.AspectName);

                // The DEM interfaces are fetched only for a real driver; with a null driver both
                // stay null and every later use is guarded by NullDriver.
                if (nd == false)
                {
                    iDEMDriverSettings = DEM.Graphics.G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (iDEMDriverSettings == null)
                    {
                        LogMessages.LogError("IDEMDriverSettings equals to null after GetIDEMI.");
                        return retVal;
                    }

                    iDEMMultiVPUSettings = DEM.Graphics.G.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;
                    if (iDEMMultiVPUSettings == null)
                    {
                        LogMessages.LogError("IDEMMultiVPUSettings equals to null after GetIDEMI.");
                        return retVal;
                    }
                }

                // The aspect is created in three cases: null-driver mode, any non-empty
                // aspectFilter, or the adapter reporting the aspect both Available and Found.
                // Example: nd false, aspectFilter "" and Available false gives no aspect and None.
                // When nd is true the filter is never read.
                bool checkAspect = false;

                if (nd == true)
                {
                    checkAspect = true;
                }
                else if (!aspectFilter.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    checkAspect = true;
                }
                else if (iGraphicsAdapter.Available(SMultiVPU3.AspectName) && iGraphicsAdapter.Find(SMultiVPU3.AspectName))
                {
                    checkAspect = true;
                }

                // With a null AspectList nothing is created and None is returned.
                if (checkAspect == true && adapter.AspectList != null)
                {
                    // Create the Aspect and add it to the Adapter
                    bool cousinAspect;

                    RT_MultiVPU3 aspect = new RT_MultiVPU3
                                              (
                                                  adapter,
                                                  iGraphicsAdapter,
                                                  iGraphicsCaste,
                                                  rtCastes,
                                                  iDEMDriverSettings,
                                                  iDEMMultiVPUSettings,
                                                  nd,
                                                  out cousinAspect
                                              );

                    // nFeatures is 1. On a mismatch the exception is caught below, the aspect is
                    // never added, and None is returned.
                    int nsf = aspect.S_.Features.Length;
                    if (nFeatures != nsf) LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + nsf + " instead");
                    adapter.AspectList.Add(aspect);

                    // Perform first time set-up
                    retVal = CheckType.Created;

                    // We don't want console programs to do the first time setup
                    if (cousinAspect == false)
                    {
                        // One-time registration: the dismissable "Supported" flag is set on first
                        // run, so the LaunchPad task entry is written only once per settings
                        // store.
                        if ( nd == false)
                        {
                            String[] location = new String[] { "Runtime", SGraphicsCaste.CasteName, SMultiVPU3.AspectName };
                            String key = "Supported";
                            // Once this flag reads true, later adapters skip writing the entry
                            // again.
                            if (Settings.ReadDismissable(location, key) == false)
                            {
                                Settings.WriteDismissable(location, key, true);

                                String[] baseKeyInfo = new String[] { "LaunchPad", "Tasks" };
                                // Semicolon-separated task description passed as is to the
                                // settings store.
                                String valueInfo = SMultiVPU3.AspectName + ";Launchpad_MultiVPUItem;Launchpad_MultiVPUDescription;True;False;AspectName=" + SMultiVPU3.AspectName;
                                // The value name is the current Stopwatch timestamp, so each write
                                // creates a new entry rather than overwriting an old one.
                                Settings.WriteSetting(baseKeyInfo, Stopwatch.GetTimestamp().ToString(), valueInfo);
                            }
                        }


                        // Loads driver state and marks both dirty flags before anything reads S_
                        // for the enable decision.
                        aspect.DoRefresh();

                        // Events are bound only on the first aspect of a group; cousin aspects
                        // never register, and UnRegisterGraphicsDriverEvent skips them because the
                        // fields stay null.
                        aspect.RegisterGraphicsDriverEvent();

                        // False means nothing was applied: the dirty flags set by DoRefresh are
                        // cleared and DoPreNotify publishes a snapshot without a change
                        // notification. True means Put and Apply already ran, so ChangeAndNotify
                        // reports the change.
                        if (aspect.EnableMVPUIfNeeded() == false)
                        {
                            aspect.HasChanges.Dirty = false;
                            aspect.HasUpdated.Dirty = false;
                            aspect.DoPreNotify();
                        }
                        else
                        {
                            aspect.ChangeAndNotify();
                        }
                    }
                    else
                    {
                        // Cousin aspect: no refresh, event binding or auto-enable, only a
                        // published snapshot of the state built from the cousin.
                        aspect.DoPreNotify();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return retVal;
        }

        protected override void DoDestroy()
        {
            // A reconstruct within the caste's apply (RT_MultiVPU2's post-apply pass starts one) can destroy the
            // aspect while its own post-apply pass is still due: that pass is not run on the destroyed aspect.
            RTCaste_.PostApplyValueChanges -= requestPostApplyValueChanges;
            // Unbinds the driver event, but only when both the action and the event were created.
            UnRegisterGraphicsDriverEvent();
            // Dropping the DEM references after unbinding; any later call that needs them with
            // NullDriver false would fail.
            IDEMDriverSettings_ = null;
            IDEMMultiVPUSettings_ = null;
        }

        public static void Cleanup() { }


        /// <summary>
        /// Throws away a pending request by copying Current back into Requested, then mirrors that
        /// status into the MVPU_ON setting so the registry matches the kept state. Does nothing
        /// when the two already match.
        /// </summary>
        protected override void DoCancel()
        {
            if (false == S_.MultiVPU3.Control.Current.Equals(S_.MultiVPU3.Control.Requested))
            {
                S_.MultiVPU3.Control.Requested = S_.MultiVPU3.Control.Current;
                UpdateMVPUOnRegisterkey(S_.MultiVPU3.Control.Requested.Status);
            }
        }

        /// <summary>
        /// Factory reset is handled as a cancel; MultiVPU3InfoDefault_ is not applied here.
        /// </summary>
        protected override void DoFactory()
        {
            DoCancel();
        }

        /// <summary>
        /// Only a pending change is applied, and only on the master adapter or when dual displays
        /// are not allowed. Example: this adapter is 1, the master is 0 and dual view is allowed,
        /// so this instance does nothing. The driver switch itself waits for
        /// RTCastes_PostApplyValueChanges, which is subscribed here and removes itself when it
        /// runs.
        /// </summary>
        protected override void DoApply()
        {
            if (false == S_.MultiVPU3.Control.Current.Equals(S_.MultiVPU3.Control.Requested))
            {
                if (S_.MasterAdapterIndex == Adapter.SAdapter.Index || false == IsDualViewSupport())
                {
                    SetRegisteryForDriver();
                    RTCaste_.PostApplyValueChanges += requestPostApplyValueChanges;
                }
            }
        }

        /// <summary>
        /// Full refresh from the driver, then link status, then the MVPU property rewritten from
        /// the freshly read Current status. The dirty flags are set at the end so the caste treats
        /// the values as changed and updated.
        /// </summary>
        protected override void DoRefresh()
        {
            privateRefresh();
            UpdateLinkAdapters(false);

            // SetMVPU takes the status as the strings "1" or "0".
            string status = "0";
            if (MultiVPU3InfoCurrent_.Value.Value.Status == true)
            {
                status = "1";
            }
            SetMVPU(status);

            HasChanges.Dirty = true;
            HasUpdated.Dirty = true;
        }

        /// <summary>
        /// On IsOSTypeVistaOrAbove systems, the aspects named by AspectName_Radeon3D and
        /// AspectName_Overdrive on this adapter are refreshed and cancelled. The driver event
        /// binding is then rebuilt, since it may refer to a previous instance of the objects.
        /// </summary>
        protected override void DoReconstruct()
        {
            if (IGraphicsCaste.IsOSTypeVistaOrAbove())
            {
                RefreshOtherRTAspect(Adapter as RTAdapter, AspectName_Radeon3D);
                RefreshOtherRTAspect(Adapter as RTAdapter, AspectName_Overdrive);
            }

            ReRegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Takes a client's SMultiVPU3. It refreshes against the requested slave and decides
        /// whether the request differs. It then either rejects the request, with a popup when
        /// enabling, or stores it and queues display changes. A client object of another type
        /// throws through LogMessages.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SMultiVPU3 sa = clientSAspect as SMultiVPU3;

            if (sa == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SMultiVPU3");
            }

            // privateRefresh ends in DoCancel, which overwrites Requested with Current, so the
            // pending request is saved here and restored after the refresh.
            MultiVPU3Info multiVPU3 = S_.MultiVPU3.Control.Requested;

            // The refresh asks the driver about the client's chosen slave, so state bits and sizes
            // match the pairing being requested.
            privateRefresh(sa.MultiVPU3.Control.Requested.CurrentSlaveIndex);
            UpdateLinkAdapters(false);

            S_.MultiVPU3.Control.Requested = multiVPU3;
            UpdateMVPUOnRegisterkey(S_.MultiVPU3.Control.Requested.Status);

            // The change test differs by OS. On IsOSTypeVistaOrAbove systems only the Status flag
            // counts, so a different slave index with the same status is not a change. Otherwise
            // the full Equals overload with true decides.
            bool osIsVistaOrAbove = IGraphicsCaste.IsOSTypeVistaOrAbove();
            bool requestChange = false;
            
            if (osIsVistaOrAbove)
            {
                if (sa.MultiVPU3.Control.Requested.Status == S_.MultiVPU3.Control.Requested.Status)
                {
                    requestChange = false;
                }
                else
                {
                    requestChange = true;
                }
            }
            else
            {
                requestChange = !S_.MultiVPU3.Control.Requested.Equals(sa.MultiVPU3.Control.Requested, true);
            }

            if (requestChange == true)
            {

                // Rejects when feature usability is inactive or the peer-to-peer failed bit is
                // set. Example: state has MVPUSTATE_PEERTOPEERFAILED and the client asks to
                // enable, so the message pops up and nothing is stored. HasChanges is marked so
                // the client sees the unchanged values again.
                if (UsabilityMultiVPU3Info_.Value.Value.Active == false ||
                    0 < (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED))
                {
                    if (sa.MultiVPU3.Control.Requested.Status == true)
                    {
                        PopUpACEMessage(EEU_ACE3_NAME);
                    }

                    LogMessages.LogError("MultiVPU3 feature supported is not supported, private Cancel called");

                    HasChanges.Dirty = true;
                    return;
                }

                //Save what is requested
                S_.MultiVPU3.Control.Requested = sa.MultiVPU3.Control.Requested;

                // The MVPU_ON setting follows the request right away, before Apply runs.
                UpdateMVPUOnRegisterkey(sa.MultiVPU3.Control.Requested.Status);

                // Enabling remaps the master's displays, picking the mapping code by caste
                // generation, then asks to deactivate the slave's chain. Disabling only tries to
                // move the primary desktop to another enabled chain.
                if (sa.MultiVPU3.Control.Requested.Status == true)
                {
                    if (Generations.GraphicsCasteType.RADEON_NEXTGEN == Generations.GraphicsCasteVersion)
                    {
                        UpdateMasterMappingForRT_N(S_.MasterAdapterIndex);
                    }
                    else
                    {
                        UpdateMasterMapping(S_.MasterAdapterIndex);
                    }

                    DeactivateSlaves(sa.MultiVPU3.Control.Requested.CurrentSlaveIndex);
                }
                else
                {
                    SetPrimaryDesktopToOtherChain(S_.MasterAdapterIndex);
                }
            }
        }

        /// <summary>
        /// Writes "1" or "0" as MVPU_ON under the subkey in D3D_Subkey_Name for this adapter;
        /// skipped in null-driver mode.
        /// </summary>
        private void UpdateMVPUOnRegisterkey(bool mvpuStatus)
        {
            if (NullDriver == false)
            {
                IDEMDriverSettings_.Set(Adapter.SAdapter.Index,
                                    4,
                                    D3D_Subkey_Name,
                                    MVPU_On_Name,
                                    mvpuStatus ? "1"
                                        : "0");
            }
        }

        /// <summary>
        /// Clients get a new SMultiVPU3 built from S_; DoRealGet below hands out S_ itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SMultiVPU3(S_);
        }

        protected sealed override SCCAA DoRealGet()
        {
            return S_;
        }

        /// <summary>
        /// NoteChange runs on S_ before the snapshot is taken, so the SAspect copy reflects it.
        /// </summary>
        protected override void DoPreNotify()
        {
            //Now update the real value
            S_.NoteChange();

            // Only copy the real value to the copy that is returned by Get
            // This is essentially a copy-on-write mechanism
            // It only copies when someone wants to make some changes
            SAspect = new SMultiVPU3(S_);
        }

        /// <summary>
        /// Waits REQUEST_REFRESH_WAIT (200) milliseconds on the calling thread, then refreshes;
        /// does nothing while the adapter is being destroyed.
        /// </summary>
        public void requestRefreshNow()
        {
            if (!(Adapter as IRTAdapter).Destroying)
            {
                Thread.Sleep(REQUEST_REFRESH_WAIT);
                Refresh();
            }
        }

        /// <summary>
        /// Returns the driver's State bitmask for the given slave, with this adapter as master.
        /// Returns 0 while the adapter is being destroyed or when the query throws. The status code
        /// from the query is not checked.
        /// </summary>
        public int GetMVPUStateInfo(int slaveIndex)
        {
            int state = 0;
            if (!(Adapter as IRTAdapter).Destroying)
            {
                lock (LockCCAA)
                {
                    try
                    {
                        MultiVPUInfoStruct multiVPUStruct = new MultiVPUInfoStruct();

                        GetMVPUStatInfoCheck(ref multiVPUStruct, slaveIndex);

                        state = multiVPUStruct.State;
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Uses this adapter as the master in the query.
        /// </summary>
        private int GetMVPUStatInfoCheck(ref MultiVPUInfoStruct multiVPUStruct, int slaveIndex)
        {
            return GetMVPUStatInfoCheckWithMaster(ref multiVPUStruct, slaveIndex, Adapter.SAdapter.Index);
        }

        /// <summary>
        /// With NullDriver the stub below answers for any master and slave; otherwise the DEM
        /// multi-VPU interface is asked. Both return a status code where SUCCESS is 0.
        /// </summary>
        private int GetMVPUStatInfoCheckWithMaster(ref MultiVPUInfoStruct multiVPUStruct, int slaveIndex, int masterIndex)
        {
            if (NullDriver == false)
            {
                return IDEMMultiVPUSettings_.GetMultiVPUInfo(masterIndex, ref multiVPUStruct, slaveIndex);
            }
            else
            {
                return GetMultiVPUInfo(masterIndex, ref multiVPUStruct, slaveIndex);
            }
        }

        /// <summary>
        /// Null-driver stub: always reports multi-VPU supported and on, slave index 0, zero sizes
        /// and pipes, state 0. Both candidate lists get the same two-entry array, so privateRefresh
        /// fills MastersList_ and SlavesList_ with 1 and 2. The first argument is not read.
        /// </summary>
        private int GetMultiVPUInfo(int p, ref MultiVPUInfoStruct multiVPUStruct, int slaveIndex)
        {
            int retVal = SUCCESS;

            multiVPUStruct.CurrentSlaveIndex = 0;
            multiVPUStruct.CurrentStatus = true;
            multiVPUStruct.DefaultSlaveIndex = 0;
            multiVPUStruct.DefaultStatus = true;
            multiVPUStruct.DeviceIndex = 0;
            multiVPUStruct.MaxBanks = 0;
            multiVPUStruct.MaxFBSize = 0;
            multiVPUStruct.MaxVisFBSize = 0;
            multiVPUStruct.MaxPipes = 0;
            int[] deviceArr = { 1, 2 };
            multiVPUStruct.PossibleMasters = deviceArr;
            multiVPUStruct.PossibleSlaves = deviceArr;
            multiVPUStruct.State = 0;
            multiVPUStruct.Supported = true;

            return retVal;
        }

        /// <summary>
        /// Sets a flag read by the next RTCastes_PostApplyValueChanges run: it then takes Requested
        /// as Current instead of re-reading the driver. That run clears the flag again.
        /// </summary>
        public void requestNoRefreshApply()
        {
            if (!(Adapter as IRTAdapter).Destroying)
            {
                NoRefreshApply_ = true;
            }
        }

        /// <summary>
        /// Called on other adapters' aspects by RefreshOtherMVPU after an apply. It re-reads the
        /// driver, drops any pending request, and raises a change notification.
        /// </summary>
        public void RefreshFromOtherMVPU()
        {
            privateRefresh();
            DoCancel();

            HasChanges.Dirty = true;
            HasUpdated.Dirty = true;
            ChangeAndNotify();
        }

        /// <summary>
        /// Changes one slot of the DMInfo's display list by reading the entry, setting its
        /// DisplayIndex and storing it back in the same slot. The slot must exist; only the ForRT_N
        /// variants check the count.
        /// </summary>
        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo displayIDList = dmInfo.MapInfo.DisplayIDList[displayIndex];
            displayIDList.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[displayIndex] = displayIDList;
        }

        /// <summary>
        /// Same read, change and store-back as above, for a bare MapInfo.
        /// </summary>
        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo displayIDList = mapInfo.DisplayIDList[displayIndex];
            displayIDList.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[displayIndex] = displayIDList;
        }

        /// <summary>
        /// Refreshes for the slave index currently requested in S_.
        /// </summary>
        private bool privateRefresh()
        {
            return privateRefresh(S_.MultiVPU3.Control.Requested.CurrentSlaveIndex);
        }

        /// <summary>
        /// Queries the driver and fills the Secured size, state, usability, current/default info,
        /// lists and master index from the result. It always ends with DoCancel, which copies the
        /// fresh Current over Requested. Exceptions are logged and true is still returned.
        /// </summary>
        private bool privateRefresh(int slaveIndex)
        {
            bool retVal = true;
            try
            {
                MultiVPUInfoStruct multiVPUStruct;

                int statusCode = SUCCESS;

                // Available is set true before the query, so the value from a previous failed
                // refresh does not remain while the driver is asked again.
                UsabilityMultiVPU3Info_.SetValue(UpdateUsability(true,
                    UsabilityMultiVPU3Info_.Value.Value.Supported,
                    UsabilityMultiVPU3Info_.Value.Value.Accessible));

                multiVPUStruct = new MultiVPUInfoStruct();

                // The status code is kept for the block after the state-bit chain; the struct
                // fields are copied below whatever the code.
                statusCode = GetMVPUStatInfoCheck(ref multiVPUStruct, slaveIndex);

                MVPUFBSize_.SetValue(multiVPUStruct.MaxFBSize);
                MVPUFBBankSize_.SetValue(multiVPUStruct.MaxBanks);
                MVPUVisibleFBSize_.SetValue(multiVPUStruct.MaxVisFBSize);
                MVPUPipes_.SetValue(multiVPUStruct.MaxPipes);
                MVPUState_.SetValue(multiVPUStruct.State);

                // Available now takes the driver's Supported flag; the state-bit chain below can
                // only lower it.
                UsabilityMultiVPU3Info_.SetValue(UpdateUsability(multiVPUStruct.Supported,
                    UsabilityMultiVPU3Info_.Value.Value.Supported,
                    UsabilityMultiVPU3Info_.Value.Value.Accessible));

                // The state bits are checked in priority order and only the first match acts.
                // Example: a state with both MVPUSTATE_3DACTIVE and MVPUSTATE_NODISPLAYCONNECT
                // takes just the first branch; both branches make the feature unavailable.
                if (SMultiVPU3.MVPUSTATE_3DACTIVE == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_3DACTIVE))
                {
                    UsabilityMultiVPU3Info_.SetValue(UpdateUsability(false,
                        UsabilityMultiVPU3Info_.Value.Value.Supported,
                        UsabilityMultiVPU3Info_.Value.Value.Accessible));
                }
                else if ( SMultiVPU3.MVPUSTATE_NOPRIMARYVIEW == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_NOPRIMARYVIEW))
                {
                    // No-primary-view while enabled: on a real driver it tries to make this
                    // adapter primary and mode-switches every active adapter. Then, in null-driver
                    // mode too, it queues a later refresh of this adapter.
                    if (multiVPUStruct.CurrentStatus == true)
                    {
                        if (NullDriver == false)
                        {
                            if (IGraphicsCaste.SetToPrimaryAvailable(Adapter.SAdapter.Index) == true)
                            {
                                // The ADL entry points may be null; a null pointer or a nonzero
                                // return is only logged and the refresh carries on.
                                if ((ADL.ADL.ADL_Adapter_Primary_Set == null) || (0 != ADL.ADL.ADL_Adapter_Primary_Set(Adapter.SAdapter.Index)))
                                {
                                    LogMessages.LogError("FAILED: ADL.ADL.ADL_Adapter_Primary_Set");
                                }
                            }
                            SAdapter[] sas = IGraphicsCaste.GetSAdapters();
                            // Each active adapter is mode-switched in turn, and a failure is
                            // logged without stopping the loop.
                            foreach (SAdapter sa in sas)
                            {
                                if ((sa.Active == true) && (ADL.ADL.ADL_Adapter_ModeSwitch != null) && (0 != ADL.ADL.ADL_Adapter_ModeSwitch(sa.Index)))
                                {
                                    LogMessages.LogError("FAILED :ADL_Adapter_ModeSwitch");
                                }
                            }
                            Utilities.CleanUnattachedDevicesModeInRegistery();
                        }

                        IGraphicsCaste.RequestRefreshAdapterLater(Adapter.SAdapter.Index);
                    }
                }
                else if (SMultiVPU3.MVPUSTATE_ERRORGETTINGSTATUS == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_ERRORGETTINGSTATUS))
                {
                    UsabilityMultiVPU3Info_.SetValue(UpdateUsability(false,
                        UsabilityMultiVPU3Info_.Value.Value.Supported,
                        UsabilityMultiVPU3Info_.Value.Value.Accessible));

                }
                else if ( (SMultiVPU3.MVPUSTATE_INVALIDINTERCONNECTION == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_INVALIDINTERCONNECTION)) 
                        ||( SMultiVPU3.MVPUSTATE_NODISPLAYCONNECT == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_NODISPLAYCONNECT)))
                {
                    UsabilityMultiVPU3Info_.SetValue(UpdateUsability(false,
                        UsabilityMultiVPU3Info_.Value.Value.Supported,
                        UsabilityMultiVPU3Info_.Value.Value.Accessible));
                }
                {
                    // This block runs after the state-bit chain whichever branch matched. A failed
                    // query makes the feature unavailable and resets both Current and Default to a
                    // new MultiVPU3Info.
                    if (SUCCESS != statusCode)
                    {
                        UsabilityMultiVPU3Info_.SetValue(UpdateUsability(false,
                            UsabilityMultiVPU3Info_.Value.Value.Supported,
                            UsabilityMultiVPU3Info_.Value.Value.Accessible));

                        MultiVPU3Info info = new MultiVPU3Info();
                        MultiVPU3InfoCurrent_.SetValue(info);
                        MultiVPU3InfoDefault_.SetValue(info);
                    }
                    else
                    {
                        // On success both lists are rebuilt from scratch. If either candidate
                        // array is null both lists stay empty, which leaves nothing for
                        // EnableMVPUIfNeeded to choose.
                        int i = 0;
                        MultiVPU3Info currentInfo = new MultiVPU3Info(multiVPUStruct.CurrentStatus, multiVPUStruct.CurrentSlaveIndex);
                        MultiVPU3Info defaultInfo = new MultiVPU3Info(multiVPUStruct.DefaultStatus, multiVPUStruct.DefaultSlaveIndex);
                        MastersList_.Clear();
                        SlavesList_.Clear();
                        if (multiVPUStruct.PossibleMasters != null && multiVPUStruct.PossibleSlaves != null)
                        {
                            for (i = 0; i < multiVPUStruct.PossibleMasters.Length; i++)
                            {
                                MastersList_.Add(multiVPUStruct.PossibleMasters[i]);
                            }
                            for (i = 0; i < multiVPUStruct.PossibleSlaves.Length; i++)
                            {
                                SlavesList_.Add(multiVPUStruct.PossibleSlaves[i]);
                            }
                        }

                        MultiVPU3InfoCurrent_.SetValue(currentInfo);
                        MultiVPU3InfoDefault_.SetValue(defaultInfo);


                        // The master is picked by generation: the ForRT_N search walks every
                        // enabled cousin, while the other handles one associated adapter and two
                        // controller slots.
                        SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(Adapter.SAdapter.Index) as SGraphicsAdapter;
                        if (Generations.GraphicsCasteType.RADEON_NEXTGEN == Generations.GraphicsCasteVersion)
                        {
                            currentMasterAdapterIndex_.SetValue(GetMVPUAdapterIndexForRT_N(sga));
                        }
                        else
                        {
                            currentMasterAdapterIndex_.SetValue(GetMVPUAdapterIndex(sga));             
                        }                
                    }
                    // Runs on success and on failure, so after any refresh Requested equals the
                    // just-read Current; DoPut saves and restores Requested around this for that
                    // reason.
                    DoCancel();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the Secured values keep whatever was set before the
                // failure.
                LogMessages.Exception(ex);
            }
            return retVal;
        }

        /// <summary>
        /// One-shot handler run by the caste after values are applied. It removes itself first, so
        /// each DoApply gets at most one run. It returns true only when Current differed from
        /// Requested and a set was tried. Every run that gets the lock clears NoRefreshApply_.
        /// </summary>
        private bool RTCastes_PostApplyValueChanges()
        {
            bool retVal = false;

            RTCaste_.PostApplyValueChanges -= requestPostApplyValueChanges;

            try
            {
                lock (LockCCAA)
                {
                    // No pending difference between the current value and the request: nothing is
                    // sent and only the flag reset below happens.
                    if (false == MultiVPU3InfoCurrent_.Value.Equals(S_.MultiVPU3.Control.Requested))
                    {
                        retVal = true;

                        // Unattached device modes are cleaned before enabling, on real drivers
                        // only.
                        if (S_.MultiVPU3.Control.Requested.Status == true && NullDriver == false)
                        {
                            Utilities.CleanUnattachedDevicesModeInRegistery();
                        }

                        int result = SUCCESS;
                        MultiVPUInfoStruct multiVPUStruct = new MultiVPUInfoStruct();
                        multiVPUStruct.CurrentStatus = S_.MultiVPU3.Control.Requested.Status;
                        multiVPUStruct.CurrentSlaveIndex = S_.MultiVPU3.Control.Requested.CurrentSlaveIndex;

                        // In null-driver mode result stays SUCCESS, so the success path below runs
                        // without any driver call.
                        if (NullDriver == false)
                        {
                            // If the driver refuses, the state is normally re-read here and other
                            // adapters are refreshed. With NoRefreshApply_ set, Current is simply
                            // taken as Requested.
                            result = IDEMMultiVPUSettings_.SetMultiVPUInfo(Adapter.SAdapter.Index, ref multiVPUStruct);
                            if (SUCCESS != result)
                            {
                                if (NoRefreshApply_ == false)
                                {
                                    privateRefresh();
                                    RefreshOtherMVPU();
                                }
                                else
                                {
                                    MultiVPU3InfoCurrent_.SetValue(S_.MultiVPU3.Control.Requested);
                                }
                            }
                        }

                        // Downgrade values are written again after the set, from whatever
                        // MVPUState_ and sizes are held now.
                        SetRegisteryForDriver();

                        IGraphicsCaste.Keep();

                        string status = "0";
                        // Success: writes MVPU as "1" or "0" and queues a mode switch and adapter
                        // refreshes for this adapter and its enabled cousins. Before
                        // IsOSTypeVistaOrAbove systems, unless NoRefreshApply_ is set, the state
                        // is re-read from the driver. Otherwise the request is assumed to be in
                        // effect and DoCancel realigns Requested with it.
                        if (SUCCESS == result)
                        {
                            if (S_.MultiVPU3.Control.Requested.Status == true)
                            {
                                status = "1";
                            }
                            SetMVPU(status);

                            IGraphicsAdapter.RequestModeSwitchLater();
                            IGraphicsCaste.RequestRefreshAdapterLater(Adapter.SAdapter.Index);
                            PostApplyrefresh_masters(Adapter.SAdapter.Index);

                            if (NoRefreshApply_ == false && IGraphicsCaste != null && IGraphicsCaste.IsOSTypeVistaOrAbove() == false)
                            {
                                privateRefresh();
                                RefreshOtherMVPU();
                            }
                            else
                            {
                                MultiVPU3InfoCurrent_.SetValue(S_.MultiVPU3.Control.Requested);
                                DoCancel();
                            }
                        }
                        else
                        {
                            if (NoRefreshApply_ == true)
                            {
                                MultiVPU3InfoCurrent_.SetValue(S_.MultiVPU3.Control.Requested);
                            }
                            DoCancel();
                            if (MultiVPU3InfoCurrent_.Value.Value.Status == true)
                            {
                                status = "1";
                            }
                            SetMVPU(status);
                            PostApplyrefresh_masters(Adapter.SAdapter.Index);

                            LogMessages.LogError("MultiVPU3 Set failed with error");
                        }

                        // Both flags plus the notification at the end make clients see the result
                        // of the set.
                        HasChanges.Dirty = true;
                        HasUpdated.Dirty = true;
                        UpdateLinkAdapters(false);

                        ChangeAndNotify();
                    }

                    // Cleared on every run that reaches the lock, so a requestNoRefreshApply call
                    // only affects the next post-apply pass.
                    NoRefreshApply_ = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Queues a later refresh for the given adapter and each of its enabled cousins. Before
        /// IsOSTypeVistaOrAbove systems it also refreshes and cancels the aspects named by
        /// AspectName_Overdrive and AspectName_Radeon3D on those adapters. Relies on AdapterList
        /// being indexed by adapter index.
        /// </summary>
        private void PostApplyrefresh_masters(int adapterIndex)
        {
            List<int> enabledCousins = null;
            IGraphicsCaste.GetEnabledCousins(adapterIndex, out enabledCousins);
            enabledCousins.Add(adapterIndex);
            for (int i = 0; i < enabledCousins.Count; i++)
            {
                int adapter = enabledCousins[i];
                IGraphicsCaste.RequestRefreshAdapterLater(adapter);
                if (!IGraphicsCaste.IsOSTypeVistaOrAbove())
                {
                    RTAdapter rtadapters = Adapter.Caste.AdapterList[adapter] as RTAdapter;
                    if (rtadapters != null)
                    {
                        RefreshOtherRTAspect(rtadapters, AspectName_Overdrive);
                        RefreshOtherRTAspect(rtadapters, AspectName_Radeon3D);
                    }
                }
            }  
        }

        /// <summary>
        /// Refresh is followed by Cancel, so each matching aspect drops any pending request and
        /// keeps the freshly read values.
        /// </summary>
        private void RefreshOtherRTAspect(RTAdapter rtadapters, string aspectName)
        {
            RTAspect[] rtaspects = rtadapters.FindRTAspects(aspectName);
            int count = rtaspects.Length;
            for (int i = 0; i < count; i++)
            {
                RTAspect rtaspect = rtaspects[i];
                if (rtaspect != null)
                {
                    rtaspect.Refresh();
                    rtaspect.Cancel();
                }
            }  
        }

        /// <summary>
        /// Pushes a refresh into the multi-VPU aspect of every active adapter outside this pair,
        /// meaning this adapter and its first associated adapter. Each such aspect is cast to
        /// RT_MultiVPU3, so anything found under that aspect name is expected to be one.
        /// </summary>
        private void RefreshOtherMVPU()
        {
            if (IGraphicsCaste_ == null) return;

            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
            int currentAdapterIndex = Adapter.SAdapter.Index;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(currentAdapterIndex) as SGraphicsAdapter;
            // sga is this adapter's own entry, so the call returns its first associated adapter,
            // or -1 when there is none.
            int cousinAdapterIndex = GetCousinAdapterIndex(sga, currentAdapterIndex);
            foreach (SAdapter sAdapter in sAdapters)
            {
                if (sAdapter.Active == true && sAdapter.Index != currentAdapterIndex && sAdapter.Index != cousinAdapterIndex)
                {
                    RTAdapter rtadapters = Adapter.Caste.AdapterList[sAdapter.Index] as RTAdapter;
                    if (rtadapters != null)
                    {
                        RTAspect[] rtaspects = rtadapters.FindRTAspects(SMultiVPU3.AspectName);
                        foreach (RTAspect rtaspect in rtaspects)
                        {
                            if (rtaspect != null)
                            {
                                ((RT_MultiVPU3)rtaspect).RefreshFromOtherMVPU();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Syncs the MVPU property under the D3D_Subkey_Name subkey. If the read succeeds, enabling
        /// overwrites only a stored "0" and any other stored value is written back unchanged, while
        /// disabling always writes "0". If the read fails the requested value is written. Set is
        /// called in every case. Exceptions are logged and SUCCESS is returned; in null-driver mode
        /// nothing is touched.
        /// </summary>
        private int SetMVPU(string mvpuStatus)
        {
            int retVal = SUCCESS;
            if (NullDriver == false)
            {
                try
                {
                    // A one-element request with one feature and one property, filled with the
                    // property and subkey names before the read.
                    AspectSetting[] d3d = new AspectSetting[1];
                    d3d[0].FeatureList = new FeatureSetting[1];
                    d3d[0].FeatureList[0].PropertyList = new PropertySetting[1];
                    d3d[0].FeatureList[0].PropertyList[0].WriteRead.PropertyName = MVPU_Name;
                    d3d[0].FeatureList[0].PropertyList[0].WriteRead.SubKeyName = D3D_Subkey_Name;
                    int iResult = IDEMDriverSettings_.Get(Adapter.SAdapter.Index, d3d);
                    if (iResult == SUCCESS)
                    {
                        // enable mvpu and current mvpu state is disable(0)
                        if (("1" == mvpuStatus) && (d3d[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue == "0"))
                        {
                            d3d[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                        }

                        // disable mvpu
                        if ("0" == mvpuStatus)
                        {
                            d3d[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                        }
                    }
                    else
                    {
                        // enable or disable mvpu
                        d3d[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                    }

                    retVal = IDEMDriverSettings_.Set(Adapter.SAdapter.Index, d3d);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sends a three-part signature, the start name, EEU_NAME and the given message, through
        /// Communications.CallMOM.
        /// </summary>
        private void PopUpACEMessage(string aceMessage)
        {
            String[] Signature = new String[] { Start_Name, EEU_NAME, aceMessage };
            Communications.CallMOM(Signature);
        }

        /// <summary>
        /// Returns the lowest adapter index whose published multi-VPU snapshot is Active with
        /// Current status on, or -1 when there is none. It reads snapshots from the caste, not live
        /// driver state.
        /// </summary>
        public int GetCurrentEnabledMultiVPU3()
        {
            int retVal = -1;  // No masters found.


            int numberOfAdapters = IGraphicsCaste.GetNumberOfAdapters();

            for (int currentAdapterIndex = 0; currentAdapterIndex < numberOfAdapters; currentAdapterIndex++)
            {
                SAspect aspect = IGraphicsCaste.GetSAspect(currentAdapterIndex, SMultiVPU3.AspectName);

                if (aspect != null)
                {
                    SMultiVPU3 sMVPU = aspect as SMultiVPU3;

                    if (sMVPU != null)
                    {
                        if (sMVPU.MultiVPU3.Active == true &&
                           sMVPU.MultiVPU3.Control.Current.Status == true)
                        {
                            retVal = currentAdapterIndex;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// With checkCurrentValue this adapter's Current status counts; without it, the pending
        /// Requested status counts. If that is off, any other adapter with an active snapshot that
        /// is on makes the result true. Example: false passed, Requested off, adapter 2 active and
        /// on, so the result is true.
        /// </summary>
        private bool IsMultiVPU3Enabled(bool checkCurrentValue)
        {
            bool retVal = false;
            if ((MultiVPU3InfoCurrent_.Value.Value.Status == true && 
                checkCurrentValue == true)     
                ||
                (S_.MultiVPU3.Control.Requested.Status == true &&
                checkCurrentValue == false))
            {
                retVal = true;
            }
            else
            {
                int numberOfAdapters = IGraphicsCaste.GetNumberOfAdapters();
                for (int currentAdapterIndex = 0; currentAdapterIndex < numberOfAdapters; currentAdapterIndex++)
                {
                    if (currentAdapterIndex == Adapter.SAdapter.Index)
                        continue;

                    SAspect aspect = IGraphicsCaste.GetSAspect(currentAdapterIndex, SMultiVPU3.AspectName);

                    if (aspect != null)
                    {
                        SMultiVPU3 sMVPU = aspect as SMultiVPU3;

                        if (sMVPU != null)
                        {
                            if (sMVPU.MultiVPU3.Active == true &&
                               sMVPU.MultiVPU3.Control.Current.Status == true)
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds a Usability from the three flags, starting from the Usability(true) constructor.
        /// </summary>
        private Usability UpdateUsability(bool available, bool supported, Privilege accessible)
        {
            Usability usability = new Usability(true);

            usability.Available = available;
            usability.Supported = supported;
            usability.Accessible = accessible;

            return usability;
        }

        /// <summary>
        /// Writes the memory, pipe, visible-memory and bank downgrade values for the driver.
        /// Skipped in null-driver mode, on IsOSTypeVistaOrAbove systems, and when the
        /// driver-handles-downgrade bit is set. Disabling zeroes all four values. Enabling writes
        /// each value when its request-or-done bit pair shows in MVPUState_. The sizes are written
        /// only when positive; pipes are written whatever their value. Example:
        /// MVPUSTATE_DOWNGRADEMEM set with MVPUFBSize_ 0 writes nothing for memory.
        /// </summary>
        private void SetRegisteryForDriver()
        {
            if (NullDriver == false)
            {
                if (IGraphicsCaste.IsOSTypeVistaOrAbove())
                {
                    return;
                }

                if (SMultiVPU3.CIMVPUSTATE_DRV_HANDLE_DOWNGRADE_KEY != (MVPUState_.Value.Value & SMultiVPU3.CIMVPUSTATE_DRV_HANDLE_DOWNGRADE_KEY))
                {
                    if (S_.MultiVPU3.Control.Requested.Status == false)
                    {
                        IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPUMemoryDowngrade_Name, 0);
                        IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, PipeChannels_Name, 0);
                        IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPULimitVisibleMemory_Name, 0);
                        IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPUMemoryBankDowngrade_Name, 0);
                    }
                    else
                    {
                        if (SMultiVPU3.MVPUSTATE_DOWNGRADEMEM == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_DOWNGRADEMEM) ||
                            SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED))
                        {
                            if (MVPUFBSize_.Value.Value > 0)
                            {
                                IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPUMemoryDowngrade_Name, MVPUFBSize_.Value.Value);
                            }
                        }
                        if (SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES) ||
                            SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED))
                        {
                            IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, PipeChannels_Name, MVPUPipes_.Value.Value);
                        }
                        if (SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM) ||
                            SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED == (MVPUState_.Value.Value & SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED))
                        {
                            if (MVPUVisibleFBSize_.Value.Value > 0)
                            {
                                IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPULimitVisibleMemory_Name, MVPUVisibleFBSize_.Value.Value);
                            }
                        }
                        if (SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS == (MVPUState_.Value.Value & SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS) ||
                            SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED == (MVPUState_.Value.Value & SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED))
                        {
                            if (MVPUFBBankSize_.Value.Value > 0)
                            {
                                IDEMDriverSettings_.Set(Adapter.SAdapter.Index, 4, MVPUMemoryBankDowngrade_Name, MVPUFBBankSize_.Value.Value);
                            }
                        }
                    }
                }
            }
        }

        private void Quiesce()
        {
            if (IGraphicsCaste.IsOSTypeVistaOrAbove() == true)
            {
                String[] sig = new String[] { "quiesce" };
                Communications.CallMOM(sig);
            }
        }

        /// <summary>
        /// Asks the caste to link SlavesList_ adapters when Current status is on and to unlink them
        /// otherwise, with sendNotification passed through.
        /// </summary>
        private void UpdateLinkAdapters(bool sendNotification)
        {
            List<int> indices = new List<int>();
            bool enableAdapters = false;
            if (S_.MultiVPU3.Control.Current.Status == true)
            {
                indices.Add(S_.MultiVPU3.Control.Current.CurrentSlaveIndex);
                enableAdapters = true;
            }
            else
            {
                foreach (int i in SlavesList_)
                {
                    indices.Add(i);
                }
            }
            IGraphicsCaste.SetAdaptersLinkStatus(SlavesList_, enableAdapters, sendNotification);
        }

        /// <summary>
        /// Install-time auto-enable. The flag is cleared before anything else, so it acts once even
        /// if the apply fails. It enables only when Current is off and a slave exists, using
        /// SlavesList[0]. Put then Apply run through the component, and true is returned only in
        /// that case.
        /// </summary>
        private bool EnableMVPUIfNeeded()
        {
            bool retBool = false;
            // Works on a DoGet copy so the request goes through Put like a client's would.
            SMultiVPU3 sMVPU = (SMultiVPU3)DoGet();
            bool needToEnableMVPU = Services.TRUE(Settings.ReadSetting(regLocation_, InstallEnableKey));
            if (needToEnableMVPU == true)
            {
                Settings.WriteSetting(regLocation_, InstallEnableKey, bool.FalseString);
                if (sMVPU.MultiVPU3.Control.Current.Status == false && sMVPU.SlavesList.Length > 0)
                {
                    MultiVPU3Info newRequest = sMVPU.MultiVPU3.Control.Requested;
                    newRequest.CurrentSlaveIndex = sMVPU.SlavesList[0];
                    newRequest.Status = true;
                    sMVPU.MultiVPU3.Control.Requested = newRequest;
                    Put(sMVPU);
                    this.IRTComponent.Apply();
                    retBool = true;
                }
            }

            return retBool;
        }

        /// <summary>
        /// Unbinds the old action and event before new ones replace the fields.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Only runs when both objects exist; aspects that never registered, such as cousins, skip
        /// it.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if ((PrivateGDAction_ != null) && (privateGDEvent_ != null))
            {
                PrivateGDAction_.Unbind(privateGDEvent_);
                PrivateGDAction_.Delete();
                privateGDEvent_.Delete();
            }
        }

        /// <summary>
        /// Creates a new action and event pair for the event named by MVPUEventName; calling it
        /// twice without unregistering loses the earlier references.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);

            EventDescriptor eventDescriptor = new GDEventDescriptor(MVPUEventName);

            privateGDEvent_ = new PrivateEvent(eventDescriptor);

            PrivateGDAction_.Bind(privateGDEvent_);
        }

        /// <summary>
        /// Driver notification: a full refresh and change notification under LockCCAA, so it cannot
        /// interleave with the post-apply handler or state queries.
        /// </summary>
        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            lock (LockCCAA)
            {
                DoRefresh();
                ChangeAndNotify();
            }
        }

        /// <summary>
        /// Builds display-manager assignments for enabling multi-VPU on the master. The start is
        /// the master's DMInfo with both display slots cleared to -1. Each mapping manner then
        /// chooses which displays stay and in which slot. Entries are queued only when the list is
        /// non-empty, after an optional primary-desktop request.
        /// </summary>
        private void UpdateMasterMapping(int adapterIndex)
        {
            bool isDualViewSupport = IsDualViewSupport();
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;

            DMInfo dmInfo = null;
            List<DMInfo> dmInfoList = new List<DMInfo>();
            int adapter0 = S_.MasterAdapterIndex;
            bool needChangeToPrimary = false;

            // DoPut passes S_.MasterAdapterIndex, so in that path adapter0 and adapterIndex name
            // the same adapter that sga describes.
            dmInfo = new DMInfo
                (
                adapter0,
                sga.OSAdapterIndex,
                sga.Present,
                sga.DisplaysManagerInfo.Active.Control.Requested,
                sga.DisplaysManagerInfo.Primary.Control.Requested,
                sga.DisplaysManagerInfo.Mode.Control.Requested,
                sga.DisplaysManagerInfo.Mapping.Control.Requested,
                false
                );
            dmInfo.IsActive = true;

            SetDisplayIDList(0, -1, ref dmInfo);
            SetDisplayIDList(1, -1, ref dmInfo);
            dmInfo.MapInfo.Manner = sga.DisplaysManagerInfo.Mapping.Control.Requested.Manner;
            dmInfo.ModeInfo.Orientation = Angle.Angle0000;

            // The primary move is considered only when the caste allows this adapter to become
            // primary.
            if (IGraphicsCaste.SetToPrimaryAvailable(adapter0) == true)
            {
                needChangeToPrimary = NeedTochangeTheAdpterToPrimaryDesktop(sga, adapter0);
            }

            switch (sga.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
            {
                case Mannerism.DUAL_VIEW:
                    // Dual view without dual-display support: one valid display is kept on this
                    // adapter, which is made active and primary with manner NONE, and the opposite
                    // controller's adapter is marked inactive. Both entries go into the list.
                    if (isDualViewSupport == false)
                    {
                        int disabledAdapterIndex = -1;
                        int theValidDeviceIndex = 0;
                        // Also returns, through disabledAdapterIndex, the adapter whose controller
                        // was not picked; it stays -1 when no valid display is found.
                        theValidDeviceIndex = this.SelectOneValidDeviceIndexInTwoDrivers(sga.DisplaysManagerInfo, adapterIndex, ref disabledAdapterIndex);
                        dmInfo = new DMInfo
                            (
                            sga.Index,
                            sga.OSAdapterIndex,
                            sga.Present,
                            sga.DisplaysManagerInfo.Active.Control.Requested,
                            sga.DisplaysManagerInfo.Primary.Control.Requested,
                            sga.DisplaysManagerInfo.Mode.Control.Requested,
                            sga.DisplaysManagerInfo.Mapping.Control.Requested,
                            false
                            );

                        dmInfo.IsActive = true;
                        dmInfo.IsPrimary = true;
                        SetDisplayIDList(0, theValidDeviceIndex, ref dmInfo);
                        SetDisplayIDList(1, -1, ref dmInfo);
                        dmInfo.MapInfo.Manner = Mannerism.NONE;
                        dmInfo.ModeInfo.Orientation = Angle.Angle0000;
                        dmInfoList.Add(dmInfo);

                        // GetSAdapter gets the index of the unpicked adapter, or -1 if none was
                        // found.
                        SGraphicsAdapter theOtherSAdapter = IGraphicsCaste.GetSAdapter(disabledAdapterIndex) as SGraphicsAdapter;
                        dmInfo = new DMInfo
                            (
                                theOtherSAdapter.Index,
                                theOtherSAdapter.OSAdapterIndex,
                                theOtherSAdapter.Present,
                                theOtherSAdapter.DisplaysManagerInfo.Active.Control.Requested,
                                theOtherSAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                theOtherSAdapter.DisplaysManagerInfo.Mode.Control.Requested,
                                theOtherSAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                false
                            );

                        dmInfo.IsActive = false;
                        dmInfo.IsPrimary = false;
                        dmInfoList.Add(dmInfo);
                    }
                    else
                    {
                        // Dual view allowed: the two display slots are swapped unless this adapter
                        // sits on the primary controller with a valid display. In that case the
                        // order is kept, and only before IsOSTypeVistaOrAbove systems. Example:
                        // requested slots [3,5] with this adapter's display invalid gives [5,3].
                        int cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);
                        // get current saved display mapping info:
                        // either dual view - non mvpu, dual view - mvpu vertical or manner none.
                        bool isMappedToPrimaryController = IsMappedToPrimaryController(sga, adapterIndex);

                        bool isThisAdapterMvpuValid = IsDisplayMVPUValidForTheDriver(sga, adapterIndex);
                        bool isTheCousinAdapterMvpuValid = IsDisplayMVPUValidForTheDriver(sga, cousinAdapterIndex);

                        // Nothing is queued in this branch for a negative adapter index or when
                        // neither adapter of the pair has a valid display.
                        if (adapterIndex >= 0)
                        {
                            if (isThisAdapterMvpuValid == true || isTheCousinAdapterMvpuValid == true)
                            {
                                if (!isMappedToPrimaryController || !isThisAdapterMvpuValid)
                                {
                                    this.SetDisplayIDList(0, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, ref dmInfo);
                                    this.SetDisplayIDList(1, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                                    dmInfoList.Add(dmInfo);
                                }
                                else
                                {
                                    // Vista has a built-in display swap mechanism, so Ace should not swap the displays.
                                    if( !IGraphicsCaste.IsOSTypeVistaOrAbove() )
                                    {
                                        this.SetDisplayIDList(0, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                                        this.SetDisplayIDList(1, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, ref dmInfo);
                                        dmInfoList.Add(dmInfo);
                                    }
                                }

                                if (needChangeToPrimary)
                                {
                                    IGraphicsCaste.RequestSetPrimaryLater(adapterIndex);
                                }
                            }
                        }
                    }
                    break;
                case Mannerism.DUAL_CONTROLLER:
                    // Dual controller: without dual-display support one valid display goes into
                    // slot 0 with manner NONE. With support, slots are swapped when controller 0's
                    // display is invalid, and kept in order before IsOSTypeVistaOrAbove systems.
                    int theValidDeviceIndexOneDriver = SelectOneValidDeviceIndexInOneDriver(sga.DisplaysManagerInfo);

                    if (isDualViewSupport == false)
                    {
                        this.SetDisplayIDList(0, theValidDeviceIndexOneDriver, ref dmInfo);
                        this.SetDisplayIDList(1, -1, ref dmInfo);
                        dmInfo.MapInfo.Manner = Mannerism.NONE;
                        dmInfo.ModeInfo.Orientation = Angle.Angle0000;
                        dmInfoList.Add(dmInfo);
                    }

                    if (isDualViewSupport == true)
                    {
                        bool mvpuValidA = IsDisplayMVPUValidForTheController(sga, 0);
                        bool mvpuValidB = IsDisplayMVPUValidForTheController(sga, 1);

                        if (mvpuValidA == true || mvpuValidB == true)
                        {
                            if (mvpuValidA == false)
                            {
                                this.SetDisplayIDList(0, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, ref dmInfo);
                                this.SetDisplayIDList(1, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                                dmInfo.ModeInfo.Orientation = Angle.Angle0000;
                                dmInfoList.Add(dmInfo);
                            }
                            // Vista has a built-in display swap mechanism, so Ace should not swap the displays.
                            else if ( !IGraphicsCaste.IsOSTypeVistaOrAbove() )
                            {
                                this.SetDisplayIDList(0, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                                this.SetDisplayIDList(1, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, ref dmInfo);
                                dmInfoList.Add(dmInfo);
                            }
                        }
                    }
 
                    break;
              
                default:
                    // should not happen
                    theValidDeviceIndexOneDriver = SelectOneValidDeviceIndexInOneDriver(sga.DisplaysManagerInfo);
                    // Any other manner keeps one valid display, when there is one, in slot 0 with
                    // manner NONE.
                    if (theValidDeviceIndexOneDriver != -1)
                    {
                        this.SetDisplayIDList(0, theValidDeviceIndexOneDriver, ref dmInfo);
                        this.SetDisplayIDList(1, -1, ref dmInfo);
                        dmInfo.MapInfo.Manner = Mannerism.NONE;
                        dmInfo.ModeInfo.Orientation = Angle.Angle0000;
                        dmInfoList.Add(dmInfo);
                    }

                    break;
            }
            // Set the adapter to primary desktop in the master adapter's chain
            if (needChangeToPrimary)
            {
                IGraphicsCaste.RequestSetPrimaryLater(adapterIndex);
            }


            // An empty list means nothing changes in the display manager.
            if (dmInfoList.Count != 0)
            {
                IGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
            }
        }

        /// <summary>
        /// True only when every bit of CIMVPUSTATE_DUALDISPLAYSALLOWED is set in S_'s state.
        /// </summary>
        private bool IsDualViewSupport()
        {
            if ((S_.MVPUState & SMultiVPU3.CIMVPUSTATE_DUALDISPLAYSALLOWED) != SMultiVPU3.CIMVPUSTATE_DUALDISPLAYSALLOWED)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the adapter that acts as master. Without dual view it is the adapter itself. With
        /// dual view, whichever of this adapter and its first associated adapter is the primary
        /// desktop wins when its display is valid, falling back to the other. When neither is
        /// primary, the first controller slot with a mapped, valid display decides. Returns -1 when
        /// nothing qualifies.
        /// </summary>
        private int GetMVPUAdapterIndex(SGraphicsAdapter sga)
        {
            int retValue = -1;
    
            MapInfo mapInfo = sga.DisplaysManagerInfo.Mapping.Control.Current;
            if (mapInfo.Manner != Mannerism.DUAL_VIEW)
            {
                retValue = sga.Index;
            }
            else
            {
                int[] cousins = sga.GetAssociatedAllAdapters();
                if (IsThisDriverPrimaryDesktop(sga.Index) == true)
                {
                    if (IsDisplayMVPUValidForTheDriver(sga, sga.Index))
                    {
                        retValue = sga.Index;
                    }
                    else if (cousins.Length > 0 && IsDisplayMVPUValidForTheDriver(sga, cousins[0]))
                    {
                        retValue = cousins[0];
                    }
                }
                else
                {
                    if (cousins.Length > 0 && IsThisDriverPrimaryDesktop(cousins[0]) == true)
                    {
                        if (IsDisplayMVPUValidForTheDriver(sga, cousins[0]))
                        {
                            retValue = cousins[0];
                        }
                        else if (IsDisplayMVPUValidForTheDriver(sga, sga.Index))
                        {
                            retValue = sga.Index;
                        }
                    }
                    else
                    {
                        //0 is the first controller, 1 is the second controller
                        if (-1 != mapInfo.DisplayIDList[0].DisplayIndex && IsDisplayMVPUValidForTheController(sga, 0) == true)
                        {
                            retValue = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                        }
                        else if (-1 != mapInfo.DisplayIDList[1].DisplayIndex && IsDisplayMVPUValidForTheController(sga, 1) == true)
                        {
                            retValue = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                        }
                    }
                }
            }

            return retValue;
        }

        private int GetCousinAdapterIndex(SGraphicsAdapter sga, int adapterIndex)
        {
            // Returns the first associated adapter when adapterIndex is sga's own index, else -1,
            // including when there are no associated adapters.
            int retValue = -1;
            int[] cousins = sga.GetAssociatedAllAdapters();

            //This runs on the master adapter only
            if (adapterIndex == sga.Index)
            {
                if (cousins.Length > 0)
                {
                    retValue = cousins[0];
                }
            }
            else
            {
                adapterIndex = sga.Index;
            }

            return retValue;
        }

        // Check whether we need to set the selected adapter to be primary desktop.
        private bool NeedTochangeTheAdpterToPrimaryDesktop(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            // True when MVPUAdapterIndex is not the primary desktop and no active adapter outside
            // this pair has multi-VPU on with its master or cousin as primary. Example: the
            // primary sits on adapter 4, whose aspect is on and is its master, so the result is
            // false and the primary is left alone.
            bool isPrimary = false;
            bool hasEnabledMVPU = false;

            // Check whether current driver is primary desktop or not
            isPrimary = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);
            
            if (!isPrimary)
            {
                SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
                int currentAdapterIndex = Adapter.SAdapter.Index;
                int cousinAdapterIndex = GetCousinAdapterIndex(sga, currentAdapterIndex);
                foreach (SAdapter sAdapter in sAdapters)
                {
                    if (sAdapter.Active == true && sAdapter.Index != currentAdapterIndex && sAdapter.Index != cousinAdapterIndex)
                    {
                        RTAdapter rtadapters = Adapter.Caste.AdapterList[sAdapter.Index] as RTAdapter;
                        int primaryIndex = IGraphicsCaste.GetPrimary();
                        if (rtadapters != null)
                        {
                            RTAspect[] rtaspects = rtadapters.FindRTAspects(SMultiVPU3.AspectName);
                            foreach (RTAspect rtaspect in rtaspects)
                            {
                                if (rtaspect != null)
                                {
                                    SMultiVPU3 sMVPU = (SMultiVPU3)(rtaspect.Get());
                                    if (sMVPU.MultiVPU3.Control.Current.Status == true)
                                    {
                                        int masterIndex = sMVPU.MasterAdapterIndex;
                                        int slaveIndex = GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(masterIndex) as SGraphicsAdapter, masterIndex);
                                        if ((masterIndex == primaryIndex) || ( slaveIndex == primaryIndex))
                                        {
                                            hasEnabledMVPU = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return (!isPrimary && !hasEnabledMVPU);
        }

        private void RevertOtherMVPURequestedSettings()
        {
            if (IGraphicsCaste_ == null) return;

            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
            int currentAdapterIndex = Adapter.SAdapter.Index;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(currentAdapterIndex) as SGraphicsAdapter;
            int cousinAdapterIndex = GetCousinAdapterIndex(sga, currentAdapterIndex);
            foreach (SAdapter sAdapter in sAdapters)
            {
                if (sAdapter.Active == true && sAdapter.Index != currentAdapterIndex && sAdapter.Index != cousinAdapterIndex)
                {
                    RTAdapter rtadapters = Adapter.Caste.AdapterList[sAdapter.Index] as RTAdapter;
                    if (rtadapters != null)
                    {
                        RTAspect[] rtaspects = rtadapters.FindRTAspects(SMultiVPU3.AspectName);
                        foreach (RTAspect rtaspect in rtaspects)
                        {
                            if (rtaspect != null)
                            {
                                rtaspect.Cancel();
                            }
                        }
                    }
                }
            }       
        }

        /// <summary>
        /// Maps the adapter index to controller slot 0 or 1 through ControllerDEMAdapterIndexList
        /// and checks the requested display in that slot. An index in neither slot gives false.
        /// </summary>
        private bool IsDisplayMVPUValidForTheDriver(SGraphicsAdapter sga, int adapterIndex)
        {
            bool retValue = false;

            if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    retValue = true;
                }
            }
            else if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same check by controller slot; only 0 and 1 are recognised.
        /// </summary>
        private bool IsDisplayMVPUValidForTheController(SGraphicsAdapter sga, int controllerIndex)
        {
            bool retValue = false;

            if (controllerIndex == 0)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    retValue = true;
                }
            }
            else if (controllerIndex == 1)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// True only when the index is the adapter on controller slot 0.
        /// </summary>
        private bool IsMappedToPrimaryController(SGraphicsAdapter sga, int theFirstDriverAdapterIndex)
        {
            // Index 0 should be the first controller index
            if (theFirstDriverAdapterIndex != sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares with the caste's primary adapter index.
        /// </summary>
        private bool IsThisDriverPrimaryDesktop(int adapterIndex)
        {
            if (adapterIndex != IGraphicsCaste.GetPrimary())
            {
                return false;
            }

            return true;
        }

        // Select one valid MVPU display index in MVPU pairs, return the index of the valid device.
        private int SelectOneValidDeviceIndexInOneDriver(DisplaysManagerInfo dmInfo)
        {
            // Tries controller 0's display, then controller 1's, then any available display that
            // supports multi-VPU and is active. Returns -1 when all three fail.
            int validDeviceIndex = -1;

            this.GetMVPUValidDisplayIndex(dmInfo, 0, ref validDeviceIndex);
            if (validDeviceIndex == -1)
            {
                this.GetMVPUValidDisplayIndex(dmInfo, 1, ref validDeviceIndex);
            }
            // This is the last resort if in the OS there are displays that we cannot use.
            if (validDeviceIndex == -1)
            {
                this.GetMVPUValidDisplayIndex(dmInfo, -1, ref validDeviceIndex);
            }

            return validDeviceIndex;
        }

        // Select one valid MVPU display index in MVPU pairs, return the index of the valid device.
        private int SelectOneValidDeviceIndexInTwoDrivers(DisplaysManagerInfo dmInfo, int currentAdapterIndex, ref int disabledAdapterIndex)
        {
            // Tries the current adapter's own controller slot first. Example: the current adapter
            // is in slot 1, so slot 1 is tried, then slot 0, then any usable display.
            // disabledAdapterIndex comes from whichever step succeeded.
            int validDeviceIndex = -1;
            disabledAdapterIndex = -1;
            
            if (currentAdapterIndex == dmInfo.ControllerDEMAdapterIndexList[0])
            {
                this.GetMVPUValidDisplayIndex(dmInfo, currentAdapterIndex, 0, ref validDeviceIndex, ref disabledAdapterIndex);

                if (validDeviceIndex == -1)
                {
                    this.GetMVPUValidDisplayIndex(dmInfo, currentAdapterIndex, 1, ref validDeviceIndex, ref disabledAdapterIndex);
                }
            }
            else
            {
                this.GetMVPUValidDisplayIndex(dmInfo, currentAdapterIndex, 1, ref validDeviceIndex, ref disabledAdapterIndex);

                if (validDeviceIndex == -1)
                {
                    this.GetMVPUValidDisplayIndex(dmInfo, currentAdapterIndex, 0, ref validDeviceIndex, ref disabledAdapterIndex);
                }
            }

            // This is the last resort if in the OS there are displays that we cannot use.
            if (validDeviceIndex == -1)
            {
                this.GetMVPUValidDisplayIndex(dmInfo, currentAdapterIndex, -1, ref validDeviceIndex, ref disabledAdapterIndex);
            }

            return validDeviceIndex;
        }

        private void GetMVPUValidDisplayIndex(DisplaysManagerInfo dmInfo, int controllerIndex, ref int displayIndex)
        {
            // Dummy current-adapter index and disabled-index sink; the one-driver callers need
            // only the display index.
            int emptyIndex = 0;
            int emptyIndex2 = 0;
            this.GetMVPUValidDisplayIndex(dmInfo, emptyIndex,  controllerIndex, ref displayIndex, ref emptyIndex2);
        }

        // Get valid display index and disabled adapter index
        private void GetMVPUValidDisplayIndex
            (
            DisplaysManagerInfo dmInfo, 
            int currentAdapterIndex,
            int controllerIndex, 
            ref int displayIndex,
            ref int disabledAdapterIndex
            )
        {
            // 0 is the first controller, 1 is the second controller
            if (controllerIndex == 0)
            {
                // Slot 0's requested display is picked when valid, and the adapter in slot 1
                // becomes the one to disable. When the display is invalid both outputs stay as
                // they were, so callers start them at -1.
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];
                    return;
                }
            }
            else if (controllerIndex == 1)
            {
                
                // Mirror case: slot 1's display is picked and slot 0's adapter is disabled.
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex))
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0];
                    return;
                }
            }      
            else
            {

                // Any other controller value takes the first usable display, and the adapter in
                // the slot not matching currentAdapterIndex is disabled. From the one-driver
                // overload the index is 0.
                if (GetOnePossibleValidMVPUDisplay(dmInfo, ref displayIndex) == true)
                {
                    // Set the opposite valid adapter to be disabled, at now only two controllers
                    if (dmInfo.ControllerDEMAdapterIndexList[1] == currentAdapterIndex)
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0];
                        return;
                    }
                    else
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A display counts only when it is among the available displays, supports multi-VPU and is
        /// active. A slot holding -1 matches only if some display reports index -1.
        /// </summary>
        private bool IsMVPUValidDisplay(DisplaysManagerInfo dmInfo, int displayIndex)
        {
            bool retValue = false;

            ReadOnlyCollection<DisplayInfo> mVPUValidDisplayInfo = dmInfo.GetAvailableDisplays();
            for (int i = 0; i < mVPUValidDisplayInfo.Count; i++)
            {
                if (mVPUValidDisplayInfo[i].DisplayIndex == displayIndex &&
                    mVPUValidDisplayInfo[i].MVPUSupported == true &&
                    mVPUValidDisplayInfo[i].DisplayStatus == true)
                {
                    retValue = true;
                    break;
                }
            }

            return retValue;
        }

        // Get the first found display index, which affected with MVPU enabled.
        private bool GetOnePossibleValidMVPUDisplay(DisplaysManagerInfo dmInfo, ref int displayIndexNew)
        {
            // Leaves displayIndexNew unchanged and returns false when no display supports
            // multi-VPU and is active.
            bool retValue = false;

            // Get the first one valid display.
            ReadOnlyCollection<DisplayInfo> displaysInfo = dmInfo.GetAvailableDisplays();             
            for (int i = 0; i < displaysInfo.Count; i++)
            {
                if (displaysInfo[i].MVPUSupported == true &&
                    displaysInfo[i].DisplayStatus == true)
                {
                    retValue = true;
                    displayIndexNew = displaysInfo[i].DisplayIndex;
                    break;
                }
            } 

            return retValue;
        }

        /// <summary>
        /// Used when disabling. When this adapter or its first associated adapter is the primary
        /// desktop, the primary moves to the first other active adapter whose driver reports
        /// multi-VPU on, and the search stops there. If no adapter qualifies, no request is made.
        /// </summary>
        private void SetPrimaryDesktopToOtherChain(int adapterIndex)
        {
            if (IGraphicsCaste_ != null)
            {
                List<int> enabledAdapterIndexList = new List<int>();

                SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
                SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
                int cousinAdapterIndex = -1;
                cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);

                if (IsThisDriverPrimaryDesktop(adapterIndex) || IsThisDriverPrimaryDesktop(cousinAdapterIndex))
                {
                    // to enable the other available driver as primary desktop
                    foreach (SAdapter sAdapter in sAdapters)
                    {
                        if (sAdapter.Active == true && sAdapter.Index != adapterIndex && sAdapter.Index != cousinAdapterIndex)
                        {
                            enabledAdapterIndexList.Add(sAdapter.Index);
                        }
                    }

                    if (enabledAdapterIndexList.Count > 0)
                    {
                        for (int i = 0; i < enabledAdapterIndexList.Count; i++)
                        {
                            if (IsMVPUEnabledforThisChain(enabledAdapterIndexList[i]))
                            {
                                IGraphicsCaste.RequestSetPrimaryLater(enabledAdapterIndexList[i]);
                                return;
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Asks the driver, or the stub, with that adapter as master and slave -1. A failed query
        /// counts as not enabled.
        /// </summary>
        private bool IsMVPUEnabledforThisChain(int adapterIndex)
        {
            bool retVal = false;
            MultiVPUInfoStruct multiVPUStruct;
            multiVPUStruct = new MultiVPUInfoStruct();
            int statusCode = GetMVPUStatInfoCheckWithMaster(ref multiVPUStruct, -1, adapterIndex);
            if (statusCode == SUCCESS)
            {
                retVal = multiVPUStruct.CurrentStatus;
            }
            return retVal;
        }

        /// <summary>
        /// DoPut passes the requested slave index. That slave and all its cousins whose requested
        /// Active flag is set get a queued deactivation.
        /// </summary>
        private void DeactivateSlaves(int adapterIndex)
        {
            List<int> cousins = null;
            IGraphicsCaste.GetAllCousins(adapterIndex, out cousins);
            cousins.Add(adapterIndex);

            for (int i = 0; i < cousins.Count; i++)
            {
                int enabledAdapter = cousins[i];
                SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(enabledAdapter) as SGraphicsAdapter;
                if (sga != null && sga.DisplaysManagerInfo.Active.Control.Requested == true)
                {
                    IGraphicsCaste.RequestDeactivateLater(sga.Index);
                }
            }
        }

        /// <summary>
        /// Next-generation variant of GetMVPUAdapterIndex that walks every enabled cousin. With
        /// none, the adapter itself is master. If it is primary, it is chosen when valid, else the
        /// first valid cousin. If a cousin is primary, that cousin is chosen when valid, else the
        /// adapter itself. With no primary in the group, the adapter is chosen when valid, else the
        /// first valid cousin. Returns -1 when nothing qualifies.
        /// </summary>
        private int GetMVPUAdapterIndexForRT_N(SGraphicsAdapter sga)
        {
            int retValue = -1;

            List<int> enabledCousins = null;
            int num = IGraphicsCaste.GetEnabledCousins(sga.Index, out enabledCousins);
            if (num <= 0)
            {
                retValue = sga.Index;
            }
            else
            {
                bool IsPrimary = false;
                if (IsThisDriverPrimaryDesktop(sga.Index))
                {
                    IsPrimary = true;
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        retValue = sga.Index;
                    }
                    else
                    {
                        for (int i = 0; i < num; ++i)
                        {
                            SGraphicsAdapter sgaSlave = IGraphicsCaste.GetSAdapter(enabledCousins[i]) as SGraphicsAdapter;

                            if (IsDisplayMVPUValidForTheDriverForRT_N(sgaSlave, enabledCousins[i]))
                            {
                                retValue = enabledCousins[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < num; i++)
                    {
                        if (IsThisDriverPrimaryDesktop(enabledCousins[i]))
                        {
                            IsPrimary = true;
                            SGraphicsAdapter sgaSlave = IGraphicsCaste.GetSAdapter(enabledCousins[i]) as SGraphicsAdapter;
                            if (IsDisplayMVPUValidForTheDriverForRT_N(sgaSlave, enabledCousins[i]))
                            {
                                retValue = enabledCousins[i];
                                break;
                            }
                        }
                    }
                    if (IsPrimary && (retValue == -1) && IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        retValue = sga.Index;
                    }
                }

                if (IsPrimary == false)
                {
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        retValue = sga.Index;
                    }
                    else
                    {
                        for (int i = 0; i < num; i++)
                        {
                            SGraphicsAdapter sgaSlave = IGraphicsCaste.GetSAdapter(enabledCousins[i]) as SGraphicsAdapter;

                            if (IsDisplayMVPUValidForTheDriverForRT_N(sgaSlave, enabledCousins[i]))
                            {
                                retValue = enabledCousins[i];
                                break;
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Checks the display in every controller slot owned by adapterIndex. The requested
        /// DisplayIDList must be at least as long as ControllerDEMAdapterIndexList.
        /// </summary>
        private bool IsDisplayMVPUValidForTheDriverForRT_N(SGraphicsAdapter sga, int adapterIndex)
        {
            bool retValue = false;

            if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0)
            {
                for (int i = 0; i < sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count; ++i)
                {
                    if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[i])
                    {
                        if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex))
                        {
                            retValue = true;
                            break;
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same rule as NeedTochangeTheAdpterToPrimaryDesktop, but a pair becomes this adapter plus
        /// all enabled cousins. The first associated adapter is used when none are enabled. The
        /// inner search stops at the first matching aspect on each adapter.
        /// </summary>
        private bool NeedTochangeTheAdpterToPrimaryDesktopForRT_N(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            bool isPrimary = false;
            bool hasEnabledMVPU = false;

            // Check whether current driver is primary desktop or not
            isPrimary = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);

            if (!isPrimary)
            {
                SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
                int currentAdapterIndex = Adapter.SAdapter.Index;
                List<int> enabledCousins = null;
                IGraphicsCaste_.GetEnabledCousins(currentAdapterIndex, out enabledCousins);
                if (enabledCousins.Count == 0)
                {
                    enabledCousins.Add(GetCousinAdapterIndex(sga, currentAdapterIndex));
                }

                foreach (SAdapter sAdapter in sAdapters)
                {
                    if (sAdapter.Active == true && sAdapter.Index != currentAdapterIndex && !enabledCousins.Contains(sAdapter.Index))
                    {
                        RTAdapter rtadapters = Adapter.Caste.AdapterList[sAdapter.Index] as RTAdapter;
                        int primaryIndex = IGraphicsCaste.GetPrimary();
                        if (rtadapters != null)
                        {
                            RTAspect[] rtaspects = rtadapters.FindRTAspects(SMultiVPU3.AspectName);
                            foreach (RTAspect rtaspect in rtaspects)
                            {
                                if (rtaspect != null)
                                {
                                    SMultiVPU3 sMVPU = (SMultiVPU3)(rtaspect.Get());
                                    if (sMVPU.MultiVPU3.Control.Current.Status == true)
                                    {
                                        int masterIndex = sMVPU.MasterAdapterIndex;
                                        List<int> cousins = null;
                                        IGraphicsCaste_.GetEnabledCousins(masterIndex, out cousins);
                                        if (cousins.Count == 0)
                                        {
                                            cousins.Add(GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(masterIndex) as SGraphicsAdapter, masterIndex));
                                        }
                                        if ((masterIndex == primaryIndex) || cousins.Contains(primaryIndex))
                                        {
                                            hasEnabledMVPU = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return (!isPrimary && !hasEnabledMVPU);
        }

        /// <summary>
        /// Scans the requested slots in order for a valid display. If none is found it falls back
        /// to any display that supports multi-VPU and is active, and returns -1 when both searches
        /// fail.
        /// </summary>
        private int SelectOneValidDeviceIndexInOneDriverForRT_N(DisplaysManagerInfo dmInfo)
        {
            int validDeviceIndex = -1;

            MapInfo mapInfo = dmInfo.Mapping.Control.Requested;
            if (mapInfo.DisplayIDList.Count > 0)
            {
                for (int i = 0; i < dmInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                {
                    if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex))
                    {
                        validDeviceIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex;
                        break;
                    }
                }
            }

            if (validDeviceIndex == -1)
            {
                GetOnePossibleValidMVPUDisplay(dmInfo, ref validDeviceIndex);
            }

            return validDeviceIndex;
        }

        /// <summary>
        /// Out-of-range slots are ignored, because mappings in this generation can have any number
        /// of slots.
        /// </summary>
        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {   
            if (displayIndex < dmInfo.MapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo displayIDList = dmInfo.MapInfo.DisplayIDList[displayIndex];
                displayIDList.DisplayIndex = newDisplayIndex;
                dmInfo.MapInfo.DisplayIDList[displayIndex] = displayIDList;
            }
        }

        /// <summary>
        /// Same bounds-checked store-back for a bare MapInfo.
        /// </summary>
        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            if (displayIndex < mapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo displayIDList = mapInfo.DisplayIDList[displayIndex];
                displayIDList.DisplayIndex = newDisplayIndex;
                mapInfo.DisplayIDList[displayIndex] = displayIDList;
            }
        }

        /// <summary>
        /// Next-generation display remap for enabling multi-VPU. Slots start at -1, and manner
        /// becomes NONE when there are no enabled cousins and at most one slot. The chosen valid
        /// display ends up in slot 0. Example: requested [5,7,9] with 7 valid gives [7,5,9]. A
        /// valid display outside the list, say 8 with requested [5,7], gives [8,7]. With no valid
        /// display nothing is queued.
        /// </summary>
        private void UpdateMasterMappingForRT_N(int adapterIndex)
        {
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;

            DMInfo dmInfo = null;
            List<DMInfo> dmInfoList = new List<DMInfo>();
            int masterAdapterIndex = S_.MasterAdapterIndex;
            bool needChangeToPrimary = false;

            dmInfo = new DMInfo
                (
                masterAdapterIndex,
                sga.OSAdapterIndex,
                sga.Present,
                sga.DisplaysManagerInfo.Active.Control.Requested,
                sga.DisplaysManagerInfo.Primary.Control.Requested,
                sga.DisplaysManagerInfo.Mode.Control.Requested,
                sga.DisplaysManagerInfo.Mapping.Control.Requested,
                false
                );
            dmInfo.IsActive = true;
            List<int> cousins = null;
            int num = IGraphicsCaste.GetEnabledCousins(adapterIndex, out cousins );
            for (int i = 0; i < dmInfo.MapInfo.DisplayIDList.Count; i++)
            {
                SetDisplayIDListForRT_N(i, -1, ref dmInfo);
            }
            dmInfo.MapInfo.Manner = sga.DisplaysManagerInfo.Mapping.Control.Requested.Manner;
            dmInfo.ModeInfo.Orientation = Angle.Angle0000;           
         
            if ((num <= 0) && (dmInfo.MapInfo.DisplayIDList.Count <= 1))
            {
                dmInfo.MapInfo.Manner = Mannerism.NONE;
            }

            if (IGraphicsCaste.SetToPrimaryAvailable(masterAdapterIndex) == true)
            {
                needChangeToPrimary = NeedTochangeTheAdpterToPrimaryDesktopForRT_N(sga, masterAdapterIndex);
            }

            int theValidDeviceIndexOneDriver = SelectOneValidDeviceIndexInOneDriverForRT_N(sga.DisplaysManagerInfo);

            bool setToNewSelectedAdapterDedicated = false;
            // The valid display is already in slot 0: the mapping is queued unchanged, and only
            // before IsOSTypeVistaOrAbove systems. Since setToNewSelectedAdapterDedicated is set,
            // the fallback below is skipped there.
            if (theValidDeviceIndexOneDriver == sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
            {
                setToNewSelectedAdapterDedicated = true;
                // Vista has a built-in display swap mechanism, so Ace should not swap the displays.
                if (!IGraphicsCaste.IsOSTypeVistaOrAbove())
                {
                    this.SetDisplayIDListForRT_N(0, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                    for (int i = 1; i < sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                    {
                        this.SetDisplayIDListForRT_N(i, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex, ref dmInfo);
                    }
                    dmInfoList.Add(dmInfo);
                }
            }
            else
            {
                MapInfo requestedInfo = sga.DisplaysManagerInfo.Mapping.Control.Requested;
                if (requestedInfo.DisplayIDList.Count > 1)
                {
                    // Moves the valid display found in slot i into slot 0 and the old slot 0
                    // display into slot i, copying every other slot over.
                    for (int i = 1; i < sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                    {
                        if (theValidDeviceIndexOneDriver == sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex)
                        {
                            setToNewSelectedAdapterDedicated = true;
                            for (int k = 1; k < sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; k++)
                            {
                                this.SetDisplayIDListForRT_N(k, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[k].DisplayIndex, ref dmInfo);
                            }
                            this.SetDisplayIDListForRT_N(0, theValidDeviceIndexOneDriver, ref dmInfo);
                            this.SetDisplayIDListForRT_N(i, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref dmInfo);
                            break;
                        }
                    }
                    if (setToNewSelectedAdapterDedicated)
                    {
                        dmInfoList.Add(dmInfo);
                    }
                }
            }
            
            // Fallback for a valid display not in the requested slots: it goes into slot 0 and
            // slots from 1 on are copied from the request.
            if ( !setToNewSelectedAdapterDedicated && (theValidDeviceIndexOneDriver != -1))
            {
                this.SetDisplayIDListForRT_N(0, theValidDeviceIndexOneDriver, ref dmInfo);
                for (int i = 1; i < sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                {
                    this.SetDisplayIDListForRT_N(i, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex, ref dmInfo);
                }
                dmInfoList.Add(dmInfo); 
            }

            // Set the adapter to primary desktop in the master adapter's chain
            if (needChangeToPrimary)
            {
                IGraphicsCaste.RequestSetPrimaryLater(adapterIndex);
            }

            if (dmInfoList.Count != 0)
            {
                IGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
            }
        }

        /// <summary>
        /// Static, so all RT_MultiVPU3 instances pass the same object to the base constructor as
        /// their aspect lock.
        /// </summary>
        private static readonly object MyAspectLock_ = new object();                    //Used by client to use locking
        private static readonly string AspectName_Overdrive = "Overdrive";
        private static readonly string AspectName_Radeon3D = "Radeon3D";
        private static readonly string MVPU_Name = "MVPU";
        private static readonly string MVPU_On_Name = "MVPU_ON";

        private static readonly string D3D_Subkey_Name = "UMD";
        private static readonly string MVPUMemoryDowngrade_Name = "MVPUMemoryDowngrade";
        private static readonly string MVPUMemoryBankDowngrade_Name = "MemoryBankDowngrade";
        private static readonly string MVPULimitVisibleMemory_Name = "MVPULimitVisibleMemory";
        private static readonly string PipeChannels_Name = "PipeChannels";

        /// <summary>
        /// Status code the driver interfaces and the stub return for success.
        /// </summary>
        private static readonly int SUCCESS = 0;
        /// <summary>
        /// Milliseconds requestRefreshNow sleeps before refreshing.
        /// </summary>
        private static readonly int REQUEST_REFRESH_WAIT = 200;
        private static readonly string Start_Name = "Start";
        private static readonly string EEU_NAME = "Eeu";
        private static readonly string EEU_ACE3_NAME = "ace3";
        /// <summary>
        /// Feature count Check expects in S_.Features.
        /// </summary>
        private static readonly int nFeatures = 1 /*From Id*/;

        /// <summary>
        /// Name of the driver event bound in RegisterGraphicsDriverEvent.
        /// </summary>
        private static readonly string MVPUEventName  = "MVPU";

        private IDEMDriverSettings_0601 IDEMDriverSettings_;
        private IDEMMultiVPUSettings_0601 IDEMMultiVPUSettings_;
        private IGraphicsCaste IGraphicsCaste_;
        private RTCaste RTCaste_;

        /// <summary>
        /// Set by requestNoRefreshApply and cleared at the end of each post-apply run.
        /// </summary>
        private bool NoRefreshApply_;

        private PrivateAction PrivateGDAction_;
        private PrivateEvent privateGDEvent_;

        //////////////////////////
        // Strongly typed, EMI accessible Values
        //
        private readonly Secured<Usability, Value_Usability>
        UsabilityAspect_;
        private readonly Secured<MultiVPU3Info, Value_MultiVPU3Info>
        MultiVPU3InfoCurrent_;
        private readonly Secured<MultiVPU3Info, Value_MultiVPU3Info>
        MultiVPU3InfoDefault_;
        private readonly Secured<Usability, Value_Usability>
        UsabilityMultiVPU3Info_;
        /// <summary>
        /// Driver state bitmask tested against the SMultiVPU3 state constants.
        /// </summary>
        private readonly Secured<int, Value_int>
        MVPUState_;
        /// <summary>
        /// This and the next three sizes are read from the driver and written back as downgrade
        /// values by SetRegisteryForDriver.
        /// </summary>
        private readonly Secured<int, Value_int>
        MVPUFBSize_;
        private readonly Secured<int, Value_int>
        MVPUFBBankSize_;
        private readonly Secured<int, Value_int>
        MVPUVisibleFBSize_;
        private readonly Secured<int, Value_int>
        MVPUPipes_;
        /// <summary>
        /// Both lists are filled by privateRefresh from the driver's candidate arrays; SlavesList_
        /// drives link status.
        /// </summary>
        private readonly List<int>
        MastersList_;
        private readonly List<int>
        SlavesList_;
        /// <summary>
        /// Master index chosen by privateRefresh for the current display mapping.
        /// </summary>
        private Secured<int, Value_int>
        currentMasterAdapterIndex_;

        /// <summary>
        /// State object built in the constructor, possibly from a cousin's; DoRealGet hands it out
        /// and DoGet copies it.
        /// </summary>
        private readonly SMultiVPU3 S_;
        public RTCaste.RequestPostApplyValueChanges requestPostApplyValueChanges; //This holds a ref to the delegate in RTCASTE This allows to remove it
    }
}
