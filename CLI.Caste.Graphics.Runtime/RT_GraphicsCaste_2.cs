/*
 * Runtime graphics caste: it finds display adapters through ADL and the DEM interfaces, wraps each
 * filtered adapter in an RT_GraphicsAdapter_2, and runs the caste-level apply, cancel, revert,
 * factory, refresh, detect and reconstruct actions over them. Callers record deferred work in
 * SetPrimaryLater, SetActivateDeactivateLater and SetRefreshAdapterLater through the Request*Later
 * methods. DoApply uses those entries, and DoApply, DoCancel and Initialize reset them. Apply and
 * immediate activation wrap their adapter work the same way: driver pruning modes are saved and
 * forced, display-change and hotplug notifications are switched off, and both are restored at the
 * end. Listeners learn of changes through the HasChanges and HasUpdated flags set by ForceChange
 * and ForceChangeAndNotify, while a user Apply saves a revert snapshot in DMRevertMessage, which
 * DoRestore restores and DoKeep drops.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Threading;
using System.Windows.Forms;

using System.Diagnostics;

using VELVIVEX.ADL;
using VELVIVEX.CLI.Caste.Graphics.Runtime.DisplayArrangement;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    using ADL = VELVIVEX.ADL.ADL;

    /// <summary>
    /// The adapter list, the deferred-request lists, the primary index and the notification
    /// registration come from RT_GraphicsCaste. The methods here change them in a fixed order, and
    /// many of them catch and log their own exceptions rather than throwing.
    /// </summary>
    public sealed class RT_GraphicsCaste_2 : RT_GraphicsCaste
    {
        #region Constructor

        /// <summary>
        /// Construction only hands the component to the base class and writes a log line. Adapters,
        /// DEM interfaces and notifications are set up later, by Initialize.
        /// </summary>
        public RT_GraphicsCaste_2(HComponent comp)
            : base(comp)
        {
            LogMessages.LogError("RT_GC_2");
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Initialization loads the DEM interfaces, waits for adapters, builds one
        /// RT_GraphicsAdapter_2 per filtered ADL adapter, sets the primary flags, hotkeys and
        /// launch pad, and attaches the notifications. It returns true only if at least one adapter
        /// initialized and the caste was not hidden on hardware that is not PRIRETIA-specific. The
        /// finally block always resets the change flags and snapshots the state. When the result is
        /// false it also destroys the caste.
        /// </summary>
        public override bool Initialize()
        {
            // Becomes true when the first adapter initializes, and is set back to false when the
            // caste should stay hidden. It is both the return value and the trigger for Destroy in
            // the finally block.
            bool initialized = false;
            // Each adapter is asked to prepare the launch pad only until one of them returns true.
            // Later adapters skip PrepareLaunchPad.
            bool processedCPS = false;

            // Without ADL nothing runs, not even the finally block below. The method then returns
            // false without resetting flags or calling Destroy.
            if (ADLAvailable)
            {
                this.SetupLanguage();

                #region Initial setup

                try
                {
                    #region Get DEMis

                    Process current;
                    Stopwatch sw;
                    TimeSpan origT;

                    // Timing starts here. The stopwatch measures wall time, and the difference in
                    // TotalProcessorTime measures CPU time. Process.Refresh discards the cached
                    // process data, so the processor time read afterwards is current.
                    current = Process.GetCurrentProcess();
                    sw = new Stopwatch();
                    current.Refresh();
                    origT = current.TotalProcessorTime;
                    sw.Start();

                    // get the ADL version specific DEMis
                    this.IDEMATIAdapterInfo_0601 = G.GetIDEMI(typeof(IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601;

                    // Without the adapter-info interface every later step is skipped, initialized
                    // stays false and the finally block destroys the caste. The three interfaces
                    // fetched after it are optional: a missing one is only logged, and the pruning
                    // helpers test IDEMDriverSettings for null before using it.
                    if (this.IDEMATIAdapterInfo_0601 == null)
                    {
                        LogMessages.LogError("RT_GraphicsCaste : No IDEMATIAdapterInfo_0601");
                    }
                    else
                    {
                        this.IDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                        if (this.IDEMDriverSettings == null)
                        {
                            LogMessages.LogError("RT_GraphicsCaste : No IDEMDriverSettings is null.");
                        }
                        this.IDEMMultiVPUSettings = G.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;
                        if (this.IDEMMultiVPUSettings == null)
                        {
                            LogMessages.LogError("IDEMMultiVPUSettings equals NULL");
                        }
                        this.IDEMQuadVPUSettings = G.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;
                        if (this.IDEMQuadVPUSettings == null)
                        {
                            LogMessages.LogError("IDEMQuadVPUSettings equals NULL");
                        }

                        TimeSpan temp;
                        temp = new TimeSpan();
                        temp = sw.Elapsed;
                        current.Refresh();
                        // Each timing is written as a setting whose name joins the instance name
                        // and the phase. TotalSeconds.ToString() formats with the current culture,
                        // so the decimal separator follows the user's locale.
                        Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize LoadDEM", temp.TotalSeconds.ToString());
                        temp = current.TotalProcessorTime - origT;
                        Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize LoadDEM ProcTime", temp.TotalSeconds.ToString());
                        #endregion

                        // Loads the adapter information once, so PresentAdapterCount has a value
                        // before the first check of the wait loop.
                        RefreshAdapterInfo(false);

                        bool shouldRetry = true;
                        // Waits for adapters with up to Initialize_Try checks of
                        // PresentAdapterCount. Each failed check is followed by a sleep of
                        // Initialize_Sleep and a DEM refresh, and a non-zero count clears
                        // shouldRetry and ends the wait. If Initialize_Try is zero or less the
                        // loop never runs, and the no-adapter branch is taken.
                        for (int loopEnd = 0; loopEnd < Initialize_Try; loopEnd++)
                        {
                            if (PresentAdapterCount > 0)
                            {
                                shouldRetry = false;
                                break;
                            }
                            Thread.Sleep(Initialize_Sleep);
                            RefreshDEMAdapterInformation();
                        }

                        #region Pops up a warning dialog if the LANLETRA GPU is not detected
                        // No adapter appeared. The only actions are a log entry and, outside a
                        // remote session and while the warning is not dismissed, a modal dialog.
                        // Nothing is built, so initialized stays false and the finally block
                        // destroys the caste.
                        if (shouldRetry)
                        {
                            LogMessages.LogError("RT_GraphicsCaste : Adapter Count = 0.");
                            if (!Utilities.RemoteSession)
                            {
                                if (!Settings.ReadDismissable(RuntimeGraphicsRegistryPrefixes,
                                                              HideNoPRIRETIADriverWarning))
                                {
                                    StringHolder2 loc = new StringHolder2();
                                    GeneralWarningDlg_OK_STOP noPRIRETIADriver =
                                        new GeneralWarningDlg_OK_STOP(
                                            IComponent.Skin, loc.lblGraphics.Text, loc.lblWarningMessage_noPRIRETIADriver.Text.Replace("\\n", "\n"));
                                    noPRIRETIADriver.ShowDialog();
                                }
                            }
                            else
                            {
                                LogMessages.LogError("RT_GraphicsCaste : Remote Session");
                            }
                        }
                        else
                        {
                            #region Initialize AdapterInfo
                            // Fills FilteredADLAdapterList through the ref argument. The return
                            // value says whether an active PRIRETIA driver was found; it steers
                            // the warnings and the platform check below.
                            bool activePRIRETIA = this.Initialize_ADLAdapterList(ref this.FilteredADLAdapterList);
                            // pop up warning if no PRIRETIA drivers are installed
                            if (!activePRIRETIA)
                            {
                                if (!Settings.ReadDismissable(RuntimeGraphicsRegistryPrefixes, HideNoPRIRETIADriverWarning))
                                {
                                    PopUpACEMessage(RT_GraphicsCaste.EEU_ACE7_NAME);
                                }
                            }
                            // The adapter count comes from the filtered list, not from the raw ADL
                            // list, and it sizes AdapterList below.
                            this.ADLAdapterCount = this.FilteredADLAdapterList.Count;

                            // The switchable-graphics countdown is checked only when OSVersion is
                            // Desktop or DesktopXP. Both sides are cast to int for the comparison.
                            if (((int)Utilities.OSType.Desktop == (int)OSVersion) || ((int)Utilities.OSType.DesktopXP == (int)OSVersion))
                            {
                                this.CheckSGCountDownStatus();
                            }

                            // Determine if we are on a switchable graphic platform and then what state we currently are on.
                            int platform = 0;
                            // The usability value is read first and stored back with SetValue
                            // after the platform query. When the query function is unbound or does
                            // not return ADL_OK, it is written back unchanged.
                            Usability usability = this.Platform_Usability_.Value.Value;
                            if ((ADL.ADL_Graphics_Platform_Get != null) && (ADL.ADL_Graphics_Platform_Get(ref platform) == ADLStatus.ADL_OK))
                            {
                                // Platform_Current is set when an active PRIRETIA driver is found,
                                // or, without one, while the no-driver warning has not been
                                // dismissed. In every other case the platform is marked unsupported.
                                if (activePRIRETIA || !Settings.ReadDismissable(RuntimeGraphicsRegistryPrefixes, HideNoPRIRETIADriverWarning))
                                {
                                    // Only platform value 1 maps to Normal. Any other value
                                    // returned with ADL_OK, such as 2, maps to Switchable.
                                    if (1 == platform)
                                    {
                                        this.Platform_Current_.SetValue(Platform.Normal);
                                    }
                                    else
                                    {
                                        this.Platform_Current_.SetValue(Platform.Switchable);
                                    }
                                    usability.Supported = true;
                                }
                                else
                                {
                                    usability.Supported = false;
                                }
                            }
                            this.Platform_Usability_.SetValue(usability);

                            // get basics
                            if ((ADL.ADL_Adapter_Primary_Get == null) ||
                                (ADL.ADL_Adapter_Primary_Get(ref this.PrimaryAdapterIndex) != ADLStatus.ADL_OK))
                            {
                                // If the primary query is unbound or fails, PrimaryAdapterIndex
                                // keeps its earlier value, and the primary flags below are set
                                // against that value.
                                LogMessages.LogError("FAILED :ADL.ADL_Adapter_Primary_Get");
                            }

                            // create Adapters
                            this.AdapterList.Capacity = this.ADLAdapterCount;
                            // Display options are initialized before any adapter object exists.
                            this.DisplaysOptions_Initialize();

                            // Second timing window, around adapter construction.
                            current = Process.GetCurrentProcess();
                            sw = new Stopwatch();
                            current.Refresh();
                            origT = current.TotalProcessorTime;
                            sw.Start();

                            // One RT_GraphicsAdapter_2 is built per filtered entry, with its name,
                            // UDID, ADL index and this caste. Only adapters whose Initialize
                            // returns true are added, so a failing adapter is logged and left out
                            // of AdapterList. A single success is enough to make initialized true.
                            foreach (ADLAdapterInfo adi in this.FilteredADLAdapterList)
                            {
                                int index = adi.AdapterIndex;
                                RT_GraphicsAdapter rtga = new RT_GraphicsAdapter_2(adi.AdapterName, adi.UDID, index, this);
                                if (rtga.Initialize())
                                {
                                    this.AdapterList.Add(rtga);
                                    initialized = true;
                                }
                                else
                                {
                                    LogMessages.LogError("RT_GraphicsCaste : Cound not initialize adapter " + index + " named " + rtga.InstanceName);
                                }
                            }

                            TimeSpan temp2;
                            temp2 = new TimeSpan();
                            current.Refresh();
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize ConstructGraphicsAdapter", temp2.TotalSeconds.ToString());
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize ConstructGraphicsAdapter ProcTime", temp2.TotalSeconds.ToString());


                            #endregion

                            #region Adapter Initialization

                            // Third timing window, around the per-adapter setup.
                            current = Process.GetCurrentProcess();
                            sw = new Stopwatch();
                            current.Refresh();
                            origT = current.TotalProcessorTime;
                            sw.Start();
                            
                            bool system_based_hotkeysFound = false;
                            // The primary flag comes from comparing the adapter's Index with
                            // PrimaryAdapterIndex. The displays-manager data is refreshed with
                            // Action.Initialize, and hotkeys are registered for each adapter in
                            // the list.
                            foreach (RT_GraphicsAdapter rtga in this.AdapterList)
                            {
                                if (rtga.Index == this.PrimaryAdapterIndex)
                                {
                                    rtga.UpdatePrimary(true);
                                }
                                else
                                {
                                    rtga.UpdatePrimary(false);
                                }
                                rtga.RefreshDisplaysManagerAdapter(Action.Initialize, false, false);

                                // system_based_hotkeysFound becomes true once any adapter is
                                // PRIRETIA-specific. If none is, the hide/warn branch below runs.
                                if (!system_based_hotkeysFound && rtga.S.PRIRETIASpecific)
                                {
                                    system_based_hotkeysFound = true;
                                }

                                if (!processedCPS)
                                {
                                    processedCPS = rtga.PrepareLaunchPad();
                                }

                                this.RegisterAdapterHotKeys(rtga);
                            }
                            // Swap-device status is updated in a second pass, after every adapter
                            // in the list has its primary flag and refreshed displays-manager
                            // data. The foreach casts each element to RT_GraphicsAdapter_2.
                            foreach (RT_GraphicsAdapter_2 adapter in this.AdapterList)
                            {
                                adapter.UpdateSwapDeviceStatus(false);
                            }

                            TimeSpan temp3;
                            temp3 = new TimeSpan();
                            temp3 = sw.Elapsed;
                            current.Refresh();
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize InitializeGraphicsAdapter", temp3.TotalSeconds.ToString());
                            temp3 = current.TotalProcessorTime - origT;
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize InitializeGraphicsAdapter ProcTime", temp3.TotalSeconds.ToString());
                            #endregion

                            #region Globals inits base on hardware support
                            // These updates must come before the check below, which reads PXMode
                            // and ALIMode.
                            UpdatePXMode();
                            UpdateALIMode();
                            UpdateLinkedAdapters();
                            UpdateActiveGPU();

                            // The values 2 for PXMode and ALIMode exempt the system from the
                            // non-PRIRETIA handling, the same as a PRIRETIA-specific adapter.
                            if (!system_based_hotkeysFound &&
                                (2 != (int)PXMode.Value.Value) &&
                                (2 != (int)ALIMode.Value.Value))
                            {
                                // With the HideACEOnNonPRIRETIA setting true, initialized is
                                // forced to false even though adapters were built. Secondary setup
                                // is then skipped and the finally block destroys the caste.
                                if (Services.TRUE(Settings.ReadSetting(RuntimeGraphicsRegistryPrefixes, HideACEOnNonPRIRETIA_Name)))
                                {
                                    initialized = false;
                                }
                                else if (activePRIRETIA && !Settings.ReadDismissable(RuntimeGraphicsRegistryPrefixes, HideNoPRIRETIASpecificDriverWarning))
                                {
                                    PopUpACEMessage(RT_GraphicsCaste.EEU_ACE6_NAME);
                                }
                            }
                            else if (!Services.FALSE(Settings.ReadSetting(new[] { Dashboard_Name, SGraphicsCaste.CasteName, SGraphicsCaste.InfoCentre_Name }, ShowAllAdapters_Name)))
                            {
                                foreach (RT_GraphicsAdapter adapter in AdapterList)
                                {
                                    if (!adapter.Active_Current.Value.Value)
                                    {
                                        adapter.FillPRIRETIAHardwareInfo();
                                    }
                                }
                            }

                            // Last timing window, around the secondary setup.
                            current = Process.GetCurrentProcess();
                            sw = new Stopwatch();
                            current.Refresh();
                            origT = current.TotalProcessorTime;
                            sw.Start();
                            #endregion

                            #region Secondary setup
                            // Secondary setup runs only when the caste is kept, which needs at
                            // least one initialized adapter and no hide decision.
                            if (initialized)
                            {
                                // Populate the global data array in the DisplayManagerArrangement calss
                                this.InitialzeDisplaysArrangement();

                                // Clears the deferred requests: -1 means no pending primary, and
                                // the two initializers reset the activate/deactivate and refresh
                                // lists.
                                this.SetPrimaryLater = -1;
                                this.InitializeActivateDeactivateLaterList();
                                this.InitializeRefreshAdapterLaterList();

                                if (this.DisplayChangeNotifier != null)
                                {
                                    this.DisplayChangeNotifier.Attach();
                                }
                                else
                                {
                                    LogMessages.LogError("RT_GraphicsCaste : DisplaysChangeNotfier is null.");
                                }

                                this.LoadDisplaysManagerHotkey();
                                this.CheckDisplaysManagerHotkeys();

                                // The delegate is kept in NotifyComponentUpdated and then added to
                                // the component's ComponentUpdated event. The handler wraps a
                                // ComponentUpdated object created for this caste.
                                this.NotifyComponentUpdated = new NotifyComponent(new ComponentUpdated(this).NotifyComponentUpdated);
                                this.S.IComponent.ComponentUpdated += this.NotifyComponentUpdated;

                                // Binding creation, removal and status changes all go to
                                // OnBindingDataChanged. Without an event manager none of them are
                                // subscribed.
                                if (null != this.EventManager_)
                                {
                                    this.EventManager_.OnBindingCreated += this.OnBindingDataChanged;
                                    this.EventManager_.OnBindingRemoved += this.OnBindingDataChanged;
                                    this.EventManager_.OnBindingStatusChanged += this.OnBindingDataChanged;
                                }

                                Initialize_Systemtray();
                            }
                            #endregion

                            TimeSpan temp4;
                            temp4 = new TimeSpan();
                            temp4 = sw.Elapsed;
                            current.Refresh();
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize Finishing",
                                                  temp4.TotalSeconds.ToString());
                            temp4 = current.TotalProcessorTime - origT;
                            Settings.WriteSetting(RT_GraphicsCaste.RuntimeRegistryPrefixes, "Runtime " + this.InstanceName + " Caste Initialize Finishing ProcTime",
                                                  temp4.TotalSeconds.ToString());
                        }
                        #endregion
                    }
                }
                catch (Exception e)
                {
                    // The exception is only logged. initialized keeps the value it had when the
                    // throw happened, so an error after one adapter initialized still returns true
                    // and the caste is not destroyed.
                    LogMessages.Exception(e);
                }
                finally
                {
                    // Runs on success and on failure. ForceChange(0, 0) is called on each adapter
                    // and on the caste, where it clears both dirty flags. CloneSAdapter copies
                    // each adapter's data, and SCaste is rebuilt from S before any Destroy.
                    foreach (RT_GraphicsAdapter a in this.AdapterList)
                    {
                        a.ForceChange(0, 0);
                        a.CloneSAdapter();
                    }
                    this.Audio_Refresh();
                    this.ForceChange(0, 0);
                    SCaste = new SGraphicsCaste(this.S);
                    // Destroy comes last, after the flags and copies are reset, and only when the
                    // result is false.
                    if (!initialized)
                    {
                        this.Destroy();
                    }
                }
                #endregion
            }
            return initialized;
        }
        #endregion

        #region Protected functions

        #region Do functions

        /// <summary>
        /// Cancel first drops the revert snapshot with DoKeep. It then cancels display options,
        /// audio and each adapter while notifications are off, and finally clears the deferred
        /// requests and turns notifications back on.
        /// </summary>
        protected override void DoCancel()
        {
            this.DoKeep();
            try
            {
                // The adapter count is read once and used as the loop's upper bound.
                int numAdapters = GetNumberOfAdapters();

                this.DisplaysOptions_Cancel();
                this.Audio_Cancel();

                // silence DISPLAY CHANGE Processing
                // remove WMDisplayChange notification
                this.ResetWMDisplayChange();
                // Component-level display-change and driver hotplug notifications stay off while
                // the adapters cancel, so the adapters' own display changes do not start
                // display-change handling. Both are registered again at the end of the try block.
                this.UnregisterWMDisplayChangeComponent();

                this.UnRegisterGraphicsDriverHotplugEvent();

                for (int i = 0; i < numAdapters; ++i)
                {
                    // Items that are not RTAdapter instances are logged and skipped. An exception
                    // from one adapter is caught inside the loop, so the remaining adapters still
                    // cancel and notifications are still registered again.
                    object x = this.AdapterList[i];
                    if (x != null)
                    {
                        RTAdapter vs = x as RTAdapter;
                        if (vs != null)
                        {
                            try
                            {
                                ( (RT_GraphicsAdapter) vs ).InternalDoCancel();

                                ( (RT_GraphicsAdapter) vs ).CancelDisplaysManagerAdapter();
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e);
                            }
                        }
                        else
                        {
                            LogMessages.LogError("RT_GraphicsCaste : Invalid adapter " + i);
                        }
                    }
                }

                // Deferred primary, activation and refresh requests are discarded, so a later
                // Apply does not act on them.
                this.SetPrimaryLater = -1;
                this.InitializeActivateDeactivateLaterList();
                this.InitializeRefreshAdapterLaterList();

                // add WMDisplayChange notification
                this.RegisterWMDisplayChangeComponent();

                this.RegisterGraphicsDriverHotplugEvent();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Revert first restores the saved displays-manager state. It then runs the full apply path
        /// with Action.Revert, which always processes elements because only Action.Apply can be
        /// skipped, and finally drops the snapshot.
        /// </summary>
        protected override void DoRevert()
        {
            DoRestore();
            DoApply(Action.Revert);
            this.DoKeep();
        }

        /// <summary>
        /// Factory cancels any pending displays-manager action on each adapter and resets display
        /// options and audio to factory values. It then applies with Action.Factory, which also
        /// runs the pre- and post-factory hooks, and drops the revert snapshot.
        /// </summary>
        protected override void DoFactory()
        {
            // cancel any outstanding DM action
            for (int i = 0; i < this.AdapterList.Count; ++i)
            {
                RT_GraphicsAdapter gpu = this.AdapterList[i] as RT_GraphicsAdapter;
                gpu.CancelDisplaysManagerAdapter();
            }


            this.DisplaysOptions_Factory();
            this.Audio_Factory();

            this.DoApply(Action.Factory);
            this.DoKeep();
        }

        /// <summary>
        /// A plain apply, which may be skipped when nothing is pending.
        /// </summary>
        protected override void DoApply()
        {
            DoApply(Action.Apply);
        }

        /// <summary>
        /// Shared apply path for Apply, Revert and Factory. It saves pruning modes, silences
        /// notifications, may save a revert snapshot, forces pruning and runs the pre hook. Then
        /// come the primary changes, the activation changes, a restore of requested modes and
        /// mappings, and a per-adapter pass for deferred requests and the adapter's own step. After
        /// the post hooks it resets deferred requests, restores pruning and notifications, and may
        /// reconstruct the component.
        /// </summary>
        private void DoApply(Action actionType)
        {
            // Only Action.Apply can be skipped. It goes on when a primary is pending, when any
            // activate/deactivate entry is not -1, or when UnApplied() reports pending changes.
            // For example, SetPrimaryLater -1 with entries {-1, 0} goes on, because adapter 1
            // awaits deactivation.
            bool processElements = true;

            if (Action.Apply == actionType)
            {
                processElements = false;

                if (this.SetPrimaryLater == -1)
                {
                    foreach (int i in this.SetActivateDeactivateLater)
                    {
                        if (-1 != i)
                        {
                            processElements = true;
                            break;
                        }
                    }
                    if (!processElements)
                    {
                        processElements = UnApplied();
                    }
                }
                else
                    processElements = true;
            }

            #region Do the thing
            if (processElements)
            {
                // numAdapters is read once. It sizes the arrays and bounds every loop below.
                var numAdapters = this.GetNumberOfAdapters();

                // anyModeChange triggers the mode and mapping restore pass. anyAdapterActionsTaken
                // triggers the mode-position recheck and hotkey check at the end and feeds the
                // keep decision. triggeredDisplaysManagerAction records whether displays-manager
                // requests were pending before anything was applied, and hmRevertMessageSet
                // records that a snapshot was saved.
                bool anyModeChange = false;
                bool anyAdapterActionsTaken = false;
                bool triggeredDisplaysManagerAction = false;
                bool hmRevertMessageSet = false;

                object item = null;
                RTAdapter rtTemp = null;

                try
                {
                    // Driver pruning modes are captured before they are forced to 0, and they are
                    // written back near the end of the method.
                    List<int> driverPruningInitialList = new List<int>();
                    this.DisplaysManagerGetAllAdaptersPruningMode(ref driverPruningInitialList);

                    // Notifications stay off for the whole apply and are registered again just
                    // before the try block ends.
                    this.ResetWMDisplayChange();
                    // silence DISPLAY CHANGE Processing
                    // remove WMDisplayChange notification
                    this.UnregisterWMDisplayChangeComponent();

                    this.UnRegisterGraphicsDriverHotplugEvent();

                    #region Apply DisplayManager fix buildup

                    #region Get all adapters current  proposed values for DisplayManager
                    // Requested primary, active, mode and mapping values are copied before the
                    // primary and activation passes, because those passes reset requested values
                    // to current ones.
                    bool[] activeList = new bool[numAdapters]; ;
                    bool[] envisagedPrimaryList = new bool[numAdapters]; ;

                    string[] modeInfoList = new string[numAdapters];
                    string[] mapInfoList = new string[numAdapters];

                    // A snapshot is saved only for a user Apply that allows revert and has a
                    // revert message. AnyDisplaysManagerAction is evaluated here, before any
                    // change, and the snapshot stores the original pruning list. Revert, Factory
                    // and no-revert applies drop any snapshot instead.
                    if ((Action.Apply == actionType) && !IComponent.NoRevertApply && this.DMRevertMessage != null)
                    {
                        hmRevertMessageSet = true;
                        triggeredDisplaysManagerAction = this.AnyDisplaysManagerAction();
                        this.DMRevertMessage.Save(driverPruningInitialList);
                    }
                    else
                    {
                        DoKeep();
                    }

                    // Forces pruning mode 0 on every eligible adapter except those in the ignore
                    // list, which holds adapters whose requested orientation is changing to 90 or
                    // 270 degrees.
                    this.DisplaysManagerSetAllAdaptersPruningMode(null, 0, this.DisplaysManagerGetAllAdaptersPruningIgnoreList());

                    switch (actionType)
                    {
                        case Action.Factory:
                            this.ProcessPreFactory();
                            break;
                        case Action.Apply:
                            this.ProcessPreApply();
                            break;
                        default:
                            break;
                    }


                    // Options and audio are applied before any adapter work. NoRevertApplyLater is
                    // cleared here, after the pre hooks, so only a RequestNoRevertApplyLater made
                    // from this point on counts in the keep decision at the end.
                    this.DisplaysOptions_Apply();
                    this.Audio_Apply();
                    this.NoRevertApplyLater = false;

                    // Capture loop. If reading one adapter's values throws, its entries keep the
                    // array defaults: false for the flags and null for the strings.
                    for (int i = 0; i < numAdapters; ++i)
                    {
                        item = this.AdapterList[i];
                        if (item != null)
                        {
                            SGraphicsAdapter sgx = (item as RT_GraphicsAdapter).S;
                            if (sgx != null)
                            {
                                try
                                {
                                    envisagedPrimaryList[i] = sgx.DisplaysManagerInfo.Primary.Control.Requested;
                                    activeList[i] = sgx.DisplaysManagerInfo.Active.Control.Requested;
                                    modeInfoList[i] = sgx.DisplaysManagerInfo.Mode.Control.GetRequestedValue();
                                    mapInfoList[i] = sgx.DisplaysManagerInfo.Mapping.Control.GetRequestedValue();
                                }
                                catch (Exception e)
                                {
                                    LogMessages.Exception(e);
                                }
                            }
                            else
                            {
                                LogMessages.LogError("RT_GraphicsCaste : Invalid sGraphicsAdapter " + i);
                            }
                        }
                        else
                        {
                            LogMessages.LogError("Null adapter " + i);
                        }
                    }
                    #endregion

                    // Brings PrimaryAdapterIndex and the adapters' primary flags in line with the
                    // driver before current and requested values are compared.
                    this.GetPrimary();

                    // Primary pass over present adapters. An adapter whose requested primary flag
                    // differs from its current one and is true becomes primary through SetPrimary,
                    // and its driver registry is flushed. Every present adapter then has its
                    // requested flag reset to its current flag; the second argument is true only
                    // where the two differed.
                    for (int i = 0; i < numAdapters; ++i)
                    {
                        item = this.AdapterList[i];
                        if (item != null)
                        {
                            try
                            {
                                RT_GraphicsAdapter rt_ga = item as RT_GraphicsAdapter;
                                if (rt_ga.Present.Value.Value)
                                {
                                    if ((rt_ga.S.DisplaysManagerInfo.Primary.Control.Current != envisagedPrimaryList[i]))
                                    {
                                        if (envisagedPrimaryList[i])
                                        {
                                            this.SetPrimary(i);
                                            // flush this adapter now that PRIMARY has been assigned
                                            rt_ga.FlushDriverRegistry();

                                            anyModeChange = true;
                                            anyAdapterActionsTaken = true;
                                        }
                                        // After SetPrimary the current flag reflects the result. A
                                        // refused switch, or a request to drop primary with no new
                                        // primary, simply sets the request back.
                                        rt_ga.Primary_Requested_DoSet(rt_ga.S.DisplaysManagerInfo.Primary.Control.Current, true);
                                    }
                                    else
                                    {
                                        rt_ga.Primary_Requested_DoSet(rt_ga.S.DisplaysManagerInfo.Primary.Control.Current, false);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e);
                            }
                        }
                        else
                        {
                            LogMessages.LogError("Null adapter " + i);
                        }
                    }

                    // Activation pass. A requested activation calls Activate, while a requested
                    // deactivation flushes first and then calls Deactivate. ForceChange(-1, 1) is
                    // then called on the adapter, and its requested active value is reset to the
                    // current one.
                    for (int i = 0; i < numAdapters; ++i)
                    {
                        item = this.AdapterList[i];
                        if (item != null)
                        {
                            try
                            {
                                RT_GraphicsAdapter rt_ga = item as RT_GraphicsAdapter;
                                if (rt_ga.Present.Value.Value)
                                {
                                    if ((rt_ga.S.DisplaysManagerInfo.Active.Control.Current != activeList[i]))
                                    {
                                        if (activeList[i])
                                        {
                                            bool newlyActivate = false;
                                            this.Activate(i, ref newlyActivate);

                                            // A freshly activated adapter gets a requested mode
                                            // chosen during activation. That mode replaces the one
                                            // copied earlier, so the mode pass below does not
                                            // overwrite it; a revert keeps the saved one.
                                            if (newlyActivate && actionType != Action.Revert)
                                            {
                                                modeInfoList[i] = rt_ga.S.DisplaysManagerInfo.Mode.Control.GetRequestedValue();
                                            }

                                            ((RT_GraphicsAdapter)(item)).FlushDriverRegistry();
                                        }
                                        else
                                        {
                                            ((RT_GraphicsAdapter)(item)).FlushDriverRegistry();
                                            // Deactivate refuses the current primary. For that
                                            // adapter the current flag stays true, and the request
                                            // is reset to true just after.
                                            this.Deactivate(i);
                                        }
                                        ((RT_GraphicsAdapter)(item)).ForceChange(-1, 1);

                                        anyModeChange = true;
                                        anyAdapterActionsTaken = true;
                                        rt_ga.Active_Requested_DoSet(rt_ga.S.DisplaysManagerInfo.Active.Control.Current, true);
                                    }
                                    else
                                    {
                                        rt_ga.Active_Requested_DoSet(rt_ga.S.DisplaysManagerInfo.Active.Control.Current, false);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e);
                            }
                        }
                        else
                        {
                            LogMessages.LogError("Null adapter " + i);
                        }
                    }

                    // Runs only after a primary or activation change. The captured mode and
                    // mapping strings are parsed and stored back as requested values, which undoes
                    // any requested value those passes replaced.
                    if (anyModeChange)
                    {
                        for (int i = 0; i < numAdapters; ++i)
                        {
                            item = this.AdapterList[i];
                            if (item != null)
                            {
                                try
                                {
                                    ModeInfo rModeInfo = new ModeInfo();
                                    ModeInfo.TryParse(modeInfoList[i], out rModeInfo);
                                    ((RT_GraphicsAdapter)(item)).Mode_Requested_DoSet(rModeInfo, false);

                                    MapInfo rMapInfo = new MapInfo();
                                    rMapInfo.Initialize();
                                    MapInfo.TryParse(mapInfoList[i], out rMapInfo);
                                    ((RT_GraphicsAdapter)(item)).Mapping_Requested_DoSet(rMapInfo);
                                }
                                catch (Exception e)
                                {
                                    LogMessages.Exception(e);
                                }
                            }
                            else
                            {
                                LogMessages.LogError("RT_GraphicsCaste : Null adapter " + i);
                            }
                        }
                    }

                    // At the rehriesed values are in place; kill the root lists
                    envisagedPrimaryList = null;
                    activeList = null;
                    modeInfoList = null;
                    mapInfoList = null;

                    // Per-adapter pass over present adapters, in index order: a deferred
                    // activation, the adapter's own apply, revert or factory step, a registry
                    // flush, a deferred refresh or a displays-manager apply, the pending primary,
                    // and a deferred deactivation.
                    for (int i = 0; i < numAdapters; ++i)
                    {
                        item = this.AdapterList[i];
                        if (item != null)
                        {

                            rtTemp = item as RTAdapter;
                            if (null != rtTemp)
                            {
                                try
                                {
                                    RT_GraphicsAdapter_2 temp = item as RT_GraphicsAdapter_2;

                                    if (temp.Present.Value.Value)
                                    {
                                        // anyAdapterChange tracks this adapter only and decides
                                        // the flushes below. SetActivateDeactivateLater holds 1
                                        // for a deferred activation, 0 for a deferred deactivation
                                        // and -1 for none.
                                        bool anyAdapterChange = false;

                                        // If it is a desired adapter to be activate and was not already active,
                                        // activate it
                                        if (1 == this.SetActivateDeactivateLater[i])
                                        {
                                            bool newlyActivate = false;
                                            this.Activate(i, ref newlyActivate);
                                            ((RT_GraphicsAdapter)(item)).ForceChange(1, 1);

                                            anyAdapterActionsTaken = true;
                                            anyAdapterChange = true;
                                        }

                                        switch (actionType)
                                        {
                                            case Action.Factory:
                                                temp.InternalDoFactory();
                                                break;
                                            case Action.Revert:
                                                temp.InternalDoRevert();
                                                break;
                                            case Action.Apply:
                                                temp.InternalDoApply();
                                                break;
                                        }
                                        anyModeChange = true;

                                        temp.FlushDriverRegistry();

                                        // SetRefreshAdapterLater holds 0 for no refresh, 1 for a
                                        // refresh without a mode change and 2 for one with a mode
                                        // change. Value 2 refreshes with the second argument false
                                        // and drops the revert snapshot, while value 1 passes
                                        // true. After either one the displays-manager state is
                                        // applied with true, and the adapter counts as changed.
                                        if (1 <= this.SetRefreshAdapterLater[i])
                                        {
                                            // With mode and position changes
                                            switch (this.SetRefreshAdapterLater[i])
                                            {
                                                // WITH mode change
                                                case 2:
                                                    temp.RefreshDisplaysManagerAdapter(true, false);
                                                    this.DoKeep();
                                                    break;
                                                // Without mode change
                                                default:
                                                    temp.RefreshDisplaysManagerAdapter(true, true);
                                                    break;
                                            }

                                            // mode request may have been denied, so check for that also
                                            if (temp.S.DisplaysManagerInfo.Mapping.Control.Current.Equals(temp.S.DisplaysManagerInfo.Mapping.Control.Requested) &&
                                                temp.S.DisplaysManagerInfo.Mode.Control.Current.Equals(temp.S.DisplaysManagerInfo.Mode.Control.Requested) &&
                                                (temp.S.DisplaysManagerInfo.Active.Control.Current == temp.S.DisplaysManagerInfo.Active.Control.Requested) &&
                                                (temp.S.DisplaysManagerInfo.Primary.Control.Current == temp.S.DisplaysManagerInfo.Primary.Control.Requested) &&
                                                (!temp.ValidateModeInList(temp.S.DisplaysManagerInfo.Mode.Control.Requested, true, true)))
                                            {
                                                this.DoKeep();
                                            }

                                            temp.ApplyDisplaysManagerAdapter(true);
                                            ((RT_GraphicsAdapter)(item)).ForceChange(1, 1);

                                            anyAdapterActionsTaken = true;
                                            anyAdapterChange = true;
                                            anyModeChange = true;
                                        }
                                        else if (temp.ApplyDisplaysManagerAdapter())
                                        {
                                            ((RT_GraphicsAdapter)(item)).ForceChange(1, 1);

                                            // Reached only when no refresh was deferred and
                                            // ApplyDisplaysManagerAdapter returned true.
                                            anyModeChange = true;
                                            anyAdapterActionsTaken = true;
                                            anyAdapterChange = true;
                                        }

                                        // step 3 - set primary and deactivate those that are to be deactivated
                                        if (-1 != this.SetPrimaryLater)
                                        {
                                            // The pending primary is tried during the first
                                            // present adapter's iteration. SetPrimaryLater is then
                                            // reset to -1 whether or not the switch succeeded, so
                                            // it is tried at most once per apply. On success every
                                            // adapter in the list is marked changed.
                                            if (this.SetPrimary(this.SetPrimaryLater))
                                            {
                                                for (int k = 0; k < numAdapters; ++k)
                                                {
                                                    (this.AdapterList[k] as RT_GraphicsAdapter).ForceChange(1, 1);
                                                }

                                                anyAdapterChange = true;
                                                anyAdapterActionsTaken = true;
                                                anyModeChange = true;
                                            }

                                            this.SetPrimaryLater = -1;
                                        }

                                        // Flushes after any change in this iteration. The
                                        // deactivation below flushes on its own only when this
                                        // flush did not happen.
                                        if (anyAdapterChange)
                                        {
                                            temp.FlushDriverRegistry();
                                        }

                                        // If it is a desired adapter to be deactivated, deactivate it
                                        if (0 == this.SetActivateDeactivateLater[i])
                                        {
                                            // GetPrimary reads the primary again, because the
                                            // switch above may have moved it. The primary adapter
                                            // is not deactivated, and its deferred request goes
                                            // away when the lists are reset.
                                            if (i != this.GetPrimary())
                                            {
                                                if (!anyAdapterChange)
                                                {
                                                    temp.FlushDriverRegistry();
                                                }
                                                this.Deactivate(i);

                                                (item as RT_GraphicsAdapter).ForceChange(1, 1);

                                                anyAdapterActionsTaken = true;
                                                anyAdapterChange = true;
                                                anyModeChange = true;
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogMessages.Exception(e);
                                }
                            }
                            else
                            {
                                LogMessages.LogError("RT_GraphicsCaste : Invalid adapter " + i);
                            }

                        }
                        else
                        {
                            LogMessages.LogError("RT_GraphicsCaste : Null adapter " + i);
                        }
                    }

                    // Test & Notify scores
                    Utilities.EnumAllOSMode();

                    #region Post processing

                    // Post hooks. For Factory and Apply, when the hook returns true, the adapters'
                    // deferred mode switches and the deferred refreshes run. Revert has no post
                    // step. The refresh entries still hold the values used in the main pass.
                    switch (actionType)
                    {
                        case Action.Factory:
                            if (ProcessPostFactory())
                            {
                                #region process state 1Local and Remote post APPLY actions
                                for (int i = 0; i < numAdapters; ++i)
                                {
                                    item = null;
                                    item = this.AdapterList[i];
                                    if (item != null)
                                    {
                                        RT_GraphicsAdapter ad = item as RT_GraphicsAdapter;
                                        if (null != ad)
                                        {
                                            if (ad.Present.Value.Value)
                                            {
                                                ad.ProcessModeSwitchLater();
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region process state 5 Refrech these Aspect that request refreshment
                                for (int i = 0; i < numAdapters; ++i)
                                {
                                    if (this.SetRefreshAdapterLater[i] >= 1)
                                    {
                                        item = null;

                                        item = this.AdapterList[i];
                                        if (item != null)
                                        {
                                            RT_GraphicsAdapter ad = item as RT_GraphicsAdapter;
                                            if (null != ad)
                                            {
                                                if (ad.Present.Value.Value)
                                                {
                                                    ad.FlushDriverRegistry();

                                                    // With mode and position changes
                                                    switch (this.SetRefreshAdapterLater[i])
                                                    {
                                                        // WITH mode change
                                                        case 2:
                                                            // Factory keeps the mode/no-mode distinction here
                                                            // and drops the snapshot for value 2.
                                                            ad.RefreshDisplaysManagerAdapter(true, false);
                                                            this.DoKeep();
                                                            break;
                                                        // Without mode change
                                                        default:
                                                            ad.RefreshDisplaysManagerAdapter(true, true);
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                InitializeRefreshAdapterLaterList();

                                Utilities.EnumAllOSMode();
                                #endregion
                            }
                            break;
                        case Action.Apply:
                            if (ProcessPostApply())
                            {
                                #region process state 2Local and Remote post APPLY actions
                                for (int i = 0; i < numAdapters; ++i)
                                {
                                    item = null;

                                    item = this.AdapterList[i];
                                    if (item != null)
                                    {
                                        RT_GraphicsAdapter ad = item as RT_GraphicsAdapter;
                                        if (null != ad)
                                        {
                                            if (ad.Present.Value.Value)
                                            {
                                                anyAdapterActionsTaken |= ad.ProcessModeSwitchLater();
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region process state 5 Refrech these Aspect that request refreshment
                                for (int i = 0; i < numAdapters; ++i)
                                {
                                    if (this.SetRefreshAdapterLater[i] >= 1)
                                    {
                                        item = null;

                                        item = this.AdapterList[i];
                                        if (item != null)
                                        {
                                            RT_GraphicsAdapter ad = item as RT_GraphicsAdapter;
                                            if (null != ad)
                                            {
                                                if (ad.Present.Value.Value)
                                                {
                                                    // Apply refreshes every flagged adapter the same
                                                    // way, with both arguments false, whether its entry
                                                    // is 1 or 2, and marks it changed.
                                                    ad.FlushDriverRegistry();
                                                    ad.RefreshDisplaysManagerAdapter(false, false);
                                                    (item as RT_GraphicsAdapter).ForceChange(1, 1);

                                                    anyAdapterActionsTaken = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                InitializeRefreshAdapterLaterList();

                                Utilities.EnumAllOSMode();
                                #endregion
                            }
                            break;
                    }

                    #endregion

                    #region Clean up

                    // Cleanup brings the primary in line again and clears all deferred requests,
                    // whether or not post processing ran.
                    this.GetPrimary();

                    SetPrimaryLater = -1;
                    InitializeActivateDeactivateLaterList();
                    InitializeRefreshAdapterLaterList();

                    if (anyAdapterActionsTaken) // only needed if something more than DisplayManager apply pruning
                    {
                        // rechecking scattered modes
                        this.DisplaysManagerRecheckModePosition();

                        // Wait until all pruning flag settings are done before hotkeys are initiated
                        this.CheckDisplaysManagerHotkeys();
                    }

                    // Writes the captured pruning modes back with forceSetValue -1. Each entry is
                    // restored except -1 entries, and under the leave-behind conditions only a
                    // saved 0 is written.
                    this.DisplaysManagerSetAllAdaptersPruningMode(driverPruningInitialList, -1);

                    driverPruningInitialList.Clear();
                    driverPruningInitialList = null;

                    // For example, a user Apply with nothing pending when it started, plus a later
                    // request for no revert or no action on the displays, drops the snapshot. That
                    // way no revert prompt covers only side effects. So does an apply that left the
                    // displays as saved (the card refused it).
                    if (hmRevertMessageSet && ((!triggeredDisplaysManagerAction && (NoRevertApplyLater || !anyAdapterActionsTaken)) || this.DMRevertMessage.IsUnchanged()))
                    {
                        this.DoKeep();
                    }
                    #endregion

                    #endregion

                    // PX mode and DEM adapter information are refreshed after the display changes,
                    // before the reconstruct decision.
                    this.UpdatePXMode();

                    this.RefreshDEMAdapterInformation();

                    // When a restart or another reconstruct is needed, the snapshot is dropped
                    // first and the component reconstructs, all before notifications are
                    // registered again.
                    if (RestartCCCNeeded(false) ||
                         (ReconstructAgainNeeded(null)))
                    {
                        this.DoKeep();
                        this.IComponent.Reconstruct();
                    }

                    this.RegisterWMDisplayChangeComponent();
                    this.RegisterGraphicsDriverHotplugEvent();
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            #endregion
        }

        /// <summary>
        /// The snapshot is kept only while the component is reverting. Otherwise it is dropped
        /// before a full refresh of the caste and all adapters.
        /// </summary>
        protected override void DoRefresh()
        {
            if (!this.IComponent.Reverting)
            {
                this.DoKeep();
            }

            this.GraphicsCasteRefresh(null, null, true);
        }

        /// <summary>
        /// Same as the full refresh, with the adapter and aspect names narrowing what is refreshed.
        /// </summary>
        protected override void DoRefresh(string[] adapterNames, string[] aspectNames)
        {
            if (!this.IComponent.Reverting)
            {
                this.DoKeep();
            }

            this.GraphicsCasteRefresh(adapterNames, aspectNames, true);
        }

        /// <summary>
        /// Returns whether anything was refreshed. A null aspect list, or one naming the displays
        /// manager (compared without case), triggers a full recheck with Action.Reconstruct plus a
        /// hotkey check, and only when that does not happen are adapters refreshed. For example,
        /// aspectNames naming one other aspect with adapterNames null passes that aspect list to
        /// every adapter's InternalDoRefresh.
        /// </summary>
        private bool GraphicsCasteRefresh(string[] adapterNames, string[] aspectNames, bool refreshAdapters)
        {
            bool refreshed = false;
            try
            {
                this.DisplaysOptions_Refresh();
                this.Audio_Refresh();

                // Caste-level display-change notifications are off during the refresh and are
                // registered again at the end of the try block.
                this.ResetWMDisplayChange();
                this.UnregisterWMDisplayChangeCaste();

                GetPrimary();

                if (null == aspectNames)
                {
                    this.GraphicsCasteRechecking(Action.Reconstruct);
                    this.CheckDisplaysManagerHotkeys();

                    refreshed = true;
                }
                else
                {
                    for (int i = (aspectNames.Length - 1); i >= 0; --i)
                    {
                        if (aspectNames[i].Equals(SGraphicsCaste.DisplaysManager_Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.GraphicsCasteRechecking(Action.Reconstruct);
                            this.CheckDisplaysManagerHotkeys();

                            refreshed = true;

                            break;
                        }
                    }
                }

                if (refreshAdapters && !refreshed)
                {
                    // Adapters are visited from the last index down. With adapterNames set, only
                    // adapters whose DispDeviceName matches a name, without case, are refreshed,
                    // each at most once.
                    for (int i = (GetNumberOfAdapters() - 1); i >= 0; --i)
                    {
                        RT_GraphicsAdapter gpu = this.AdapterList[i] as RT_GraphicsAdapter;
                        if (gpu != null)
                        {
                            if (null == adapterNames)
                            {
                                gpu.InternalDoRefresh(aspectNames);

                                refreshed = true;
                            }
                            else
                            {
                                for (int j = (adapterNames.Length - 1); j >= 0; --j)
                                {
                                    if (adapterNames[j].Equals(gpu.S.DispDeviceName, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        gpu.InternalDoRefresh(aspectNames);

                                        refreshed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                this.RegisterWMDisplayChangeCaste();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return refreshed;
        }

        /// <summary>
        /// Detection runs the recheck with Action.Detect. That forces display detection on each
        /// adapter and calls InternalDoDetect on adapters whose status did not change.
        /// </summary>
        protected override void DoDetect()
        {
            this.GraphicsCasteRechecking(Action.Detect);
        }

        /// <summary>
        /// Detection runs only when the current display-detection option is Automatic, and errors
        /// are only logged.
        /// </summary>
        protected override void DoAutoDetect()
        {
            try
            {
                if (DisplayDetection.Automatic == this.S.DisplaysOptionsInfo.DisplayDetection.Control.Current)
                {
                    this.DoDetect();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Reconstruct runs the recheck with Action.Reconstruct, which rebuilds the aspects of
        /// unchanged adapters, and then registers the graphics driver event again.
        /// </summary>
        protected override void DoReconstruct()
        {
            this.GraphicsCasteRechecking(Action.Reconstruct);

            this.ReRegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Re-reads adapter state until the present count settles, then compares each adapter's
        /// previous status with ADL. Adapters that changed are torn down, the aspects of changed or
        /// newly active ones are rebuilt, and the others are refreshed. The check loop repeats
        /// while ReconstructAgainNeeded reports more changes and stops when a restart is needed; a
        /// restart request is then sent at the end instead of any warning.
        /// </summary>
        private void GraphicsCasteRechecking(Action action)
        {
            try
            {
                // Except during a revert, the snapshot is dropped before anything changes.
                if (!this.IComponent.Reverting)
                    this.DoKeep();

                this.GetNumberOfAdapters();

                this.ResetWMDisplayChange();
                this.UnregisterWMDisplayChangeCaste();

                #region Adapter detection
                int currPresentAdapterCount = PresentAdapterCount;
                bool lastPresentCountSame = false;

                // Settling loop with at most Reconstruct_NoPresent_Try + 1 passes. On the first
                // pass, a non-zero count equal to the previous one ends it. On later passes two
                // equal reads in a row are needed; the first only sets lastPresentCountSame, with
                // no sleep, and a differing or zero count sleeps. Example: previous count 2, reads
                // 1, 1, 1. The first read sleeps, the second sets the flag and the third ends the
                // loop.
                for (int loopEntry = 0; loopEntry <= Reconstruct_NoPresent_Try; ++loopEntry)
                {
                    this.RefreshAdapterInfo(true);

                    int newPresentAdapterCount = PresentAdapterCount;
                    if ((newPresentAdapterCount == currPresentAdapterCount) && (0 < newPresentAdapterCount))
                    {
                        if ((0 == loopEntry) || lastPresentCountSame)
                        {
                            break;
                        }
                        else
                        {
                            currPresentAdapterCount = newPresentAdapterCount;
                            lastPresentCountSame = true;
                        }
                    }
                    else
                    {
                        currPresentAdapterCount = newPresentAdapterCount;
                        Thread.Sleep(Reconstruct_NoPresent_Sleep);
                    }
                }
                this.IDEMATIAdapterInfo_0601.RefreshOSAdapterInfoInDEMGX();
                #endregion

                #region Adapter change detection
                // adapterStatusChange ends a pass true only when no adapter in the list is
                // present, and anyAdatperStatusChange only when none is active. Both are set true
                // before the final adapter pass of each loop and are cleared by the first present
                // or active adapter.
                bool adapterStatusChange = false;
                bool anyAdatperStatusChange = false;
                bool restartCCC = false;

                List<List<HAspect>> removedAspectsLists =
                    new List<List<HAspect>>();

                // When a restart is already needed, the whole change check is skipped and only the
                // restart is requested at the end.
                if (this.RestartCCCNeeded(false))
                {
                    restartCCC = true;
                }
                else
                {
                    int activeValue = -1;
                    bool trueActive;
                    AdapterStatus gs;
                    bool presentAdapter;
                    int accelerationLevel;
                    bool priretiaSpecific;
                    bool changed;

                    bool shouldLoopCheckAgain = true;

                    // adapterStatusMap is keyed by PersistentID. On the first pass an adapter's
                    // previous status comes from its own Active_Current and Present values; on
                    // later passes it is the ADL status stored on the pass before.
                    // ReconstructAgainNeeded receives this map. adapterNameMap records
                    // DispDeviceName before InitSGraphicsAdapterInfo refreshes it, so renamed
                    // adapters can be found afterwards.
                    Dictionary<string, RT_GraphicsCaste.AdapterStatus> adapterStatusMap = new Dictionary<string, RT_GraphicsCaste.AdapterStatus>();
                    Dictionary<string, string> adapterNameMap = new Dictionary<string, string>();

                    #region Check each adapter for change loop
                    while (shouldLoopCheckAgain)
                    {
                        shouldLoopCheckAgain = false;

                        // Indexes of adapters whose aspects must be rebuilt, in a new list for
                        // each pass.
                        List<int> changedAdapterIndexList = new List<int>();

                        if ((ADL.ADL_Adapter_Primary_Get == null) ||
                            (ADL.ADL_Adapter_Primary_Get(
                            ref this.PrimaryAdapterIndex) != ADLStatus.ADL_OK))
                        {
                            LogMessages.LogError("FAILED :ADL.ADL_Adapter_Primary_Get");
                        }

                        foreach (RT_GraphicsAdapter sgx in this.AdapterList)
                        {
                            activeValue = -1;
                            // An adapter counts as active only when the ADL query succeeds and
                            // reports 1.
                            trueActive = ((ADL.ADL_Adapter_Active_Get(sgx.Index, ref activeValue) == ADLStatus.ADL_OK) && (activeValue == 1));

                            presentAdapter = GetPresent(sgx.Index);

                            gs = new AdapterStatus(sgx.Active_Current.Value.Value, sgx.Present.Value.Value);

                            if (adapterStatusMap.ContainsKey(sgx.PersistentID))
                            {
                                gs = adapterStatusMap[sgx.PersistentID];
                            }

                            adapterStatusMap[sgx.PersistentID] = new AdapterStatus(trueActive, presentAdapter);

                            adapterNameMap[sgx.PersistentID] = sgx.DispDeviceName.Value.Value;

                            accelerationLevel = this.GetAccelerationLevel(sgx.Index);
                            if (sgx.Index == this.PrimaryAdapterIndex)
                            {
                                sgx.UpdatePrimary(true);
                            }
                            else
                            {
                                sgx.UpdatePrimary(false);
                            }
                            priretiaSpecific = sgx.CheckPRIRETIASpecific();

                            // An adapter that was active is torn down when it went inactive or its
                            // acceleration, PRIRETIA-specific flag or cross-display info changed.
                            // Only the last three also put it on the rebuild list. A newly active
                            // adapter goes on the rebuild list too.
                            if (gs.Active)
                            {
                                changed = false;

                                //if state change
                                if (!trueActive)
                                {
                                    changed = true;
                                }
                                // acceleration changed
                                else if (sgx.AccelerationLevel.Value.Value != accelerationLevel)
                                {
                                    changed = true;
                                    changedAdapterIndexList.Add(sgx.Index);
                                }
                                // atispecific changed
                                else if (sgx.PRIRETIASpecific.Value.Value != priretiaSpecific)
                                {
                                    changed = true;
                                    changedAdapterIndexList.Add(sgx.Index);
                                }

                                if (!changed)
                                {
                                    if (sgx.IsCurrentCrossDisplayInfoChange())
                                    {
                                        changed = true;
                                        changedAdapterIndexList.Add(sgx.Index);
                                    }
                                }

                                // Tear-down of a changed adapter. The requested and current active
                                // flags go false, Present takes the ADL value, ForceChange and
                                // ForceChangeAndNotify run on it, and its aspects are destroyed
                                // with AdapterDestroying set during DestroyAspects.
                                if (changed)
                                {
                                    sgx.Active_Requested_DoSet(false, true);
                                    sgx.Active_Current_DoSet(false);
                                    sgx.Present.SetValue(presentAdapter);

                                    sgx.ForceChange(1, 1);

                                    sgx.ForceChangeAndNotify();

                                    removedAspectsLists.Add(sgx.AspectList);

                                    sgx.AdapterDestroying = true;
                                    this.DestroyAspects(sgx.Index);
                                    sgx.AdapterDestroying = false;
                                }
                            }
                            else if (trueActive)
                            {
                                // An adapter that was inactive and is now active goes on the
                                // rebuild list, and the DEM interface is told it is enabled.
                                changedAdapterIndexList.Add(sgx.Index);

                                IDEMATIAdapterInfo_0601.NofityDEMAdapterEnabled(sgx.Index);
                            }
                        }

                        // Capture current values and handle new adapters here...
                        foreach (RT_GraphicsAdapter sgx in this.AdapterList)
                        {
                            // Every adapter's data is re-read after the change scan, so adapters
                            // torn down above also get fresh values.
                            sgx.InitSGraphicsAdapterInfo(Action.Refresh);
                        }

                        // Detect forces display detection, while other actions refresh without it.
                        // CloneSAdapter then takes a new copy of each adapter's data.
                        foreach (RT_GraphicsAdapter sgx in this.AdapterList)
                        {
                            if (Action.Detect == action)
                            {
                                sgx.RefreshDisplaysManagerAdapter(true, false);
                            }
                            else
                            {
                                sgx.RefreshDisplaysManagerAdapter(false, false);
                            }

                            sgx.CloneSAdapter();
                        }

                        adapterStatusChange = true;
                        anyAdatperStatusChange = true;

                        foreach (RT_GraphicsAdapter_2 rt_ga in this.AdapterList)
                        {
                            // An adapter whose DispDeviceName changed during the re-read is
                            // announced to the DEM interface again when ADL reports it active.
                            if (!rt_ga.DispDeviceName.Value.Value.Equals(adapterNameMap[rt_ga.PersistentID]))
                            {
                                activeValue = -1;
                                trueActive = ((ADL.ADL_Adapter_Active_Get(rt_ga.Index, ref activeValue) == ADLStatus.ADL_OK) &&
                                                (activeValue == 1));

                                if (trueActive)
                                {
                                    IDEMATIAdapterInfo_0601.NofityDEMAdapterEnabled(rt_ga.Index);
                                }
                            }

                            if (adapterStatusChange && rt_ga.S.Present)
                            {
                                adapterStatusChange = false;
                            }

                            if (anyAdatperStatusChange && rt_ga.S.Active)
                            {
                                anyAdatperStatusChange = false;
                            }

                            // Adapters on the rebuild list get their aspects processed. With a
                            // profile manager, the profile is applied, followed by the adapter's
                            // apply and its displays-manager apply. Other adapters are detected or
                            // have each aspect reconstructed, depending on the action.
                            if (changedAdapterIndexList.Contains(rt_ga.Index))
                            {
                                this.ProcessAspects(rt_ga.Index);

                                if (ProfileManager_ != null)
                                {
                                    this.ApplyProfileToAdapter(rt_ga.Index);

                                    rt_ga.Apply();
                                    rt_ga.ApplyDisplaysManagerAdapter();
                                }
                            }
                            else
                            {
                                switch (action)
                                {
                                    case Action.Detect:
                                        rt_ga.InternalDoDetect();
                                        break;
                                    case Action.Reconstruct:
                                        foreach (RTAspect hr in rt_ga.AspectList)
                                        {
                                            hr.Reconstruct();
                                        }
                                        break;
                                }
                            }
                        }

                        // Adapter detection
                        currPresentAdapterCount = PresentAdapterCount;
                        // Second settling loop. It ends on the first read that is non-zero and
                        // equal to the previous count, and otherwise sleeps. For example, with
                        // previous count 2 and reads 3, 3, it ends on the second read after one
                        // sleep.
                        for (int loopEntry = 0; loopEntry <= Reconstruct_NoPresent_Try; ++loopEntry)
                        {
                            this.RefreshAdapterInfo(true);

                            int newPresentAdapterCount = PresentAdapterCount;
                            if ((newPresentAdapterCount == currPresentAdapterCount) && (0 < newPresentAdapterCount))
                            {
                                break;
                            }
                            currPresentAdapterCount = newPresentAdapterCount;
                            Thread.Sleep(Reconstruct_NoPresent_Sleep);
                        }

                        // Aspects are cleaned up when no adapter is present or none is active.
                        if (adapterStatusChange || anyAdatperStatusChange)
                        {
                            this.CleanupAspects();
                        }

                        // causes an adapter to shutdown if Crossfire chanegs
                        IDEMATIAdapterInfo_0601.RefreshOSAdapterInfoInDEMGX();

                        // A restart ends the loop at once. Otherwise ReconstructAgainNeeded, given
                        // the status map, decides whether another pass runs.
                        if (this.RestartCCCNeeded(false))
                        {
                            restartCCC = true;

                            break;
                        }
                        else if (this.ReconstructAgainNeeded(adapterStatusMap))
                        {
                            shouldLoopCheckAgain = true;
                        }
                    }
                    #endregion
                }

                // After the loop, PX mode, the active GPU and the system tray are updated.
                UpdatePXMode();
                UpdateActiveGPU();

                Reconstruct_Systemtray();

                #endregion

                #region restart CCC if needed

                // Caste notifications are registered again before the hotkeys are checked.
                this.RegisterWMDisplayChangeCaste();

                this.CheckDisplaysManagerHotkeys();

                removedAspectsLists.Clear();

                // A restart request goes to CallMOM with the single argument "Restart". Otherwise,
                // if the last pass found no present adapter, the no-driver warning appears unless
                // it was dismissed.
                if (restartCCC)
                {
                    Communications.CallMOM(new[] { "Restart" });
                }
                else if (adapterStatusChange)
                {
                    if (!Settings.ReadDismissable(RuntimeGraphicsRegistryPrefixes,
                         HideNoPRIRETIADriverWarning))
                    {
                        PopUpACEMessage(RT_GraphicsCaste.EEU_ACE7_NAME);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns false when there is no revert message or no saved state. Otherwise it returns
        /// the result of restoring that state.
        /// </summary>
        protected override bool DoRestore()
        {
            bool restored = false;

            if (this.DMRevertMessage != null)
            {
                if (this.DMRevertMessage.IsRestoreAvailable())
                {
                    restored = this.DMRevertMessage.Restore();
                }
            }

            return restored;
        }

        /// <summary>
        /// With no revert message there is nothing to drop.
        /// </summary>
        protected override void DoKeep()
        {
            if (this.DMRevertMessage != null)
            {
                // clears the slate for the NEXT Apply
                this.DMRevertMessage.Keep();
            }
        }

        /// <summary>
        /// Reports false when no revert message exists.
        /// </summary>
        protected override bool DoIsRestoreAvailable()
        {
            bool restoreAvailable = false;

            if (this.DMRevertMessage != null)
            {
                restoreAvailable = this.DMRevertMessage.IsRestoreAvailable();
            }

            return restoreAvailable;
        }

        /// <summary>
        /// Only panning mode, display detection and the default audio device are taken from the incoming caste, and only when
        /// they differ. Values of any other type are ignored.
        /// </summary>
        protected override void DoPut(SCCAA sCaste)
        {
            SGraphicsCaste sgps = sCaste as SGraphicsCaste;
            if (null != sgps)
            {
                if (this.S.DisplaysOptionsInfo.PanningMode.Control.Requested !=
                    sgps.DisplaysOptionsInfo.PanningMode.Control.Requested)
                {
                    this.PanningMode_Requested_DoSet(
                        sgps.DisplaysOptionsInfo.PanningMode.Control.Requested);
                }
                if (this.S.DisplaysOptionsInfo.DisplayDetection.Control.Requested !=
                    sgps.DisplaysOptionsInfo.DisplayDetection.Control.Requested)
                {
                    this.DisplayDetection_Requested_DoSet(
                        sgps.DisplaysOptionsInfo.DisplayDetection.Control.Requested);
                }
                // The default audio device is copied only when the incoming device ID is not null,
                // and it is assigned directly to the requested value.
                if (!this.S.Audio.DefaultAudioDevice.Requested.Equals(sgps.Audio.DefaultAudioDevice.Requested) &&
                    sgps.Audio.DefaultAudioDevice.Requested.DeviceID != null)
                {
                    this.S.Audio.DefaultAudioDevice.Requested = sgps.Audio.DefaultAudioDevice.Requested;
                }
            }
        }

        /// <summary>
        /// Each call returns a new SGraphicsCaste built from S.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return (new SGraphicsCaste(this.S));
        }

        #endregion

        #region Notify functions

        /// <summary>
        /// Before listeners are notified, the arrangement is recomputed from the requested values,
        /// S records the change and SCaste is rebuilt. Each adapter then notifies, and the caste's
        /// change and update notifications fire according to MadeChanges and MadeUpdated.
        /// </summary>
        protected override void PreNotify()
        {
            try
            {
                this.InitialzeDisplaysArrangement();

                this.S.NoteChange();
                this.SCaste = this.DoGet() as SCaste;

                for (int i = 0; i < this.GetNumberOfAdapters(); ++i)
                {
                    RT_GraphicsAdapter rt = this.AdapterList[i] as RT_GraphicsAdapter;
                    rt.ForceChangeAndNotify();
                }

                // Value changes are sent when either flag is set, and the update notification only
                // for MadeUpdated.
                if (this.MadeChanges || this.MadeUpdated)
                {
                    this.ChangeAndNotifyGraphicsValueChanges();
                }

                if (MadeUpdated)
                {
                    this.ChangeAndNotifyGraphicsValueUpdated();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Nothing runs after notification.
        /// </summary>
        protected override void PostNotify()
        {
        }

        #endregion
        #endregion

        #region Internal functions

        #region Public
        /// <summary>
        /// Activates one adapter outside an apply while holding LockCCAA. Like DoApply, it saves
        /// pruning modes, forces them to 0 except for the ignore list, and silences notifications.
        /// It then activates the adapter if it is inactive, rechecks mode positions and hotkeys,
        /// and notifies listeners. Notifications are registered again before the saved pruning
        /// modes are written back.
        /// </summary>
        public void RequestActivateImmediately(int adapterIndex)
        {
            object item = null;

            lock (this.LockCCAA)
            {
                try
                {
                    List<int> driverPruningInitialList = new List<int>();
                    DisplaysManagerGetAllAdaptersPruningMode(ref driverPruningInitialList);

                    DisplaysManagerSetAllAdaptersPruningMode(null, 0, this.DisplaysManagerGetAllAdaptersPruningIgnoreList());

                    this.ResetWMDisplayChange();

                    // silence DISPLAY CHANGE Processing
                    // remove WMDisplayChange notification
                    this.UnregisterWMDisplayChangeComponent();

                    this.UnRegisterGraphicsDriverHotplugEvent();

                    item = this.AdapterList[adapterIndex];
                    if (item != null)
                    {
                        RT_GraphicsAdapter stagnantItem = item as RT_GraphicsAdapter;

                        // An adapter that is already active is left alone. Only the OS mode
                        // enumeration and the notification and pruning steps around it run.
                        if (!stagnantItem.Active_Current.Value.Value)
                        {
                            bool newlyActivate = false;
                            this.Activate(adapterIndex, ref newlyActivate);
                            this.DisplaysManagerRecheckModePosition();

                            // Wait until all pruning flag settings are done before hotkeys are initiated
                            this.CheckDisplaysManagerHotkeys();

                            stagnantItem.ForceChange(1, 1);
                            // Marks the adapter, then notifies listeners through the caste with
                            // both dirty flags set.
                            ForceChangeAndNotify(1, 1);
                        }
                    }
                    else
                    {
                        LogMessages.LogError("Null adapter " + adapterIndex);
                    }

                    // Test & Notify scores
                    Utilities.EnumAllOSMode();

                    // Now it is safe to handon the WMDisplayChange notification
                    // add WMDisplayChange notification
                    this.RegisterWMDisplayChangeComponent();

                    this.RegisterGraphicsDriverHotplugEvent();

                    DisplaysManagerSetAllAdaptersPruningMode(driverPruningInitialList, -1);
                    driverPruningInitialList.Clear();
                    driverPruningInitialList = null;
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Records the adapter that should become primary on the next apply. A later request
        /// replaces an earlier one, and invalid indexes are ignored.
        /// </summary>
        public override void RequestSetPrimaryLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                this.SetPrimaryLater = adapterIndex;
            }
        }

        /// <summary>
        /// Marks a deferred activation (1). A later deactivation request for the same index
        /// overwrites it.
        /// </summary>
        public override void RequestActivateLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                this.SetActivateDeactivateLater[adapterIndex] = 1;
            }
        }

        /// <summary>
        /// Marks a deferred deactivation (0). DoApply skips it when the adapter is primary at that
        /// time.
        /// </summary>
        public override void RequestDeactivateLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                this.SetActivateDeactivateLater[adapterIndex] = 0;
            }
        }

        /// <summary>
        /// An adapter's activation or deactivation queued for the next apply is a change not yet applied, as the
        /// Displays Manager wizard's steps ask before they apply.
        /// </summary>
        protected override bool IamUnApplied()
        {
            // Entries 0 and 1 count as pending, while -1 does not. A pending primary in
            // SetPrimaryLater is not considered here.
            return this.SetActivateDeactivateLater.Exists(i => 0 <= i);
        }

        /// <summary>
        /// Acts only for an active adapter whose entry is 0, which becomes 1. An entry already at 1
        /// or 2 stays as it is, so this method never lowers a mode refresh.
        /// </summary>
        public override void RequestRefreshAdapterLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                RT_GraphicsAdapter sgx = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;

                if (sgx.S.Active && (this.SetRefreshAdapterLater[adapterIndex] == 0))
                {
                    this.SetRefreshAdapterLater[adapterIndex] = 1;
                }
            }
        }

        /// <summary>
        /// Acts only for an active adapter whose entry is 0, which becomes 2. An entry already at 1
        /// stays at 1, so no mode refresh is recorded in that case.
        /// </summary>
        public override void RequestRefreshAdapterModeLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                RT_GraphicsAdapter sgx = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;

                if (sgx.S.Active && (this.SetRefreshAdapterLater[adapterIndex] == 0))
                {
                    this.SetRefreshAdapterLater[adapterIndex] = 2;
                }
            }
        }

        /// <summary>
        /// Sets 2 for any active adapter, overriding an earlier 1. Inactive adapters are ignored.
        /// </summary>
        public override void RequestRefreshAndCancelAdapterLater(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex))
            {
                RT_GraphicsAdapter sgx = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;

                if (sgx.S.Active)
                {
                    this.SetRefreshAdapterLater[adapterIndex] = 2;
                }
            }
        }

        /// <summary>
        /// DoApply clears this flag after its pre hooks, so the request counts only when made
        /// during an apply. There it can make the end of the apply drop the revert snapshot.
        /// </summary>
        public override void RequestNoRevertApplyLater()
        {
            this.NoRevertApplyLater = true;
        }

        /// <summary>
        /// Returns the primary index that ADL reports. When that index is non-negative and differs
        /// from PrimaryAdapterIndex, the primary flag moves: the old adapter's flag is cleared, the
        /// index is updated and the new adapter's flag is set. For example, stored 0 with ADL
        /// reporting 1 clears adapter 0, stores 1, sets adapter 1 and returns 1. With the query
        /// unbound the result is 0.
        /// </summary>
        public override int GetPrimary()
        {
            int adapterIndex = 0;

            try
            {
                if ((ADL.ADL_Adapter_Primary_Get != null) &&
                    (ADL.ADL_Adapter_Primary_Get(ref adapterIndex) == ADLStatus.ADL_OK) &&
                    (adapterIndex != this.PrimaryAdapterIndex) && (0 <= adapterIndex))
                {
                    (this.AdapterList[this.PrimaryAdapterIndex] as RT_GraphicsAdapter).UpdatePrimary(false);
                    this.PrimaryAdapterIndex = adapterIndex;
                    (this.AdapterList[this.PrimaryAdapterIndex] as RT_GraphicsAdapter).UpdatePrimary(true);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return (adapterIndex);
        }

        /// <summary>
        /// Returns true when the index is valid and the request was passed to the adapter. False
        /// means nothing was done.
        /// </summary>
        public override bool GetAllPossibleModes(int adapterIndex, bool validateTemp)
        {
            bool triggered = false;

            if (IsAdapterIndexValid(adapterIndex))
            {
                (this.AdapterList[adapterIndex] as RT_GraphicsAdapter).GetAllPossibleModes(validateTemp);
                triggered = true;
            }

            return (triggered);
        }

        /// <summary>
        /// Under LockCCAA, arranges the given displays with DisplayArrCalc and returns the arranged
        /// list through dmModeInfoOut. With changeRequstedValue true, a present adapter with a
        /// valid index takes the arranged mode as its requested mode when both modes are valid and
        /// they differ. Any such change notifies with ForceChangeAndNotify(-1, -1), which leaves
        /// both dirty flags as they are. If ArrangeDisplays throws, the out list is the empty one
        /// created first.
        /// </summary>
        public override bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequstedValue)
        {
            bool changed = false;

            lock (this.LockCCAA)
            {
                dmModeInfoOut = new List<DMInfo>();
                try
                {
                    dmModeInfoOut = DisplayArrCalc.ArrangeDisplays(dmModeInfoIn);

                    if (changeRequstedValue)
                    {
                        for (int i = 0; i < dmModeInfoOut.Count; ++i)
                        {
                            DMInfo dmI = dmModeInfoOut[i];

                            int adapterIndex = dmI.DEMAdapterIndex;
                            if (this.IsAdapterIndexValid(adapterIndex) && dmI.IsPresent)
                            {
                                RT_GraphicsAdapter rtga = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                                SGraphicsAdapter sgx = rtga.S;
                                if (IsModeInfoValid(sgx.DisplaysManagerInfo.Mode.Control.Requested))
                                {
                                    if (IsModeInfoValid(dmI.ModeInfo))
                                    {
                                        if (!sgx.DisplaysManagerInfo.Mode.Control.Requested.Equals(dmI.ModeInfo, true))
                                        {
                                            changed = true;
                                            rtga.Mode_Requested_DoSet(dmI.ModeInfo, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }

                if (changed)
                {
                    this.ForceChangeAndNotify(-1, -1);
                }
            }
            return (changed);
        }

        /// <summary>
        /// Under LockCCAA, writes each entry's mode, mapping, primary and active values as
        /// requests. It then sets the change flag, leaves the update flag and notifies.
        /// </summary>
        public override void RequestDisplaysManagerMultipleAssign(List<DMInfo> dmModeInfoIn)
        {
            try
            {
                lock (this.LockCCAA)
                {
                    this.DisplaysManagerMultipleChange(dmModeInfoIn);
                    this.ForceChangeAndNotify(1, -1);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// mappingList is never null. It is empty for an invalid index and otherwise filled by the
        /// adapter.
        /// </summary>
        public override void GetControllerAllPossibleMapping(int adapterIndex, int targetControllerIndex, int currentControllerIndex, int mappedController, out List<int> mappingList)
        {
            mappingList = new List<int>();
            if (this.IsAdapterIndexValid(adapterIndex))
            {
                RT_GraphicsAdapter rtga = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                rtga.GetControllerAllPossibleMapping(targetControllerIndex, currentControllerIndex, mappedController, mappingList);
            }
        }

        /// <summary>
        /// Returns the index of the first adapter that is not in exclusive mode and whose native
        /// LCD resolution read returns 0, or -1 if there is none. For a 90 or 270 degree
        /// orientation, width and height are swapped: 1920 by 1080 comes back as 1080 wide and 1920
        /// high.
        /// </summary>
        public override int GetNativeResolution(ref int nativeResX, ref int nativeResY)
        {
            int foundAdpaterIndex = -1;

            try
            {
                for (int i = 0; i < GetNumberOfAdapters(); ++i)
                {
                    if (!this.IDEMATIAdapterInfo_0601.IsExclusiveMode(i) &&
                         (this.IDEMATIAdapterInfo_0601.GetLCDDisplayNativeRes(i, ref nativeResX, ref nativeResY) == 0))
                    {
                        SGraphicsAdapter sgpi = (this.AdapterList[i] as RT_GraphicsAdapter).S;
                        Angle orientation = sgpi.DisplaysManagerInfo.Mode.Control.Current.Orientation;
                        if (Angle.Angle90 == orientation || Angle.Angle270 == orientation)
                        {
                            int nt = nativeResX;
                            nativeResX = nativeResY;
                            nativeResY = nt;
                        }
                        foundAdpaterIndex = i;
                        sgpi = null;

                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (foundAdpaterIndex);
        }

        /// <summary>
        /// Does nothing and always returns false.
        /// </summary>
        public override bool CleanUpSLSMapIndex(int adapterIndex)
        {
            return (false);
        }

        #endregion

        #region Private
        /// <summary>
        /// Activates one inactive adapter through ADL, with caste notifications off during the
        /// work. The notifications and the DEM enabled notice are sent again at the end, even when
        /// activation fails. newlyActivate comes from the value the set call returns. The adapter's
        /// state is updated only when a second query confirms it is active; after that its aspects
        /// are processed, enabled cousins are refreshed and the logon profile is applied.
        /// </summary>
        internal void Activate(int adapterIndex, ref bool newlyActivate)
        {
            try
            {
                newlyActivate = false;

                int activeValue = -1;

                if (this.IsAdapterIndexValid(adapterIndex))
                {
                    RT_GraphicsAdapter rtga = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                    SGraphicsAdapter sgx = rtga.S;

                    if (!rtga.Active_Current.Value.Value)
                    {
                        UnregisterWMDisplayChangeCaste();

                        // Cousins in a clone or duplicate mapping are first switched to single by
                        // DisplaysManagerPreActivateAction.
                        DisplaysManagerPreActivateAction(adapterIndex);

                        if ((ADL.ADL_Adapter_Active_Set != null) && (ADL.ADL_Adapter_Active_Set(adapterIndex, 1, ref activeValue) == ADLStatus.ADL_OK))
                        {
                            newlyActivate = activeValue == 1;
                            // When the MultiVPU aspect is active, a pause of Post_Activate_Sleep
                            // follows the set call, before linked adapters are updated.
                            if (IsMVPUAspectActive(RT_GraphicsCaste.MultiVPU_AspectName))
                            {
                                Thread.Sleep(RT_GraphicsCaste.Post_Activate_Sleep);
                            }
                            UpdateOneLinkedAdapter(rtga);

                            activeValue = -1;
                            if ((ADL.ADL_Adapter_Active_Get(adapterIndex, ref activeValue) == ADLStatus.ADL_OK) && (activeValue == 1))
                            {
                                // Current, default and requested active values are all set to
                                // true. The adapter then activates, a copy of its data is taken
                                // and its aspects are processed.
                                rtga.Active_Current_DoSet(true);

                                rtga.Active_Default_DoSet(rtga.Active_Current.Value.Value);
                                rtga.Active_Requested_DoSet(rtga.Active_Current.Value.Value, true);

                                rtga.Activate();

                                rtga.CloneSAdapter();

                                this.ProcessAspects(adapterIndex);

                                List<int> list = null;

                                int count = GetEnabledCousins(adapterIndex, out list);
                                for (int i = 0; i < count; ++i)
                                {
                                    int idx = list[i];

                                    bool alsoApplyDM = false;

                                    RT_GraphicsAdapter_2 rtga_tmp = this.AdapterList[idx] as RT_GraphicsAdapter_2;
                                    if (rtga_tmp != null)
                                    {

                                        // Before DesktopVistaWin7, a cousin in a clone or
                                        // duplicate mapping also gets a post-activate mode check
                                        // after its refresh.
                                        if ((int)OSVersion < (int)Utilities.OSType.DesktopVistaWin7)
                                        {
                                            // prior to Vista, DM requires update when the adapter is already active and mapping changes
                                            if ((int)Mannerism.Clone == (int)rtga_tmp.S.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                                                 (int)Mannerism.Duplicate == (int)rtga_tmp.S.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                                            {
                                                alsoApplyDM = true;
                                            }
                                        }

                                        // feed recalc
                                        rtga_tmp.RefreshDisplaysManagerAdapter(true, false);

                                        if (alsoApplyDM)
                                        {
                                            rtga_tmp.PostActivateDisplaysManagerModeCheck();
                                        }

                                        // let CCC know a refrech is needed.
                                        rtga_tmp.ForceChange(-1, 1);
                                    }
                                    else
                                    {
                                        LogMessages.LogError("rtga_tmp is null");
                                    }
                                }
                                list.Clear();
                                list = null;

                                if (ProfileManager_ != null)
                                {
                                    this.ApplyProfileToAdapter(adapterIndex);
                                }
                            }
                        }

                        this.RegisterWMDisplayChangeCaste();
                        IDEMATIAdapterInfo_0601.NofityDEMAdapterEnabled(adapterIndex);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// The logon profile is applied first. A named profile follows only when ApplyData_ holds a
        /// string under PROFILE_NAME, because the as cast turns any other value into null.
        /// </summary>
        private void ApplyProfileToAdapter(int adapterIndex)
        {
            this.ProfileManager_.ApplyLogonProfileToAdapter(this.S, this.GetSAdapter(adapterIndex));

            string name = null;
            if (this.ApplyData_ != null && this.ApplyData_.ContainsKey(RT_GraphicsCaste.PROFILE_NAME))
            {
                name = this.ApplyData_[RT_GraphicsCaste.PROFILE_NAME] as string;
            }

            if (name != null)
            {
                this.ProfileManager_.ApplyNamedProfile(name, this.S.InstanceName, this.GetSAdapter(adapterIndex).UDID);
            }
        }

        /// <summary>
        /// Deactivates one active adapter through ADL, with caste notifications off during the
        /// work. Invalid indexes are left alone, and so is the primary adapter as GetPrimary
        /// reports it at that moment.
        /// </summary>
        internal void Deactivate(int adapterIndex)
        {
            try
            {
                int i;
                int value = 0;
                int activeValue = -1;

                if (IsAdapterIndexValid(adapterIndex) && (GetPrimary() != adapterIndex))
                {
                    RT_GraphicsAdapter rtga = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                    SGraphicsAdapter sgx = rtga.S;

                    if (rtga.Active_Current.Value.Value)
                    {
                        UnregisterWMDisplayChangeCaste();
                        if ((ADL.ADL_Adapter_Active_Set != null) && (ADL.ADL_Adapter_Active_Set(adapterIndex, value, ref activeValue) == ADLStatus.ADL_OK))
                        {
                            activeValue = -1;

                            // The set call's result is checked with a second query. Only when that
                            // query fails or does not report 1 are the aspects destroyed, the
                            // state set to inactive and the cousins refreshed.
                            if ((ADL.ADL_Adapter_Active_Get(adapterIndex, ref activeValue) != ADLStatus.ADL_OK) || (activeValue != 1))
                            {
                                rtga.AdapterDestroying = true;
                                this.DestroyAspects(adapterIndex);
                                rtga.AdapterDestroying = false;

                                // get a list of adapters that are going to be affected
                                List<int> cousinsList = rtga.GetEnabledCousins();

                                // The cousins were read before the adapter's active flags are set
                                // to false. Each cousin is refreshed with forced detection and
                                // marked with ForceChange(-1, 1).
                                rtga.Active_Current_DoSet(false);
                                rtga.Active_Default_DoSet(rtga.Active_Current.Value.Value);
                                rtga.Active_Requested_DoSet(rtga.Active_Current.Value.Value, true);
                                rtga.Deactivate();

                                for (i = 0; i < cousinsList.Count; ++i)
                                {
                                    int idx = cousinsList[i];

                                    (this.AdapterList[idx] as RT_GraphicsAdapter).RefreshDisplaysManagerAdapter(true, false);
                                    (this.AdapterList[idx] as RT_GraphicsAdapter).ForceChange(-1, 1);
                                }

                                cousinsList.Clear();
                                cousinsList = null;
                            }
                        }

                        this.RegisterWMDisplayChangeCaste();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Forwards to the adapter and returns true when the index is valid, false otherwise.
        /// </summary>
        internal override bool RefreshDisplaysManagerAdapter(int adapterIndex, bool forceDetection, bool DoNotOverwriteT)
        {
            bool anyWorkDone = false;

            if (this.IsAdapterIndexValid(adapterIndex))
            {
                (this.AdapterList[adapterIndex] as RT_GraphicsAdapter).RefreshDisplaysManagerAdapter(forceDetection, DoNotOverwriteT);
                anyWorkDone = true;
            }

            return (anyWorkDone);
        }

        /// <summary>
        /// Builds one DMInfo per valid index below GetSAdapterCount. With readFromC true it reads
        /// the adapter's current runtime values; with false it reads the requested values. In both
        /// cases the primary flag is passed twice.
        /// </summary>
        internal override List<DMInfo> DisplaysManagerMultipleRead(bool readFromC)
        {
            List<DMInfo> returnList = new List<DMInfo>();

            try
            {
                for (int i = 0; i < GetSAdapterCount(); ++i)
                {
                    if (this.IsAdapterIndexValid(i))
                    {
                        RT_GraphicsAdapter rtga = this.AdapterList[i] as RT_GraphicsAdapter;
                        SGraphicsAdapter sgx = rtga.S;
                        DMInfo dmI = null;

                        if (readFromC)
                        {
                            dmI = new DMInfo(i, rtga.OSAdapterIndex.Value.Value, rtga.Present.Value.Value, rtga.Active_Current.Value.Value, rtga.Primary_Current.Value.Value, rtga.Mode_Current.Value.Value, rtga.Mapping_Current.Value.Value, rtga.Primary_Current.Value.Value);
                        }
                        else
                        {
                            dmI = new DMInfo(i, sgx.OSAdapterIndex, sgx.Present, sgx.DisplaysManagerInfo.Active.Control.Requested, sgx.DisplaysManagerInfo.Primary.Control.Requested, sgx.DisplaysManagerInfo.Mode.Control.Requested, sgx.DisplaysManagerInfo.Mapping.Control.Requested, sgx.DisplaysManagerInfo.Primary.Control.Requested);
                        }

                        returnList.Add(dmI);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (returnList);
        }

        /// <summary>
        /// Runs the component's Apply with the given type. A missing component or an exception is
        /// only logged.
        /// </summary>
        internal override void DisplaysManager_IComponentApply(ApplyType applyType)
        {
            try
            {
                if (this.IComponent != null)
                {
                    this.IComponent.Apply(applyType);
                }
                else
                {
                    LogMessages.LogError("Icomponent is null");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Asks DEM whether two valid indexes share a physical adapter. If that call does not
        /// return ADL_OK, the instance names are compared instead: trimmed, lowercased with the
        /// invariant culture, cut at the first "secondary" and trimmed again. For example, "Card X"
        /// and "Card X Secondary" both become "card x" and match. Invalid indexes give false.
        /// </summary>
        internal override bool CheckSameAdapter(int adapterIndex, int searchIndex)
        {
            bool rtnVal = false;

            try
            {
                if (this.IsAdapterIndexValid(adapterIndex) && this.IsAdapterIndexValid(searchIndex))
                {
                    int retval = IDEMATIAdapterInfo_0601.IsSamePhysicalAdapter(adapterIndex, searchIndex, ref rtnVal);

                    if (retval != ADLStatus.ADL_OK)
                    {
                        string adapter1 = (this.AdapterList[adapterIndex] as RT_GraphicsAdapter).S.InstanceName.Trim();
                        adapter1 = adapter1.ToLower(CultureInfo.InvariantCulture);
                        int index = adapter1.IndexOf("secondary");
                        if (-1 < index)
                        {
                            adapter1 = adapter1.Substring(0, index);
                        }
                        adapter1 = adapter1.Trim();

                        string adapter2 = (this.AdapterList[searchIndex] as RT_GraphicsAdapter).S.InstanceName.Trim();
                        adapter2 = adapter2.ToLower(CultureInfo.InvariantCulture);
                        index = adapter2.IndexOf("secondary");
                        if (-1 < index)
                        {
                            adapter2 = adapter2.Substring(0, index);
                        }
                        adapter2 = adapter2.Trim();

                        if (adapter1 == adapter2)
                        {
                            rtnVal = true;
                        }
                        else
                        {
                            rtnVal = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (rtnVal);
        }

        /// <summary>
        /// Each argument uses 0 to clear its dirty flag, 1 to set it, and any other value, such as
        /// -1, to leave it unchanged. So ForceChange(-1, 1) sets only the update flag.
        /// </summary>
        internal override void ForceChange(int hasChanges, int hasUpdated)
        {
            switch (hasChanges)
            {
                case 0:
                    HasChanges.Dirty = false;
                    break;
                case 1:
                    HasChanges.Dirty = true;
                    break;
            }

            switch (hasUpdated)
            {
                case 0:
                    HasUpdated.Dirty = false;
                    break;
                case 1:
                    HasUpdated.Dirty = true;
                    break;
            }
        }

        /// <summary>
        /// Same flag handling as ForceChange, then ChangeAndNotify runs whatever the arguments
        /// were.
        /// </summary>
        internal override void ForceChangeAndNotify(int hasChanges, int hasUpdated)
        {
            switch (hasChanges)
            {
                case 0:
                    HasChanges.Dirty = false;
                    break;
                case 1:
                    HasChanges.Dirty = true;
                    break;
            }

            switch (hasUpdated)
            {
                case 0:
                    HasUpdated.Dirty = false;
                    break;
                case 1:
                    HasUpdated.Dirty = true;
                    break;
            }

            this.ChangeAndNotify();
        }

        /// <summary>
        /// Both short overloads pass leaveBehindCheck true. This one also passes no ignore list.
        /// </summary>
        internal override void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue)
        {
            this.DisplaysManagerSetAllAdaptersPruningMode(adaptersPruningList, forceSetValue, true, null);
        }

        internal override void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue, List<int> ignoreList)
        {
            this.DisplaysManagerSetAllAdaptersPruningMode(adaptersPruningList, forceSetValue, true, ignoreList);
        }


        /// <summary>
        /// This writes pruning modes, on pre-Vista/Win7 only, for active PRIRETIA-specific adapters
        /// that are not on ignoreList. With forceSetValue -1, each adapter gets its saved list
        /// value back, and -1 entries are skipped. Any other value is written to all of them. The
        /// list must hold one entry for each adapter index.
        /// </summary>
        internal override void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue, bool leaveBehindCheck, List<int> ignoreList)
        {
            try
            {
                // Nothing is written on DesktopVistaWin7 or later, or without the driver-settings
                // interface.
                if ((this.IDEMDriverSettings != null) && (int)OSVersion < (int)Utilities.OSType.DesktopVistaWin7)
                {
                    for (int i = 0; i < GetNumberOfAdapters(); ++i)
                    {
                        RT_GraphicsAdapter_2 rtga = this.AdapterList[i] as RT_GraphicsAdapter_2;
                        SGraphicsAdapter sgx = rtga.S;
                        if (sgx.PRIRETIASpecific && sgx.Active)
                        {
                            if ((null == ignoreList) || (0 == ignoreList.Count) || (!ignoreList.Contains(sgx.Index)))
                            {
                                if (-1 == forceSetValue)
                                {
                                    if ((adaptersPruningList != null) && (-1 != adaptersPruningList[i]))
                                    {
                                        // in panning, cloned, low refresh rate or very large desktop modes
                                        // only pruning mode 0 is written back
                                        if (leaveBehindCheck && (
                                                                (PanningMode.LANLETRAEyefinity == this.S.DisplaysOptionsInfo.PanningMode.Control.Requested) ||
                                                                (int)Mannerism.Clone == (int)sgx.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                                                                (int)Mannerism.Duplicate == (int)sgx.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                                                                60 > sgx.DisplaysManagerInfo.Mode.Control.Current.RefreshRate ||
                                                                rtga.UpdateCurrentModeVeryLargeDesktopMode())
                                            )
                                        {
                                            // Example: a saved value of 1 on an adapter running at
                                            // 59 Hz is not written back, while a saved 0 is.
                                            if (0 == adaptersPruningList[i])
                                            {
                                                IDEMDriverSettings.Set(i, 0, RT_GraphicsCaste.PruningMode, adaptersPruningList[i]);
                                            }
                                        }
                                        else
                                        {
                                            IDEMDriverSettings.Set(i, 0, RT_GraphicsCaste.PruningMode, adaptersPruningList[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    // in cloned or very large desktop modes
                                    // only pruning mode 0 is written
                                    if (leaveBehindCheck &&
                                            ((int)Mannerism.Clone == (int)sgx.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                                                (int)Mannerism.Duplicate == (int)sgx.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                                                rtga.UpdateCurrentModeVeryLargeDesktopMode())
                                     )
                                    {
                                        // The forced case checks fewer conditions than the restore
                                        // case: panning mode and refresh rate do not matter here.
                                        // A forced 0 is written in both branches, so forcing 0, as
                                        // DoApply does, reaches every eligible adapter.
                                        if (0 == forceSetValue)
                                        {
                                            IDEMDriverSettings.Set(i, 0, RT_GraphicsCaste.PruningMode, forceSetValue);
                                        }
                                    }
                                    else
                                    {
                                        IDEMDriverSettings.Set(i, 0, RT_GraphicsCaste.PruningMode, forceSetValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns false when the query is unbound or fails, when the adapter is already primary,
        /// or on an exception. Otherwise SetToPrimaryAvailable decides.
        /// </summary>
        internal override bool IsSetToPrimaryAvailable(int adapterIndex)
        {
            bool validFlip = false;
            try
            {
                int prmIdx = 0;

                if ((ADL.ADL_Adapter_Primary_Get != null) &&
                        (ADL.ADL_Adapter_Primary_Get(ref prmIdx) == ADLStatus.ADL_OK) &&
                        (prmIdx != adapterIndex))
                {
                    validFlip = this.SetToPrimaryAvailable(adapterIndex);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (validFlip);
        }

        /// <summary>
        /// Feeds the requested values into RequestRecalculateDisplayArrangement with
        /// changeRequstedValue true, so arranged modes become requested modes. The arranged list
        /// itself is discarded.
        /// </summary>
        private void InitialzeDisplaysArrangement()
        {
            // Get all adapters current values for DisplayManager
            List<DMInfo> dmModeInfoIn = this.DisplaysManagerMultipleRead(false);
            List<DMInfo> dmModeInfoOut = new List<DMInfo>();

            this.RequestRecalculateDisplayArrangement(dmModeInfoIn, out dmModeInfoOut, true);
        }

        /// <summary>
        /// Looks at every cousin of the adapter, not only enabled ones. A cousin whose current
        /// mapping is clone or duplicate gets a copy of that mapping with the manner set to single,
        /// requested and applied at once. Returns true when at least one cousin was changed. The
        /// Mapping_Client field serves as scratch space for each cousin in turn.
        /// </summary>
        private bool DisplaysManagerPreActivateAction(int adapterIndex)
        {
            bool changeMade = false;

            try
            {
                if (IsAdapterIndexValid(adapterIndex))
                {
                    List<int> list = null;
                    if (0 < GetAllCousins(adapterIndex, out list))
                    {
                        // loop through the adapter that are being targeted
                        for (int i = 0; i < list.Count; ++i)
                        {
                            RT_GraphicsAdapter_2 rtga = this.AdapterList[list[i]] as RT_GraphicsAdapter_2;
                            SGraphicsAdapter sgx = rtga.S;

                            switch (rtga.Mapping_Current.Value.Value.Manner)
                            {
                                case Mannerism.Clone:
                                case Mannerism.Duplicate:
                                    break;
                                default:
                                    continue;
                            }

                            changeMade = true;

                            // Change mapping from "Clone" to "Single" and apply.
                            // This allows ADL to clean-up adapter specfic commands
                            // that would prevent activation.
                            this.Mapping_Client.CloneInfo(rtga.Mapping_Current.Value.Value);
                            this.Mapping_Client.Manner = Mannerism.Single;
                            rtga.Mapping_Requested_DoSet(this.Mapping_Client);

                            rtga.ApplyDisplaysManagerAdapter();
                        }
                    }

                    list.Clear();
                    list = null;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (changeMade);
        }

        /// <summary>
        /// Asks each adapter to recheck its mode position while caste notifications are off.
        /// Returns true when any adapter reports a change, and every adapter is still visited after
        /// one does.
        /// </summary>
        private bool DisplaysManagerRecheckModePosition()
        {
            bool changedMade = false;

            this.ResetWMDisplayChange();
            this.UnregisterWMDisplayChangeCaste();

            for (int i = 0; i < GetNumberOfAdapters(); ++i)
            {
                if ((this.AdapterList[i] as RT_GraphicsAdapter).RefreshDisplaysManagerAdapterModePosition())
                {
                    changedMade = true;
                }
            }

            this.RegisterWMDisplayChangeCaste();

            return (changedMade);
        }

        /// <summary>
        /// Makes a valid, non-primary adapter the primary one. It is activated first, ADL sets it
        /// as primary, the old primary's flag is cleared, and the flag is set on whichever adapter
        /// ADL then reports. Returns false when the index is invalid, the query fails, the adapter
        /// is already primary or an exception occurs.
        /// </summary>
        private bool SetPrimary(int adapterIndex)
        {
            bool primaryChanged = false;
            int prmIdx = -1;

            try
            {
                if (IsAdapterIndexValid(adapterIndex))
                {
                    if (ADL.ADL_Adapter_Primary_Get.Invoke(ref prmIdx) == ADLStatus.ADL_OK)
                    {
                        if (prmIdx != adapterIndex)
                        {
                            UnregisterWMDisplayChangeCaste();
                            // make sure it is activated first
                            var dummy = false;
                            Activate(adapterIndex, ref dummy);

                            ADL.ADL_Adapter_Primary_Set.Invoke(adapterIndex);

                            (this.AdapterList[this.PrimaryAdapterIndex] as RT_GraphicsAdapter).UpdatePrimary(false);

                            if (ADL.ADL_Adapter_Primary_Get(ref this.PrimaryAdapterIndex) == ADLStatus.ADL_OK)
                            {
                                (this.AdapterList[this.PrimaryAdapterIndex] as RT_GraphicsAdapter).UpdatePrimary(true);
                            }

                            primaryChanged = true;

                            this.RegisterWMDisplayChangeCaste();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return (primaryChanged);
        }

        /// <summary>
        /// For each entry with a valid index, the mode, mapping, primary and active requests are
        /// written in that order. Each is written only when it differs from the current request,
        /// and mode and mapping are compared with Equals(…, true).
        /// </summary>
        private void DisplaysManagerMultipleChange(List<DMInfo> multipleDMInfo)
        {
            try
            {
                for (int i = 0; i < multipleDMInfo.Count; ++i)
                {
                    DMInfo dmI = multipleDMInfo[i];

                    int adapterIndex = dmI.DEMAdapterIndex;
                    if (this.IsAdapterIndexValid(adapterIndex))
                    {
                        RT_GraphicsAdapter rtga = this.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                        SGraphicsAdapter sgx = rtga.S;

                        if (!sgx.DisplaysManagerInfo.Mode.Control.Requested.Equals(dmI.ModeInfo, true))
                        {
                            rtga.Mode_Requested_DoSet(dmI.ModeInfo, false);
                        }

                        if (!sgx.DisplaysManagerInfo.Mapping.Control.Requested.Equals(dmI.MapInfo, true))
                        {
                            rtga.Mapping_Requested_DoSet(dmI.MapInfo);
                        }

                        if (sgx.DisplaysManagerInfo.Primary.Control.Requested != dmI.IsPrimary)
                        {
                            rtga.Primary_Requested_DoSet(dmI.IsPrimary, true);
                        }

                        if (sgx.DisplaysManagerInfo.Active.Control.Requested != dmI.IsActive)
                        {
                            rtga.Active_Requested_DoSet(dmI.IsActive, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Before DesktopVistaWin7, collects active PRIRETIA-specific adapters whose requested
        /// orientation differs from the current one and is 90 or 270 degrees, unless panning mode
        /// is LANLETRAEyefinity. For example, current 0 and requested 90 degrees put the adapter on
        /// the list, so forced pruning skips it. Later OS versions get an empty list.
        /// </summary>
        private List<int> DisplaysManagerGetAllAdaptersPruningIgnoreList()
        {
            List<int> ignoreList = new List<int>();

            if ((int)OSVersion < (int)Utilities.OSType.DesktopVistaWin7)
            {
                try
                {
                    for (int i = 0; i < this.AdapterList.Count; ++i)
                    {
                        RT_GraphicsAdapter rtga = this.AdapterList[i] as RT_GraphicsAdapter;
                        SGraphicsAdapter sgx = rtga.S;

                        if (sgx.PRIRETIASpecific && sgx.Active)
                        {
                            if (sgx.DisplaysManagerInfo.Mode.Control.Requested.Orientation != rtga.Mode_Current.Value.Value.Orientation)
                            {
                                if (PanningMode.LANLETRAEyefinity != this.S.DisplaysOptionsInfo.PanningMode.Control.Requested)
                                {
                                    if (Angle.Angle270 == sgx.DisplaysManagerInfo.Mode.Control.Requested.Orientation ||
                                            Angle.Angle90 == sgx.DisplaysManagerInfo.Mode.Control.Requested.Orientation)
                                    {
                                        ignoreList.Add(sgx.Index);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }

            return (ignoreList);
        }

        /// <summary>
        /// Adds one entry per adapter index: the driver pruning mode (1 if the read fails) for
        /// active PRIRETIA-specific adapters, and -1 for all others. On Vista/Win7 and later the
        /// list stays empty.
        /// </summary>
        private void DisplaysManagerGetAllAdaptersPruningMode(ref List<int> adaptersPruningList)
        {
            try
            {
                if ((this.IDEMDriverSettings != null) && (int)OSVersion < (int)Utilities.OSType.DesktopVistaWin7)
                {
                    for (int i = 0; i < this.GetNumberOfAdapters(); ++i)
                    {
                        SGraphicsAdapter sgx = this.GetSAdapter(i) as SGraphicsAdapter;
                        if (sgx.PRIRETIASpecific && sgx.Active)
                        {
                            int pruningMode = 1;
                            // A non-zero result from Get means the read failed, and 1 is stored
                            // instead.
                            if (this.IDEMDriverSettings.Get(i, 0, RT_GraphicsCaste.PruningMode, ref pruningMode) != 0)
                            {
                                pruningMode = 1;
                            }
                            adaptersPruningList.Add(pruningMode);
                        }
                        else
                        {
                            adaptersPruningList.Add(-1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// True when any present adapter has an unapplied active, primary, mode or mapping value.
        /// Failing that, it is true when a primary is pending or any activation entry is 0 or 1.
        /// The search stops at the first hit.
        /// </summary>
        private bool AnyDisplaysManagerAction()
        {
            bool anyAction = false;
            for (int i = 0; i < this.AdapterList.Count; ++i)
            {
                RT_GraphicsAdapter sgpi = this.AdapterList[i] as RT_GraphicsAdapter;
                if (null != sgpi)
                {
                    if (sgpi.Present.Value.Value)
                    {
                        if (sgpi.S.DisplaysManagerInfo.Active.UnApplied())
                        {
                            anyAction = true;
                            break;
                        }
                        if (sgpi.S.DisplaysManagerInfo.Primary.UnApplied())
                        {
                            anyAction = true;
                            break;
                        }
                        if (sgpi.S.DisplaysManagerInfo.Mode.UnApplied())
                        {
                            anyAction = true;
                            break;
                        }
                        if (sgpi.S.DisplaysManagerInfo.Mapping.UnApplied())
                        {
                            anyAction = true;
                            break;
                        }
                    }
                }
            }
            if (!anyAction)
            {
                if (0 <= this.SetPrimaryLater)
                {
                    anyAction = true;
                }
                else
                {
                    foreach (int i in this.SetActivateDeactivateLater)
                    {
                        if (0 <= i)
                        {
                            anyAction = true;
                            break;
                        }
                    }
                }
            }

            return anyAction;
        }
        #endregion
        #endregion
    }
}
