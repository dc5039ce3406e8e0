/*
 * Bundles one writeable integer, Want, with three read-only bounds, Min, Max and Step, as a single
 * feature. Each of the three constructors builds Step, Min and Max first, then builds a Want that
 * validates against those new instances. Each then registers the bounds as Immutables and Want as
 * the only Writeable. The first constructor creates fresh values, and the second copies from a
 * cousin. Both hand the Secured value handles back through out parameters, while the copy from an
 * old feature returns none.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    /// <summary>
    /// Feature with a writeable "Want" value and read-only Min, Max and Step. PersistentID is set
    /// only in the first constructor.
    /// </summary>
    [Serializable]
    public sealed class IntegerStepsFeature : Feature
    {
        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;

        /// <summary>
        /// Unless Step is 0, Want rejects values outside the current [Min, Max] of these three
        /// fields.
        /// </summary>
        public readonly IntegerStepsProperty Want;

        //// Properties
        public static readonly string PropertyName_Mininum = "Mininum";
        public static readonly string PropertyName_Maximum = "Maximum";
        public static readonly string PropertyName_Step = "Step";
        /// <summary>
        /// Of these four names, the constructors use only this one, as Want's name in the first
        /// constructor.
        /// </summary>
        public static readonly string PropertyName_Want = "Want";

        internal IntegerStepsFeature(Tracking hasChanges, Tracking hasUpdated,
                                out Secured<Usability, Value_Usability> usability,
                                out Secured<int, Value_int> currentValue,
            out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> minValue,
                                out Secured<int, Value_int> maxValue,
                                out Secured<int, Value_int> stepValue, string myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // myName is used both as the base feature name and as the persistent ID.
            PersistentID = myName;

            // Min, Max and Step must be created before Want, because Want keeps references to
            // these exact instances for its validation.
            this.Step = new IntegerImmutableProperty(hasUpdated, out stepValue);

            this.Min = new IntegerImmutableProperty(hasUpdated, out minValue);
            this.Max = new IntegerImmutableProperty(hasUpdated, out maxValue);

            // Want receives both hasChanges and hasUpdated, while the bounds above receive only
            // hasUpdated.
            this.Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue,
                                out defaultValue, Min, Max, Step, PropertyName_Want);

            // The bounds are listed in Min, Max, Step order, not in the order they were built.
            base.Immutables = new IImmutable[] { Min, Max, Step };
            base.Writeables = new IWriteable[] { Want };
        }

        internal IntegerStepsFeature(IntegerStepsFeature cousin,
                             out Secured<Usability, Value_Usability> usability,
                             out Secured<int, Value_int> currentValue,
                                                     out Secured<int, Value_int> defaultValue,
                                                     out Secured<int, Value_int> minValue,
                                                     out Secured<int, Value_int> maxValue,
                                                     out Secured<int, Value_int> stepValue)
            : base(cousin, out usability)
        {
            // The cousin's bounds are rebuilt first, and Want validates against these new Min,
            // Max and Step.
            this.Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
            this.Min = new IntegerImmutableProperty(cousin.Min, out minValue);
            this.Max = new IntegerImmutableProperty(cousin.Max, out maxValue);

            // Want takes its values from cousin.Want through its base copy, but its bounds are
            // this feature's new Min, Max and Step, not the cousin's.
            this.Want = new IntegerStepsProperty(cousin.Want, out currentValue, out defaultValue, this.Min, this.Max, this.Step);

            base.Immutables = new IImmutable[] { Min, Max, Step };
            base.Writeables = new IWriteable[] { Want };
        }

        internal IntegerStepsFeature(IntegerStepsFeature old)
            : base(old)
        {
            // Want is copied from old.Want and validates against these copied Min, Max and Step.
            this.Step = new IntegerImmutableProperty(old.Step);
            this.Min = new IntegerImmutableProperty(old.Min);
            this.Max = new IntegerImmutableProperty(old.Max);

            // No out handles are produced here, so the caller gets no Secured access to the copied
            // values.
            this.Want = new IntegerStepsProperty(old.Want, this.Min, this.Max, this.Step);

            base.Immutables = new IImmutable[] { Min, Max, Step };
            base.Writeables = new IWriteable[] { Want };
        }
    }
}
