/*
 * Shows which desktop setup tasks a wizard offers for one graphics adapter and which step each
 * task starts on. The abstract base task picks a display-manager context according to the graphics
 * caste version, then reads display state for the adapter whose bus number matches the selected
 * adapter. From that state it caches the split-display, SLS and more-than-two-enabled-displays
 * flags, the current manner, and the first two displays in the requested mapping. PrepareTask must
 * run before DiscontinueTask, and each may run only once per connection, because together they add
 * and remove the caste value-change handler. When the caste changes, each subclass calls
 * RefreshData and then its own IsTaskAvailable, which sets FirstStep_ (null means unavailable)
 * and, in two of the subclasses, Description_.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

///////////////////////////////////////////////////////////
/* 
 * This task simplifies your desktop configuration with a user-friendly
 * graphical interface that follows the set-up rules of the
 * Display Manager.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    #region DisplaysManager Abstract class ///////////////////////////////////////////////////
    /// <summary>
    /// Inherit from this abstract class to make your own Easy tasks.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////
    internal abstract class DisplaysManagerTask : Task
    {
        #region Command Properties :: String constants
        /// <summary>
        /// Section name passed to Settings.ReadSetting when CheckIntegratedLCD looks up the
        /// integrated LCD setting.
        /// </summary>
        private const string Dashboard_Name = "Dashboard";
        #endregion /////////////////////////////////////////////////////////////////////////
        #region Properties //////////////////////////////////////////////////////////////////
        /// <summary>
        /// Backing flags for the properties below. The constructor and RefreshData compute the
        /// split, SLS and more-than-two flags, and UpdateRuntimeConnector resets and sets the two
        /// selected-display flags.
        /// </summary>
        private bool _UseFirstSelectedDisplay;
        private bool _UseSecondSelectedDisplay;
        /// <summary>
        /// The constructor can only raise this flag, while RefreshData assigns it either way, so
        /// after a refresh it can drop back to false.
        /// </summary>
        private bool _SplitDisplayEnabled;
        private bool _SLSEnabled;
        /// <summary>
        /// True when the enabled-display count for the selected bus is above two: 3 gives true, 2
        /// gives false.
        /// </summary>
        private bool _GreaterThan2EnabledDisplay;

        internal bool UseFirstSelectedDisplay
        {
            get { return _UseFirstSelectedDisplay; }
            set { _UseFirstSelectedDisplay = value; }
        }

        internal bool UseSecondSelectedDisplay
        {
            get { return _UseSecondSelectedDisplay; }
            set { _UseSecondSelectedDisplay = value; }
        }
        internal bool SplitDisplayEnabled
        {
            get { return _SplitDisplayEnabled; }
            set { _SplitDisplayEnabled = value; }
        }
        internal bool SLSEnabled
        {
            get { return _SLSEnabled; }
            set { _SLSEnabled = value; }
        }
        internal bool GreaterThan2EnabledDisplay
        {
            get { return _GreaterThan2EnabledDisplay; }
            set { _GreaterThan2EnabledDisplay = value; }
        }
        #endregion  //////////////////////////////////////////////////////////////////////////////
        #region Command Properties :: Read only strings
        /// <summary>
        /// Handler bound to GraphicsCasteValueChanges, built once in the constructor; PrepareTask
        /// adds this instance to the caste's event and DiscontinueTask removes it.
        /// </summary>
        private readonly NotifyGraphicsCaste dmNotifyGraphicsCasteValueChanges;
        #endregion /////////////////////////////////////////////////////////////////////////
        #region Variables ///////////////////////////////////////////////////////////////////
        /// <summary>
        /// Tracks whether the handler is subscribed; PrepareTask and DiscontinueTask check it so
        /// that neither runs twice in a row.
        /// </summary>
        private bool connected;

        internal readonly StringHolder stringHolder;
        /// <summary>
        /// Set once from the aspect's adapter, so refreshes never change which adapter the task
        /// follows. Only its BusNo is compared when adapters are matched below.
        /// </summary>
        internal readonly BDF CurrentSelectedAdapter;
        /// <summary>
        /// Read once from settings at construction; it is not refreshed when the caste changes.
        /// </summary>
        internal readonly bool bIntegratedLCD;

        /// <summary>
        /// Snapshot compared with IsNewerThan to decide whether an incoming caste needs a refresh;
        /// RefreshData and the change handlers replace it.
        /// </summary>
        internal SGraphicsCaste sGraphicsCaste;
        internal SAdapter[] sAdapters;
        internal DMInfo[] DMinfos;
        /// <summary>
        /// While true, the EasySetup change handler refreshes data but does not re-show its current
        /// step.
        /// </summary>
        internal bool bPopulating;

        /// <summary>
        /// If the context does not already report this display as preferred, UpdateRuntimeConnector
        /// marks as preferred the display with the same DisplayID.
        /// </summary>
        internal DisplayInfo RequestedFirstDisplayInfo;
        internal DisplayInfo RequestedSecondDisplayInfo;
        /// <summary>
        /// Replaced with fresh DisplayInfo objects at the start of every UpdateRuntimeConnector,
        /// then filled from the requested mapping when a display matches.
        /// </summary>
        internal DisplayInfo CurrentFirstDisplayInfo;
        internal DisplayInfo CurrentSecondDisplayInfo;
        internal DisplayInfo UnInitializedDisplayInfo = new DisplayInfo();

        /// <summary>
        /// Both created by the same constructor call in the task's constructor, which supplies the
        /// connector through an out parameter.
        /// </summary>
        internal IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        internal IRuntimeConnector IRuntimeConnector_;
        /// <summary>
        /// Read from the context for the selected adapter; RequestedManner_ is reset to the current
        /// value on every UpdateRuntimeConnector.
        /// </summary>
        internal Mannerism CurrentManner_;
        internal Mannerism RequestedManner_;
        /// <summary>
        /// Copied from the adapter's requested mode control whenever the first or second display
        /// slot is filled.
        /// </summary>
        internal ModeInfo FirstDisplayModeInfo_;
        internal ModeInfo SecondDisplayModeInfo_;
        #endregion //////////////////////////////////////////////////////////////////////////
        #region Constructor /////////////////////////////////////////////////////////////////
        /// <summary>
        /// The order of steps matters here: the context and connector must exist, and
        /// sGraphicsCaste and sAdapters must be loaded, before UpdateRuntimeConnector runs. The
        /// flag checks then query the context that UpdateRuntimeConnector has just updated.
        /// </summary>
        internal DisplaysManagerTask(IWZAspect iWZAspect_, StringHolder s_, string myName_)
            : base(myName_)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (s_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            IWZAspect_ = iWZAspect_; 
            stringHolder = s_;

            /// IS DDMCCA version ///
            if (Generations.GraphicsCasteType.Legacy == Generations.GraphicsCasteVersion)
            {
                IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out IRuntimeConnector_);
            }
            else
            {
                IDisplayManagerCCAAContext_ = new DisplayManagerCCAA2Context(out IRuntimeConnector_);
            }

            // Requires iWZAspect_ to be a WZ_DisplaysManager2. Otherwise the `as` cast yields null
            // and reading sGraphicsCaste throws NullReferenceException.
            sGraphicsCaste = (iWZAspect_ as WZ_DisplaysManager2).sGraphicsCaste;
            sAdapters = sGraphicsCaste.ICaste.GetSAdapters();
            // Likewise requires the aspect's adapter to hold an SGraphicsAdapter before BDF is
            // read.
            SGraphicsAdapter sAdapter_ = iWZAspect_.Adapter.SAdapter as SGraphicsAdapter;
            CurrentSelectedAdapter = sAdapter_.BDF;

            if (sAdapter_.DisplaysManagerInfo.SplitDisplay.SplitDisplayType.Current != SplitDisplayType.NotSupported)
            {
                _SplitDisplayEnabled = true;
            }

            // Must run before the counts below so that the context reflects this caste snapshot.
            UpdateRuntimeConnector();

            /// Evaluates wether more than two displays are enabled
            if (GetNumberOfEnabledDisplay() > 2)
            {
                _GreaterThan2EnabledDisplay = true;
            }
            /// Evaluates wether SLS mode is enabled
            if (isSLSEnabled())
            {
                _SLSEnabled = true;
            }

            // Reads the setting last; a failed read is logged inside CheckIntegratedLCD and yields
            // false.
            bIntegratedLCD = CheckIntegratedLCD();

            /// notify delegate 
            dmNotifyGraphicsCasteValueChanges = new NotifyGraphicsCaste(GraphicsCasteValueChanges);
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region DisplaysManager Task methods (abstract) /////////////////////////////////////////
        /// <summary>
        /// Is called when the graphics caste values change.
        /// </summary>
        ////////////////////////////////////////////////////////
        internal abstract void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_);
        /// <summary>
        /// Checks if the task is available.
        /// </summary>
        ////////////////////////////////////////
        internal abstract void IsTaskAvailable();

        #endregion /////////////////////////////////////////////////////////////////////////
        #region DisplaysManager Task methods (sealed) ///////////////////////////////////////////
        /// <summary>
        /// Prepare the Task for use...by connecting it to its primary control...
        /// </summary>
        ///////////////////////////////////////////////////////////////////////////
        public sealed override void PrepareTask()
        {
            // The first call since construction or since the last DiscontinueTask refreshes from
            // the runtime if needed and then subscribes; a second call without an intervening
            // DiscontinueTask goes to ReportErrorAndThrowException.
            if (!connected)
            {
                // Fetches the latest caste by name from WZUI.Runtime, so changes made while the
                // task was disconnected are picked up.
                SGraphicsCaste newSGraphicsCaste = WZUI.Runtime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                // Refreshes only when the runtime copy is newer, and re-evaluates availability in
                // that case; otherwise the cached state stays as it is.
                if (newSGraphicsCaste.IsNewerThan(sGraphicsCaste))
                {
                    RefreshData(newSGraphicsCaste);
                    IsTaskAvailable();
                }
     
                /// connect...
                connected = true;
                (IWZAspect.Adapter.Caste as IWZGraphicsCaste).GraphicsCasteValueChanges += dmNotifyGraphicsCasteValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }
        /// <summary>
        /// Discontinue the Task..by diconnecting it from its primary control...
        /// </summary>
        ///////////////////////////////////////////////////////////////////////////
        public sealed override void DiscontinueTask()
        {
            // For EasySetup, first shuts down any open bridge task and re-links the bridge steps
            // the same way IsTaskAvailable does, then clears CurrentStep; the other tasks skip
            // straight to unsubscribing.
            WZ_DisplaysManagerTaskE_EasySetup task_ = this as WZ_DisplaysManagerTaskE_EasySetup;

            if (task_ != null)
            {
                // Discontinues the bridged task before dropping the reference to it.
                if (task_.BridgeTask != null)
                {
                    task_.BridgeTask.DiscontinueTask();
                    task_.BridgeTask = null;
                }
                
                // Step5 again sits between step2 and step3, matching the multi-display wiring.
                if ( task_.step5 != null)
                    task_.step5.Initialize(task_.step2, task_.step3);
                // With one connected display step6 has no neighbours and step7 leads only forward
                // to step3, as in IsTaskAvailable's single-display case; otherwise both link back
                // to step1.
                if (GetNumberOfConnectedDisplay() == 1)
                {
                    if (task_.step6 != null)
                        task_.step6.Initialize(null, null);
                    if (task_.step7 != null)
                        task_.step7.Initialize(null, task_.step3);
                }
                else
                {
                    if (task_.step6 != null)
                        task_.step6.Initialize(task_.step1, null);
                    if (task_.step7 != null)
                        task_.step7.Initialize(task_.step1, task_.step3);
                }
                // A null CurrentStep is what lets the EasySetup change handler re-evaluate
                // availability.
                task_.CurrentStep = null;
            }

            // Unsubscribes only when connected; a second call without an intervening PrepareTask
            // goes to ReportErrorAndThrowException.
            if (connected)
            {
                /// disconnect...
                connected = false;
                (IWZAspect.Adapter.Caste as IWZGraphicsCaste).GraphicsCasteValueChanges -= dmNotifyGraphicsCasteValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }
        internal void Destroy_Client()
        {          
        }

        /// <summary>
        /// Uses the first present adapter on the selected bus that is also Active and asks the
        /// context whether its desktop is SLS. It returns false if no such adapter exists or if any
        /// call throws; the exception is logged.
        /// </summary>
        internal bool isSLSEnabled()
        {
            bool SLS_enabled = false;

            try
            {
                ReadOnlyCollection<SGraphicsAdapter> SGAs_ = IDisplayManagerCCAAContext_.GetPresentAdapters();
                foreach (SGraphicsAdapter iSGA_ in SGAs_)
                {
                    if (iSGA_.BDF.BusNo == CurrentSelectedAdapter.BusNo && iSGA_.Active)
                    {
                        SLS_enabled = IDisplayManagerCCAAContext_.IsSLSDesktop(iSGA_);
                        break;
                    }
                }
            }
            catch (Exception exception_)
            {
                LogMessages.Exception(exception_);
                SLS_enabled = false;
            }

            return SLS_enabled;
        }
        /// <summary>
        /// Counts the enabled displays of the first present adapter on the selected bus, looked up
        /// by its Index, whether or not that adapter is active. It returns 0 when nothing matches
        /// or a call throws.
        /// </summary>
        internal int GetNumberOfEnabledDisplay()
        {
            int tempTotalEnabled_ = 0;

            try
            {
                ReadOnlyCollection<SGraphicsAdapter> SGAs_ = IDisplayManagerCCAAContext_.GetPresentAdapters();
                foreach (SGraphicsAdapter iSGA_ in SGAs_)
                {
                    if (iSGA_.BDF.BusNo == CurrentSelectedAdapter.BusNo)
                    {
                        ReadOnlyCollection<DisplayInfo> displayInfos_ = IDisplayManagerCCAAContext_.GetEnabledDisplays(iSGA_.Index);
                        tempTotalEnabled_ = displayInfos_.Count;
                        break;
                    }
                }
            }
            catch (Exception exception_)
            {
                LogMessages.Exception(exception_);
                tempTotalEnabled_ = 0;
            }

            return tempTotalEnabled_;
        }
        /// <summary>
        /// Counts the displays of the first present adapter on the selected bus whose DisplayStatus
        /// is true. For example, three displays with status true, false, true give 2; a thrown
        /// exception gives 0.
        /// </summary>
        internal int GetNumberOfConnectedDisplay()
        {
            int tempTotalConnected_ = 0;

            try
            {
                ReadOnlyCollection<SGraphicsAdapter> SGAs_ = IDisplayManagerCCAAContext_.GetPresentAdapters();
                foreach (SGraphicsAdapter iSGA_ in SGAs_)
                {
                    if (iSGA_.BDF.BusNo == CurrentSelectedAdapter.BusNo)
                    {
                        ReadOnlyCollection<DisplayInfo> displayInfos_ = IDisplayManagerCCAAContext_.GetAdapterDisplays(iSGA_);
                        foreach ( DisplayInfo info_ in displayInfos_ )
                        {
                            if (info_.DisplayStatus)
                                tempTotalConnected_++;
                        }
                        break;
                    }
                }
            }
            catch (Exception exception_)
            {
                LogMessages.Exception(exception_);
                tempTotalConnected_ = 0;
            }

            return tempTotalConnected_;
        }
        
        /// <summary>
        /// Reads the integratedLCD_Name setting under the Dashboard section and interprets it with
        /// Services.TRUE. A thrown exception is logged and leaves the result false.
        /// </summary>
        private bool CheckIntegratedLCD()
        {
            bool bIntegratedLCD = false;
            try
            {
                if (Services.TRUE(Settings.ReadSetting(new string[] { Dashboard_Name }, SGraphicsCaste.integratedLCD_Name)))
                    bIntegratedLCD = true;
                else
                    bIntegratedLCD = false;
            }
            catch (Exception exception_)
            {
                LogMessages.Exception(exception_);
            }
            return bIntegratedLCD;
        }

        #endregion /////////////////////////////////////////////////////////////////////////
        #region Public methods //////////////////////////////////////////////////////////////

        /// <summary>
        /// Replaces the caste snapshot, reloads the adapter list and re-syncs the connector before
        /// recomputing the flags, because the flag queries read the context. If no graphics adapter
        /// in sAdapters matches the bus, the split flag keeps its previous value.
        /// </summary>
        internal void RefreshData(SGraphicsCaste newGraphicsCaste)
        {
            sGraphicsCaste = newGraphicsCaste;
           
            ICaste iCaste_ = newGraphicsCaste.ICaste;
            sAdapters = iCaste_.GetSAdapters();

            UpdateRuntimeConnector();

            foreach (SAdapter iSA_ in sAdapters)
            {
                SGraphicsAdapter iSGA_ = iSA_ as SGraphicsAdapter;
                // Entries that are not SGraphicsAdapter fail the `as` cast and are skipped.
                if (iSGA_ != null && iSGA_.BDF.BusNo == CurrentSelectedAdapter.BusNo)
                {
                    _SplitDisplayEnabled = iSGA_.DisplaysManagerInfo.SplitDisplay.SplitDisplayType.Current != SplitDisplayType.NotSupported;
                    break;
                }
            }
            _GreaterThan2EnabledDisplay = GetNumberOfEnabledDisplay() > 2;
            _SLSEnabled = isSLSEnabled();
        }

        /// <summary>
        /// Pushes the current caste and adapters into the runtime connector, then rebuilds the
        /// manner and the first and second selected displays from the context. Any exception is
        /// logged and swallowed, so the state can be left partly updated.
        /// </summary>
        public void UpdateRuntimeConnector()
        {
            try
            {
                List<SGraphicsAdapter> sAdapters_ = new List<SGraphicsAdapter>();
                foreach (SAdapter iSA_ in sAdapters)
                {
                    // Entries that are not SGraphicsAdapter become null items in this list.
                    sAdapters_.Add(iSA_ as SGraphicsAdapter);
                }
                IRuntimeConnector_.Update(sGraphicsCaste, sAdapters_, sGraphicsCaste.ICaste as IGraphicsCaste);

                // Uses active adapters here, whereas the counting methods use present adapters.
                ReadOnlyCollection<SGraphicsAdapter> SGAs_ = IDisplayManagerCCAAContext_.GetActiveAdapters();

                // Reset before scanning so that display details from an earlier snapshot cannot
                // survive when no mapped display matches.
                UseFirstSelectedDisplay = false;
                UseSecondSelectedDisplay = false;
                CurrentFirstDisplayInfo = new DisplayInfo();
                CurrentSecondDisplayInfo = new DisplayInfo();

                foreach (SGraphicsAdapter iSGA_ in SGAs_)
                {
                    if (iSGA_.BDF.BusNo == CurrentSelectedAdapter.BusNo)
                    {
                        CurrentManner_ = IDisplayManagerCCAAContext_.GetManner(iSGA_);
                        RequestedManner_ = CurrentManner_;
                        ReadOnlyCollection<DisplayInfo> DIS_ = IDisplayManagerCCAAContext_.GetAllDisplays();
                        
                        /// set prefered if necessary  
                        if (!IDisplayManagerCCAAContext_.IsPrefered(RequestedFirstDisplayInfo))
                        {
                            foreach (DisplayInfo info_ in DIS_)
                            {
                                if (info_.DisplayID.Equals(RequestedFirstDisplayInfo.DisplayID))
                                {
                                    IDisplayManagerCCAAContext_.SetPrefered(info_);
                                    break;
                                }
                            }
                        }
            
                        // The requested mapping order decides the slots. The first matching ID
                        // fills the first slot, and every later match overwrites the second. For
                        // mapped IDs A, B and C all found, the first display is A and the second
                        // is C.
                        List<DisplayIDInfo> displayIDList_ = iSGA_.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList;
                        foreach (DisplayIDInfo id_ in displayIDList_)
                        {
                            foreach (DisplayInfo info_ in DIS_)
                            {
                                if (info_.DisplayID.Equals(id_))
                                {
                                    if (!UseFirstSelectedDisplay)
                                    {
                                        FirstDisplayModeInfo_ = iSGA_.DisplaysManagerInfo.Mode.Control.Requested;
                                        UseFirstSelectedDisplay = true;
                                        CurrentFirstDisplayInfo = info_;
                                    }
                                    else
                                    {
                                        SecondDisplayModeInfo_ = iSGA_.DisplaysManagerInfo.Mode.Control.Requested;
                                        UseSecondSelectedDisplay = true;
                                        CurrentSecondDisplayInfo = info_;
                                    }
                                }
                            }
                        }
                    }                 
                }
            }
            catch (Exception exception_)
            {
                LogMessages.Exception(exception_);
            }
        }
        
        #endregion /////////////////////////////////////////////////////////////////////////
    }
    #endregion ///////////////////////////////////////////////////////////////////////
    #region EasySetup ////////////////////////////////////////////////////////////////////
    /// <summary>
    /// This task simplifies desktop configuration by configuring multiple displays.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////
    internal sealed class WZ_DisplaysManagerTaskE_EasySetup
        : DisplaysManagerTask
    {
        #region DisplaysManager Task methods ////////////////////////////////////////////////
        /// <summary>
        /// Ignores snapshots that are not newer. If a newer one arrives, it refreshes and re-shows
        /// the current step, but only for the four main steps and only when not populating. Whether
        /// or not it refreshed, it re-evaluates availability whenever no step is showing.
        /// </summary>
        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if ( newSCaste_ == null || newSAdapters_ == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                RefreshData(sGraphicsCaste);
                if (!bPopulating)
                {
                    // Bridge steps 5 to 7 are not re-shown here.
                    if (step1 == CurrentStep || step2 == CurrentStep || step3 == CurrentStep || step4 == CurrentStep)
                    {
                        CurrentStep.ShowStep(this);
                    }
                }
            }

            // Runs even when the snapshot was not newer, so an idle task keeps FirstStep_ current.
            if (CurrentStep == null)
            {
                IsTaskAvailable();
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////
        #region EasySetup constructor ///////////////////////////////////////////////////////
        internal const string myName = "DisplaysManager Easy Setup";

        /// <summary>
        /// The base constructor has already computed the flags by the time this runs. The bridge
        /// steps exist only for the bridged tasks that are passed in, and IsTaskAvailable must come
        /// after all the steps are built because it links them.
        /// </summary>
        internal WZ_DisplaysManagerTaskE_EasySetup(IWZAspect iWZAspect_, StringHolder s_, ITask mmVideoModeTask_, ITask cvSettingsTask_, ITask tvContentViewingTask_, IAdapter iAdapter_)
            : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (s_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            IWZAspect_ = iWZAspect_;

            // Only the detection step receives the adapter.
            step1 = new WZ_Step_Detection(s_, this, iAdapter_);
            step2 = new WZ_Step_DesktopModeSelection(s_, this);
            step3 = new WZ_Step_DisplaySettings(s_, this);
            step4 = new WZ_Step_DesktopConfiguration(s_, this);
            if (mmVideoModeTask_ != null)
                step5 = new WZ_Step_Bridge_VideoMode(mmVideoModeTask_, this);
            if (cvSettingsTask_ != null)
                step6 = new WZ_Step_Bridge_CVSettings(cvSettingsTask_, this);
            if (tvContentViewingTask_ != null)
                step7 = new WZ_Step_Bridge_TVContentViewing(tvContentViewingTask_, this);

            IsTaskAvailable();

            Title_ = stringHolder.lblStrEasyTaskTitle.Text;
            MenuIcon_ = stringHolder.ilMenuIcon.Images[0];

            // The first matching flag picks the description: SLS, then split display, then more
            // than two enabled displays, then the default text.
            if (SLSEnabled)
            {
                Description_ = new string[] { stringHolder.lblStrTaskDescriptionSLSModeEnabled.Text };
            }
            else if (SplitDisplayEnabled)
            {             
                Description_ = new string[] { stringHolder.lblDisplayConfigTaskWhenSplitDisplayEnabled.Text };             
            }
            else if (GreaterThan2EnabledDisplay)
            {
                Description_ = new string[] { stringHolder.lblStrTaskDescriptionMoreThan2EnabledDisplays.Text };
            }
            else
            {
                Description_ = new string[] { stringHolder.lblStrTaskDescription.Text };
            }
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region EasySetup members ///////////////////////////////////////////////////////////

        /// <summary>
        /// The four main steps always exist; step5 to step7 are null when their bridged task was
        /// not supplied, so each use checks them.
        /// </summary>
        internal readonly WZ_Step_Detection step1;
        internal readonly WZ_Step_DesktopModeSelection step2;
        internal readonly WZ_Step_DisplaySettings step3;
        internal readonly WZ_Step_DesktopConfiguration step4;
        internal readonly WZ_Step_Bridge_VideoMode step5;
        internal readonly WZ_Step_Bridge_CVSettings step6;
        internal readonly WZ_Step_Bridge_TVContentViewing step7;

        /// <summary>
        /// Null while no step is active; DiscontinueTask clears it, and the change handler relies
        /// on that.
        /// </summary>
        internal Step CurrentStep;
        internal ITask BridgeTask;
        internal bool bMMVideoSettingRequested;
        internal bool bVideoMode;
        #endregion /////////////////////////////////////////////////////////////////////////
        #region EasySetup methods (internal/public)//////////////////////////////////////////
        /// <summary>
        /// Static cleanup of the four main step types; the bridge step types are not cleaned up
        /// here.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_Detection.Cleanup();
            WZ_Step_DesktopModeSelection.Cleanup();
            WZ_Step_DisplaySettings.Cleanup();
            WZ_Step_DesktopConfiguration.Cleanup();
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region Implementation of DisplaysManagerTask methods ///////////////////////////////
        /// <summary>
        /// Sets FirstStep_ to null to mark the task unavailable. With a single connected display
        /// and a first display from the mapping, it picks one short path: CV goes to step6 alone,
        /// TV goes to step7 then step3, and any other type goes to step3 alone. In every other case
        /// it links step1 through step4 in a line.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            if (SplitDisplayEnabled || GreaterThan2EnabledDisplay || SLSEnabled)
            {
                FirstStep_ = null;
                return;
            }

            int totalConnected_ = GetNumberOfConnectedDisplay();
            // Example: one connected TV display with step7 present gives FirstStep_ = step7, with
            // step7's next step and step3's previous step pointing at each other.
            if (totalConnected_ == 1)
            {
                if (UseFirstSelectedDisplay)
                {
                    if (DisplayType.CV == CurrentFirstDisplayInfo.DisplayType && step6 != null)
                    {
                        step6.Initialize(null, null);
                        FirstStep_ = step6;
                    }
                    else if (DisplayType.TV == CurrentFirstDisplayInfo.DisplayType && step7 != null)
                    {
                        step7.Initialize(null, step3);
                        step3.Initialize(step7, null);
                        FirstStep_ = step7;
                    }
                    else
                    {
                        step3.Initialize(null, null);
                        FirstStep_ = step3;
                    }
                    return;
                }
                else
                {
                    FirstStep_ = null;
                    return; 
                }
            } // END TotalConnected == 1

            // Each Initialize call receives the previous and next steps; step1 has no previous
            // step and step4 has no next step.
            step1.Initialize(null, step2);
            step2.Initialize(step1, step3);
            step3.Initialize(step2, step4);
            step4.Initialize(step3, null);

            // The bridge steps branch off the main chain and are linked the same way
            // DiscontinueTask re-links them.
            if ( step5 != null)
                step5.Initialize(step2, step3);
            if ( step6 != null)
                step6.Initialize(step1, null);
            if ( step7 != null)
                step7.Initialize(step1, step3);

            FirstStep_ = step1;
        }
        #endregion /////////////////////////////////////////////////////////////////////////

    }
    #endregion ///////////////////////////////////////////////////////////////////////
    #region DesktopModeSelection /////////////////////////////////////////////////////////
    /// <summary>
    /// This task allows the user to switch between 2D and 3D desktop modes.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////
    internal sealed class WZ_DisplaysManagerTaskQ_DesktopModeSelection
        : DisplaysManagerTask
    {
        #region DisplaysManager Task methods ////////////////////////////////////////////////
        /// <summary>
        /// Refreshes only for a newer snapshot, re-evaluates availability, and shows the single
        /// step if it is available; unlike EasySetup it does not check bPopulating.
        /// </summary>
        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if ( newSCaste_ == null || newSAdapters_ == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                RefreshData(sGraphicsCaste);
                IsTaskAvailable();
              
                if (FirstStep_ != null)
                {
                    FirstStep_.ShowStep(this);
                }
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////
        #region DesktopModeSelection constructor ////////////////////////////////////////////
        internal const string myName = "DisplaysManager DesktopMode Selection";

        /// <summary>
        /// Wraps one desktop mode selection step with no neighbours and sets the title before the
        /// first availability check.
        /// </summary>
        internal WZ_DisplaysManagerTaskQ_DesktopModeSelection(IWZAspect iWZAspect_, StringHolder s_)
            : 
            base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (s_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            IWZAspect_ = iWZAspect_;

            Title_ = s_.lblStrDesktopModeSelectionTaskTitle.Text;

            step = new WZ_Step_DesktopModeSelection(s_, this);
            step.Initialize(null, null);

            IsTaskAvailable();
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region DesktopModeSelection members ////////////////////////////////////////////////
        /// <summary>
        /// The task's only step; IsTaskAvailable hands it out as FirstStep_ or withholds it.
        /// </summary>
        private readonly WZ_Step_DesktopModeSelection step;
        #endregion /////////////////////////////////////////////////////////////////////////
        #region DesktopModeSelection methods (internal/public) //////////////////////////////
        /// <summary>
        /// Static cleanup of the step type this task uses.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopModeSelection.Cleanup();
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region Implementation of DisplaysManagerTask methods ////////////////////////////////////
        /// <summary>
        /// Chooses the description and availability in order: SLS, split display, more than two
        /// enabled displays, then any manner other than Invalid. Only the last case makes the task
        /// available, and it picks one of two texts by Generations.Version.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            bool bTaskAvailable = false;
            string sDescription_ = string.Empty;

            try
            {
                if (SLSEnabled)
                {
                    sDescription_ = stringHolder.lblStrTaskDescriptionSLSModeEnabled.Text;
                }
                else if (SplitDisplayEnabled)
                {
                    sDescription_ = stringHolder.lblDesktopModeSelectionTaskWhenSplitDisplayEnabled.Text;
                }
                else if (GreaterThan2EnabledDisplay)
                {
                    sDescription_ = stringHolder.lblStrTaskDescriptionMoreThan2EnabledDisplays.Text;
                }
                else if (Mannerism.Invalid != CurrentManner_)
                {
                    bTaskAvailable = true;

                    if (Generations.Version >= 2) // passing all OS version greater than equal to this version for future adapter.
                    {
                        sDescription_ = stringHolder.lblStrDesktopModeSelectionTaskDescriptionWin7.Text;
                    }
                    else
                    {
                        sDescription_ = stringHolder.lblStrDesktopModeSelectionTaskDescription.Text;
                    }
                }
                else
                {
                    sDescription_ = stringHolder.lblStrDesktopModeSelectionTaskUnavailable.Text;
                }
            }
            catch (Exception exception_)
            {
                // The description becomes empty after a failure; availability keeps whatever was
                // set before the exception.
                LogMessages.Exception(exception_);
                sDescription_ = "";
            }

            if (bTaskAvailable)
            {
                FirstStep_ = step;
            }
            else
            {
                FirstStep_ = null;
            }

            // Description_ is always a one-element array, even when the text is empty.
            Description_ = new string[] { sDescription_ };
        }
        #endregion /////////////////////////////////////////////////////////////////////////
    }
    #endregion ///////////////////////////////////////////////////////////////////////
    #region DisplaysSettings /////////////////////////////////////////////////////////
    /// <summary>
    /// This task allows the user to control various display settings.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////
    internal sealed class WZ_DisplaysManagerTaskQ_DisplaySettings
        : DisplaysManagerTask
    {
        #region DisplaysManager Task methods ////////////////////////////////////////////////
        /// <summary>
        /// Same refresh-and-show flow as the desktop mode task: it acts only on a newer snapshot
        /// and shows the step when available.
        /// </summary>
        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if (newSCaste_ == null || newSAdapters_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                RefreshData(sGraphicsCaste);
                IsTaskAvailable();
                if (FirstStep_ != null)
                {
                    FirstStep_.ShowStep(this);
                }
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////
        #region DisplaySettings constructor /////////////////////////////////////////////////
        internal const string myName = "DisplaysManager Displays Settings";

        /// <summary>
        /// Wraps one display settings step with no neighbours.
        /// </summary>
        internal WZ_DisplaysManagerTaskQ_DisplaySettings(IWZAspect iWZAspect_, StringHolder s_)
            : 
            base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (s_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            IWZAspect_ = iWZAspect_;

            Title_ = s_.lblStrDisplaySettingsTaskTitle.Text;

            step = new WZ_Step_DisplaySettings(s_, this);
            step.Initialize(null, null);

            IsTaskAvailable();
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region DisplaySettings members /////////////////////////////////////////////////////
        private readonly WZ_Step_DisplaySettings step;
        #endregion /////////////////////////////////////////////////////////////////////////
        #region DisplaySettings methods (internal/public) ///////////////////////////////////
        /// <summary>
        /// Static cleanup of the step type this task uses.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_DisplaySettings.Cleanup();
        }
        #endregion /////////////////////////////////////////////////////////////////////////
        #region Implementation of DisplaysManagerTask methods /////////////////////////////////
        /// <summary>
        /// Uses the same flag order as the desktop mode task, but here an Invalid manner counts as
        /// available, together with Extended_Desktop, WinSep and Single_Desktop. Any other manner
        /// gives the unavailable text.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            bool bTaskAvailable = false;
            string sDescription_ = string.Empty;

            try
            {
                if (SLSEnabled)
                {
                    sDescription_ = stringHolder.lblStrTaskDescriptionSLSModeEnabled.Text;
                    bTaskAvailable = false;
                }
                else if (SplitDisplayEnabled)
                {
                    // The split-display case reuses the desktop mode selection label.
                    sDescription_ = stringHolder.lblDesktopModeSelectionTaskWhenSplitDisplayEnabled.Text;
                    bTaskAvailable = false;
                }
                else if (GreaterThan2EnabledDisplay)
                {
                    sDescription_ = stringHolder.lblStrTaskDescriptionMoreThan2EnabledDisplays.Text;
                    bTaskAvailable = false;
                }
                else if (Mannerism.Invalid == CurrentManner_ || Mannerism.Extended_Desktop == CurrentManner_ ||
                             Mannerism.WinSep == CurrentManner_ || Mannerism.Single_Desktop == CurrentManner_)
                {
                    bTaskAvailable = true;
                    sDescription_ = stringHolder.lblStrDisplaySettingsTaskDescription.Text;
                }
                else
                {
                    bTaskAvailable = false;
                    sDescription_ = stringHolder.lblStrDisplaySettingsTaskUnavailable.Text;
                }
            }
            catch (Exception exception_)
            {
                // Clears the description after a logged failure; FirstStep_ follows whatever
                // availability was set before the exception.
                LogMessages.Exception(exception_);
                sDescription_ = "";
            }

            if (bTaskAvailable)
            {
                FirstStep_ = step;
            }
            else
            {
                FirstStep_ = null;
            }

            Description_ = new string[] { sDescription_ };
        }
        #endregion /////////////////////////////////////////////////////////////////////////
    }
    #endregion ///////////////////////////////////////////////////////////////////////

}
