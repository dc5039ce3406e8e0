/*
 * Holds the VPURecover aspect: an SVPURecover instance owns two features, and each feature owns
 * one writeable control, one over ED values and one over DE values. Each class has three
 * constructors: a fresh one, a cousin one that builds from a matching instance, and a copy one
 * that takes an old instance. The aspect calls the same kind of constructor on each feature, and
 * each feature calls the same kind on its control. On the fresh and cousin paths, Secured handles
 * for usability, current and default values reach the caller through out parameters that pass down
 * this chain to the base classes. Both features and both controls share the Tracking pair that the
 * aspect's base produces.
 */
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    using System;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;

    // interface logic
    // INTERFACE
    public interface IVPURecoverAspect
    {
        /// <summary>
        /// Results come back through ref arguments, so the caller must initialise needReboot,
        /// filePath and DEMAdapterIndex before the call and read them afterwards; the bool return
        /// is separate from these three.
        /// </summary>
        bool GetDriverDumpData(ref bool needReboot, ref string filePath, ref int DEMAdapterIndex);
    }

    // DisableSmartSave_Control
    [Serializable]
    public sealed class DisableSmartSave_Control : Writeable<ED, Value_ED>
    {
        /// <summary>
        /// Only the fresh constructor passes this name to the base Writeable; the cousin and copy
        /// constructors pass none.
        /// </summary>
        private static readonly string MyName;
        //---------------------CONSTRUCTORS---------------------

        static DisableSmartSave_Control()
        {
            MyName = "DisableSmartSave_Control";
        }

        /// <summary>
        /// The body assigns nothing, and C# requires every out parameter to be set before the
        /// constructor returns, so the base Writeable must assign currentValue and defaultValue.
        /// </summary>
        internal DisableSmartSave_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<ED, Value_ED> currentValue, out Secured<ED, Value_ED> defaultValue)
            : base(
                MyName,
                hasChanges,
                hasUpdated,
                out currentValue,
                out defaultValue
            )
        {
            // do nothing
        }

        /// <summary>
        /// Builds from a same-typed cousin control but still hands the caller new current and
        /// default handles; this path passes no name and no Tracking objects.
        /// </summary>
        internal DisableSmartSave_Control(DisableSmartSave_Control cousin, out Secured<ED, Value_ED> currentValue, out Secured<ED, Value_ED> defaultValue)
            : base(
                cousin,
                out currentValue,
                out defaultValue
            )
        {
            // do nothing
        }

        /// <summary>
        /// Copy constructor: it yields no Secured handles, so the caller holds none for the new
        /// instance.
        /// </summary>
        internal DisableSmartSave_Control(DisableSmartSave_Control old)
            : base(
                old
            )
        {
            // do nothing
        }

        //-----------------------METHODS------------------------

        protected override bool Validate(ED value)
        {
            // Validation goes wholly to Value_ED.TryValidate, so that method, not this control,
            // decides which ED values are accepted.
            return Value_ED.TryValidate(value);
        }
    }

    // DisableSmartSave_Feature
    [Serializable]
    public sealed partial class DisableSmartSave_Feature : Feature
    {
        public static readonly string MyName;
        /// <summary>
        /// Readonly and set once in every constructor, before Writeables is built from it.
        /// </summary>
        public readonly DisableSmartSave_Control Control;
        //---------------------CONSTRUCTORS---------------------
        static DisableSmartSave_Feature()
        {
            MyName = "DisableSmartSave";
        }

        internal DisableSmartSave_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<ED, Value_ED> currentValue, out Secured<ED, Value_ED> defaultValue)
            : base(
                MyName,
                hasChanges,
                hasUpdated,
                out usability
            )
        {
            // Passes the same Tracking pair that the feature's base received, so the feature and
            // its control report through one shared pair of objects.
            Control = new DisableSmartSave_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Holds exactly one entry; it must be assigned after Control, or the array would
            // contain null.
            Writeables = new IWriteable[] { Control };
        }

        internal DisableSmartSave_Feature(DisableSmartSave_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<ED, Value_ED> currentValue, out Secured<ED, Value_ED> defaultValue)
            : base(
                (Feature)cousin,
                out usability
            )
        {
            // Pairs the new control with the cousin's control, just as the feature's base was
            // given the cousin feature.
            Control = new DisableSmartSave_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };
        }

        internal DisableSmartSave_Feature(DisableSmartSave_Feature old)
            : base(
                (Feature)old
            )
        {
            // The copy path copies the old feature's control too, so the copied feature never
            // shares a control instance with the old one.
            Control = new DisableSmartSave_Control(old.Control);

            Writeables = new IWriteable[] { Control };
        }
    }

    // VPUEnableSubmissionBox_Control
    [Serializable]
    public sealed class VPUEnableSubmissionBox_Control : Writeable<DE, Value_DE>
    {
        private static readonly string MyName;
        //---------------------CONSTRUCTORS---------------------

        static VPUEnableSubmissionBox_Control()
        {
            MyName = "VPUEnableSubmissionBox_Control";
        }

        internal VPUEnableSubmissionBox_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(
                MyName,
                hasChanges,
                hasUpdated,
                out currentValue,
                out defaultValue
            )
        {
            // do nothing
        }

        internal VPUEnableSubmissionBox_Control(VPUEnableSubmissionBox_Control cousin, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(
                cousin,
                out currentValue,
                out defaultValue
            )
        {
            // do nothing
        }

        internal VPUEnableSubmissionBox_Control(VPUEnableSubmissionBox_Control old)
            : base(
                old
            )
        {
            // do nothing
        }

        //-----------------------METHODS------------------------

        protected override bool Validate(DE value)
        {
            // Validation goes wholly to Value_DE.TryValidate; this control adds no rule of its own
            // for DE values.
            return Value_DE.TryValidate(value);
        }
    }

    // VPUEnableSubmissionBox_Feature
    [Serializable]
    public sealed partial class VPUEnableSubmissionBox_Feature : Feature
    {
        public static readonly string MyName;
        /// <summary>
        /// Readonly and assigned before Writeables in each constructor, as in
        /// DisableSmartSave_Feature.
        /// </summary>
        public readonly VPUEnableSubmissionBox_Control Control;
        //---------------------CONSTRUCTORS---------------------
        static VPUEnableSubmissionBox_Feature()
        {
            MyName = "VPUEnableSubmissionBox";
        }

        internal VPUEnableSubmissionBox_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(
                MyName,
                hasChanges,
                hasUpdated,
                out usability
            )
        {
            // Uses the same Tracking pair as this feature, which is also the pair that SVPURecover
            // gives its other feature.
            Control = new VPUEnableSubmissionBox_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Must follow the Control assignment so that the single-entry array holds the new
            // control, not null.
            Writeables = new IWriteable[] { Control };
        }

        internal VPUEnableSubmissionBox_Feature(VPUEnableSubmissionBox_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(
                (Feature)cousin,
                out usability
            )
        {
            Control = new VPUEnableSubmissionBox_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };
        }

        internal VPUEnableSubmissionBox_Feature(VPUEnableSubmissionBox_Feature old)
            : base(
                (Feature)old
            )
        {
            Control = new VPUEnableSubmissionBox_Control(old.Control);

            Writeables = new IWriteable[] { Control };
        }
    }

    // SVPURecover
    [Serializable]
    public sealed partial class SVPURecover : SAspect
    {
        public static readonly string AspectName;
        /// <summary>
        /// Built in each constructor with the same kind of constructor that the aspect itself used.
        /// </summary>
        public readonly VPUEnableSubmissionBox_Feature EnableSubmission;
        /// <summary>
        /// Built with the same kind of constructor that the aspect used, so fresh, cousin and copy
        /// paths stay parallel.
        /// </summary>
        public readonly DisableSmartSave_Feature DisableSmartSave;
        //---------------------CONSTRUCTORS---------------------
        static SVPURecover()
        {
            AspectName = "VPURecover";
        }

        public SVPURecover(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<DE, Value_DE> enableSubmission_Current, out Secured<DE, Value_DE> enableSubmission_Default, out Secured<ED, Value_ED> disableSmartSave_Current, out Secured<ED, Value_ED> disableSmartSave_Default,
            out Secured<Usability, Value_Usability> usabilityEnableSubmission,
            out Secured<Usability, Value_Usability> usabilityDisableSmartSave
            )
            : base(
                AspectName,
                iAspect,
                out usabilityAspect,
                out hasChanges,
                out hasUpdated,
                profileOptions,
                nulldriver
            )
        {
            // hasChanges and hasUpdated can be used here because the base constructor takes them
            // as out arguments and so must have assigned them before this body runs; both features
            // receive that same pair.
            EnableSubmission = new VPUEnableSubmissionBox_Feature(hasChanges, hasUpdated, out usabilityEnableSubmission, out enableSubmission_Current, out enableSubmission_Default);
            DisableSmartSave = new DisableSmartSave_Feature(hasChanges, hasUpdated, out usabilityDisableSmartSave, out disableSmartSave_Current, out disableSmartSave_Default);

            // The order is EnableSubmission, then DisableSmartSave, and all three constructors
            // keep it.
            Features = new Feature[] { EnableSubmission, DisableSmartSave };
        }

        /// <summary>
        /// The cousin variant takes no nulldriver flag and gives the cousin to the base instead;
        /// each feature is then built from the cousin's matching feature.
        /// </summary>
        public SVPURecover(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<DE, Value_DE> enableSubmission_Current, out Secured<DE, Value_DE> enableSubmission_Default, out Secured<ED, Value_ED> disableSmartSave_Current, out Secured<ED, Value_ED> disableSmartSave_Default,
            out Secured<Usability, Value_Usability> usabilityEnableSubmission,
            out Secured<Usability, Value_Usability> usabilityDisableSmartSave,
            SVPURecover cousin
            )
            : base(
                AspectName,
                iAspect,
                out usabilityAspect,
                out hasChanges,
                out hasUpdated,
                profileOptions,
                cousin
            )
        {
            // Usability, current and default handles for the new features go back to the caller,
            // although the features come from the cousin's instances.
            EnableSubmission = new VPUEnableSubmissionBox_Feature(cousin.EnableSubmission, out usabilityEnableSubmission, out enableSubmission_Current, out enableSubmission_Default);
            DisableSmartSave = new DisableSmartSave_Feature(cousin.DisableSmartSave, out usabilityDisableSmartSave, out disableSmartSave_Current, out disableSmartSave_Default);

            Features = new Feature[] { EnableSubmission, DisableSmartSave };
        }

        /// <summary>
        /// Copy constructor: it exposes no Secured handles or Tracking objects to the caller,
        /// unlike the two constructors above.
        /// </summary>
        public SVPURecover(SVPURecover old)
            : base(
                old
            )
        {
            // Each feature is copied from the old aspect's matching feature, which in turn copies
            // its control.
            EnableSubmission = new VPUEnableSubmissionBox_Feature(old.EnableSubmission);
            DisableSmartSave = new DisableSmartSave_Feature(old.DisableSmartSave);

            Features = new Feature[] { EnableSubmission, DisableSmartSave };
        }
    }
}
