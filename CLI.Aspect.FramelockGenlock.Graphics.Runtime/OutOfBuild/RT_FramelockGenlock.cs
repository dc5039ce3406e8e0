using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime {
    internal sealed partial class RT_FramelockGenlock : RT_GraphicsAspect {

        #region static data        
        /// <summary>
        /// Per-scope feature counts. For example, with 2 GPUs and 4 connectors each, the
        /// per-GPU-per-connector group needs 2 * 4 * 6 = 48 features.
        /// </summary>
        private const int NumberOfPerAspectFeatures_ = 2;        
        private const int NumberOfPerGLSPortFeatures_ = 2;        
        private const int NumberOfPerGPUPerGLSConFeatures_ = 6;        
        private const int NumberOfPerGPUPerDispFeatures_ = 3;

        /// <summary>
        /// Field value compared against display mode flags to detect interlaced modes.
        /// </summary>
        private const int OS_INTERLACED = 2;

        /// <summary>
        /// These are the base and optimised mode sizes the sync modes are checked against. The 720
        /// and 1080 groups each have a separate optimised size smaller than the base size, for
        /// example 1776x1000 against 1920x1080.
        /// </summary>
        private const int VALID_BASE_MODE_WIDTH_576 = 720;
        private const int VALID_BASE_MODE_HEIGHT_576 = 576;
        private const int VALID_BASE_MODE_WIDTH_720 = 1280;
        private const int VALID_BASE_MODE_HEIGHT_720 = 720;
        private const int VALID_OPTIMIZED_MODE_WIDTH_720 = 1152;
        private const int VALID_OPTIMIZED_MODE_HEIGHT_720 = 648;
        private const int VALID_BASE_MODE_WIDTH_1080 = 1920;
        private const int VALID_BASE_MODE_HEIGHT_1080 = 1080;
        private const int VALID_OPTIMIZED_MODE_WIDTH_1080 = 1776;
        private const int VALID_OPTIMIZED_MODE_HEIGHT_1080 = 1000;
        
        /// <summary>
        /// These are the genlock configuration fields read and written together: signal source,
        /// sync field, sample rate, sync delay, trigger edge and scan-rate coefficient.
        /// </summary>
        private const ADL.GLSYNC_CONFIGMASK adlGenlockConfigMask_ = ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_SIGNALSOURCE |
                                                                    ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_SYNCFIELD |
                                                                    ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_SAMPLERATE |
                                                                    ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_SYNCDELAY |
                                                                    ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_TRIGGEREDGE |
                                                                    ADL.GLSYNC_CONFIGMASK.ADL_GLSYNC_CONFIGMASK_SCANRATECOEFF;

        /// <summary>
        /// Used for lost connection events.
        /// </summary>
        private const string LostConnectionEventName = "GLSync";

        /// <summary>
        /// Between when a lost GLSync connection event is reported and when it is resolved (either by a "CONNECTION_CONNECTED"
        /// event or by presuming the module is dead), we wait for 1000ms. During that time, a function returning a value of 
        /// ADL_GLSYNC_MODULE_NOT_FOUND or ADL_GLSYNC_HAS_NO_PORT will be considered suspect, and will be retried until the
        /// 1000ms timer expires, at which point the module will be presumed to be dead and subsequent attempts to converse with
        /// that module will fail. As such, it is very important that this value be less than the time taken to process one
        /// attribute's worth of refresh.
        /// (50 characteristics loops with all aspects enabled takes about 210ms. 70 characteristics loops with minimal aspects
        /// enabled takes about 180ms.)
        ///  
        /// The value MUST be a whole number of seconds because (see HandleDiag) each one produces a separate event notification,
        /// and each event notification causes a separate, independent timer to start. Thus, we must ensure they all expire
        /// at the same time (or oddness will ensue). That means they all have to start at the same time (i.e., at a whole
        /// second boundary) and they all have to expire at the same time (i.e., the delay must be a whole number of seconds).
        /// </summary>
        private const int LostConnectionEventDelay = 1000; // in ms.        

        #region Statics
        /// <summary>
        /// Static definition shared by every instance. The per-instance S_ field holds the same
        /// kind of definition.
        /// </summary>
        private static SFramelockGenlock SStatic_;
        
        /// <summary>
        /// Used to map from locally "virtualized" adapter indec from the ACE runtime for this aspect
        /// to the actual adapter index (APADL index). This is necessary on diagnostic driver installations
        /// where the GLSync APIs only work on numeric indecies at 10 plus the position in the installed
        /// adapter list (ranging from 0 to n is reserved for non-GLSync adapters)
        /// </summary>
        private static List<int> GPUAdapterIndexes_;

        /// <summary>
        /// Each GLSync-capable adapter has a list of cousin adapters that share connections.
        /// Non-GLSync capable adapters have no cousins.
        /// </summary>
        private static Dictionary<int, List<int>> GPUCousinAdapterIndexes_;

        /// <summary>
        /// Shared across all instances and starts out null until filled.
        /// </summary>
        private static SAdapter[] sAllAdapters_ = null;
        #endregion        

        /// <summary>
        /// determines whether the GLSync on this topology is of the switch variety,
        /// or of the direct-wired variety.
        /// Pre-SNDL, we think that the GLSync is of the direct-wired variety,
        /// except for Tahiti (HD7000) and Wendy (HS).
        /// </summary>
        private static bool GLSyncTopology_;
        #endregion    

        #region Fields        
        private int InstanceIdx;

        /// <summary>
        /// runtime caste
        /// </summary>
        private RTCaste RTCaste_;

        /// <summary>
        /// Aspect's static definition
        /// </summary>
        private readonly SFramelockGenlock S_;
        
        private readonly int NumberOfGPUs_;
        /// <summary>
        /// These arrays are indexed per GPU and per port. They size the nested per-GPU and per-port
        /// dictionaries below.
        /// </summary>
        private readonly int[] NumberOfGLSyncConnectors_;
        private readonly int NumberOfGLSPorts_;
        private readonly int[] NumberOfGLSPortsLEDs_;

        private readonly Secured<Usability, Value_Usability> GLSModulesDtctReq_U;
        private readonly Secured<Usability, Value_Usability> GLSPortsRfreshReq_U;

        private readonly Secured<Usability, Value_Usability> NumberOfGLSModulesU_;
        private readonly Secured<Usability, Value_Usability> GLSParticipantsCapsU_;


        private readonly Dictionary<int, Secured<Usability, Value_Usability>> GLSPortsInfoListU_; // over ports
        private readonly Dictionary<int, Secured<Usability, Value_Usability>> GLSPortsControlListU_; // over ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> GLSConnectionInfosListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> SampleRateListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> ScanRateCoefListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> SyncDelayListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> SyncToField1ListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> TriggerEdgeListListU_; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> DisplayInfoListListU_; // over gpus and displays
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> GLSConnectorListListU_; // over gpus and displays
        private readonly Dictionary<int, Dictionary<int, Secured<Usability, Value_Usability>>> GLParticipantTypeListListU_; // over gpus and displays


        private readonly Secured<int, Value_int> NumberOfGLSModules_C;
        private readonly Secured<bool, Value_bool> GLSModulesDtctReq_C;
        private readonly Secured<bool, Value_bool> GLSModulesDtctReq_D;
        private readonly Secured<bool, Value_bool> GLSPortsRfreshReq_C;
        private readonly Secured<bool, Value_bool> GLSPortsRfreshReq_D;

        private readonly Secured<GLParticipantCaps, Value_GLParticipantCaps> PossibleTSOptions_C;
        private readonly Secured<GLParticipantCaps, Value_GLParticipantCaps> PossibleTCOptions_C;
        private readonly Secured<GLParticipantCaps, Value_GLParticipantCaps> PossiblePCOptions_C;

        
        // per port C         
        private readonly Dictionary<int, Secured<PortType, Value_PortType>> PortI_Type_List_C; // per port
        private readonly Dictionary<int, Secured<PortState, Value_PortState>> PortState_List_C; // per port
        private readonly Dictionary<int, Secured<int, Value_int>> PortFreq_List_C;
        private readonly Dictionary<int, Secured<SignalType, Value_SignalType>> PortSignalType_List_C; // per port
        private readonly Dictionary<int, Secured<SignalSource, Value_SignalSource>> PortSignalSource_List_C; // per port

        
        private readonly Dictionary<int, Secured<LEDType, Value_LEDType>[]> PortsLEDTypes_List_C; // per port 3
        private readonly Dictionary<int, Secured<LEDColor, Value_LEDColor>[]> PortLEDColors_List_C; // per port 3

        private readonly Dictionary<int, Secured<PortType, Value_PortType>> PortC_Type_List_C; // per port
        private readonly Dictionary<int, Secured<PortControl, Value_PortControl>> PortControl_List_C; // per port
        private readonly Dictionary<int, Secured<PortControl, Value_PortControl>> PortControl_List_D; // per port
        private readonly Dictionary<int, Secured<GLParticipantType, Value_GLParticipantType>> PortParticipantType_List_C; // per port
        private readonly Dictionary<int, Secured<GLParticipantType, Value_GLParticipantType>> PortParticipantType_List_D; // per port

        
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSModuleID_ListList_C; // over gpus and ports
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GPUPortIndex_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SampleRate_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SampleRate_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SampleRate_ListList_Min;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SampleRate_ListList_Max;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SampleRate_ListList_Step;
        private readonly Dictionary<int, Dictionary<int, Secured<ScanRateCoef, Value_ScanRateCoef>>> ScanRateCoef_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<ScanRateCoef, Value_ScanRateCoef>>> ScanRateCoef_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SyncDelay_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SyncDelay_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SyncDelay_ListList_Min;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SyncDelay_ListList_Max;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> SyncDelay_ListList_Step;        
        private readonly Dictionary<int, Dictionary<int, Secured<bool, Value_bool>>> SyncField1_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<bool, Value_bool>>> SyncField1_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<TriggerEdge, Value_TriggerEdge>>> TriggerEdge_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<TriggerEdge, Value_TriggerEdge>>> TriggerEdge_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<string, Value_string>>> FriendlyName_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> DisplayType_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> DisplayIndexADL_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> RefreshRate_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> AvailableGLSConnector_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<SignalType, Value_SignalType>>> SignalType_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<bool, Value_bool>>> IsSynced_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<CanParticipate, Value_CanParticipate>>> CanBeGLParticipant_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSConnector_ListList_C;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSConnector_ListList_D;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSConnector_ListList_Min;
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSConnector_ListList_Max; 
        private readonly Dictionary<int, Dictionary<int, Secured<int, Value_int>>> GLSConnector_ListList_Step;
        private readonly Dictionary<int, Dictionary<int, Secured<GLParticipantType, Value_GLParticipantType>>> GLParticipantType_ListList_C; // per disp
        private readonly Dictionary<int, Dictionary<int, Secured<GLParticipantType, Value_GLParticipantType>>> GLParticipantType_ListList_D;
        

        /// <summary>
        /// Holds the sync mode record of each display that can take part in frame-lock.
        /// </summary>
        private readonly List<ADLGlSyncMode2> GLCapableDisplays;                

        /// <summary>
        /// Attempt to keep the list ready for inspection
        /// </summary>
        private readonly List<int> GLConfiguredDisplayIndexList;
        
        /// <summary>
        /// Signalled to hand control between runtime work items. AutoResetEvent releases one waiter
        /// per Set.
        /// </summary>
        private AutoResetEvent RuntimeContext_;

        #endregion
        
        #region Aspect Check

        /// <summary>
        /// Decides whether this adapter gets a frame-lock/genlock aspect and, if so, creates and
        /// adds it to adapter.AspectList. Null or wrongly typed arguments are reported through
        /// LogMessages. It returns CreationOccurred only when an instance was added, and
        /// InitErrorValue otherwise.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList) {
            CheckType retVal = CheckType.InitErrorValue;
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            RTCaste rtCaste;
            bool driverIsGLSyncAware = false;

            // The adapter must be an IGraphicsAdapter, and its Caste must be both an
            // IGraphicsCaste and an RTCaste. All three views are passed to the constructor.
            if (null == adapter) {
                LogMessages.ReportNullArgumentAndThrowException("Adapter");
                return retVal;
            }
            iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (null == iGraphicsAdapter) {
                LogMessages.ReportNullArgumentAndThrowException("IGraphicsAdapter");
                return retVal;
            }
            if (null == adapter.Caste) {
                LogMessages.ReportNullArgumentAndThrowException("adapter.Caste");
                return retVal;
            }
            iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (null == iGraphicsCaste) {
                LogMessages.ReportNullArgumentAndThrowException("iGraphicsCaste");
                return retVal;
            }
            rtCaste = adapter.Caste as RTCaste;
            if (null == rtCaste) {
                LogMessages.ReportNullArgumentAndThrowException("rtCastes");
                return retVal;
            }

            // The driver check decides between two paths. A known driver must export every ADL
            // workstation GLSync entry point below, while an unknown driver is trusted and reads
            // its topology from settings instead.
            bool unknownDriver = BaseRuntime.CheckForNullDriver(adapter, (String)(SFramelockGenlock.AspectName));

            if (!unknownDriver) {

                // Each required ADL workstation export is tested before anything is created, so a
                // driver missing any one of them fails here rather than on first use.
                // ReportNullArgumentAndThrowException is expected to throw, and the return after
                // it only yields InitErrorValue if it does not.
                if (null == ADL.ADL.ADL_Workstation_AdapterNumOfGLSyncConnectors_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_AdapterNumOfGLSyncConnectors_Get");
                    return retVal;
                }

                if (null == ADL.ADL.ADL_Workstation_DisplayGenlockCapable_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_DisplayGenlockCapable_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_DisplayGLSyncMode_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_DisplayGLSyncMode_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_DisplayGLSyncMode_Set) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_DisplayGLSyncMode_Set");
                    return retVal;
                }

                if (null == ADL.ADL.ADL_Workstation_GLSyncGenlockConfiguration_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncGenlockConfiguration_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_GLSyncGenlockConfiguration_Set) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncGenlockConfiguration_Set");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_GLSyncModuleDetect_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncModuleDetect_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_GLSyncModuleInfo_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncModuleInfo_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_GLSyncPortState_Get) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncPortState_Get");
                    return retVal;
                }
                if (null == ADL.ADL.ADL_Workstation_GLSyncPortState_Set) {
                    LogMessages.ReportNullArgumentAndThrowException("ADL_Workstation_GLSyncPortState_Set");
                    return retVal;
                }
            }

            if (unknownDriver) {
                // An unknown driver skips the export checks above, so it is treated as
                // GLSync-aware here. The Available/Find step below may still override this to
                // false.
                driverIsGLSyncAware = true;  // trust our INF, if it is an unknown driver, then it is new enough to include this aspect
                string[] key = { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName };
                try {
                    // On an unknown driver the topology comes from settings key Runtime/<caste
                    // name>/<aspect name>, value "GLSyncTopology". A missing setting, a read
                    // failure or text that Boolean.Parse rejects (anything but "true" or "false",
                    // case-insensitive) lands in the catch, so the topology falls back to
                    // direct-wired (false) and never stops the check.
                    GLSyncTopology_ = Boolean.Parse(Settings.ReadSetting(key, "GLSyncTopology")) ? true : false;
                } catch {
                    GLSyncTopology_ = false;  // default to direct-wired
                }
            }
                        
            // The aspect is looked up whenever the adapter reports it available, even when the
            // supported ADL handle count has been exceeded.
            if ( iGraphicsAdapter.Available(SFramelockGenlock.AspectName) ) {
                #region BTC: 739546 - Create the aspect even if we've exceeded the maximum number handle supported by ADL
                // BTC: 739546 - Create the aspect even if we've exceeded the maximum number handle supported by ADL
                string failureReport;
                // When the adapter lists this aspect as available, the result of Find replaces the
                // earlier value. So even an unknown driver is only GLSync-aware if Find succeeds,
                // and failureReport is ignored.
                driverIsGLSyncAware = iGraphicsAdapter.Find((string)SFramelockGenlock.AspectName, out failureReport);
                #endregion
            }

            // Creation needs both GLSync awareness and an aspect list to add to. A null AspectList
            // leaves the result as InitErrorValue.
            if (driverIsGLSyncAware && (null != adapter.AspectList)) {
                int numberOfframelockGenlockCons_ = 0;
                // The support query receives the adapter's own index and the unknown-driver flag.
                // The connector count it fills in is not used further in this method, only the
                // bool result.
                bool result = GetFramelockGenlockSupport(unknownDriver, adapter.SAdapter.Index, ref numberOfframelockGenlockCons_);

                if (result) {
                    bool aspectInitializationSuccess = false; 
                    // The constructor reports success through an out flag instead of throwing. A
                    // partly built instance is still notified and registered below.
                    RT_FramelockGenlock rTaspect_ = new RT_FramelockGenlock(adapter, iGraphicsAdapter, iGraphicsCaste, rtCaste, unknownDriver, out aspectInitializationSuccess);

                    if (aspectInitializationSuccess)
                    {
                        // Initialize, then DoRefresh, then clearing both dirty flags must run in
                        // this order. The first refresh fills the values, and clearing the flags
                        // afterwards stops that initial load from being reported as a user change
                        // or an update.
                        rTaspect_.Initialize();

                        rTaspect_.DoRefresh();
                        rTaspect_.HasChanges.Dirty = false;
                        rTaspect_.HasUpdated.Dirty = false;
                    }

                    // DoPreNotify and registration run even when initialisation failed. The
                    // adapter therefore always gets an instance once support is confirmed, and the
                    // result is CreationOccurred.
                    rTaspect_.DoPreNotify();
                    adapter.AspectList.Add(rTaspect_);
                    retVal = CheckType.CreationOccurred;
                }                
            }

            return retVal;
        }
        #endregion
    }
}
