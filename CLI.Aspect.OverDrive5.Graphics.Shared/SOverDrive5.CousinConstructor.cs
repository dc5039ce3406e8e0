/*
 * Constructs the OverDrive5 graphics aspect for one GPU view by copying its features from a cousin
 * instance of the same class. The GPU count read from cousin decides the path. With no GPUs, only
 * the count feature is built. Otherwise the count feature and nine shared features are built once,
 * followed by 29 features for each hardware index. Every feature is appended in order to one list
 * that becomes Features. The handles to each feature's values go back to the caller through out
 * parameters, either directly or in dictionaries keyed by hardware index. The feature whose
 * hardware index equals Index is also bound to the matching single-valued property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
    public sealed partial class SOverDrive5 : SAspect
    {
        /// <summary>
        /// Builds this aspect's features for one GPU view. Every feature is seeded from the
        /// matching feature on cousin, and its secured value handles are returned through the out
        /// parameters. Single-valued outs cover settings shared by all GPUs. The dictionaries are
        /// keyed by hardware index 0..gpuCount-1 and hold one entry per GPU. When cousin reports no
        /// GPUs, only the GPU count feature is built, and every other out holds a fresh handle or
        /// an empty dictionary.
        /// </summary>
        public SOverDrive5( IAspect iAspect, int index,
            out Secured<Usability, Value_Usability> useAspect, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<Usability, Value_Usability> Unlocked_U, 
            out Secured<bool, Value_bool> Unlocked_C, 
            out Secured<bool, Value_bool> Unlocked_D,
            out Secured<Usability, Value_Usability> TimeUnlocked_U, 
            out Secured<string, Value_string> TimeUnlocked_C, 
            out Secured<Usability, Value_Usability> OverclockEnabled_U, 
            out Secured<bool, Value_bool> OverclockEnabled_C, 
            out Secured<bool, Value_bool> OverclockEnabled_D,
            out Dictionary<int, Secured<Usability, Value_Usability> > Load_U_List, 
            out Dictionary<int, Secured<int, Value_int>> Load_C_List,
            out Dictionary<int, Secured<int, Value_int>> Load_D_List,
            out Dictionary<int, Secured<int, Value_int>> Load_Min_List,
            out Dictionary<int, Secured<int, Value_int>> Load_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > AutoTune_U_List, 
            out Dictionary<int, Secured<bool, Value_bool>> AutoTune_C_List,
            out Dictionary<int, Secured<bool, Value_bool>> AutoTune_D_List,
            out Secured<Usability, Value_Usability> AutoTuneProgress_U, 
            out Secured<int, Value_int> AutoTuneProgress_C,
            out Secured<Usability, Value_Usability> AutoTuneAbort_U, 
            out Secured<bool, Value_bool> AutoTuneAbort_C, 
            out Secured<bool, Value_bool> AutoTuneAbort_D,
            out Secured<Usability, Value_Usability> AutoTuneResume_U, 
            out Secured<bool, Value_bool> AutoTuneResume_C, 
            out Secured<bool, Value_bool> AutoTuneResume_D,
            out Secured<Usability, Value_Usability> AutoTuneResult_U, 
            out Secured<Result, Value_result> AutoTuneResult_C,
            out Secured<Result, Value_result> AutoTuneResult_D,
            out Dictionary<int, Secured<Usability, Value_Usability>> TestOnce_U_List,
            out Dictionary<int, Secured<bool, Value_bool>> TestOnce_C_List,
            out Dictionary<int, Secured<bool, Value_bool>> TestOnce_D_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> TestResult_U_List, 
            out Dictionary<int, Secured<Result, Value_result>> TestResult_C_List,
            out Dictionary<int, Secured<Result, Value_result>> TestResult_D_List,
            out Secured<Usability, Value_Usability> PollingRate_U,
            out Secured<int, Value_int> PollingRate_C,
            out Secured<int, Value_int> PollingRate_D,
            out Secured<int, Value_int> PollingRate_Min,
            out Secured<int, Value_int> PollingRate_Max,
            out Dictionary<int, Secured<Usability, Value_Usability> > Temperature_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> Temperature_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > Activity_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> Activity_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> Primarys_U_List, 
            out Dictionary<int, Secured<int, Value_int>> Primarys_C_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> SlaveGPUs_U_List, 
            out Dictionary<int, Secured<bool, Value_bool>[]> SlaveGPUs_C_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> MasterGPUs_U_List, 
            out Dictionary<int, Secured<bool, Value_bool>[]> MasterGPUs_C_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> CCA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> CCA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> CCA_Max_List, 
            out Dictionary<int, Secured<int, Value_int>> CCA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> CCT_U_List, 
            out Dictionary<int, Secured<int, Value_int>[]> CCT_C_List,
            out Dictionary<int, Secured<int, Value_int>[]> CCT_D_List,
            out Dictionary<int, Secured<int, Value_int>> CCT_S_List,
            out Dictionary<int, Secured<int, Value_int>[]> CCT_Min_List,
            out Dictionary<int, Secured<int, Value_int>[]> CCT_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > PC_U_List, 
            out Dictionary<int, Secured<int, Value_int>> PC_C_List,
            out Dictionary<int, Secured<int, Value_int>> PC_D_List, 
            out Dictionary<int, Secured<int, Value_int>> PC_S_List,
            out Dictionary<int, Secured<int, Value_int>> PC_Min_List,
            out Dictionary<int, Secured<int, Value_int>> PC_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > MCA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> MCA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> MCA_Max_List, 
            out Dictionary<int, Secured<int, Value_int>> MCA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> MCT_U_List, 
            out Dictionary<int, Secured<int, Value_int>[]> MCT_C_List,
            out Dictionary<int, Secured<int, Value_int>[]> MCT_D_List, 
            out Dictionary<int, Secured<int, Value_int>> MCT_S_List,
            out Dictionary<int, Secured<int, Value_int>[]> MCT_Min_List,
            out Dictionary<int, Secured<int, Value_int>[]> MCT_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > CVA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> CVA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> CVA_Max_List,
            out Dictionary<int, Secured<int, Value_int>> CVA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> CVT_U_List, 
            out Dictionary<int, Secured<int, Value_int>[]> CVT_C_List,
            out Dictionary<int, Secured<int, Value_int>[]> CVT_D_List,
            out Dictionary<int, Secured<int, Value_int> > CVT_S_List,
            out Dictionary<int, Secured<int, Value_int>[]> CVT_Min_List,
            out Dictionary<int, Secured<int, Value_int>[]> CVT_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability> > MVA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> MVA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> MVA_Max_List,
            out Dictionary<int, Secured<int, Value_int> > MVA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> MVT_U_List, 
            out Dictionary<int, Secured<int, Value_int>[]> MVT_C_List,
            out Dictionary<int, Secured<int, Value_int>[]> MVT_D_List, 
            out Dictionary<int, Secured<int, Value_int>> MVT_S_List,
            out Dictionary<int, Secured<int, Value_int>[]> MVT_Min_List,
            out Dictionary<int, Secured<int, Value_int>[]> MVT_Max_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSP_U_List, 
            out Dictionary<int, Secured<Protocol, Value_protocol>> FSP_C_List,
            out Dictionary<int, Secured<Protocol, Value_protocol>> FSP_D_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSC_U_List, 
            out Dictionary<int, Secured<Algorithm, Value_algorithm>> FSC_C_List,
            out Dictionary<int, Secured<Algorithm, Value_algorithm>> FSC_D_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSRA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> FSRA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> FSRA_Max_List,
            out Dictionary<int, Secured<int, Value_int>> FSRA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSRT_U_List, 
            out Dictionary<int, Secured<int, Value_int>> FSRT_C_List,
            out Dictionary<int, Secured<int, Value_int>> FSRT_D_List,
            out Dictionary<int, Secured<int, Value_int>> FSRT_Min_List,
            out Dictionary<int, Secured<int, Value_int>> FSRT_Max_List,
            out Dictionary<int, Secured<int, Value_int>> FSRT_S_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSPA_Use_List, 
            out Dictionary<int, Secured<int, Value_int>> FSPA_Min_List,
            out Dictionary<int, Secured<int, Value_int>> FSPA_Max_List,
            out Dictionary<int, Secured<int, Value_int>> FSPA_Now_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> FSPT_U_List, 
            out Dictionary<int, Secured<int, Value_int>> FSPT_C_List,
            out Dictionary<int, Secured<int, Value_int>> FSPT_D_List,
            out Dictionary<int, Secured<int, Value_int>> FSPT_Min_List,
            out Dictionary<int, Secured<int, Value_int>> FSPT_Max_List,
            out Dictionary<int, Secured<int, Value_int>> FSPT_S_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> TT_U_List, 
            out Dictionary<int, Secured<int, Value_int>> TT_C_List,
            out Dictionary<int, Secured<int, Value_int>> TT_D_List,
            out Dictionary<int, Secured<int, Value_int>> TT_Min_List,
            out Dictionary<int, Secured<int, Value_int>> TT_Max_List,
            out Dictionary<int, Secured<int, Value_int>> TT_S_List,
            out Dictionary<int, Secured<Usability, Value_Usability>> MFS_U_List, 
            out Dictionary<int, Secured<int, Value_int>> MFS_C_List,
            out Dictionary<int, Secured<int, Value_int>> MFS_D_List,
            out Dictionary<int, Secured<int, Value_int>> MFS_Min_List,
            out Dictionary<int, Secured<int, Value_int>> MFS_Max_List,
            out Dictionary<int, Secured<int, Value_int>> MFS_S_List,
            out Secured<Usability, Value_Usability> AutoTuneSupport_U,
            out Dictionary<int, Secured<Usability, Value_Usability>> AutoOverclock_U_List,
            out Dictionary<int, Secured<bool, Value_bool>> AutoOverclock_C_List,
            out Dictionary<int, Secured<bool, Value_bool>> AutoOverclock_D_List,
            out Dictionary<int, Secured<Usability, Value_Usability > > HeatMapSupport_U_List,
            out Dictionary<int, Secured<bool, Value_bool>> HeatMapSupport_C_List,
            SOverDrive5 cousin)
            : base(AspectName, iAspect, out useAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Index must be set before the per-GPU loop, because the loop compares each hardware
            // index with it to pick the features exposed through the single-valued properties.
            this.Index = index;

            // The GPU count comes from cousin's current value, so cousin must be non-null here. A
            // count of 0 or less makes supported false and skips every block except NumberOfGPUs.
            int gpuCount = cousin.NumberOfGPUs.Value.Current;
            // Computing supported once keeps the guard below and the count feature's usability in
            // agreement. For example, a count of 2 gives true for both, and a count of 0 gives
            // false for both.
            bool supported = gpuCount > 0;            

            // Features are collected here in creation order and published as an array at the end.
            // The order is NumberOfGPUs, then the shared features, then each GPU's features in
            // hardware index order.
            var tempFeatures = new List<Feature>();

            // C# requires every out parameter to be assigned on every path. These placeholders
            // cover the unsupported path, where the feature constructors below never run. On the
            // supported path, the feature constructors replace most of these handles through their
            // own out arguments.
            Unlocked_U = new Secured<Usability, Value_Usability>();
            // Each placeholder is allocated with its own new expression, so on the unsupported
            // path no two out parameters share one handle instance.
            Unlocked_C = new Secured<bool, Value_bool>();
            Unlocked_D = new Secured<bool, Value_bool>();
            TimeUnlocked_U = new Secured<Usability, Value_Usability>();
            // TimeUnlocked has only a usability and a current handle, with no default, unlike
            // Unlocked and OverclockEnabled, which return three handles each.
            TimeUnlocked_C = new Secured<string, Value_string>();
            OverclockEnabled_U = new Secured<Usability, Value_Usability>();
            OverclockEnabled_C = new Secured<bool, Value_bool>();
            OverclockEnabled_D = new Secured<bool, Value_bool>();
            // On the unsupported path these dictionaries stay empty rather than null, so callers
            // can enumerate them without a null check.
            Load_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            // These dictionary instances are the ones the caller receives on both paths. The loop
            // fills these same objects rather than replacing them, so each dictionary gains one
            // key per hardware index.
            Load_C_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_D_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            Load_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            AutoTune_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            AutoTune_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            AutoTune_D_List = new Dictionary<int, Secured<bool, Value_bool>>();
            // AutoTuneProgress exposes only usability and current, matching the two-out immutable
            // integer feature it is later built from.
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
            AutoTuneSupport_U = new Secured<Usability, Value_Usability>();
            TestOnce_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            TestOnce_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            TestOnce_D_List = new Dictionary<int, Secured<bool, Value_bool>>();
            TestResult_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            TestResult_C_List = new Dictionary<int, Secured<Result, Value_result>>();
            TestResult_D_List = new Dictionary<int, Secured<Result, Value_result>>();
            // The polling rate is shared by all GPUs, so it gets five scalar handles (usability,
            // current, default, min and max) instead of per-GPU dictionaries.
            PollingRate_U = new Secured<Usability, Value_Usability>();
            PollingRate_C = new Secured<int, Value_int>();
            PollingRate_D = new Secured<int, Value_int>();
            PollingRate_Min = new Secured<int, Value_int>();
            PollingRate_Max = new Secured<int, Value_int>();
            Temperature_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Temperature_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            Activity_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Activity_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            // Within one feature group, every dictionary receives the same key in the same loop
            // iteration, so after the loop all dictionaries of a group hold identical key sets.
            HeatMapSupport_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            HeatMapSupport_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            Primarys_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            Primarys_C_List = new Dictionary<int, Secured<int, Value_int>>();
            MasterGPUs_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            // Only the current side of the master and slave lists is an array of flag handles;
            // their usability stays a single handle per GPU.
            MasterGPUs_C_List = new Dictionary<int, Secured<bool, Value_bool>[]>();
            SlaveGPUs_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            SlaveGPUs_C_List = new Dictionary<int, Secured<bool, Value_bool>[]>();
            CCA_Use_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            CCA_Min_List = new Dictionary<int, Secured<int, Value_int>>();
            CCA_Max_List = new Dictionary<int, Secured<int, Value_int>>();
            CCA_Now_List = new Dictionary<int, Secured<int, Value_int>>();
            CCT_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            // In the core clock target group, CCT_S_List is the only dictionary with scalar
            // values. A caller reads one step handle per GPU but indexes into arrays for current,
            // default, min and max.
            CCT_C_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_D_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_S_List = new Dictionary<int, Secured<int, Value_int>>();
            CCT_Max_List = new Dictionary<int, Secured<int, Value_int>[]>();
            CCT_Min_List = new Dictionary<int, Secured<int, Value_int>[]>();
            // The power control group differs from the clock targets: all six of its dictionaries
            // hold scalar handles, because it is built from the scalar steps feature rather than
            // the list steps feature.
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
            FSP_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSP_C_List = new Dictionary<int, Secured<Protocol, Value_protocol>>();
            FSP_D_List = new Dictionary<int, Secured<Protocol, Value_protocol>>();
            FSC_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            FSC_C_List = new Dictionary<int, Secured<Algorithm, Value_algorithm>>();
            FSC_D_List = new Dictionary<int, Secured<Algorithm, Value_algorithm>>();
            // The fan speed groups pair an actual reading (usability, min, max, now) with a target
            // (usability, current, default, min, max, step), all as scalar handles per GPU.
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
            // The AutoOverclock dictionaries are filled from features that this aspect creates
            // itself, not from copies of cousin's features.
            AutoOverclock_U_List = new Dictionary<int, Secured<Usability, Value_Usability>>();
            AutoOverclock_C_List = new Dictionary<int, Secured<bool, Value_bool>>();
            AutoOverclock_D_List = new Dictionary<int, Secured<bool, Value_bool>>();
            // TargetTemperature and MaxFanSpeed use the same six-handle steps layout as the fan
            // speed targets.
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

            #region NumberOfGPUsFeature

            // The GPU count feature is built whether or not any GPU is present. This lets callers
            // always read the count and its usability.
            Secured<Usability, Value_Usability> numberOfGPUs_u;
            // These two locals receive the count feature's handles and are used only within this
            // constructor; no out parameter returns them.
            Secured<int, Value_int> numberOfGPUs_c;
            // NumberOfGPUs is the first feature added, so it sits at position 0 of Features on
            // both paths.
            NumberOfGPUs = new IntegerImmutableFeature(cousin.NumberOfGPUs, out numberOfGPUs_u, out numberOfGPUs_c);
            tempFeatures.Add(NumberOfGPUs);
            // The count is pushed from the local copy, so the value matches the one that decided
            // supported.
            numberOfGPUs_c.SetValue(gpuCount);            
            // Usability mirrors supported: with zero GPUs the count is readable but marked not
            // usable.
            numberOfGPUs_u.SetValue(new Usability(supported));

            #endregion

            #region UnlockedFeature

            // All shared and per-GPU features exist only when at least one GPU is present. Without
            // this guard, the loop would not run anyway, but the shared features would still be
            // built against a system with no GPU.
            if (supported)
            {
                // The out arguments here overwrite the placeholder handles created above, so
                // callers receive the handles owned by this feature.
                Unlocked = new UnlockedFeature(cousin.Unlocked, out Unlocked_U, out Unlocked_C, out Unlocked_D);
                // Each feature is added right after it is constructed, so tempFeatures follows the
                // order of the code: Unlocked is second, after NumberOfGPUs.
                tempFeatures.Add(Unlocked);

                #region TimeUnlockedFeature

                // TimeUnlocked's current handle holds a string, and it is the only string-typed
                // handle this constructor returns.
                TimeUnlocked = new TimeUnlockedFeature(cousin.TimeUnlocked, out TimeUnlocked_U, out TimeUnlocked_C);
                tempFeatures.Add(TimeUnlocked);

                #endregion

                #region OverclockEnabledFeature

                // OverclockEnabled is a shared setting: one instance serves the whole view rather
                // than one per GPU.
                OverclockEnabled = new OverclockEnabledFeature(cousin.OverclockEnabled, out OverclockEnabled_U, out OverclockEnabled_C, out OverclockEnabled_D);
                tempFeatures.Add(OverclockEnabled);

                #endregion

                #region AutoTuneProgressFeature

                // AutoTuneProgress uses the same immutable integer type as the GPU count. Unlike
                // the count, its value is not overwritten after construction.
                AutoTuneProgress = new IntegerImmutableFeature(cousin.AutoTuneProgress, out AutoTuneProgress_U, out AutoTuneProgress_C);
                tempFeatures.Add(AutoTuneProgress);

                #endregion

                #region AutoTuneAbortFeature

                // Abort and resume use the same writable boolean type as the per-GPU auto-tune
                // request, but each is built only once for all GPUs.
                AutoTuneAbort = new BooleanWriteableFeature(cousin.AutoTuneAbort, out AutoTuneAbort_U, out AutoTuneAbort_C, out AutoTuneAbort_D);
                tempFeatures.Add(AutoTuneAbort);

                #endregion

                #region AutoTuneResumeFeature

                AutoTuneResume = new BooleanWriteableFeature(cousin.AutoTuneResume, out AutoTuneResume_U, out AutoTuneResume_C, out AutoTuneResume_D);
                tempFeatures.Add(AutoTuneResume);

                #endregion

                #region AutoTuneResultFeature

                // AutoTuneResult uses the same result feature type as each GPU's test-once results
                // and returns usability, current and default handles.
                AutoTuneResult = new ResultFeature(cousin.AutoTuneResult, out AutoTuneResult_U, out AutoTuneResult_C, out AutoTuneResult_D);
                tempFeatures.Add(AutoTuneResult);

                #endregion

                #region AutoTuneSupportFeature

                // This local handle is passed as an out argument, so the constructor replaces it.
                // Only the usability handle is returned to the caller.
                Secured<bool, Value_bool> AutoTuneSupport_C = new Secured<bool, Value_bool>();
                // Adding this after the auto-tune result places AutoTuneSupportFeature at position
                // 8 of Features, just before the polling rate.
                AutoTuneSupportFeature = new BooleanImmutableFeature(cousin.AutoTuneSupportFeature, out AutoTuneSupport_U, out AutoTuneSupport_C);
                tempFeatures.Add(AutoTuneSupportFeature);

                #endregion

                #region PollingRateFeature

                // The out order here is usability, min, max, current, default. This differs from
                // the order of the constructor's own parameters, so the arguments must stay
                // matched by position.
                PollingRate = new IntegerWriteableFeature(cousin.PollingRate, 
                    out PollingRate_U, out PollingRate_Min, out PollingRate_Max, out PollingRate_C, out PollingRate_D);
                // PollingRate is the last shared feature, at position 9, so the first per-GPU
                // feature lands at position 10.
                tempFeatures.Add(PollingRate);

                #endregion

                #region iGPU features

                // One set of features is built per hardware index. Each cousin per-GPU list must
                // hold an entry for every index from 0 to gpuCount-1, because each one is read by
                // that index.
                for (int HWIndex = 0; HWIndex < gpuCount; HWIndex++)
                {
                    #region LoadFactorFeatureList

                    // Each group declares fresh locals on every iteration, and each constructor
                    // assigns them through out, so no handle carries over from the previous
                    // hardware index.
                    Secured<Usability, Value_Usability> lLoad_U;
                    Secured<int, Value_int> lLoad_C, lLoad_D, lRange_Min, lRange_Max;
                    // Same out order as the polling rate: usability, min, max, current, default.
                    LoadFactorList[HWIndex] = new IntegerWriteableFeature(cousin.LoadFactorList[HWIndex], 
                        out lLoad_U, out lRange_Min, out lRange_Max, out lLoad_C, out lLoad_D);
                    // GPU k's features start at position 10 + 29k in Features, with its load
                    // factor first. For example, GPU 1 starts at 39.
                    tempFeatures.Add(LoadFactorList[HWIndex]);
                    // Only the entry whose hardware index equals Index is bound to the
                    // single-valued property. If Index is outside 0..gpuCount-1, that property is
                    // never set by this loop.
                    if (HWIndex == Index) { LoadFactor = LoadFactorList[HWIndex]; }

                    // The dictionary indexer adds a key on first use. Each hardware index is
                    // visited once, so every key is added exactly once and nothing is overwritten.
                    Load_U_List[HWIndex] = lLoad_U;
                    Load_C_List[HWIndex] = lLoad_C;
                    Load_D_List[HWIndex] = lLoad_D;
                    Load_Min_List[HWIndex] = lRange_Min;
                    Load_Max_List[HWIndex] = lRange_Max;

                    #endregion

                    #region PerformanceLevelFeatureList

                    // The performance level handles stay in locals. They are used to write the
                    // copied value and its usability, and no out parameter returns them.
                    Secured<Usability, Value_Usability> PL_U;
                    Secured<int, Value_int> PL_C;
                    PerformanceLevelList[HWIndex] = new IntegerImmutableFeature(cousin.PerformanceLevelList[HWIndex], out PL_U, out PL_C);
                    tempFeatures.Add(PerformanceLevelList[HWIndex]);
                    // The single-valued properties are set inside the loop, so each is assigned at
                    // most once, in the iteration where HWIndex equals Index. For example, with
                    // Index 1 and 3 GPUs, PerformanceLevel is set only on the second pass.
                    if (HWIndex == Index) { PerformanceLevel = PerformanceLevelList[HWIndex]; }

                    // The performance level is copied from cousin once, at construction. Later
                    // changes to cousin are not reflected by this copy.
                    var PL = cousin.PerformanceLevelList[HWIndex].Value.Current;
                    // PL is read from cousin's current value, not from the feature just built, so
                    // the value written equals cousin's reading at this moment.
                    PL_C.SetValue(PL);
                    // A performance level of 0 or less marks the feature unusable; for example 0
                    // gives Usability(false) and 3 gives Usability(true).
                    PL_U.SetValue(new Usability(PL > 0));

                    #endregion

                    #region AutoTuneRequestFeatureList

                    // The request flags are kept per GPU in the AutoTune dictionaries, while
                    // abort, resume, progress and result exist only once for the whole view.
                    Secured<Usability, Value_Usability> AutoTuneRequest_U;
                    Secured<bool, Value_bool> AutoTuneRequest_C, AutoTuneRequest_D;
                    AutoTuneRequestList[HWIndex] = new BooleanWriteableFeature(cousin.AutoTuneRequestList[HWIndex],
                        out AutoTuneRequest_U, out AutoTuneRequest_C, out AutoTuneRequest_D);
                    tempFeatures.Add(AutoTuneRequestList[HWIndex]);
                    if (HWIndex == Index) { AutoTuneRequest = AutoTuneRequestList[HWIndex]; }

                    // The AutoTune dictionaries are keyed by hardware index; for example,
                    // AutoTune_C_List[1] holds GPU 1's request flag handle.
                    AutoTune_U_List[HWIndex] = AutoTuneRequest_U;
                    AutoTune_C_List[HWIndex] = AutoTuneRequest_C;
                    AutoTune_D_List[HWIndex] = AutoTuneRequest_D;

                    #endregion

                    #region TestOnceRequestFeatureList

                    // Test-once request and result form a pair per GPU. The request is a writable
                    // boolean; the result uses the result type with its own default handle.
                    Secured<Usability, Value_Usability> TestOnceRequest_U;
                    Secured<bool, Value_bool> TestOnceRequest_C, TestOnceRequest_D;
                    TestOnceRequestList[HWIndex] = new BooleanWriteableFeature(cousin.TestOnceRequestList[HWIndex],
                        out TestOnceRequest_U, out TestOnceRequest_C, out TestOnceRequest_D);
                    tempFeatures.Add(TestOnceRequestList[HWIndex]);
                    if (HWIndex == Index) { TestOnceRequest = TestOnceRequestList[HWIndex]; }

                    TestOnce_U_List[HWIndex] = TestOnceRequest_U;
                    TestOnce_C_List[HWIndex] = TestOnceRequest_C;
                    TestOnce_D_List[HWIndex] = TestOnceRequest_D;

                    #endregion

                    #region TestOnceResultsFeatureList
                    
                    // The result feature returns usability, current and default handles of type
                    // Result, and the default for each GPU is kept in TestResult_D_List.
                    Secured<Usability, Value_Usability> TestOnceResults_U;
                    Secured<Result, Value_result> TestOnceResults_C, TestOnceResults_D;
                    TestOnceResultsList[HWIndex] = new ResultFeature(cousin.TestOnceResultsList[HWIndex],
                        out TestOnceResults_U, out TestOnceResults_C, out TestOnceResults_D);
                    tempFeatures.Add(TestOnceResultsList[HWIndex]);
                    if (HWIndex == Index) { TestOnceResults = TestOnceResultsList[HWIndex]; }

                    // The out dictionaries are named TestResult, while the feature list is
                    // TestOnceResultsList; both refer to the same per-GPU result feature.
                    TestResult_U_List[HWIndex] = TestOnceResults_U;
                    TestResult_C_List[HWIndex] = TestOnceResults_C;
                    TestResult_D_List[HWIndex] = TestOnceResults_D;

                    #endregion

                    #region TemperatureFeatureList

                    // Temperature, activity and primary controller are read-only integers, each
                    // with one usability and one current handle per GPU, and no default or range.
                    Secured<Usability, Value_Usability> Temp_U;
                    Secured<int, Value_int> Temp_C;
                    TemperatureList[HWIndex] = new IntegerImmutableFeature(cousin.TemperatureList[HWIndex], out Temp_U, out Temp_C);
                    tempFeatures.Add(TemperatureList[HWIndex]);
                    if (HWIndex == Index) { Temperature = TemperatureList[HWIndex]; }

                    Temperature_Use_List[HWIndex] = Temp_U;
                    Temperature_Now_List[HWIndex] = Temp_C;

                    #endregion

                    #region ActivityFeatureList

                    // Activity uses the same two-handle immutable layout as temperature and is
                    // added right after it.
                    Secured<Usability, Value_Usability> Act_U;
                    Secured<int, Value_int> Act_C;
                    ActivityList[HWIndex] = new IntegerImmutableFeature(cousin.ActivityList[HWIndex], out Act_U, out Act_C);
                    tempFeatures.Add(ActivityList[HWIndex]);
                    if (HWIndex == Index) { Activity = ActivityList[HWIndex]; }

                    Activity_Use_List[HWIndex] = Act_U;
                    Activity_Now_List[HWIndex] = Act_C;

                    #endregion

                    #region PrimaryControllerFeatureList

                    // PC_U and PC_C here belong to the primary controller and feed the Primarys
                    // dictionaries. They are unrelated to the PC_*_List dictionaries, which the
                    // power control target group fills further down.
                    Secured<Usability, Value_Usability> PC_U;
                    Secured<int, Value_int> PC_C;
                    PrimaryControllerList[HWIndex] = new IntegerImmutableFeature(cousin.PrimaryControllerList[HWIndex], out PC_U, out PC_C);
                    tempFeatures.Add(PrimaryControllerList[HWIndex]);
                    if (HWIndex == Index) { Primary = PrimaryControllerList[HWIndex]; }

                    Primarys_U_List[HWIndex] = PC_U;
                    Primarys_C_List[HWIndex] = PC_C;

                    #endregion

                    #region MasterGPUListFeatureList

                    // Master and slave lists are built the same way: each GPU contributes one
                    // usability handle and one array of flag handles.
                    Secured<Usability, Value_Usability> MasterGPU_U;
                    Secured<bool, Value_bool>[] MasterGPU_C;
                    // The current value is an array of flags per entry rather than a single flag,
                    // so the dictionary stores the whole array for this GPU.
                    MasterGPUList[HWIndex] = new BooleanImmutableListFeature(cousin.MasterGPUList[HWIndex], out MasterGPU_U, out MasterGPU_C);
                    tempFeatures.Add(MasterGPUList[HWIndex]);
                    if (HWIndex == Index) { Master = MasterGPUList[HWIndex]; }

                    // The array is stored as the dictionary value, so MasterGPUs_C_List[k] and the
                    // local MasterGPU_C refer to the same array instance.
                    MasterGPUs_U_List[HWIndex] = MasterGPU_U;
                    MasterGPUs_C_List[HWIndex] = MasterGPU_C;

                    #endregion

                    #region SlaveGPUListFeatureList

                    // The slave list uses the same feature type and output shape as the master
                    // list, but writes to its own pair of dictionaries.
                    Secured<Usability, Value_Usability> SlaveGPU_U;
                    Secured<bool, Value_bool>[] SlaveGPU_C;
                    SlaveGPUList[HWIndex] = new BooleanImmutableListFeature(cousin.SlaveGPUList[HWIndex], out SlaveGPU_U, out SlaveGPU_C);
                    tempFeatures.Add(SlaveGPUList[HWIndex]);
                    if (HWIndex == Index) { Slave = SlaveGPUList[HWIndex]; }

                    SlaveGPUs_U_List[HWIndex] = SlaveGPU_U;
                    SlaveGPUs_C_List[HWIndex] = SlaveGPU_C;

                    #endregion

                    #region CoreClockActualFeatureList

                    // IntegerRangeFeature returns usability, min, max and now, in that order, with
                    // no default. It is used for all six actual readings: core and memory clock,
                    // core and memory voltage, and fan speed in RPM and in percent.
                    Secured<Usability, Value_Usability> CCA_U;
                    Secured<int, Value_int> CCA_min, CCA_max, CCA_now;
                    CoreClockActualList[HWIndex] = new IntegerRangeFeature(cousin.CoreClockActualList[HWIndex], out CCA_U, out CCA_min, out CCA_max, out CCA_now);
                    tempFeatures.Add(CoreClockActualList[HWIndex]);
                    if (HWIndex == Index) { CoreClockActual = CoreClockActualList[HWIndex]; }

                    // The Use, Min, Max and Now dictionaries of one range feature are filled in
                    // the same iteration, so for any key they describe the same GPU.
                    CCA_Use_List[HWIndex] = CCA_U;                    
                    CCA_Min_List[HWIndex] = CCA_min;
                    CCA_Max_List[HWIndex] = CCA_max;
                    CCA_Now_List[HWIndex] = CCA_now;

                    #endregion

                    #region CoreClockTargetFeatureList

                    // The step handle is a single scalar per GPU, while current, default, min and
                    // max are arrays. Its dictionary therefore holds scalars, and the other four
                    // hold arrays.
                    Secured<Usability, Value_Usability> CCT_U;
                    Secured<int, Value_int>[] CCT_C, CCT_D, Steps_max, Steps_min;
                    Secured<int, Value_int> steps;
                    // The hardware index is passed into the list steps feature along with the
                    // template. The outs come in the order usability, current, default, min, max,
                    // step, and min arrives before max.
                    CoreClockTargetList[HWIndex] = new IntegerListStepsFeature(cousin.CoreClockTargetList[HWIndex], out CCT_U, HWIndex,
                        out CCT_C, out CCT_D, out Steps_min, out Steps_max, out steps);
                    // CoreClockTarget is bound only to the view's own GPU, while
                    // CoreClockTargetList keeps the instance for every GPU.
                    tempFeatures.Add(CoreClockTargetList[HWIndex]);
                    if (HWIndex == Index) { CoreClockTarget = CoreClockTargetList[HWIndex]; }

                    CCT_U_List[HWIndex] = CCT_U;                    
                    CCT_C_List[HWIndex] = CCT_C;
                    CCT_D_List[HWIndex] = CCT_D;
                    CCT_S_List[HWIndex] = steps;
                    // Max is stored before Min here, but that order has no effect. Which array is
                    // the minimum is decided solely by its out position in the constructor call.
                    CCT_Max_List[HWIndex] = Steps_max;
                    CCT_Min_List[HWIndex] = Steps_min;

                    #endregion

                    #region PowerControlTargetFeatureList

                    // The power control target uses the scalar steps feature. Unlike the clock and
                    // voltage targets, its current, default, min and max are single handles per
                    // GPU.
                    Secured<Usability, Value_Usability> PC_Usability;
                    Secured<int, Value_int> PC_C_i, PC_D_i, s_max, s_min, s_steps;
                    // Steps features return scalar handles in the order usability, current,
                    // default, min, max, step. List steps features return arrays for all of these
                    // except step.
                    PowerControlTargetList[HWIndex] = new IntegerStepsFeature(cousin.PowerControlTargetList[HWIndex], out PC_Usability, out PC_C_i, out PC_D_i, out s_min, out s_max, out s_steps);
                    tempFeatures.Add(PowerControlTargetList[HWIndex]);
                    if (HWIndex == Index) { PowerControl = PowerControlTargetList[HWIndex]; }

                    // These are the PC_*_List out dictionaries, distinct from the Primarys
                    // dictionaries written by the primary controller group.
                    PC_U_List[HWIndex] = PC_Usability;                    
                    PC_C_List[HWIndex] = PC_C_i;
                    PC_D_List[HWIndex] = PC_D_i;
                    PC_Min_List[HWIndex] = s_min;
                    PC_Max_List[HWIndex] = s_max;
                    PC_S_List[HWIndex] = s_steps;

                    #endregion

                    #region MemoryClockActualFeatureList

                    // Memory clock actual mirrors core clock actual, with the same range feature
                    // type and the same four dictionaries.
                    Secured<Usability, Value_Usability> MCA_Usability;
                    Secured<int, Value_int> MCA_min, MCA_max, MCA_now;
                    MemoryClockActualList[HWIndex] = new IntegerRangeFeature(cousin.MemoryClockActualList[HWIndex], out MCA_Usability, out MCA_min, out MCA_max, out MCA_now);
                    tempFeatures.Add(MemoryClockActualList[HWIndex]);
                    if (HWIndex == Index) { MemoryClockActual = MemoryClockActualList[HWIndex]; }

                    MCA_Use_List[HWIndex] = MCA_Usability;                    
                    MCA_Min_List[HWIndex] = MCA_min;
                    MCA_Max_List[HWIndex] = MCA_max;
                    MCA_Now_List[HWIndex] = MCA_now;

                    #endregion

                    #region MemoryClockTargetFeatureList

                    // steps_MIN and steps_MAX are arrays, and MCT_S is the scalar step. Because
                    // they reach the dictionaries by name, swapping their out positions in the
                    // call would swap min and max for every caller.
                    Secured<Usability, Value_Usability> MCT_Usability;
                    Secured<int, Value_int>[] MCT_C, MCT_D, steps_MAX, steps_MIN;
                    Secured<int, Value_int> MCT_S;
                    // Same layout as the core clock target: the handles are arrays, while the step
                    // handle stays scalar.
                    MemoryClockTargetList[HWIndex] = new IntegerListStepsFeature(cousin.MemoryClockTargetList[HWIndex], out MCT_Usability, HWIndex,
                        out MCT_C, out MCT_D, out steps_MIN, out steps_MAX, out MCT_S);
                    tempFeatures.Add(MemoryClockTargetList[HWIndex]);
                    if (HWIndex == Index) { MemoryClockTarget = MemoryClockTargetList[HWIndex]; }

                    MCT_U_List[HWIndex] = MCT_Usability;                    
                    MCT_C_List[HWIndex] = MCT_C;
                    MCT_D_List[HWIndex] = MCT_D;
                    MCT_S_List[HWIndex] = MCT_S;
                    MCT_Max_List[HWIndex] = steps_MAX;
                    MCT_Min_List[HWIndex] = steps_MIN;

                    #endregion

                    #region CoreVoltageActualFeatureList

                    // Core voltage actual uses the same range layout. Its min, max and now handles
                    // come back through the constructor's out arguments.
                    Secured<Usability, Value_Usability> CVA_Usability;
                    Secured<int, Value_int> CVA_min, CVA_max, CVA_now;
                    CoreVoltageActualList[HWIndex] = new IntegerRangeFeature(cousin.CoreVoltageActualList[HWIndex], out CVA_Usability, out CVA_min, out CVA_max, out CVA_now);
                    tempFeatures.Add(CoreVoltageActualList[HWIndex]);
                    if (HWIndex == Index) { CoreVoltageActual = CoreVoltageActualList[HWIndex]; }

                    CVA_Use_List[HWIndex] = CVA_Usability;                    
                    CVA_Min_List[HWIndex] = CVA_min;
                    CVA_Max_List[HWIndex] = CVA_max;
                    CVA_Now_List[HWIndex] = CVA_now;

                    #endregion

                    #region CoreVoltageTargetFeatureList

                    // The locals are declared with max before min, but the call passes CVT_Min
                    // before CVT_Max, and only the call's order decides which array is which.
                    Secured<Usability, Value_Usability> CVT_Usability;
                    Secured<int, Value_int>[] CVT_C, CVT_D, CVT_Max, CVT_Min;
                    Secured<int, Value_int> CVT_S;
                    CoreVoltageTargetList[HWIndex] = new IntegerListStepsFeature(cousin.CoreVoltageTargetList[HWIndex], out CVT_Usability, HWIndex,
                        out CVT_C, out CVT_D, out CVT_Min, out CVT_Max, out CVT_S);
                    tempFeatures.Add(CoreVoltageTargetList[HWIndex]);
                    if (HWIndex == Index) { CoreVoltageTarget = CoreVoltageTargetList[HWIndex]; }

                    CVT_U_List[HWIndex] = CVT_Usability;                    
                    CVT_C_List[HWIndex] = CVT_C;
                    CVT_D_List[HWIndex] = CVT_D;
                    CVT_S_List[HWIndex] = CVT_S;
                    CVT_Max_List[HWIndex] = CVT_Max;
                    CVT_Min_List[HWIndex] = CVT_Min;

                    #endregion

                    #region MemoryVoltageActualFeatureList

                    // Memory voltage actual completes the four clock and voltage range readings
                    // kept per GPU.
                    Secured<Usability, Value_Usability> MVA_Usability;
                    Secured<int, Value_int> MVA_min, MVA_max, MVA_now;
                    MemoryVoltageActualList[HWIndex] = new IntegerRangeFeature(cousin.MemoryVoltageActualList[HWIndex], out MVA_Usability, out MVA_min, out MVA_max, out MVA_now);
                    tempFeatures.Add(MemoryVoltageActualList[HWIndex]);
                    if (HWIndex == Index) { MemoryVoltageActual = MemoryVoltageActualList[HWIndex]; }

                    MVA_Use_List[HWIndex] = MVA_Usability;
                    MVA_Min_List[HWIndex] = MVA_min;
                    MVA_Max_List[HWIndex] = MVA_max;
                    MVA_Now_List[HWIndex] = MVA_now;

                    #endregion

                    #region MemoryVoltageTargetFeatureList

                    // Memory voltage target is the last of the four list steps features, and like
                    // the others it passes HWIndex into its constructor.
                    Secured<Usability, Value_Usability> MVT_Usability;
                    Secured<int, Value_int>[] MVT_C, MVT_D, MVT_Max, MVT_Min;
                    Secured<int, Value_int> MVT_S;
                    MemoryVoltageTargetList[HWIndex] = new IntegerListStepsFeature(cousin.MemoryVoltageTargetList[HWIndex], out MVT_Usability, HWIndex,
                        out MVT_C, out MVT_D, out MVT_Min, out MVT_Max, out MVT_S);
                    tempFeatures.Add(MemoryVoltageTargetList[HWIndex]);
                    if (HWIndex == Index) { MemoryVoltageTarget = MemoryVoltageTargetList[HWIndex]; }

                    MVT_U_List[HWIndex] = MVT_Usability;
                    MVT_C_List[HWIndex] = MVT_C;
                    MVT_D_List[HWIndex] = MVT_D;
                    MVT_S_List[HWIndex] = MVT_S;
                    MVT_Max_List[HWIndex] = MVT_Max;
                    MVT_Min_List[HWIndex] = MVT_Min;

                    #endregion

                    #region FanSpeedProtocolFeatureList

                    // Fan speed protocol has Protocol-typed current and default handles, the only
                    // Protocol handles this constructor returns.
                    Secured<Usability, Value_Usability> FSP_Usability;
                    Secured<Protocol, Value_protocol> FSP_C, FSP_D;
                    // this. is used because the property name matches the feature type name.
                    FanSpeedProtocolList[HWIndex] = new FanSpeedProtocolFeature(cousin.FanSpeedProtocolList[HWIndex], out FSP_Usability, out FSP_C, out FSP_D);
                    tempFeatures.Add(FanSpeedProtocolList[HWIndex]);
                    if (HWIndex == Index) { this.FanSpeedProtocol = FanSpeedProtocolList[HWIndex]; }

                    FSP_U_List[HWIndex] = FSP_Usability;
                    FSP_C_List[HWIndex] = FSP_C;
                    FSP_D_List[HWIndex] = FSP_D;

                    #endregion

                    #region FanSpeedAlgorithmFeatureList

                    // Fan speed algorithm uses Algorithm-typed handles, and its out dictionaries
                    // carry the FSC prefix.
                    Secured<Usability, Value_Usability> FSC_Usability;
                    Secured<Algorithm, Value_algorithm> FSC_C, FSC_D;
                    FanSpeedAlgorithmList[HWIndex] = new FanSpeedAlgorithmFeature(cousin.FanSpeedAlgorithmList[HWIndex], out FSC_Usability, out FSC_C, out FSC_D);
                    tempFeatures.Add(FanSpeedAlgorithmList[HWIndex]);
                    if (HWIndex == Index) { this.FanSpeedAlgorithm = FanSpeedAlgorithmList[HWIndex]; }

                    FSC_U_List[HWIndex] = FSC_Usability;
                    FSC_C_List[HWIndex] = FSC_C;
                    FSC_D_List[HWIndex] = FSC_D;

                    #endregion

                    #region FanSpeedRPMActualFeatureList

                    // RPM actual feeds the FSRA dictionaries. The percent actual further down has
                    // the same shape and feeds FSPA.
                    Secured<Usability, Value_Usability> FSRA_Usability;
                    Secured<int, Value_int> FSRA_min, FSRA_max, FSRA_now;
                    FanSpeedRPMActualList[HWIndex] = new IntegerRangeFeature(cousin.FanSpeedRPMActualList[HWIndex], out FSRA_Usability, out FSRA_min, out FSRA_max, out FSRA_now);
                    tempFeatures.Add(FanSpeedRPMActualList[HWIndex]);
                    if (HWIndex == Index) { FanSpeedRPMActual = FanSpeedRPMActualList[HWIndex]; }

                    FSRA_Use_List[HWIndex] = FSRA_Usability;
                    FSRA_Min_List[HWIndex] = FSRA_min;
                    FSRA_Max_List[HWIndex] = FSRA_max;
                    FSRA_Now_List[HWIndex] = FSRA_now;

                    #endregion

                    #region FanSpeedRPMTargetFeatureList

                    // The RPM target uses the scalar steps layout, so each of its six dictionaries
                    // holds one handle per GPU.
                    Secured<Usability, Value_Usability> FSRT_Usability;
                    Secured<int, Value_int> FSRT_C, FSRT_D, FSRT_MIN, FSRT_MAX, FSRT_S;
                    FanSpeedRPMTargetList[HWIndex] = new IntegerStepsFeature(cousin.FanSpeedRPMTargetList[HWIndex], out FSRT_Usability, out FSRT_C, out FSRT_D, out FSRT_MIN, out FSRT_MAX, out FSRT_S);
                    tempFeatures.Add(FanSpeedRPMTargetList[HWIndex]);
                    if (HWIndex == Index) { FanSpeedRPMTarget = FanSpeedRPMTargetList[HWIndex]; }

                    FSRT_U_List[HWIndex] = FSRT_Usability;
                    FSRT_C_List[HWIndex] = FSRT_C;
                    FSRT_D_List[HWIndex] = FSRT_D;
                    FSRT_Min_List[HWIndex] = FSRT_MIN;
                    FSRT_Max_List[HWIndex] = FSRT_MAX;
                    FSRT_S_List[HWIndex] = FSRT_S;

                    #endregion

                    #region FanSpeedPercentActualFeatureList

                    // The percent actual uses the range layout, so its FSPA dictionaries hold
                    // usability, min, max and now per GPU.
                    Secured<Usability, Value_Usability> FSPA_Usability;
                    Secured<int, Value_int> FSPA_min, FSPA_max, FSPA_now;
                    FanSpeedPercentActualList[HWIndex] = new IntegerRangeFeature(cousin.FanSpeedPercentActualList[HWIndex], out FSPA_Usability, out FSPA_min, out FSPA_max, out FSPA_now);
                    tempFeatures.Add(FanSpeedPercentActualList[HWIndex]);
                    if (HWIndex == Index) { FanSpeedPercentActual = FanSpeedPercentActualList[HWIndex]; }

                    FSPA_Use_List[HWIndex] = FSPA_Usability;
                    FSPA_Min_List[HWIndex] = FSPA_min;
                    FSPA_Max_List[HWIndex] = FSPA_max;
                    FSPA_Now_List[HWIndex] = FSPA_now;

                    #endregion

                    #region FanSpeedPercentTargetFeatureList

                    // The percent target mirrors the RPM target, including the out order:
                    // usability, current, default, min, max, step.
                    Secured<Usability, Value_Usability> FSPT_Usability;
                    Secured<int, Value_int> FSPT_C, FSPT_D, FSPT_MIN, FSPT_MAX, FSPT_S;
                    FanSpeedPercentTargetList[HWIndex] = new IntegerStepsFeature(cousin.FanSpeedPercentTargetList[HWIndex], out FSPT_Usability, out FSPT_C, out FSPT_D, out FSPT_MIN, out FSPT_MAX, out FSPT_S);
                    tempFeatures.Add(FanSpeedPercentTargetList[HWIndex]);
                    if (HWIndex == Index) { FanSpeedPercentTarget = FanSpeedPercentTargetList[HWIndex]; }
                    
                    FSPT_U_List[HWIndex] = FSPT_Usability;
                    FSPT_C_List[HWIndex] = FSPT_C;
                    FSPT_D_List[HWIndex] = FSPT_D;
                    FSPT_Min_List[HWIndex] = FSPT_MIN;
                    FSPT_Max_List[HWIndex] = FSPT_MAX;
                    FSPT_S_List[HWIndex] = FSPT_S;

                    #endregion

                    #region AutoOverclockEnabledFeatureList

                    // hasChanges and hasUpdated can be passed here because the base constructor
                    // call assigned them through its out arguments before this body ran.
                    Secured<Usability, Value_Usability> AOE_Usability;
                    Secured<bool, Value_bool> AOE_C, AOE_D;
                    // Unlike the other features, this one does not take a template from cousin. It
                    // is driven by this aspect's own change and update trackers. Each GPU gets its
                    // own instance, named with its index.
                    AutoOverclockEnabledList[HWIndex] = new AutoOverclockEnabledFeature(hasChanges, hasUpdated,
                        out AOE_Usability, out AOE_C, out AOE_D, FeatureName_AutoOverclockEnabled + "_" + HWIndex.ToString());
                    // The name is built per index; for example, HWIndex 2 gives
                    // FeatureName_AutoOverclockEnabled followed by "_2", so each GPU's instance
                    // gets a distinct name.
                    tempFeatures.Add(AutoOverclockEnabledList[HWIndex]);
                    if (HWIndex == Index) { AutoOverclockEnabled = AutoOverclockEnabledList[HWIndex]; }

                    AutoOverclock_U_List[HWIndex] = AOE_Usability;
                    AutoOverclock_C_List[HWIndex] = AOE_C;
                    AutoOverclock_D_List[HWIndex] = AOE_D;

                    #endregion

                    #region HeatMapSupportFeatureList

                    // Heat map support is a read-only flag per GPU. Its list is
                    // HeatMapSupportList, and the single property it binds is
                    // HeatMapSupportFeature.
                    Secured<Usability, Value_Usability> HMS_Usability;
                    Secured<bool, Value_bool> HMS_C;
                    // The returned usability and current handles are read-only. This feature type
                    // gives back no default handle.
                    HeatMapSupportList[HWIndex] = new BooleanImmutableFeature(cousin.HeatMapSupportList[HWIndex], out HMS_Usability, out HMS_C);
                    tempFeatures.Add(HeatMapSupportList[HWIndex]);
                    if (HWIndex == Index) { HeatMapSupportFeature = HeatMapSupportList[HWIndex]; }

                    HeatMapSupport_U_List[HWIndex] = HMS_Usability;
                    HeatMapSupport_C_List[HWIndex] = HMS_C;

                    #endregion

                    #region TargetTemperatureFeatureList

                    // Target temperature and max fan speed both use the scalar steps feature with
                    // six outs: usability, current, default, min, max, step.
                    Secured<Usability, Value_Usability> TT_U;
                    Secured<int, Value_int> TT_C, TT_D, TT_min, TT_max, TT_s;
                    TargetTemperatureList[HWIndex] = new IntegerStepsFeature(cousin.TargetTemperatureList[HWIndex], out TT_U, out TT_C, out TT_D, out TT_min, out TT_max, out TT_s);
                    tempFeatures.Add(TargetTemperatureList[HWIndex]);
                    if (HWIndex == Index) { TargetTemperature = TargetTemperatureList[HWIndex]; }
                              
                    // After the last iteration, each TT dictionary holds keys 0 to gpuCount-1; for
                    // 2 GPUs, those are keys 0 and 1.
                    TT_U_List[HWIndex] = TT_U;
                    TT_C_List[HWIndex] = TT_C;
                    TT_D_List[HWIndex] = TT_D;
                    TT_Min_List[HWIndex] = TT_min;
                    TT_Max_List[HWIndex] = TT_max;
                    TT_S_List[HWIndex] = TT_s;

                    #endregion

                    #region MaxFanSpeedTargetFeatureList

                    // MaxFanSpeedTargetList is bound to the MaxFanSpeed property, whose name omits
                    // the Target suffix.
                    Secured<Usability, Value_Usability> MFS_U;
                    Secured<int, Value_int> MFS_C, MFS_D, MFS_min, MFS_max, MFS_s;
                    MaxFanSpeedTargetList[HWIndex] = new IntegerStepsFeature(cousin.MaxFanSpeedTargetList[HWIndex], out MFS_U, out MFS_C, out MFS_D, out MFS_min, out MFS_max, out MFS_s);
                    // This is the 29th and last feature added per GPU, so GPU k's block ends at
                    // position 38 + 29k. With 2 GPUs, the last position is 67, and Features holds
                    // 68 entries.
                    tempFeatures.Add(MaxFanSpeedTargetList[HWIndex]);
                    if (HWIndex == Index) { MaxFanSpeed = MaxFanSpeedTargetList[HWIndex]; }

                    MFS_U_List[HWIndex] = MFS_U;
                    MFS_C_List[HWIndex] = MFS_C;
                    MFS_D_List[HWIndex] = MFS_D;
                    MFS_Min_List[HWIndex] = MFS_min;
                    MFS_Max_List[HWIndex] = MFS_max;
                    MFS_S_List[HWIndex] = MFS_s;

                    #endregion
                }

                #endregion
            }

            #endregion

            // Publishing happens once, after all features are built. On the unsupported path, the
            // array holds only the GPU count feature.
            Features = tempFeatures.ToArray();
        }
    }
}
