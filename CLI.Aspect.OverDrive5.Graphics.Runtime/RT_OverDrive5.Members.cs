// The part of RT_OverDrive5 that neither copy in the tree holds (191 and 218 use it and declare none of it): the
// aspect's state (the per-GPU values it hands its SOverDrive5 in Initialize, the GPU lists, the auto-tune state), its
// constants, and the test-engine, auto-tune and last-known-good members their callers name.
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using VELVIVEX.ADL;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.NEWAEM.Foundation;

    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        // The values the aspect hands its SOverDrive5 (RT_OverDrive5.cs, Initialize), in the constructor's order.
        private Secured<Usability, Value_Usability> UnlockedUsability_;
        private Secured<bool, Value_bool> UnlockedC_;
        private Secured<bool, Value_bool> UnlockedD_;
        private Secured<Usability, Value_Usability> TimeUnlockedUsability_;
        private Secured<string, Value_string> TimeUnlockedC_;
        private Secured<Usability, Value_Usability> OverclockEnabledUsability_;
        private Secured<bool, Value_bool> OverclockEnabledC_;
        private Secured<bool, Value_bool> OverclockEnabledD_;
        /// <summary>
        /// From here, each Dictionary is keyed by GPU index, the same index SendTestCommand uses
        /// with CurrentGPUIndex_. Array-valued entries hold one value per performance level of that
        /// GPU.
        /// </summary>
        private Dictionary<int, Secured<Usability, Value_Usability>> LoadListUsability_;
        private Dictionary<int, Secured<int, Value_int>> LoadListC_;
        private Dictionary<int, Secured<int, Value_int>> LoadListD_;
        private Dictionary<int, Secured<int, Value_int>> LoadListMin_;
        private Dictionary<int, Secured<int, Value_int>> LoadListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> AutoTuneListUsability_;
        private Dictionary<int, Secured<bool, Value_bool>> AutoTuneListC_;
        private Dictionary<int, Secured<bool, Value_bool>> AutoTuneListD_;
        private Secured<Usability, Value_Usability> AutoTuneProgressUsability_;
        private Secured<int, Value_int> AutoTuneProgressC_;
        private Secured<Usability, Value_Usability> AutoTuneAbortUsability_;
        private Secured<bool, Value_bool> AutoTuneAbortC_;
        private Secured<bool, Value_bool> AutoTuneAbortD_;
        private Secured<Usability, Value_Usability> AutoTuneResumeUsability_;
        private Secured<bool, Value_bool> AutoTuneResumeC_;
        private Secured<bool, Value_bool> AutoTuneResumeD_;
        private Secured<Usability, Value_Usability> AutoTuneResultUsability_;
        private Secured<Result, Value_result> AutoTuneResultC_;
        private Secured<Result, Value_result> AutoTuneResultD_;
        private Dictionary<int, Secured<Usability, Value_Usability>> TestOnceListUsability_;
        private Dictionary<int, Secured<bool, Value_bool>> TestOnceListC_;
        private Dictionary<int, Secured<bool, Value_bool>> TestOnceListD_;
        private Dictionary<int, Secured<Usability, Value_Usability>> TestResultListUsability_;
        private Dictionary<int, Secured<Result, Value_result>> TestResultListC_;
        private Dictionary<int, Secured<Result, Value_result>> TestResultListD_;
        private Secured<Usability, Value_Usability> PollingRateUsability_;
        private Secured<int, Value_int> PollingRateC_;
        private Secured<int, Value_int> PollingRateD_;
        private Secured<int, Value_int> PollingRateMin_;
        private Secured<int, Value_int> PollingRateMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> TemperatureListUsability_;
        private Dictionary<int, Secured<int, Value_int>> TemperatureListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> ActivityListUsability_;
        private Dictionary<int, Secured<int, Value_int>> ActivityListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> PrimarysListUsability_;
        private Dictionary<int, Secured<int, Value_int>> PrimarysListC_;
        private Dictionary<int, Secured<Usability, Value_Usability>> SlaveGPUsListUsability_;
        private Dictionary<int, Secured<bool, Value_bool>[]> SlaveGPUsListC_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MasterGPUsListUsability_;
        private Dictionary<int, Secured<bool, Value_bool>[]> MasterGPUsListC_;
        private Dictionary<int, Secured<Usability, Value_Usability>> CCAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> CCAListMin_;
        private Dictionary<int, Secured<int, Value_int>> CCAListMax_;
        private Dictionary<int, Secured<int, Value_int>> CCAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> CCTListUsability_;
        /// <summary>
        /// SendTestCommand reads the entry at the GPU's highest level and compares it with the core
        /// clock that was set. Any difference fails the test.
        /// </summary>
        private Dictionary<int, Secured<int, Value_int>[]> CCTListListC_;
        private Dictionary<int, Secured<int, Value_int>[]> CCTListListD_;
        private Dictionary<int, Secured<int, Value_int>> CCTListStep_;
        private Dictionary<int, Secured<int, Value_int>[]> CCTListListMin_;
        private Dictionary<int, Secured<int, Value_int>[]> CCTListListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> PCListUsability_;
        private Dictionary<int, Secured<int, Value_int>> PCListC_;
        private Dictionary<int, Secured<int, Value_int>> PCListD_;
        private Dictionary<int, Secured<int, Value_int>> PCListStep_;
        private Dictionary<int, Secured<int, Value_int>> PCListMin_;
        private Dictionary<int, Secured<int, Value_int>> PCListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MCAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> MCAListMin_;
        private Dictionary<int, Secured<int, Value_int>> MCAListMax_;
        private Dictionary<int, Secured<int, Value_int>> MCAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MCTListUsability_;
        /// <summary>
        /// The memory clock counterpart of CCTListListC_: SendTestCommand compares the
        /// highest-level entry with the memory clock that was set, and a difference fails the test.
        /// </summary>
        private Dictionary<int, Secured<int, Value_int>[]> MCTListListC_;
        private Dictionary<int, Secured<int, Value_int>[]> MCTListListD_;
        private Dictionary<int, Secured<int, Value_int>> MCTListStep_;
        private Dictionary<int, Secured<int, Value_int>[]> MCTListListMin_;
        private Dictionary<int, Secured<int, Value_int>[]> MCTListListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> CVAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> CVAListMin_;
        private Dictionary<int, Secured<int, Value_int>> CVAListMax_;
        private Dictionary<int, Secured<int, Value_int>> CVAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> CVTListUsability_;
        private Dictionary<int, Secured<int, Value_int>[]> CVTListListC_;
        private Dictionary<int, Secured<int, Value_int>[]> CVTListListD_;
        private Dictionary<int, Secured<int, Value_int>> CVTListStep_;
        private Dictionary<int, Secured<int, Value_int>[]> CVTListListMin_;
        private Dictionary<int, Secured<int, Value_int>[]> CVTListListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MVAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> MVAListMin_;
        private Dictionary<int, Secured<int, Value_int>> MVAListMax_;
        private Dictionary<int, Secured<int, Value_int>> MVAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MVTListUsability_;
        private Dictionary<int, Secured<int, Value_int>[]> MVTListListC_;
        private Dictionary<int, Secured<int, Value_int>[]> MVTListListD_;
        private Dictionary<int, Secured<int, Value_int>> MVTListStep_;
        private Dictionary<int, Secured<int, Value_int>[]> MVTListListMin_;
        private Dictionary<int, Secured<int, Value_int>[]> MVTListListMax_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSPListUsability_;
        private Dictionary<int, Secured<Protocol, Value_protocol>> FSPListC_;
        private Dictionary<int, Secured<Protocol, Value_protocol>> FSPListD_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSCListUsability_;
        private Dictionary<int, Secured<Algorithm, Value_algorithm>> FSCListC_;
        private Dictionary<int, Secured<Algorithm, Value_algorithm>> FSCListD_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSRAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> FSRAListMin_;
        private Dictionary<int, Secured<int, Value_int>> FSRAListMax_;
        private Dictionary<int, Secured<int, Value_int>> FSRAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSRTListUsability_;
        private Dictionary<int, Secured<int, Value_int>> FSRTListC_;
        private Dictionary<int, Secured<int, Value_int>> FSRTListD_;
        private Dictionary<int, Secured<int, Value_int>> FSRTListMin_;
        private Dictionary<int, Secured<int, Value_int>> FSRTListMax_;
        private Dictionary<int, Secured<int, Value_int>> FSRTListStep_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSPAListUsability_;
        private Dictionary<int, Secured<int, Value_int>> FSPAListMin_;
        private Dictionary<int, Secured<int, Value_int>> FSPAListMax_;
        private Dictionary<int, Secured<int, Value_int>> FSPAListNow_;
        private Dictionary<int, Secured<Usability, Value_Usability>> FSPTListUsability_;
        private Dictionary<int, Secured<int, Value_int>> FSPTListC_;
        private Dictionary<int, Secured<int, Value_int>> FSPTListD_;
        private Dictionary<int, Secured<int, Value_int>> FSPTListMin_;
        private Dictionary<int, Secured<int, Value_int>> FSPTListMax_;
        private Dictionary<int, Secured<int, Value_int>> FSPTListStep_;
        private Dictionary<int, Secured<Usability, Value_Usability>> TTListUsability_;
        private Dictionary<int, Secured<int, Value_int>> TTListC_;
        private Dictionary<int, Secured<int, Value_int>> TTListD_;
        private Dictionary<int, Secured<int, Value_int>> TTListMin_;
        private Dictionary<int, Secured<int, Value_int>> TTListMax_;
        private Dictionary<int, Secured<int, Value_int>> TTListStep_;
        private Dictionary<int, Secured<Usability, Value_Usability>> MFSListUsability_;
        private Dictionary<int, Secured<int, Value_int>> MFSListC_;
        private Dictionary<int, Secured<int, Value_int>> MFSListD_;
        private Dictionary<int, Secured<int, Value_int>> MFSListMin_;
        private Dictionary<int, Secured<int, Value_int>> MFSListMax_;
        private Dictionary<int, Secured<int, Value_int>> MFSListStep_;
        private Secured<Usability, Value_Usability> AutoTuneSupportUsability_;
        private Dictionary<int, Secured<Usability, Value_Usability>> AutoOverclockEnabledUsability_;
        private Dictionary<int, Secured<bool, Value_bool>> AutoOverclockEnabledC_;
        private Dictionary<int, Secured<bool, Value_bool>> AutoOverclockEnabledD_;
        private Dictionary<int, Secured<Usability, Value_Usability>> HeatMapSupportListU_;
        private Dictionary<int, Secured<bool, Value_bool>> HeatMapSupportListC_;

        /// <summary>The shared state of every OverDrive 5 aspect, made by the first one.</summary>
        private static SOverDrive5 SStatic_;
        /// <summary>
        /// OD5Put copies the requested clocks and voltages of the GPU under test into this object
        /// while it holds LockCCAA.
        /// </summary>
        private SOverDrive5 S_;
        private ProfileControllingOptions ProfileControlling_;
        private IComponent IComponent;
        private RTCaste RTCaste_;
        private IGraphicsCaste IGraphicsCaste_;
        private IDEMDriverSettings_0601 IDEMDriverSetting_;
        private IDEMPMOverdrive5Settings_0703 IDEMOverDrive5_;
        private IDEMPMOverdrive5Settings_0709 IDEMOverDrive5e_;
        private IDEMMultiVPUSettings_0601 IDEMMVPU_;
        private IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings0709_;
        private System.Object[] FeatureUsabilityObject_;
        private int NumberOfFeatures { get { return FeatureName_.Length; } }

        // The GPUs: their count, performance levels, ids, adapters, and cousins (the adapters of one GPU).
        private int NumberOfGPUs_;
        /// <summary>
        /// The number of performance levels per GPU index, so the highest level is this count minus
        /// one. For example, 3 levels make level 2 the one SendTestCommand checks.
        /// </summary>
        private int[] PerformanceLevels_;
        private List<string> UDID_;
        private List<int> GPUAdapters_;
        private Dictionary<int, List<int>> GPUCousin_;
        private Dictionary<int, bool> GPUAllMemoryClockSameAndIsGDDR5;
        /// <summary>
        /// Static, so every instance of the aspect shares this map and the list below it.
        /// </summary>
        private static Dictionary<int, int> masterGPUIndexes = new Dictionary<int, int>();
        private static List<ADLAdapterLocationPath> adapterLocationPathList = new List<ADLAdapterLocationPath>();
        private bool LastMVPUInfoState;
        private int GPUCurrentMHzValue;
        private int GPUDefaultMHzValue;

        // Driver state and events.
        private bool firstRefresh = true;
        private bool notInSyncWithDriver;
        private bool Destroyed_;
        private bool isSuspended_;
        private bool isRegistered_;
        private bool isACConnected_ = true;
        private Timer RefreshTimer_;
        private PrivateEvent WmPowerBroadcastEvent_;
        private PrivateAction WmPowerBroadcastAction_;
        private PrivateEvent privateGDEvent_;
        private PrivateAction PrivateGDAction_;

        // Auto-tune and test once.
        private static bool isAutoTuneTesting_;
        private bool isManualTesting_;
        /// <summary>
        /// StepUp's loop checks this flag. SendTestCommand's wait loop also checks it unless
        /// isManualTesting_ is set, and then the result becomes Result.UnKnown. TimerEventTestOnce
        /// raises it only while it kills the engine.
        /// </summary>
        private bool AbortFlag_;
        /// <summary>
        /// Set when a step in StepUp fails its test and the clock has been put back one step.
        /// </summary>
        private bool AutoTuneError_;
        private bool AutoTunePut_;
        private bool ResumeNeed_;
        private static bool resumeStarted_;
        /// <summary>
        /// Set once DoSCLK's StepUp returns, whether it stepped up, stopped on a failure or abort,
        /// or returned early because the clock was unavailable or had a zero step. MCLKDone_ works
        /// the same way for DoMCLK.
        /// </summary>
        private bool SCLKDone_;
        private bool MCLKDone_;
        /// <summary>
        /// The GPU that every test and put acts on. StartTestEngine sets it; OD5Put,
        /// SendTestCommand, StepUp and StepDown read it.
        /// </summary>
        private int CurrentGPUIndex_;
        /// <summary>
        /// The level whose clocks StepUp and StepDown change.
        /// </summary>
        private int HighestPerformanceLevel_;
        private int CurrentSelectedToBeTestedIndex_;
        private int NumberOfSelectedGPUs_;
        /// <summary>
        /// StepUp updates these only when a test passes, and SaveLKG writes them out. The decrement
        /// methods set the clocks to the value one step below the saved one.
        /// </summary>
        private int RequestedCoreClock_;
        private int RequestedMemoryClock_;
        private int RequestedCoreVoltage_;
        private AutoTunePhase CurrentPhase_;
        /// <summary>
        /// Four parallel lists that SaveLKG writes and GetLKGKey reads back together, into the
        /// lists of the same names in LKG.
        /// </summary>
        private List<int> SelectedGPUList_ = new List<int>();
        private List<int> SelectedGPUMVPUTypeList_ = new List<int>();
        private List<int> SelectedGPUMasterList_ = new List<int>();
        private List<int> SelectedGPUMasterNumberSlaveList_ = new List<int>();
        private LKG LKGSettings_ = new LKG();
        private Thread autoTuneTestThread_;
        private Timer AutoTuneTimer_;
        private Semaphore ComponentApplySemaphore_;
        /// <summary>
        /// The running engine, or null. ForceToKillTestEngineer takes it and clears it first, so
        /// only one caller kills a given process.
        /// </summary>
        private Process testEngine_;

        // The driver's names and numbers.
        private const int OVERDRIVE5_FEATUREVERSION = 5;
        private const int OVERDRIVE_FEATUREID = 1;
        private const int QUAD_NOT_SUPPORTED = -1;
        private const string GDDR5_MEMORY_TYPE = "GDDR5";
        /// <summary>The user settings' names: the overclock switch and the dismissal of the fan controller's notice.</summary>
        private static readonly string OverclockEnabled = SOverDrive5.FeatureName_OverclockEnabled;
        private const string HideFuzzyController = "HideFuzzyController";
        private const string OVERDRIVEEVENT = "OverDrive";
        /// <summary>Milliseconds the stress test engine is given to start; the shortest polling period.</summary>
        private int STEWaitingTime { get { return 1000; } }
        /// <summary>The stress test engine and its command line, in the system folder or where the user settings name them.</summary>
        private const string STEEngineName = "DXStress.exe";
        private const string STCLIName = "DXStress.exe";
        private const string STEEngineRegKey = "STEEngine";
        private const string STCLIRegKey = "STECLI";
        /// <summary>Seconds the engine loads the GPU for one test.</summary>
        private const int TestSeconds = 5;
        /// <summary>
        /// The settings path under which SaveLKG, GetLKGKey and DeleteLKGKey keep the same nine
        /// named values.
        /// </summary>
        private static readonly string[] LKGKey = { "Graphics", "OverDrive5", "LKG" };

        private enum E_ODFANTYPE { Percentage = 1, RPM = 2 }
        private enum SOD6ControlType { CurrentState = 1, DefaultState = 2 }
        /// <summary>
        /// The aspect's features in the order of FeatureName_ and FeatureUsabilityObject_ (RT_OverDrive5.cs,
        /// Initialize), which they index.
        /// </summary>
        private enum OverDriveFeatureID
        {
            /// <summary>
            /// Values count from 0 in declaration order. Inserting or reordering a member shifts
            /// every later index into the arrays it indexes.
            /// </summary>
            Unlocked,
            TimeUnlocked,
            OverclockEnabled,
            LoadList,
            AutoTuneList,
            AutoTuneProgress,
            AutoTuneAbort,
            AutoTuneResume,
            TestOnceList,
            TestResultList,
            PollingRate,
            TemperatureList,
            ActivityList,
            PrimarysList,
            SlaveGPUsList,
            MasterGPUsList,
            CCAList,
            CCTList,
            MCAList,
            MCTList,
            CVAList,
            CVTList,
            MVAList,
            MVTList,
            FSPList,
            FSCList,
            FSRAList,
            FSRTList,
            FSPAList,
            FSPTList,
            TTList,
            MFSList,
            AutoTuneSupport,
            PCList,
            AutoOverdriveEnabled,
        }
        private enum SeverityType { Debug, Error }
        /// <summary>
        /// The wParam codes of the Windows WM_POWERBROADCAST message, with their standard values.
        /// </summary>
        private enum PowerBroadcast
        {
            PBT_APMQUERYSUSPEND = 0x0000,
            PBT_APMQUERYSUSPENDFAILED = 0x0002,
            PBT_APMSUSPEND = 0x0004,
            PBT_APMSTANDBY = 0x0005,
            PBT_APMRESUMECRITICAL = 0x0006,
            PBT_APMRESUMESUSPEND = 0x0007,
            PBT_APMPOWERSTATUSCHANGE = 0x000A,
            PBT_APMRESUMEAUTOMATIC = 0x0012,
            PBT_POWERSETTINGCHANGE = 0x8013,
        }

        /// <summary>The last known good settings of an auto-tune run, kept in the user settings so that a run the GPU hung in resumes.</summary>
        private sealed class LKG
        {
            /// <summary>
            /// True only when the stored CurrentGPU parses as an int. When it is false, the other
            /// fields stay 0 and the lists stay empty.
            /// </summary>
            public bool Exists;
            public int CurrentGPU;
            public int CurrentPhase;
            public int CoreClock;
            public int MemoryClock;
            public int CoreVoltage;
            /// <summary>
            /// Filled from the comma-joined strings SaveLKG writes, in the same order, so entry i
            /// of each list describes the same selected GPU as in the aspect's lists.
            /// </summary>
            public List<int> SelectedGPUList = new List<int>();
            public List<int> SelectedGPUMVPUTypeList = new List<int>();
            public List<int> SelectedGPUMasterList = new List<int>();
            public List<int> SelectedGPUMasterNumberSlaveList = new List<int>();
        }

        /// <summary>
        /// Only SeverityType.Error goes to the error log; every other severity is logged as debug.
        /// </summary>
        private void Logger(string message, SeverityType severity)
        {
            if (severity == SeverityType.Error)
            {
                LogMessages.LogError(message);
            }
            else
            {
                LogMessages.LogDebug(message);
            }
        }

        /// <summary>
        /// Requests the auto-tune's clocks and voltages of the GPU under test (the rest of the aspect stays as the
        /// user put it while the run goes on).
        /// </summary>
        private void OD5Put(SOverDrive5 s)
        {
            // LockCCAA is held for the whole copy, so no reader of the target values sees some
            // levels from the old settings and some from the new.
            lock (LockCCAA)
            {
                // Copies every level from 0 to the GPU's level count minus one, not just the
                // highest. For example, with 3 levels it copies levels 0, 1 and 2 of core clock,
                // memory clock and core voltage.
                for (int level = 0; level < PerformanceLevels_[CurrentGPUIndex_]; level++)
                {
                    S_.GetCoreClockTarget(CurrentGPUIndex_).GetWant(level).Requested = s.GetCoreClockTarget(CurrentGPUIndex_).GetWant(level).Requested;
                    S_.GetMemoryClockTarget(CurrentGPUIndex_).GetWant(level).Requested = s.GetMemoryClockTarget(CurrentGPUIndex_).GetWant(level).Requested;
                    S_.GetCoreVoltageTarget(CurrentGPUIndex_).GetWant(level).Requested = s.GetCoreVoltageTarget(CurrentGPUIndex_).GetWant(level).Requested;
                }
            }
        }

        /// <summary>
        /// StepUp and StepDown call this after each OD5Put, so every requested step goes through
        /// Apply before it is tested.
        /// </summary>
        private void ApplyandWait()
        {
            Apply();
        }

        /// <summary>Held while the last known good settings are written, read or deleted: the auto-tune thread saves them while a refresh reads them.</summary>
        private static readonly object LKGLock_ = new object();

        /// <summary>
        /// StepUp calls this after each step that passes, so the stored values always describe the
        /// last passing setting. Lists are joined with commas, so [0,2] is stored as "0,2" and an
        /// empty list as an empty string.
        /// </summary>
        private void SaveLKG()
        {
            lock (LKGLock_)
            {
                // GetLKGKey uses CurrentGPU to decide whether a record exists. The lock keeps that
                // reader from running between this write and the eight after it.
                WriteLKG("CurrentGPU", CurrentGPUIndex_.ToString());
                WriteLKG("CurrentPhase", ((int)CurrentPhase_).ToString());
                WriteLKG("CoreClock", RequestedCoreClock_.ToString());
                WriteLKG("MemoryClock", RequestedMemoryClock_.ToString());
                WriteLKG("CoreVoltage", RequestedCoreVoltage_.ToString());
                WriteLKG("SelectedGPUList", string.Join(",", SelectedGPUList_));
                WriteLKG("SelectedGPUMVPUTypeList", string.Join(",", SelectedGPUMVPUTypeList_));
                WriteLKG("SelectedGPUMasterList", string.Join(",", SelectedGPUMasterList_));
                WriteLKG("SelectedGPUMasterNumberSlaveList", string.Join(",", SelectedGPUMasterNumberSlaveList_));
            }
        }

        /// <summary>
        /// Does not take LKGLock_ itself; SaveLKG holds it around every call.
        /// </summary>
        private static void WriteLKG(string name, string value)
        {
            Settings.WriteSetting(LKGKey, name, value);
        }

        /// <summary>
        /// Returns a fresh LKG every time. If no CurrentGPU is stored, Exists is false and nothing
        /// else is read.
        /// </summary>
        private static LKG GetLKGKey()
        {
            LKG lkg = new LKG();
            int value;
            lock (LKGLock_)
            {
                lkg.Exists = int.TryParse(Settings.ReadSetting(LKGKey, "CurrentGPU"), out lkg.CurrentGPU);
                if (lkg.Exists)
                {
                    // A value that is missing or does not parse leaves its field at 0, so a
                    // partial record still loads. In that case the clocks and voltage read 0.
                    int.TryParse(Settings.ReadSetting(LKGKey, "CurrentPhase"), out lkg.CurrentPhase);
                    int.TryParse(Settings.ReadSetting(LKGKey, "CoreClock"), out lkg.CoreClock);
                    int.TryParse(Settings.ReadSetting(LKGKey, "MemoryClock"), out lkg.MemoryClock);
                    int.TryParse(Settings.ReadSetting(LKGKey, "CoreVoltage"), out lkg.CoreVoltage);
                    // The lists array and the names array line up by index, and their order
                    // matches SaveLKG's write order.
                    List<int>[] lists = { lkg.SelectedGPUList, lkg.SelectedGPUMVPUTypeList, lkg.SelectedGPUMasterList, lkg.SelectedGPUMasterNumberSlaveList };
                    string[] names = { "SelectedGPUList", "SelectedGPUMVPUTypeList", "SelectedGPUMasterList", "SelectedGPUMasterNumberSlaveList" };
                    for (int i = 0; i < lists.Length; i++)
                    {
                        // A missing setting is treated as empty. Items that do not parse are
                        // skipped, so "2,,5" gives [2,5] and an empty string gives no entries.
                        foreach (string item in (Settings.ReadSetting(LKGKey, names[i]) ?? string.Empty).Split(','))
                        {
                            if (int.TryParse(item, out value))
                            {
                                lists[i].Add(value);
                            }
                        }
                    }
                }
            }
            return lkg;
        }

        /// <summary>
        /// Deletes the same nine names SaveLKG writes, so a name added there must be added here, or
        /// a later GetLKGKey would still find it.
        /// </summary>
        private static void DeleteLKGKey()
        {
            lock (LKGLock_)
            {
                foreach (string name in new[] { "CurrentGPU", "CurrentPhase", "CoreClock", "MemoryClock", "CoreVoltage", "SelectedGPUList",
                    "SelectedGPUMVPUTypeList", "SelectedGPUMasterList", "SelectedGPUMasterNumberSlaveList" })
                {
                    Settings.DeleteSetting(LKGKey, name);
                }
            }
        }

        /// <summary>
        /// Starts the stress test engine on the GPU. A single test (TestOnce) loads the GPU for its time at the
        /// settings applied and gives its result; a run of tests (MultiTest) leaves the engine to SendTestCommand.
        /// </summary>
        private Result StartTestEngine(TestMode mode, int GPUIndex)
        {
            // The index is set even for MultiTest, so the SendTestCommand calls that follow act on
            // this GPU.
            CurrentGPUIndex_ = GPUIndex;
            // MultiTest starts nothing and reports Passed. The engine runs later, each time StepUp
            // calls SendTestCommand(false).
            return mode == TestMode.TestOnce ? SendTestCommand(false) : Result.Passed;
        }

        /// <summary>
        /// Closes the engine (done), or tests the settings applied: the engine loads the GPU for its time while the
        /// GPU's level in use is read each second; a GPU that hangs is recovered by the driver at other clocks than
        /// those applied, and the test fails.
        /// </summary>
        private Result SendTestCommand(bool done)
        {
            // Any engine left from an earlier test is killed before a new one starts, and a call
            // with done set to true stops here.
            ForceToKillTestEngineer();
            if (done)
            {
                return Result.Passed;
            }
            SOverDrive5 s = Get() as SOverDrive5;
            // The highest performance level of the GPU; with 3 levels this is index 2. The clocks
            // read here are the values set before the test and serve as its expected values.
            int level = PerformanceLevels_[CurrentGPUIndex_] - 1;
            int coreClock = s.GetCoreClockTarget(CurrentGPUIndex_).GetWant(level).Current;
            int memoryClock = s.GetMemoryClockTarget(CurrentGPUIndex_).GetWant(level).Current;
            Process engine;
            try
            {
                // A start that throws is logged and fails the test before any clock is compared.
                engine = testEngine_ = Process.Start(new ProcessStartInfo(STEFileName, TestSeconds.ToString()) { UseShellExecute = false });
            }
            catch (Exception e)
            {
                LogMessages.LogError("OverDrive5: the stress test engine " + STEFileName + " did not start: " + e.Message);
                return Result.Failed;
            }
            // Gives the engine 1000 ms to start loading the GPU before the first comparison.
            Thread.Sleep(STEWaitingTime);
            Result result = Result.Passed;
            // an auto-tune's abort stops its test (a single test is stopped only by its engine's end)
            // (the engine of this test, which it disposes: another thread's abort kills it and clears testEngine_)
            while (!engine.WaitForExit(1000) && !(AbortFlag_ && !isManualTesting_))
            {
                // Reads fresh activity and performance data for one adapter of the GPU, which
                // updates the values compared below.
                GetActivityDataFromDriver(CurrentGPUIndex_, GetOneAdapterIndexOfTheGPU(CurrentGPUIndex_));
                GetPerformanceDataFromDriver(CurrentGPUIndex_, GetOneAdapterIndexOfTheGPU(CurrentGPUIndex_));
                // For example, a core clock set to 950 that reads back as 300 fails the test at
                // once and ends the wait.
                if (CCTListListC_[CurrentGPUIndex_][level].Value.Value != coreClock || MCTListListC_[CurrentGPUIndex_][level].Value.Value != memoryClock)
                {
                    result = Result.Failed;
                    break;
                }
            }
            // Kills the engine if the loop ended on a failure or an abort rather than on the
            // engine's own exit.
            ForceToKillTestEngineer();
            engine.Dispose();
            // Under an auto-tune abort, the result is UnKnown whatever the loop found. Otherwise
            // it is Passed, or Failed after a mismatch.
            return AbortFlag_ && !isManualTesting_ ? Result.UnKnown : result;
        }

        private void ForceToKillTestEngineer()
        {
            // The field is read and cleared before the kill, so a second caller, for example on
            // another thread, finds null and does nothing.
            Process engine = testEngine_;
            testEngine_ = null;
            if (engine != null)
            {
                try
                {
                    // An engine that exits between this check and Kill makes the call throw
                    // InvalidOperationException, which is ignored because the process is gone
                    // either way.
                    if (!engine.HasExited)
                    {
                        engine.Kill();
                        engine.WaitForExit();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>The single test ran past its time: the engine is stopped, and the test fails.</summary>
        private void TimerEventTestOnce(object state)
        {
            // Its signature fits a System.Threading.Timer callback, so it runs on a thread-pool
            // thread. AbortFlag_ is cleared right after the kill, so it does not stay set and stop
            // a later StepUp loop.
            AbortFlag_ = true;
            ForceToKillTestEngineer();
            AbortFlag_ = false;
        }

        /// <summary>Raises the core clock of the highest level a step at a time while the tests pass, keeping the last that passed.</summary>
        private void DoSCLK()
        {
            // The phase is set before stepping, so every SaveLKG during the run stores this phase.
            CurrentPhase_ = AutoTunePhase.TestingCoreClock;
            StepUp(s => s.GetCoreClockTarget(CurrentGPUIndex_), ref RequestedCoreClock_);
            SCLKDone_ = true;
        }

        /// <summary>Raises the memory clock of the highest level a step at a time while the tests pass, keeping the last that passed.</summary>
        private void DoMCLK()
        {
            CurrentPhase_ = AutoTunePhase.TestingMemoryClock;
            StepUp(s => s.GetMemoryClockTarget(CurrentGPUIndex_), ref RequestedMemoryClock_);
            MCLKDone_ = true;
        }

        /// <summary>After a hang at the saved core clock, goes on from a step below it.</summary>
        private void DecrementCoreClock(int savedValue_)
        {
            // Changes the highest-level core clock of the current GPU. The value applied is the
            // one stored as requested.
            RequestedCoreClock_ = StepDown(s => s.GetCoreClockTarget(CurrentGPUIndex_), savedValue_);
        }

        private void DecrementMemoryClock(int savedValue_)
        {
            RequestedMemoryClock_ = StepDown(s => s.GetMemoryClockTarget(CurrentGPUIndex_), savedValue_);
        }

        /// <summary>Steps a clock of the highest level up, keeping each that passes as requested and last known good.</summary>
        private void StepUp(Func<SOverDrive5, IntegerListStepsFeature> target, ref int requested)
        {
            // The clocks go through the SOverDrive5 that Get returns. OD5Put then copies each
            // requested value from it into S_ before it is applied.
            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature clock = target(s);
            // A zero step would leave Requested plus the step always at or below max, so the loop
            // would never end. Such a clock, or one not available, is left as it is.
            if (!clock.Usability.Available || clock.Step.Current == 0)
            {
                return;
            }
            // Kills any running engine, then sets CurrentGPUIndex_ through StartTestEngine in
            // MultiTest mode, which starts nothing.
            SendTestCommand(true);
            StartTestEngine(TestMode.MultiTest, CurrentGPUIndex_);
            IntegerStepsProperty want = clock.GetWant(HighestPerformanceLevel_);
            int max = clock.GetMaxList(HighestPerformanceLevel_).Current;
            // Steps only while the next value stays within the level's maximum. For example, from
            // 900 with step 10 and max 920, it tests 910, then 920, and stops because 930 is above
            // 920.
            while (!AbortFlag_ && want.Requested + clock.Step.Current <= max)
            {
                want.Requested += clock.Step.Current;
                OD5Put(s);
                ApplyandWait();
                if (SendTestCommand(false) != Result.Passed)
                {
                    // A failed step goes back one step and applies that. For example, if 920
                    // fails, 910 is applied again, AutoTuneError_ is set and the loop ends.
                    want.Requested -= clock.Step.Current;
                    OD5Put(s);
                    ApplyandWait();
                    AutoTuneError_ = true;
                    break;
                }
                // Only values that passed reach requested and the saved record. A step that failed
                // or was cut short by an abort is not kept.
                requested = want.Requested;
                SaveLKG();
            }
        }

        /// <summary>
        /// Moves the highest-level clock one step below the saved value, applies it and returns it.
        /// For example, a saved 950 with step 10 gives 940.
        /// </summary>
        private int StepDown(Func<SOverDrive5, IntegerListStepsFeature> target, int savedValue_)
        {
            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature clock = target(s);
            // An unavailable clock is not touched, and the saved value comes back unchanged.
            if (!clock.Usability.Available)
            {
                return savedValue_;
            }
            IntegerStepsProperty want = clock.GetWant(HighestPerformanceLevel_);
            // There is no zero-step check here; with a zero step, the saved value itself is
            // requested and applied.
            want.Requested = savedValue_ - clock.Step.Current;
            OD5Put(s);
            ApplyandWait();
            return want.Requested;
        }
    }
}
