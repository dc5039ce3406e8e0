/*
 * Builds the feature set of the SOverDrive5 aspect and hands the caller, through out parameters,
 * the Secured value holders behind each feature. The base constructor supplies the shared
 * hasChanges and hasUpdated trackers. Writeable features are built on both trackers, read-only
 * readings on hasUpdated alone, and the values fixed at construction on a local tracker. A
 * card-count feature is always built. The global unlock, overclock, auto-tune and polling
 * features, plus one group of features per card, follow only when cards exist. Unlocked must exist
 * before the per-card targets, and each card's performance level must be set before its clock and
 * voltage targets.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;

    public sealed partial class SOverDrive5 : SAspect
    {
        /// <summary>
        /// Per-card features, keyed by card index from 0 to numberOfGPUs - 1. They are filled only
        /// by the constructor and only when at least one card exists.
        /// </summary>
        Dictionary<int, IntegerWriteableFeature> LoadFactorList = new Dictionary<int, IntegerWriteableFeature>();
        /// <summary>
        /// Filled from the constructor's performanceLevels argument and built on a local tracker,
        /// so each value stays as it was set during construction and does not follow hasChanges or
        /// hasUpdated.
        /// </summary>
        Dictionary<int, IntegerImmutableFeature> PerformanceLevelList = new Dictionary<int, IntegerImmutableFeature>();
        /// <summary>
        /// Per-card boolean requests built on both trackers. Their holders reach the caller through
        /// AutoTune_U_List, AutoTune_C_List and AutoTune_D_List under the same card index, not
        /// through dictionaries named after AutoTuneRequest.
        /// </summary>
        Dictionary<int, BooleanWriteableFeature> AutoTuneRequestList = new Dictionary<int, BooleanWriteableFeature>();
        Dictionary<int, BooleanWriteableFeature> TestOnceRequestList = new Dictionary<int, BooleanWriteableFeature>();
        /// <summary>
        /// Per-card results built on both trackers. Their holders reach the caller through the
        /// TestResult_ dictionaries, so the dictionary names do not follow the TestOnceResults
        /// name.
        /// </summary>
        Dictionary<int, ResultFeature> TestOnceResultsList = new Dictionary<int, ResultFeature>();
        /// <summary>
        /// Read-only per-card readings built on hasUpdated alone. Each one hands back only a
        /// usability holder and a current-value holder, with no wanted value, minimum or maximum.
        /// </summary>
        Dictionary<int, IntegerImmutableFeature> TemperatureList = new Dictionary<int, IntegerImmutableFeature>();
        Dictionary<int, IntegerImmutableFeature> ActivityList = new Dictionary<int, IntegerImmutableFeature>();
        /// <summary>
        /// Built under FeatureName_Primary. Its holders go out through Primarys_U_List and
        /// Primarys_C_List, and the single member nulled alongside it is Primary.
        /// </summary>
        Dictionary<int, IntegerImmutableFeature> PrimaryControllerList = new Dictionary<int, IntegerImmutableFeature>();
        /// <summary>
        /// Master and slave entries hold one boolean per card rather than a single value.
        /// </summary>
        Dictionary<int, BooleanImmutableListFeature> MasterGPUList = new Dictionary<int, BooleanImmutableListFeature>();
        Dictionary<int, BooleanImmutableListFeature> SlaveGPUList = new Dictionary<int, BooleanImmutableListFeature>();
        /// <summary>
        /// Range features hand back usability, minimum, maximum and current holders but no wanted
        /// value, and are tied only to hasUpdated, so the actual clock, voltage and fan readings
        /// held in these dictionaries have nothing the caller can set.
        /// </summary>
        Dictionary<int, IntegerRangeFeature> CoreClockActualList = new Dictionary<int, IntegerRangeFeature>();
        /// <summary>
        /// List-steps targets differ from plain steps targets: current, wanted, minimum and maximum
        /// come back as arrays, while the step is a single holder. Each one also receives the
        /// card's UDID, its performance level and Unlocked.Want at construction.
        /// </summary>
        Dictionary<int, IntegerListStepsFeature> CoreClockTargetList = new Dictionary<int, IntegerListStepsFeature>();
        Dictionary<int, IntegerRangeFeature> MemoryClockActualList = new Dictionary<int, IntegerRangeFeature>();
        Dictionary<int, IntegerListStepsFeature> MemoryClockTargetList = new Dictionary<int, IntegerListStepsFeature>();
        Dictionary<int, IntegerRangeFeature> CoreVoltageActualList = new Dictionary<int, IntegerRangeFeature>();
        Dictionary<int, IntegerListStepsFeature> CoreVoltageTargetList = new Dictionary<int, IntegerListStepsFeature>();
        Dictionary<int, IntegerRangeFeature> MemoryVoltageActualList = new Dictionary<int, IntegerRangeFeature>();
        Dictionary<int, IntegerListStepsFeature> MemoryVoltageTargetList = new Dictionary<int, IntegerListStepsFeature>();
        /// <summary>
        /// The fan protocol and algorithm features carry Protocol and Algorithm values instead of
        /// integers. Each has a usability, a current and a wanted holder and is built on both
        /// trackers, but neither receives Unlocked.Want.
        /// </summary>
        Dictionary<int, FanSpeedProtocolFeature> FanSpeedProtocolList = new Dictionary<int, FanSpeedProtocolFeature>();
        Dictionary<int, FanSpeedAlgorithmFeature> FanSpeedAlgorithmList = new Dictionary<int, FanSpeedAlgorithmFeature>();
        Dictionary<int, IntegerRangeFeature> FanSpeedRPMActualList = new Dictionary<int, IntegerRangeFeature>();
        /// <summary>
        /// Steps targets hand back single current, wanted, minimum, maximum and step holders and
        /// receive Unlocked.Want. LoadFactor, by contrast, is a writeable feature with no step and
        /// no Unlocked.Want argument.
        /// </summary>
        Dictionary<int, IntegerStepsFeature> FanSpeedRPMTargetList = new Dictionary<int, IntegerStepsFeature>();
        Dictionary<int, IntegerRangeFeature> FanSpeedPercentActualList = new Dictionary<int, IntegerRangeFeature>();
        Dictionary<int, IntegerStepsFeature> FanSpeedPercentTargetList = new Dictionary<int, IntegerStepsFeature>();
        /// <summary>
        /// The holders go out through the PC_ dictionaries. These are keyed by card index even
        /// though the feature name itself carries the card's UDID.
        /// </summary>
        Dictionary<int, IntegerStepsFeature> PowerControlTargetList = new Dictionary<int, IntegerStepsFeature>();
        /// <summary>
        /// Each entry is built with a single name argument suffixed by the card index, unlike most
        /// features here, which pass the same name twice.
        /// </summary>
        Dictionary<int, AutoOverclockEnabledFeature> AutoOverclockEnabledList = new Dictionary<int, AutoOverclockEnabledFeature>();
        /// <summary>
        /// A read-only flag per card, built on hasUpdated and named by card index rather than by
        /// UDID.
        /// </summary>
        Dictionary<int, BooleanImmutableFeature> HeatMapSupportList = new Dictionary<int, BooleanImmutableFeature>();
        /// <summary>
        /// Target temperature and max fan speed are steps targets like the fan speed targets, so
        /// they also receive Unlocked.Want and are named by the card's UDID.
        /// </summary>
        Dictionary<int, IntegerStepsFeature> TargetTemperatureList = new Dictionary<int, IntegerStepsFeature>();
        Dictionary<int, IntegerStepsFeature> MaxFanSpeedTargetList = new Dictionary<int, IntegerStepsFeature>();

        /// <summary>
        /// C# requires every out parameter to be assigned before the constructor returns, so each
        /// one is given a fresh empty instance first. The feature constructors inside the card
        /// branch then replace those placeholders. With zero or a negative card count the caller
        /// gets these unbound instances and empty dictionaries.
        /// </summary>
        public SOverDrive5(IAspect iAspect,
                        out Secured<Usability, Value_Usability> useAspect,
                        out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
                          Int32 numberOfGPUs, List<string> UDID, Int32[] performanceLevels,
                        out Secured<Usability, Value_Usability> Unlocked_U, out Secured<bool, Value_bool> Unlocked_C, out Secured<bool, Value_bool> Unlocked_D,
                        out Secured<Usability, Value_Usability> TimeUnlocked_U, out Secured<string, Value_string> TimeUnlocked_C,
                        out Secured<Usability, Value_Usability> OverclockEnabled_U, out Secured<bool, Value_bool> OverclockEnabled_C, out Secured<bool, Value_bool> OverclockEnabled_D,
                        out Dictionary<int, Secured<Usability, Value_Usability>> Load_U_List, out Dictionary<int, Secured<int, Value_int>> Load_C_List, out Dictionary<int, Secured<int, Value_int>> Load_D_List, out Dictionary<int, Secured<int, Value_int>> Load_Min_List, out Dictionary<int, Secured<int, Value_int>> Load_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> AutoTune_U_List, out Dictionary<int, Secured<bool, Value_bool>> AutoTune_C_List, out Dictionary<int, Secured<bool, Value_bool>> AutoTune_D_List,
                        out Secured<Usability, Value_Usability> AutoTuneProgress_U, out Secured<int, Value_int> AutoTuneProgress_C,
                        out Secured<Usability, Value_Usability> AutoTuneAbort_U, out Secured<bool, Value_bool> AutoTuneAbort_C, out Secured<bool, Value_bool> AutoTuneAbort_D,
                        out Secured<Usability, Value_Usability> AutoTuneResume_U, out Secured<bool, Value_bool> AutoTuneResume_C, out Secured<bool, Value_bool> AutoTuneResume_D,
                        out Secured<Usability, Value_Usability> AutoTuneResult_U, out Secured<Result, Value_result> AutoTuneResult_C, out Secured<Result, Value_result> AutoTuneResult_D,
                        out Dictionary<int, Secured<Usability, Value_Usability>> TestOnce_U_List, out Dictionary<int, Secured<bool, Value_bool>> TestOnce_C_List, out Dictionary<int, Secured<bool, Value_bool>> TestOnce_D_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> TestResult_U_List, out Dictionary<int, Secured<Result, Value_result>> TestResult_C_List, out Dictionary<int, Secured<Result, Value_result>> TestResult_D_List, out Secured<Usability, Value_Usability> PollingRate_U,
                        out Secured<int, Value_int> PollingRate_C, out Secured<int, Value_int> PollingRate_D, out Secured<int, Value_int> PollingRate_Min, out Secured<int, Value_int> PollingRate_Max,
                        out Dictionary<int, Secured<Usability, Value_Usability>> Temperature_Use_List, out Dictionary<int, Secured<int, Value_int>> Temperature_Now_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> Activity_Use_List, out Dictionary<int, Secured<int, Value_int>> Activity_Now_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> Primarys_U_List, out Dictionary<int, Secured<int, Value_int>> Primarys_C_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> SlaveGPUs_U_List, out Dictionary<int, Secured<bool, Value_bool>[]> SlaveGPUs_C_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> MasterGPUs_U_List, out Dictionary<int, Secured<bool, Value_bool>[]> MasterGPUs_C_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> CCA_Use_List, out Dictionary<int, Secured<int, Value_int>> CCA_Min_List, out Dictionary<int, Secured<int, Value_int>> CCA_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> CCA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> CCT_U_List, out Dictionary<int, Secured<int, Value_int>[]> CCT_C_List,
                        out Dictionary<int, Secured<int, Value_int>[]> CCT_D_List, out Dictionary<int, Secured<int, Value_int>> CCT_S_List, out Dictionary<int, Secured<int, Value_int>[]> CCT_Min_List,
                        out Dictionary<int, Secured<int, Value_int>[]> CCT_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> PC_U_List, out Dictionary<int, Secured<int, Value_int>> PC_C_List, out Dictionary<int, Secured<int, Value_int>> PC_D_List,
                        out Dictionary<int, Secured<int, Value_int>> PC_S_List, out Dictionary<int, Secured<int, Value_int>> PC_Min_List, out Dictionary<int, Secured<int, Value_int>> PC_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> MCA_Use_List, out Dictionary<int, Secured<int, Value_int>> MCA_Min_List, out Dictionary<int, Secured<int, Value_int>> MCA_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> MCA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> MCT_U_List, out Dictionary<int, Secured<int, Value_int>[]> MCT_C_List,
                        out Dictionary<int, Secured<int, Value_int>[]> MCT_D_List, out Dictionary<int, Secured<int, Value_int>> MCT_S_List, out Dictionary<int, Secured<int, Value_int>[]> MCT_Min_List,
                        out Dictionary<int, Secured<int, Value_int>[]> MCT_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> CVA_Use_List, out Dictionary<int, Secured<int, Value_int>> CVA_Min_List, out Dictionary<int, Secured<int, Value_int>> CVA_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> CVA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> CVT_U_List, out Dictionary<int, Secured<int, Value_int>[]> CVT_C_List,
                        out Dictionary<int, Secured<int, Value_int>[]> CVT_D_List, out Dictionary<int, Secured<int, Value_int>> CVT_S_List, out Dictionary<int, Secured<int, Value_int>[]> CVT_Min_List,
                        out Dictionary<int, Secured<int, Value_int>[]> CVT_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> MVA_Use_List, out Dictionary<int, Secured<int, Value_int>> MVA_Min_List, out Dictionary<int, Secured<int, Value_int>> MVA_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> MVA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> MVT_U_List, out Dictionary<int, Secured<int, Value_int>[]> MVT_C_List,
                        out Dictionary<int, Secured<int, Value_int>[]> MVT_D_List, out Dictionary<int, Secured<int, Value_int>> MVT_S_List, out Dictionary<int, Secured<int, Value_int>[]> MVT_Min_List,
                        out Dictionary<int, Secured<int, Value_int>[]> MVT_Max_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> FSP_U_List, out Dictionary<int, Secured<Protocol, Value_protocol>> FSP_C_List, out Dictionary<int, Secured<Protocol, Value_protocol>> FSP_D_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> FSC_U_List, out Dictionary<int, Secured<Algorithm, Value_algorithm>> FSC_C_List, out Dictionary<int, Secured<Algorithm, Value_algorithm>> FSC_D_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> FSRA_Use_List, out Dictionary<int, Secured<int, Value_int>> FSRA_Min_List, out Dictionary<int, Secured<int, Value_int>> FSRA_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> FSRA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> FSRT_U_List, out Dictionary<int, Secured<int, Value_int>> FSRT_C_List,
                        out Dictionary<int, Secured<int, Value_int>> FSRT_D_List, out Dictionary<int, Secured<int, Value_int>> FSRT_Min_List, out Dictionary<int, Secured<int, Value_int>> FSRT_Max_List,
                        out Dictionary<int, Secured<int, Value_int>> FSRT_S_List, out Dictionary<int, Secured<Usability, Value_Usability>> FSPA_Use_List, out Dictionary<int, Secured<int, Value_int>> FSPA_Min_List,
                        out Dictionary<int, Secured<int, Value_int>> FSPA_Max_List, out Dictionary<int, Secured<int, Value_int>> FSPA_Now_List, out Dictionary<int, Secured<Usability, Value_Usability>> FSPT_U_List,
                        out Dictionary<int, Secured<int, Value_int>> FSPT_C_List, out Dictionary<int, Secured<int, Value_int>> FSPT_D_List, out Dictionary<int, Secured<int, Value_int>> FSPT_Min_List,
                        out Dictionary<int, Secured<int, Value_int>> FSPT_Max_List, out Dictionary<int, Secured<int, Value_int>> FSPT_S_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> TT_U_List, out Dictionary<int, Secured<int, Value_int>> TT_C_List, out Dictionary<int, Secured<int, Value_int>> TT_D_List,
                        out Dictionary<int, Secured<int, Value_int>> TT_Min_List, out Dictionary<int, Secured<int, Value_int>> TT_Max_List, out Dictionary<int, Secured<int, Value_int>> TT_S_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> MFS_U_List, out Dictionary<int, Secured<int, Value_int>> MFS_C_List, out Dictionary<int, Secured<int, Value_int>> MFS_D_List,
                        out Dictionary<int, Secured<int, Value_int>> MFS_Min_List, out Dictionary<int, Secured<int, Value_int>> MFS_Max_List, out Dictionary<int, Secured<int, Value_int>> MFS_S_List,
                        out Secured<Usability, Value_Usability> AutoTuneSupport_U,
                        out Dictionary<int, Secured<Usability, Value_Usability>> AutoOverclock_U_List, out Dictionary<int, Secured<bool, Value_bool>> AutoOverclock_C_List, out Dictionary<int, Secured<bool, Value_bool>> AutoOverclock_D_List,
                        out Dictionary<int, Secured<Usability, Value_Usability>> HeatMapSupport_U_List, out Dictionary<int, Secured<bool, Value_bool>> HeatMapSupport_C_List)
            : base(AspectName, iAspect, out useAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            Index = -1;
            // Drives whether any card features are built, so a count of zero and a negative count
            // behave the same.
            Boolean hasGPUs = (numberOfGPUs > 0);
            // Features are published in the order they are added here, and that order becomes the
            // order of the Features array.
            List<Feature> features = new List<Feature>();
            // This Tracking is local and never handed back to the caller. Features built on it
            // (NumberOfGPUs and PerformanceLevel) hold values fixed at construction and are not
            // linked to the caller's hasChanges or hasUpdated.
            Tracking hasNoChanges = new Tracking();
            Unlocked_U = new Secured<Usability, Value_Usability>();
            Unlocked_C = new Secured<bool, Value_bool>();
            Unlocked_D = new Secured<bool, Value_bool>();
            TimeUnlocked_U = new Secured<Usability, Value_Usability>();
            TimeUnlocked_C = new Secured<string, Value_string>();
            OverclockEnabled_U = new Secured<Usability, Value_Usability>();
            OverclockEnabled_C = new Secured<bool, Value_bool>();
            OverclockEnabled_D = new Secured<bool, Value_bool>();
            // These dictionaries remain the same objects until the constructor returns; the loop
            // only adds entries to them, under keys 0 to numberOfGPUs - 1. An out parameter is the
            // caller's own variable, so the caller ends up holding these instances with every
            // entry the loop adds, and no copy is made.
            Load_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Load_C_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_D_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            AutoTune_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            AutoTune_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            AutoTune_D_List = new Dictionary<int, Secured<bool, Value_bool>>();
            AutoTuneProgress_U = new Secured<Usability, Value_Usability>();
            AutoTuneProgress_C = new Secured<int, Value_int>();
            AutoTuneAbort_U = new Secured<Usability, Value_Usability>();
            AutoTuneAbort_C = new Secured<bool, Value_bool>();
            AutoTuneAbort_D = new Secured<bool, Value_bool>();
            AutoTuneResume_U = new Secured<Usability, Value_Usability>();
            AutoTuneResume_C = new Secured<bool, Value_bool>();
            AutoTuneResume_D = new Secured<bool, Value_bool>();
            AutoTuneResult_U = new Secured<Usability, Value_Usability>();
            AutoTuneResult_C = new Secured<Result, Value_result>();
            AutoTuneResult_D = new Secured<Result, Value_result>();
            // When cards exist, this placeholder is replaced by the AutoTuneSupport feature's
            // usability holder. That feature's value holder is kept in a local instead and is not
            // among the out parameters.
            AutoTuneSupport_U = new Secured<Usability, Value_Usability>();
            TestOnce_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            TestOnce_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            TestOnce_D_List = new Dictionary<int, Secured<bool, Value_bool>>();
            TestResult_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            TestResult_C_List = new Dictionary<int, Secured<Result, Value_result>>();
            TestResult_D_List = new Dictionary<int, Secured<Result, Value_result>>();
            PollingRate_U = new Secured<Usability, Value_Usability>();
            PollingRate_C = new Secured<int, Value_int>();
            PollingRate_D = new Secured<int, Value_int>();
            PollingRate_Min = new Secured<int, Value_int>();
            PollingRate_Max = new Secured<int, Value_int>();
            Temperature_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Temperature_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            Activity_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Activity_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            // The order of these assignments differs from the order in which the loop fills the
            // dictionaries. This has no effect, because every dictionary stays empty until the
            // loop runs.
            HeatMapSupport_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            HeatMapSupport_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            Primarys_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Primarys_C_List = new Dictionary<int, Secured<int, Value_int>>();
            MasterGPUs_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            // Master and slave dictionaries store one array per card rather than one holder,
            // matching the array out of BooleanImmutableListFeature.
            MasterGPUs_C_List = new Dictionary<int, Secured<bool, Value_bool>[]>();
            SlaveGPUs_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            SlaveGPUs_C_List = new Dictionary<int, Secured<bool, Value_bool>[]>();
            CCA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            CCA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            CCA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            CCA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            CCT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            // The current, wanted, minimum and maximum dictionaries of the four list-steps targets
            // store one array per card, while the step dictionary stores a single holder, matching
            // the outs of IntegerListStepsFeature.
            CCT_C_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_D_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            CCT_Max_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_Min_List = new Dictionary<int, Secured<int, Value_int>[]>();
            // Power control has the steps shape: every value, the step included, is one holder per
            // card, with no arrays.
            PC_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            PC_C_List = new Dictionary<int, Secured<int, Value_int>>();
            PC_D_List = new Dictionary<int, Secured<int, Value_int>>();
            PC_S_List = new Dictionary<int, Secured<int, Value_int>>();
            PC_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            PC_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            MCA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            MCA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            MCA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            MCA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            MCT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            MCT_C_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MCT_D_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MCT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            MCT_Max_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MCT_Min_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CVA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            CVA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            CVA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            CVA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            CVT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            CVT_C_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CVT_D_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CVT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            CVT_Max_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CVT_Min_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MVA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            MVA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            MVA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            MVA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            MVT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            MVT_C_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MVT_D_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MVT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            MVT_Max_List = new Dictionary<int, Secured<int, Value_int>[]>();
            MVT_Min_List = new Dictionary<int, Secured<int, Value_int>[]>();
            // The fan protocol and fan algorithm dictionaries carry Protocol and Algorithm
            // holders. The FSC_ dictionaries are the ones the algorithm feature fills.
            FSP_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSP_C_List = new Dictionary<int, Secured<Protocol, Value_protocol>>();
            FSP_D_List = new Dictionary<int, Secured<Protocol, Value_protocol>>();
            FSC_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSC_C_List = new Dictionary<int, Secured<Algorithm, Value_algorithm>>();
            FSC_D_List = new Dictionary<int, Secured<Algorithm, Value_algorithm>>();
            // FSRA_ and FSPA_ receive the range outs of the RPM and percent readings, with a Use
            // dictionary in place of U and no wanted value. FSRT_ and FSPT_ receive the steps outs
            // of the matching targets.
            FSRA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSRA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSRT_C_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRT_D_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRT_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRT_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            FSRT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSPA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSPT_C_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPT_D_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPT_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPT_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            FSPT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            // TT_ and MFS_ receive the full steps outs of the target temperature and max fan speed
            // features: usability, current, wanted, minimum, maximum and step.
            TT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            TT_C_List = new Dictionary<int, Secured<int, Value_int>>();
            TT_D_List = new Dictionary<int, Secured<int, Value_int>>();
            TT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            TT_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            TT_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            MFS_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            MFS_C_List = new Dictionary<int, Secured<int, Value_int>>();
            MFS_D_List = new Dictionary<int, Secured<int, Value_int>>();
            MFS_S_List = new Dictionary<int, Secured<int, Value_int>>();
            MFS_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            MFS_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            // Keyed by card index like every other dictionary here. They are separate from the
            // single OverclockEnabled outs, which exist once for all cards.
            AutoOverclock_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            AutoOverclock_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            AutoOverclock_D_List = new Dictionary<int, Secured<bool, Value_bool>>();

            // These holders are never handed to the caller. The card count is reachable only
            // through the NumberOfGPUs feature, and its values are written right after the feature
            // is built.
            Secured<Usability, Value_Usability> NumberOfGPUs_U; Secured<int, Value_int> NumberOfGPUs_C;
            // The same constant is passed for both name arguments. Unlocked, TimeUnlocked,
            // OverclockEnabled and AutoOverclockEnabledFeature take a single name argument
            // instead.
            NumberOfGPUs = new IntegerImmutableFeature(hasNoChanges, out NumberOfGPUs_U, out NumberOfGPUs_C, FeatureName_NumberOfGPUs, FeatureName_NumberOfGPUs);
            // NumberOfGPUs is added to an empty list, so it is always Features[0]: the card count
            // sits in the same place whether or not any card exists.
            features.Add(NumberOfGPUs);
            // With no cards the count is reported as 0, never a negative number, and it is always
            // marked usable. This feature is therefore present whatever the count.
            NumberOfGPUs_C.SetValue(hasGPUs ? numberOfGPUs : 0);
            NumberOfGPUs_U.SetValue(new Usability(true));

            // Everything beyond the card count is built only when at least one card exists.
            // Without one, Features holds just NumberOfGPUs.
            if (hasGPUs)
            {
                // Unlocked has to be created before the card loop, because every steps and
                // list-steps target in the loop reads Unlocked.Want. Built any later, those calls
                // would dereference a null member.
                Unlocked = new UnlockedFeature(hasChanges, hasUpdated, out Unlocked_U, out Unlocked_C, out Unlocked_D, FeatureName_Unlocked);
                // With cards present, Unlocked is Features[1]. It is followed by TimeUnlocked,
                // OverclockEnabled, AutoTuneProgress, AutoTuneAbort, AutoTuneResume,
                // AutoTuneResult, AutoTuneSupport and PollingRate. These ten global entries, the
                // card count included, come before every per-card entry.
                features.Add(Unlocked);

                // TimeUnlocked is read-only and follows only hasUpdated.
                TimeUnlocked = new TimeUnlockedFeature(hasUpdated, out TimeUnlocked_U, out TimeUnlocked_C, FeatureName_TimeUnlocked);
                features.Add(TimeUnlocked);

                // OverclockEnabled exists once for all cards. AutoOverclockEnabled, by contrast,
                // is built once per card inside the loop and returned through the AutoOverclock_
                // dictionaries.
                OverclockEnabled = new OverclockEnabledFeature(hasChanges, hasUpdated, out OverclockEnabled_U, out OverclockEnabled_C, out OverclockEnabled_D, FeatureName_OverclockEnabled);
                features.Add(OverclockEnabled);

                // Progress and support are read-only, so they are tied only to hasUpdated and
                // never to hasChanges.
                AutoTuneProgress = new IntegerImmutableFeature(hasUpdated, out AutoTuneProgress_U, out AutoTuneProgress_C, FeatureName_AutoTuneProgress, FeatureName_AutoTuneProgress);
                // Auto-tune progress exists once, not per card, even though auto-tune requests are
                // built per card inside the loop.
                features.Add(AutoTuneProgress);

                // Abort and resume are global writeable flags on both trackers, so the caller gets
                // a single abort holder set and a single resume holder set regardless of the card
                // count.
                AutoTuneAbort = new BooleanWriteableFeature(hasChanges, hasUpdated, out AutoTuneAbort_U, out AutoTuneAbort_C, out AutoTuneAbort_D, FeatureName_AutoTuneAbort, FeatureName_AutoTuneAbort);
                features.Add(AutoTuneAbort);

                AutoTuneResume = new BooleanWriteableFeature(hasChanges, hasUpdated, out AutoTuneResume_U, out AutoTuneResume_C, out AutoTuneResume_D, FeatureName_AutoTuneResume, FeatureName_AutoTuneResume);
                features.Add(AutoTuneResume);

                // This is one global result, separate from the per-card TestOnceResults built in
                // the loop and returned through the TestResult_ dictionaries.
                AutoTuneResult = new ResultFeature(hasChanges, hasUpdated, out AutoTuneResult_U, out AutoTuneResult_C, out AutoTuneResult_D, FeatureName_AutoTuneResult, FeatureName_AutoTuneResult);
                features.Add(AutoTuneResult);

                // Of the AutoTuneSupport feature's holders, only the usability one is an out
                // parameter. The value holder remains in this local and in the feature itself.
                Secured<bool, Value_bool> AutoTuneSupport_C = new Secured<bool, Value_bool>();
                AutoTuneSupportFeature = new BooleanImmutableFeature(hasUpdated, out AutoTuneSupport_U, out AutoTuneSupport_C, FeatureName_AutoTuneSupport, FeatureName_AutoTuneSupport);
                features.Add(AutoTuneSupportFeature);

                // Polling rate is a single global setting, not one per card. Its outs follow the
                // writeable order: usability, min, max, current, wanted.
                PollingRate = new IntegerWriteableFeature(hasChanges, hasUpdated, out PollingRate_U, out PollingRate_Min, out PollingRate_Max, out PollingRate_C, out PollingRate_D, FeatureName_PollingRate, FeatureName_PollingRate);
                // With zero cards this whole branch is skipped, so UDID and performanceLevels are
                // never read and may then be null or empty without any error.
                features.Add(PollingRate);

                // UDID and performanceLevels are indexed from 0 to numberOfGPUs - 1 without a
                // length check. Each must hold at least numberOfGPUs entries, or the indexers
                // throw partway through the loop and leave features half built.
                for (int index = 0; index < numberOfGPUs; index++)
                {
                    // Each pass adds 28 features to the list in a fixed order. With 2 cards,
                    // Features holds 10 + 2 × 28 = 66 entries, card 0 occupies positions 10 to 37,
                    // and card 1's block starts at 10 + 28 = 38.
                    Secured<Usability, Value_Usability> Load_U; Secured<int, Value_int> Load_C, Load_D, Load_Min, Load_Max;
                    // IntegerWriteableFeature takes its outs in the order usability, min, max,
                    // current, wanted. IntegerStepsFeature uses usability, current, wanted, min,
                    // max, step. The order has to match the signature being called, because the
                    // values are all the same type and a swap still compiles.
                    LoadFactorList[index] = new IntegerWriteableFeature(hasChanges, hasUpdated, out Load_U, out Load_Min,out Load_Max,out Load_C, out Load_D, FeatureName_LoadFactor + "_" + index.ToString(), FeatureName_LoadFactor + "_" + index.ToString());
                    // The feature is read back from the dictionary entry just stored, so the list
                    // and the dictionary hold the same instance for this card.
                    features.Add(LoadFactorList[index]);
                    // Each per-card feature lives only in its dictionary, and the single-card
                    // member is left null. Code that reads LoadFactor directly sees null whenever
                    // cards are present.
                    LoadFactor = null;
                    // The holders are stored under the same index as the feature, so
                    // Load_C_List[i] and LoadFactorList[i] belong to the same card. The dictionary
                    // indexer replaces an existing key instead of throwing, and each key is
                    // written only once because the loop visits each index once.
                    Load_U_List[index] = Load_U;
                    Load_C_List[index] = Load_C;
                    Load_D_List[index] = Load_D;
                    Load_Min_List[index] = Load_Min;
                    Load_Max_List[index] = Load_Max;

                    Secured<Usability, Value_Usability> PerformanceLevel_U; Secured<int, Value_int> PerformanceLevel_C;
                    // The card index is the suffix here, as in FeatureName_PerformanceLevel + "_0"
                    // for the first card.
                    PerformanceLevelList[index] = new IntegerImmutableFeature(hasNoChanges, out PerformanceLevel_U, out PerformanceLevel_C, FeatureName_PerformanceLevel + "_" + index.ToString(), FeatureName_PerformanceLevel + "_" + index.ToString());
                    // PerformanceLevel is built on hasNoChanges, so the value fixed just below is
                    // the one this card's four list-steps targets receive when they are built.
                    features.Add(PerformanceLevelList[index]);
                    PerformanceLevel = null;
                    // A null performanceLevels throws here on the first card. By then that card's
                    // LoadFactor and PerformanceLevel are already in features and in their
                    // dictionaries.
                    int performanceLevel = performanceLevels[index];
                    // Written before any target of this card is built. The targets read it back
                    // through PerformanceLevelList[index].Value.Current, not from this local.
                    PerformanceLevel_C.SetValue(performanceLevel);
                    // A level of zero or less marks this card's performance level as unusable,
                    // while the raw value is still stored. For example, 0 gives value 0 with
                    // Usability(false), and 3 gives value 3 with Usability(true).
                    PerformanceLevel_U.SetValue(new Usability(performanceLevel > 0 ? true: false));

                    // Named by index, like the other features at the top of the loop. With 2 cards
                    // the names end in _0 and _1, so each card's request stays distinct.
                    Secured<Usability, Value_Usability> AutoTuneRequest_U; Secured<bool, Value_bool> AutoTuneRequest_C, AutoTuneRequest_D;
                    AutoTuneRequestList[index] = new BooleanWriteableFeature(hasChanges, hasUpdated, out AutoTuneRequest_U, out AutoTuneRequest_C, out AutoTuneRequest_D, FeatureName_AutoTuneRequest + "_" + index.ToString(), FeatureName_AutoTuneRequest + "_" + index.ToString());
                    features.Add(AutoTuneRequestList[index]);
                    // The AutoTuneRequest member is nulled on every pass, so it is null after the
                    // loop, as is every single-card member nulled below.
                    AutoTuneRequest = null;
                    AutoTune_U_List[index] = AutoTuneRequest_U;
                    AutoTune_C_List[index] = AutoTuneRequest_C;
                    AutoTune_D_List[index] = AutoTuneRequest_D;

                    // A writeable request per card on both trackers. Its holders go to the
                    // TestOnce_ dictionaries under the card index.
                    Secured<Usability, Value_Usability> TestOnceRequest_U; Secured<bool, Value_bool> TestOnceRequest_C, TestOnceRequest_D;
                    TestOnceRequestList[index] = new BooleanWriteableFeature(hasChanges, hasUpdated, out TestOnceRequest_U, out TestOnceRequest_C, out TestOnceRequest_D, FeatureName_TestOnceRequest + "_" + index.ToString(), FeatureName_TestOnceRequest + "_" + index.ToString());
                    TestOnceRequest = null;
                    TestOnce_U_List[index] = TestOnceRequest_U;
                    TestOnce_C_List[index] = TestOnceRequest_C;
                    TestOnce_D_List[index] = TestOnceRequest_D;

                    // Per-card test results land in the TestResult_ dictionaries. The global
                    // AutoTuneResult built before the loop is a separate feature.
                    Secured<Usability, Value_Usability> TestOnceResults_U; Secured<Result, Value_result> TestOnceResults_C, TestOnceResults_D;
                    TestOnceResultsList[index] = new ResultFeature(hasChanges, hasUpdated, out TestOnceResults_U, out TestOnceResults_C, out TestOnceResults_D, FeatureName_TestOnceResults + "_" + index.ToString(), FeatureName_TestOnceResults + "_" + index.ToString());
                    features.Add(TestOnceResultsList[index]);
                    TestOnceResults = null;
                    TestResult_U_List[index] = TestOnceResults_U;
                    TestResult_C_List[index] = TestOnceResults_C;
                    TestResult_D_List[index] = TestOnceResults_D;

                    Secured<Usability, Value_Usability> Temperature_U; Secured<int, Value_int> Temperature_C;
                    // Live readings are tied to hasUpdated only, because they are never written
                    // back.
                    TemperatureList[index] = new IntegerImmutableFeature(hasUpdated, out Temperature_U, out Temperature_C, FeatureName_Temperature + "_" + index.ToString(), FeatureName_Temperature + "_" + index.ToString());
                    features.Add(TemperatureList[index]);
                    Temperature = null;
                    // Read-only holders use the Use and Now dictionaries rather than U and C,
                    // because a reading has no wanted value.
                    Temperature_Use_List[index] = Temperature_U;
                    Temperature_Now_List[index] = Temperature_C;

                    // Built the same way as Temperature: read-only, named by index and tied to
                    // hasUpdated.
                    Secured<Usability, Value_Usability> Activity_U; Secured<int, Value_int> Activity_C;
                    ActivityList[index] = new IntegerImmutableFeature(hasUpdated, out Activity_U, out Activity_C, FeatureName_Activity + "_" + index.ToString(), FeatureName_Activity + "_" + index.ToString());
                    features.Add(ActivityList[index]);
                    Activity = null;
                    Activity_Use_List[index] = Activity_U;
                    Activity_Now_List[index] = Activity_C;

                    Secured<Usability, Value_Usability> PrimaryController_U; Secured<int, Value_int> PrimaryController_C;
                    PrimaryControllerList[index] = new IntegerImmutableFeature(hasUpdated, out PrimaryController_U, out PrimaryController_C, FeatureName_Primary + "_" + index.ToString(), FeatureName_Primary + "_" + index.ToString());
                    features.Add(PrimaryControllerList[index]);
                    // The member nulled here is Primary, the holders go to the Primarys_
                    // dictionaries, and the feature itself lives in PrimaryControllerList.
                    Primary = null;
                    Primarys_U_List[index] = PrimaryController_U;
                    Primarys_C_List[index] = PrimaryController_C;

                    Secured<Usability, Value_Usability> MasterGPU_U; Secured<bool, Value_bool>[] MasterGPU_C;
                    // The list is sized by numberOfGPUs, so each card gets one flag per card. With
                    // 3 cards, MasterGPUs_C_List[0] is an array of 3 entries.
                    MasterGPUList[index] = new BooleanImmutableListFeature(hasUpdated, out MasterGPU_U, numberOfGPUs, out MasterGPU_C, FeatureName_MasterGPU + "_" + index.ToString(), FeatureName_MasterGPU + "_" + index.ToString());
                    // Each card's array is sized by numberOfGPUs, so the total number of flags
                    // grows with the square of the card count: 3 cards give 3 × 3 = 9 master
                    // holders and 9 slave holders.
                    features.Add(MasterGPUList[index]);
                    Master = null;
                    MasterGPUs_U_List[index] = MasterGPU_U;
                    // The array reference is stored directly, so MasterGPUs_C_List[i][j] is the
                    // very holder the feature exposes at position j for card i.
                    MasterGPUs_C_List[index] = MasterGPU_C;

                    Secured<Usability, Value_Usability> SlaveGPU_U;
                    Secured<bool, Value_bool>[] SlaveGPU_C;
                    // Sized the same way as the master list: one flag per card in every card's
                    // entry.
                    SlaveGPUList[index] = new BooleanImmutableListFeature(hasUpdated, out SlaveGPU_U, numberOfGPUs, out SlaveGPU_C, FeatureName_SlaveGPU + "_" + index.ToString(), FeatureName_SlaveGPU + "_" + index.ToString());
                    features.Add(SlaveGPUList[index]);
                    Slave = null;
                    SlaveGPUs_U_List[index] = SlaveGPU_U;
                    // As with master, each card's slave entry is an array. With numberOfGPUs of 1,
                    // every such array holds a single flag.
                    SlaveGPUs_C_List[index] = SlaveGPU_C;

                    Secured<Usability, Value_Usability> CoreClockActual_U; Secured<int, Value_int> CoreClockActual_C, CoreClockActual_Min, CoreClockActual_Max;
                    // From here on, feature names end in the card's UDID rather than its index,
                    // for example FeatureName_CoreClockActual + "_" + UDID[1]. The features above
                    // use the index, as in FeatureName_Temperature + "_1". If two cards share a
                    // UDID, their clock, voltage, fan, power and target temperature features get
                    // the same name.
                    CoreClockActualList[index] = new IntegerRangeFeature(hasUpdated, out CoreClockActual_U, out CoreClockActual_Min, out CoreClockActual_Max, out CoreClockActual_C, FeatureName_CoreClockActual + "_" + UDID[index], FeatureName_CoreClockActual + "_" + UDID[index]);
                    // A null UDID entry does not throw in the name concatenation, because C#
                    // treats a null string as empty there, so the name ends in a bare underscore.
                    // A null UDID list throws at its first index, after nine of the first card's
                    // features are already in features.
                    features.Add(CoreClockActualList[index]);
                    CoreClockActual = null;
                    // Range outs arrive as usability, minimum, maximum and current, in that order,
                    // and go to the Use, Min, Max and Now dictionaries. There is no wanted value
                    // for an actual reading.
                    CCA_Use_List[index] = CoreClockActual_U;
                    CCA_Min_List[index] = CoreClockActual_Min;
                    CCA_Max_List[index] = CoreClockActual_Max;
                    CCA_Now_List[index] = CoreClockActual_C;

                    // The current, wanted, minimum and maximum outs are arrays whose length is set
                    // by IntegerListStepsFeature. Only the step comes back as a single holder.
                    Secured<Usability, Value_Usability> CoreClockTarget_U; Secured<int, Value_int>[] CoreClockTarget_C;
                    Secured<int, Value_int>[] CoreClockTarget_D; Secured<int, Value_int> CoreClockTarget_S;
                    Secured<int, Value_int>[] CoreClockTarget_Max; Secured<int,Value_int>[] CoreClockTarget_Min;
                    // The level passed here is read from the feature built above, which is why
                    // PerformanceLevel is set before any of the four list-step targets for this
                    // card. Moving those lines below the targets would leave the value unset when
                    // they are built.
                    CoreClockTargetList[index] = new IntegerListStepsFeature(hasChanges, hasUpdated, out CoreClockTarget_U, UDID[index], PerformanceLevelList[index].Value.Current, out CoreClockTarget_C, out CoreClockTarget_D, out CoreClockTarget_Min, out CoreClockTarget_Max, out CoreClockTarget_S, Unlocked.Want, FeatureName_CoreClockTarget + "_" + UDID[index], FeatureName_CoreClockTarget + "_" + UDID[index]);
                    features.Add(CoreClockTargetList[index]);
                    CoreClockTarget = null;
                    // CCT_Max_List and CCT_Min_List are filled in the reverse order of the out
                    // arguments. Each is a separate keyed dictionary, so the order has no effect.
                    CCT_U_List[index] = CoreClockTarget_U;
                    CCT_C_List[index] = CoreClockTarget_C;
                    CCT_D_List[index] = CoreClockTarget_D;
                    CCT_S_List[index] = CoreClockTarget_S;
                    CCT_Max_List[index] = CoreClockTarget_Max;
                    CCT_Min_List[index] = CoreClockTarget_Min;

                    // These locals are named FrontIRPowerControl, while the feature lives in
                    // PowerControlTargetList under the name constant FeatureName_PowerControl.
                    Secured<Usability, Value_Usability> FrontIRPowerControl_U; Secured<int, Value_int> FrontIRPowerControl_C, FrontIRPowerControl_D, FrontIRPowerControl_Min, FrontIRPowerControl_Max, FrontIRPowerControl_S;
                    // Steps features take the same name string twice. The power control result is
                    // stored in the PC_ dictionaries.
                    PowerControlTargetList[index] = new IntegerStepsFeature(hasChanges, hasUpdated, out FrontIRPowerControl_U, out FrontIRPowerControl_C, out FrontIRPowerControl_D, out FrontIRPowerControl_Min, out FrontIRPowerControl_Max, out FrontIRPowerControl_S, Unlocked.Want, FeatureName_PowerControl + "_" + UDID[index], FeatureName_PowerControl + "_" + UDID[index]);
                    features.Add(PowerControlTargetList[index]);
                    PowerControl = null;
                    PC_U_List[index] = FrontIRPowerControl_U;
                    PC_C_List[index] = FrontIRPowerControl_C;
                    PC_D_List[index] = FrontIRPowerControl_D;
                    PC_Min_List[index] = FrontIRPowerControl_Min;
                    PC_Max_List[index] = FrontIRPowerControl_Max;
                    PC_S_List[index] = FrontIRPowerControl_S;

                    // Memory clock, core voltage and memory voltage repeat the core clock pattern:
                    // a read-only range feature on hasUpdated, followed by a list-steps target on
                    // both trackers.
                    Secured<Usability, Value_Usability> MemoryClockActual_U; Secured<int, Value_int> MemoryClockActual_C, MemoryClockActual_Min, MemoryClockActual_Max;
                    MemoryClockActualList[index] = new IntegerRangeFeature(hasUpdated, out MemoryClockActual_U, out MemoryClockActual_Min, out MemoryClockActual_Max, out MemoryClockActual_C, FeatureName_MemoryClockActual + "_" + UDID[index], FeatureName_MemoryClockActual + "_" + UDID[index]);
                    features.Add(MemoryClockActualList[index]);
                    MemoryClockActual = null;
                    MCA_Use_List[index] = MemoryClockActual_U;
                    MCA_Min_List[index] = MemoryClockActual_Min;
                    MCA_Max_List[index] = MemoryClockActual_Max;
                    MCA_Now_List[index] = MemoryClockActual_C;

                    Secured<Usability, Value_Usability> MemoryClockTarget_U; Secured<int, Value_int>[] MemoryClockTarget_C;
                    Secured<int, Value_int>[] MemoryClockTarget_D; Secured<int, Value_int> MemoryClockTarget_S;
                    Secured<int, Value_int>[] MemoryClockTarget_Max; Secured<int, Value_int>[] MemoryClockTarget_Min;
                    // Receives the same performance level as this card's core clock target, so all
                    // four list-steps targets of one card are built with one level.
                    MemoryClockTargetList[index] = new IntegerListStepsFeature(hasChanges, hasUpdated, out MemoryClockTarget_U, UDID[index], PerformanceLevelList[index].Value.Current, out MemoryClockTarget_C, out MemoryClockTarget_D, out MemoryClockTarget_Min, out MemoryClockTarget_Max, out MemoryClockTarget_S, Unlocked.Want, FeatureName_MemoryClockTarget + "_" + UDID[index], FeatureName_MemoryClockTarget + "_" + UDID[index]);
                    features.Add(MemoryClockTargetList[index]);
                    MemoryClockTarget = null; 
                    MCT_U_List[index] = MemoryClockTarget_U;
                    MCT_C_List[index] = MemoryClockTarget_C;
                    MCT_D_List[index] = MemoryClockTarget_D;
                    MCT_S_List[index] = MemoryClockTarget_S;
                    MCT_Max_List[index] = MemoryClockTarget_Max;
                    MCT_Min_List[index] = MemoryClockTarget_Min;

                    // Voltage readings have the same range shape as the clocks, so the CVA_
                    // holders come back as usability, minimum, maximum and current.
                    Secured<Usability, Value_Usability> CoreVoltageActual_U; Secured<int, Value_int> CoreVoltageActual_C, CoreVoltageActual_Min, CoreVoltageActual_Max;
                    CoreVoltageActualList[index] = new IntegerRangeFeature(hasUpdated, out CoreVoltageActual_U, out CoreVoltageActual_Min, out CoreVoltageActual_Max, out CoreVoltageActual_C, FeatureName_CoreVoltageActual + "_" + UDID[index], FeatureName_CoreVoltageActual + "_" + UDID[index]);
                    features.Add(CoreVoltageActualList[index]);
                    CoreVoltageActual = null;
                    CVA_Use_List[index] = CoreVoltageActual_U;
                    CVA_Min_List[index] = CoreVoltageActual_Min;
                    CVA_Max_List[index] = CoreVoltageActual_Max;
                    CVA_Now_List[index] = CoreVoltageActual_C;

                    Secured<Usability, Value_Usability> CoreVoltageTarget_U; Secured<int, Value_int>[] CoreVoltageTarget_C;
                    Secured<int, Value_int>[] CoreVoltageTarget_D; Secured<int, Value_int> CoreVoltageTarget_S;
                    Secured<int, Value_int>[] CoreVoltageTarget_Max; Secured<int, Value_int>[] CoreVoltageTarget_Min;
                    // Like the clock targets, this depends on the Unlocked.Want passed in and on
                    // this card's performance level, read back from PerformanceLevelList.
                    CoreVoltageTargetList[index] = new IntegerListStepsFeature(hasChanges, hasUpdated, out CoreVoltageTarget_U, UDID[index], PerformanceLevelList[index].Value.Current, out CoreVoltageTarget_C, out CoreVoltageTarget_D, out CoreVoltageTarget_Min, out CoreVoltageTarget_Max, out CoreVoltageTarget_S, Unlocked.Want, FeatureName_CoreVoltageTarget + "_" + UDID[index], FeatureName_CoreVoltageTarget + "_" + UDID[index]);
                    features.Add(CoreVoltageTargetList[index]);
                    CoreVoltageTarget = null;
                    CVT_U_List[index] = CoreVoltageTarget_U;
                    CVT_C_List[index] = CoreVoltageTarget_C;
                    CVT_D_List[index] = CoreVoltageTarget_D;
                    CVT_S_List[index] = CoreVoltageTarget_S;
                    CVT_Max_List[index] = CoreVoltageTarget_Max;
                    CVT_Min_List[index] = CoreVoltageTarget_Min;

                    Secured<Usability, Value_Usability> MemoryVoltageActual_U; Secured<int, Value_int> MemoryVoltageActual_C, MemoryVoltageActual_Min, MemoryVoltageActual_Max;
                    MemoryVoltageActualList[index] = new IntegerRangeFeature(hasUpdated, out MemoryVoltageActual_U, out MemoryVoltageActual_Min, out MemoryVoltageActual_Max, out MemoryVoltageActual_C, FeatureName_MemoryVoltageActual + "_" + UDID[index], FeatureName_MemoryVoltageActual + "_" + UDID[index]);
                    features.Add(MemoryVoltageActualList[index]);
                    MemoryVoltageActual = null;
                    MVA_Use_List[index] = MemoryVoltageActual_U;
                    MVA_Min_List[index] = MemoryVoltageActual_Min;
                    MVA_Max_List[index] = MemoryVoltageActual_Max;
                    MVA_Now_List[index] = MemoryVoltageActual_C;

                    Secured<Usability, Value_Usability> MemoryVoltageTarget_U; Secured<int, Value_int>[] MemoryVoltageTarget_C; 
                    Secured<int, Value_int>[] MemoryVoltageTarget_D; Secured<int, Value_int> MemoryVoltageTarget_S; 
                    Secured<int, Value_int>[] MemoryVoltageTarget_Max; Secured<int, Value_int>[] MemoryVoltageTarget_Min;
                    // This is the last of the four list-steps targets for the card. Every target
                    // after it is a steps feature with single holders.
                    MemoryVoltageTargetList[index] = new IntegerListStepsFeature(hasChanges, hasUpdated, out MemoryVoltageTarget_U, UDID[index], PerformanceLevelList[index].Value.Current, out MemoryVoltageTarget_C, out MemoryVoltageTarget_D, out MemoryVoltageTarget_Min, out MemoryVoltageTarget_Max, out MemoryVoltageTarget_S, Unlocked.Want, FeatureName_MemoryVoltageTarget + "_" + UDID[index], FeatureName_MemoryVoltageTarget + "_" + UDID[index]);
                    features.Add(MemoryVoltageTargetList[index]);
                    MemoryVoltageTarget = null;
                    MVT_U_List[index] = MemoryVoltageTarget_U;
                    MVT_C_List[index] = MemoryVoltageTarget_C;
                    MVT_D_List[index] = MemoryVoltageTarget_D;
                    MVT_S_List[index] = MemoryVoltageTarget_S;
                    MVT_Max_List[index] = MemoryVoltageTarget_Max;
                    MVT_Min_List[index] = MemoryVoltageTarget_Min;

                    Secured<Usability, Value_Usability> FanSpeedProtocolFeature_U; Secured<Protocol, Value_protocol> FanSpeedProtocolFeature_C, FanSpeedProtocolFeature_D;
                    // Writeable on both trackers but given no Unlocked.Want, unlike the fan speed
                    // targets that follow it.
                    FanSpeedProtocolList[index] = new FanSpeedProtocolFeature(hasChanges, hasUpdated, out FanSpeedProtocolFeature_U, out FanSpeedProtocolFeature_C, out FanSpeedProtocolFeature_D, FeatureName_FanSpeedProtocol + "_" + UDID[index], FeatureName_FanSpeedProtocol + "_" + UDID[index]);
                    features.Add(FanSpeedProtocolList[index]);
                    FanSpeedProtocol = null;
                    FSP_U_List[index] = FanSpeedProtocolFeature_U;
                    FSP_C_List[index] = FanSpeedProtocolFeature_C;
                    FSP_D_List[index] = FanSpeedProtocolFeature_D;

                    Secured<Usability, Value_Usability> FanSpeedAlgorithmFeature_U; Secured<Algorithm, Value_algorithm> FanSpeedAlgorithmFeature_C, FanSpeedAlgorithmFeature_D;
                    // Same shape as the protocol feature but with Algorithm values. Its holders go
                    // to the FSC_ dictionaries.
                    FanSpeedAlgorithmList[index] = new FanSpeedAlgorithmFeature(hasChanges, hasUpdated, out FanSpeedAlgorithmFeature_U, out FanSpeedAlgorithmFeature_C, out FanSpeedAlgorithmFeature_D, FeatureName_FanSpeedAlgorithm + "_" + UDID[index], FeatureName_FanSpeedAlgorithm + "_" + UDID[index]);
                    features.Add(FanSpeedAlgorithmList[index]);
                    FanSpeedAlgorithm = null;
                    FSC_U_List[index] = FanSpeedAlgorithmFeature_U;
                    FSC_C_List[index] = FanSpeedAlgorithmFeature_C;
                    FSC_D_List[index] = FanSpeedAlgorithmFeature_D;

                    Secured<Usability, Value_Usability> FanSpeedRPMActual_U; Secured<int, Value_int> FanSpeedRPMActual_C, FanSpeedRPMActual_Min, FanSpeedRPMActual_Max;
                    // RPM and percent readings are separate range features, each paired with its
                    // own steps target, so every card has two actual fan speed features and two
                    // target fan speed features.
                    FanSpeedRPMActualList[index] = new IntegerRangeFeature(hasUpdated, out FanSpeedRPMActual_U, out FanSpeedRPMActual_Min, out FanSpeedRPMActual_Max, out FanSpeedRPMActual_C, FeatureName_FanSpeedRPMActual + "_" + UDID[index], FeatureName_FanSpeedRPMActual + "_" + UDID[index]);
                    features.Add(FanSpeedRPMActualList[index]);
                    FanSpeedRPMActual = null;
                    FSRA_Use_List[index] = FanSpeedRPMActual_U;
                    FSRA_Min_List[index] = FanSpeedRPMActual_Min;
                    FSRA_Max_List[index] = FanSpeedRPMActual_Max;
                    FSRA_Now_List[index] = FanSpeedRPMActual_C;

                    Secured<Usability, Value_Usability> FanSpeedRPMTarget_U; 
                    Secured<int, Value_int> FanSpeedRPMTarget_C, FanSpeedRPMTarget_D, FanSpeedRPMTarget_Min, FanSpeedRPMTarget_Max, FanSpeedRPMTarget_S;
                    // Steps outs follow the order usability, current, wanted, minimum, maximum,
                    // step. The FSRT_ dictionaries below are filled in that same order.
                    FanSpeedRPMTargetList[index] = new IntegerStepsFeature(hasChanges, hasUpdated, out FanSpeedRPMTarget_U, out FanSpeedRPMTarget_C, out FanSpeedRPMTarget_D, out FanSpeedRPMTarget_Min, out FanSpeedRPMTarget_Max, out FanSpeedRPMTarget_S, Unlocked.Want, FeatureName_FanSpeedRPMTarget + "_" + UDID[index], FeatureName_FanSpeedRPMTarget + "_" + UDID[index]);
                    features.Add(FanSpeedRPMTargetList[index]);
                    FanSpeedRPMTarget = null;
                    FSRT_U_List[index] = FanSpeedRPMTarget_U;
                    FSRT_C_List[index] = FanSpeedRPMTarget_C;
                    FSRT_D_List[index] = FanSpeedRPMTarget_D;
                    FSRT_Min_List[index] = FanSpeedRPMTarget_Min;
                    FSRT_Max_List[index] = FanSpeedRPMTarget_Max;
                    // FSRT_S_List holds the step of the RPM target as one holder per card.
                    FSRT_S_List[index] = FanSpeedRPMTarget_S;

                    Secured<Usability, Value_Usability> FanSpeedPercentActual_U; Secured<int, Value_int> FanSpeedPercentActual_C, FanSpeedPercentActual_Min, FanSpeedPercentActual_Max;
                    FanSpeedPercentActualList[index] = new IntegerRangeFeature(hasUpdated, out FanSpeedPercentActual_U, out FanSpeedPercentActual_Min, out FanSpeedPercentActual_Max, out FanSpeedPercentActual_C, FeatureName_FanSpeedPercentActual + "_" + UDID[index], FeatureName_FanSpeedPercentActual + "_" + UDID[index]);
                    features.Add(FanSpeedPercentActualList[index]);
                    FanSpeedPercentActual = null;
                    // The percent reading's holders go to the FSPA_ dictionaries, parallel to
                    // FSRA_ for the RPM reading.
                    FSPA_Use_List[index] = FanSpeedPercentActual_U;
                    FSPA_Min_List[index] = FanSpeedPercentActual_Min;
                    FSPA_Max_List[index] = FanSpeedPercentActual_Max;
                    FSPA_Now_List[index] = FanSpeedPercentActual_C;

                    Secured<Usability, Value_Usability> FanSpeedPercentTarget_U; 
                    Secured<int, Value_int> FanSpeedPercentTarget_C, FanSpeedPercentTarget_D, FanSpeedPercentTarget_Min, FanSpeedPercentTarget_Max, FanSpeedPercentTarget_S;
                    FanSpeedPercentTargetList[index] = new IntegerStepsFeature(hasChanges, hasUpdated, out FanSpeedPercentTarget_U, out FanSpeedPercentTarget_C, out FanSpeedPercentTarget_D, out FanSpeedPercentTarget_Min, out FanSpeedPercentTarget_Max, out FanSpeedPercentTarget_S, Unlocked.Want, FeatureName_FanSpeedPercentTarget + "_" + UDID[index], FeatureName_FanSpeedPercentTarget + "_" + UDID[index]);
                    features.Add(FanSpeedPercentTargetList[index]);
                    FanSpeedPercentTarget = null;
                    FSPT_U_List[index] = FanSpeedPercentTarget_U;
                    FSPT_C_List[index] = FanSpeedPercentTarget_C;
                    FSPT_D_List[index] = FanSpeedPercentTarget_D;
                    FSPT_Min_List[index] = FanSpeedPercentTarget_Min;
                    FSPT_Max_List[index] = FanSpeedPercentTarget_Max;
                    FSPT_S_List[index] = FanSpeedPercentTarget_S;

                    Secured<Usability, Value_Usability> TargetTemperature_U; Secured<int, Value_int> TargetTemperature_C, TargetTemperature_D, TargetTemperature_Min, TargetTemperature_Max, TargetTemperature_S;
                    // Target temperature is a steps target, so it receives Unlocked.Want and is
                    // named by UDID. The Temperature reading for the same card is named by index
                    // instead.
                    TargetTemperatureList[index] = new IntegerStepsFeature(hasChanges, hasUpdated, out TargetTemperature_U, out TargetTemperature_C, out TargetTemperature_D, out TargetTemperature_Min, out TargetTemperature_Max, out TargetTemperature_S, Unlocked.Want, FeatureName_TargetTemperature + "_" + UDID[index], FeatureName_TargetTemperature + "_" + UDID[index]);
                    features.Add(TargetTemperatureList[index]);
                    TargetTemperature = null;
                    TT_U_List[index] = TargetTemperature_U;
                    TT_C_List[index] = TargetTemperature_C;
                    TT_D_List[index] = TargetTemperature_D;
                    TT_Min_List[index] = TargetTemperature_Min;
                    TT_Max_List[index] = TargetTemperature_Max;
                    TT_S_List[index] = TargetTemperature_S;

                    Secured<Usability, Value_Usability> MaxFanSpeed_U; Secured<int, Value_int> MaxFanSpeed_C, MaxFanSpeed_D, MaxFanSpeed_Min, MaxFanSpeed_Max, MaxFanSpeed_S;
                    // The holders go to the MFS_ dictionaries, the name constant is
                    // FeatureName_MaxFanSpeed, and the member nulled is MaxFanSpeed.
                    MaxFanSpeedTargetList[index] = new IntegerStepsFeature(hasChanges, hasUpdated, out MaxFanSpeed_U, out MaxFanSpeed_C, out MaxFanSpeed_D, out MaxFanSpeed_Min, out MaxFanSpeed_Max, out MaxFanSpeed_S, Unlocked.Want, FeatureName_MaxFanSpeed + "_" + UDID[index], FeatureName_MaxFanSpeed + "_" + UDID[index]);
                    features.Add(MaxFanSpeedTargetList[index]);
                    MaxFanSpeed = null;
                    MFS_U_List[index] = MaxFanSpeed_U;
                    MFS_C_List[index] = MaxFanSpeed_C;
                    MFS_D_List[index] = MaxFanSpeed_D;
                    MFS_Min_List[index] = MaxFanSpeed_Min;
                    MFS_Max_List[index] = MaxFanSpeed_Max;
                    MFS_S_List[index] = MaxFanSpeed_S;

                    Secured<Usability, Value_Usability> AutoOverclockEnabledFeature_U; Secured<bool, Value_bool> AutoOverclockEnabledFeature_C, AutoOverclockEnabledFeature_D;
                    // Only one name argument is passed, suffixed by the card index. The range and
                    // steps features above pass their UDID-suffixed name twice.
                    AutoOverclockEnabledList[index] = new AutoOverclockEnabledFeature(hasChanges, hasUpdated, out AutoOverclockEnabledFeature_U, out AutoOverclockEnabledFeature_C, out AutoOverclockEnabledFeature_D, FeatureName_AutoOverclockEnabled + "_" + index.ToString());
                    features.Add(AutoOverclockEnabledList[index]);
                    AutoOverclockEnabled = null;
                    AutoOverclock_U_List[index] = AutoOverclockEnabledFeature_U;
                    AutoOverclock_C_List[index] = AutoOverclockEnabledFeature_C;
                    // Keyed by card index. These per-card holders are separate from the
                    // OverclockEnabled_ outs, which hold one value for all cards.
                    AutoOverclock_D_List[index] = AutoOverclockEnabledFeature_D;

                    Secured<Usability, Value_Usability> HeatMapSupport_U; Secured<bool, Value_bool> HeatMapSupport_C;
                    // Heat map support uses the card index in its name, like the features at the
                    // top of the loop, not the UDID.
                    HeatMapSupportList[index] = new BooleanImmutableFeature(hasUpdated, out HeatMapSupport_U, out HeatMapSupport_C, FeatureName_HeatMapSupport + "_" + index.ToString(), FeatureName_HeatMapSupport + "_" + index.ToString());
                    // This is the last of the 28 features added for this card; the next pass
                    // starts again at LoadFactor for index + 1.
                    features.Add(HeatMapSupportList[index]);
                    HeatMapSupportFeature = null;
                    HeatMapSupport_U_List[index] = HeatMapSupport_U;
                    // If the loop completes, every per-card dictionary, whether a field or an out
                    // parameter, holds exactly numberOfGPUs entries, keyed 0 to numberOfGPUs - 1.
                    HeatMapSupport_C_List[index] = HeatMapSupport_C;
                }
            }

            // Assigned once at the end, so the base class sees the complete list, or a list
            // holding only NumberOfGPUs when no card is present.
            base.Features = features.ToArray();
        }
    }
}
