/*
 * Defines the CPUOverDrive aspect as a fixed set of eleven features, built either fresh or as a
 * cousin of an existing aspect. The fresh constructor lets the base create the shared change and
 * update trackers, then gives those trackers to each feature in turn. It passes every usability,
 * current and default handle back to the caller through out parameters; these secured handles
 * carry the SetValue calls, as done here for EnableACIsEnabled. The cousin constructor copies each
 * feature from the old aspect in the same order and keeps its synchronization flag.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class SCPUOverDrive : SAspect
    {
        /// <summary>
        /// BooleanWriteableFeature, IntegerImmutableFeature and ResultFeature also pass this value
        /// as the aspect name to their base constructors.
        /// </summary>
        public static readonly string AspectName = "CPUOverDrive";

        /// <summary>
        /// These names are passed into the feature constructors below as each feature's own name.
        /// </summary>
        public static readonly string FeatureName_AutoTuneRequest = "AutoTuneRequest";
        public static readonly string FeatureName_AutoTuneProgress = "AutoTuneProgress";
        public static readonly string FeatureName_AutoTuneAbort    = "AutoTuneAbort";
        public static readonly string FeatureName_AutoTuneResume   = "AutoTuneResume";
        public static readonly string FeatureName_AutoTuneResult   = "AutoTuneResult";

        public static readonly string FeatureName_CPU        = "CPU";
        public static readonly string FeatureName_Overdrive  = "Overdrive";
        public static readonly string FeatureName_TestDuration  = "TestDuration";
        public static readonly string FeatureName_DisableOD  = "DisableOD";

        /// <summary>
        /// Each of these fields points to the same object that is stored in Features; the fields
        /// give typed access to them.
        /// </summary>
        public readonly EnableCODFeature EnableCOD;
        public readonly EnableODWarningFeature EnableODWarning;
        public readonly IntegerImmutableFeature AutoTuneProgress;

        public readonly BooleanWriteableFeature AutoTuneAbort;
        public readonly BooleanWriteableFeature AutoTuneResume;

        public readonly ResultFeature AutoTuneResult;

        public readonly IntegerImmutableFeature PerformanceLevel;
        public readonly BooleanWriteableFeature AutoTuneRequest;


        public readonly CPU_Feature      CPUSettings;
        public readonly Overdrive_Feature OverdriveSettings;

        public readonly IntegerImmutableFeature TestDuration;
        public readonly BooleanWriteableFeature DisableOD;
        
        /// <summary>
        /// False for a freshly built aspect, and carried over unchanged by the cousin constructor.
        /// </summary>
        public bool ForSynchronization;

        /// <summary>
        /// Out parameters are grouped by feature in build order. Each group has a usability handle,
        /// then current (_C) handles, plus default (_D) handles where a value is writeable. The
        /// base constructor assigns both tracker outputs before the body runs, which is why every
        /// feature below can take them.
        /// </summary>
        public SCPUOverDrive (
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            out Secured<Usability, Value_Usability> usabilityEnableCOD,
            out Secured<bool, Value_bool> CODIsEnabled_C,
            out Secured<bool, Value_bool> CODIsEnabled_D,
            out Secured<bool, Value_bool> CODControl_C,
            out Secured<bool, Value_bool> CODControl_D,
            out Secured<Usability, Value_Usability> usabilityEnableAC,
            out Secured<bool, Value_bool> EnableAC_Current,
            out Secured<bool, Value_bool> EnableAC_Default,
            out Secured<bool, Value_bool> EnableACIsEnabled_C,
            out Secured<bool, Value_bool> EnableACIsEnabled_D,
            out Secured<Usability, Value_Usability> AutoTuneProgress_U,
            out Secured<int, Value_int> AutoTuneProgress_C,

            out Secured<Usability, Value_Usability> TestDuration_U,
            out Secured<int, Value_int> TestDuration_C,
            
            out Secured<Usability, Value_Usability> AutoTuneRequest_U,
            out Secured<bool, Value_bool> AutoTuneRequest_C,
            out Secured<bool, Value_bool> AutoTuneRequest_D,

            out Secured<Usability, Value_Usability> AutoTuneAbort_U,
            out Secured<bool, Value_bool> AutoTuneAbort_C,
            out Secured<bool, Value_bool> AutoTuneAbort_D,

            out Secured<Usability, Value_Usability> AutoTuneResume_U,
            out Secured<bool, Value_bool> AutoTuneResume_C,
            out Secured<bool, Value_bool> AutoTuneResume_D,

            out Secured<Usability, Value_Usability> AutoTuneResult_U,
            out Secured<Result, Value_result> AutoTuneResult_C,
            out Secured<Result, Value_result> AutoTuneResult_D,

            out Secured<Usability, Value_Usability> CPU_U,
            out Secured<double, Value_double> CurrentClock_C,
            out Secured<double, Value_double> CurrentMultiplier_C,
            out Secured<double, Value_double> CurrentVoltage_C,
            out Secured<Usability, Value_Usability> Overdrive_U,
            out Secured<List<double>, Value_doubleList> Clocks_C,
            out Secured<List<double>, Value_doubleList> Voltages_C,
            out Secured<int, Value_int> Count_C,
            out Secured<double, Value_double> TargetClockIndex_C,
            out Secured<double, Value_double> TargetClockIndex_D,
            out Secured<Usability, Value_Usability> DisableOD_U,
            out Secured<bool, Value_bool> DisableOD_C,
            out Secured<bool, Value_bool> DisableOD_D
            )
            : base (AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Features are collected here and turned into the Features array at the end, so the
            // array order is exactly the build order below.
            var features = new List<Feature> ();

            // EnableCOD returns two current and default pairs, CODIsEnabled and CODControl, in
            // addition to its usability handle.
            EnableCOD = new EnableCODFeature (hasChanges, hasUpdated, out usabilityEnableCOD, out CODIsEnabled_C, out CODIsEnabled_D, out CODControl_C, out CODControl_D);
            features.Add (EnableCOD);
            EnableODWarning = new EnableODWarningFeature (hasChanges, hasUpdated, out usabilityEnableAC, out EnableAC_Current, out EnableAC_Default, out EnableACIsEnabled_C, out EnableACIsEnabled_D);
            // Right after construction, both the current and the default EnableACIsEnabled handles
            // are set to true. No other handle receives a value in this constructor.
            EnableACIsEnabled_C.SetValue (true);
            EnableACIsEnabled_D.SetValue (true);

            features.Add (EnableODWarning);

            // Progress and TestDuration are read-only, so they take only the update tracker and
            // return no default handle. The simple features here pass null as the persistence
            // name, which leaves their PersistentID null.
            AutoTuneProgress = new IntegerImmutableFeature (hasUpdated, out AutoTuneProgress_U, out AutoTuneProgress_C, FeatureName_AutoTuneProgress, null);
            features.Add (AutoTuneProgress);

            AutoTuneRequest = new BooleanWriteableFeature (hasChanges, hasUpdated, out AutoTuneRequest_U, out AutoTuneRequest_C, out AutoTuneRequest_D, FeatureName_AutoTuneRequest, null);
            features.Add (AutoTuneRequest);

            AutoTuneAbort = new BooleanWriteableFeature (hasChanges, hasUpdated, out AutoTuneAbort_U, out AutoTuneAbort_C, out AutoTuneAbort_D, FeatureName_AutoTuneAbort, null);
            features.Add (AutoTuneAbort);

            AutoTuneResume = new BooleanWriteableFeature (hasChanges, hasUpdated, out AutoTuneResume_U, out AutoTuneResume_C, out AutoTuneResume_D, FeatureName_AutoTuneResume, null);
            features.Add (AutoTuneResume);

            // ResultFeature takes no name or persistence name; it names itself internally.
            AutoTuneResult = new ResultFeature (hasChanges, hasUpdated, out AutoTuneResult_U, out AutoTuneResult_C, out AutoTuneResult_D);
            features.Add (AutoTuneResult);

            // The CPU feature receives only the update tracker and returns current handles for
            // clock, multiplier and voltage, with no defaults.
            CPUSettings = new CPU_Feature (hasUpdated, out CPU_U, out CurrentClock_C, out CurrentMultiplier_C, out CurrentVoltage_C, FeatureName_CPU);
            features.Add (CPUSettings);

            // The overdrive feature receives both trackers. Its clocks, voltages and count return
            // current handles only, while the target clock index returns both current and default.
            OverdriveSettings = new Overdrive_Feature (hasChanges, hasUpdated, out Overdrive_U, out Clocks_C, out Voltages_C, out Count_C, out TargetClockIndex_C, out TargetClockIndex_D, FeatureName_Overdrive);
            features.Add (OverdriveSettings);

            TestDuration = new IntegerImmutableFeature (hasUpdated, out TestDuration_U, out TestDuration_C, FeatureName_TestDuration, null);
            features.Add (TestDuration);

            DisableOD = new BooleanWriteableFeature (hasChanges, hasUpdated, out DisableOD_U, out DisableOD_C, out DisableOD_D, FeatureName_DisableOD, null);
            features.Add (DisableOD);

            ForSynchronization = false;
            // Eleven features in all. The cousin constructor builds the same eleven in the same
            // order, so positions in Features match between an aspect and its cousin.
            Features = features.ToArray ();
        }

        /// <summary>
        /// Construct a Cousin to this CPU
        /// </summary>
        public SCPUOverDrive (SCPUOverDrive old) : base (old)
        {
            // Each feature is rebuilt from the matching feature of old through its copy
            // constructor, in the same order as the fresh constructor. No secured handles are
            // returned, and the base copies its state from old.
            var features = new List<Feature> ();

            EnableCOD = new EnableCODFeature (old.EnableCOD);
            features.Add (EnableCOD);
            EnableODWarning = new EnableODWarningFeature(old.EnableODWarning);
            features.Add(EnableODWarning);
            AutoTuneProgress = new IntegerImmutableFeature (old.AutoTuneProgress);
            features.Add (AutoTuneProgress);

            AutoTuneRequest = new BooleanWriteableFeature (old.AutoTuneRequest);
            features.Add (AutoTuneRequest);

            AutoTuneAbort = new BooleanWriteableFeature (old.AutoTuneAbort);
            features.Add (AutoTuneAbort);

            AutoTuneResume = new BooleanWriteableFeature (old.AutoTuneResume);
            features.Add (AutoTuneResume);

            AutoTuneResult = new ResultFeature (old.AutoTuneResult);
            features.Add (AutoTuneResult);

            CPUSettings = new CPU_Feature (old.CPUSettings);
            features.Add (CPUSettings);

            OverdriveSettings = new Overdrive_Feature (old.OverdriveSettings);
            features.Add (OverdriveSettings);

            TestDuration = new IntegerImmutableFeature (old.TestDuration);
            features.Add (TestDuration);
            DisableOD = new BooleanWriteableFeature (old.DisableOD);
            features.Add (DisableOD);

            // Unlike the fresh constructor, which always starts at false, this keeps whatever flag
            // the old aspect held.
            ForSynchronization = old.ForSynchronization;
            Features = features.ToArray ();
        }
    }
}
