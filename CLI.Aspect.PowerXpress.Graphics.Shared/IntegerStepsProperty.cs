/*
 * Pairs a read-only integer property with a writeable integer whose Validate reads three read-only
 * properties: a minimum, a maximum and a step. It reads them by reference at validation time.
 * IntegerStepsFeature creates those three immutables first and passes them into the writeable Want
 * property. Want therefore validates against the same instances the feature lists in Immutables.
 * On the cousin and copy paths the feature rebuilds the bounds and then hands the new ones to
 * Want, so a derived feature never checks values against another feature's bounds.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Integer Property
    /** Read-only integer control */
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<Int32, Value_int>
    {
        /// <summary>
        /// The fixed name given to every read-only integer created through the first constructor,
        /// including the feature's Min, Max and Step.
        /// </summary>
        public static readonly String MyName = "IntImutableProperty";
        #region Constructors

        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<Int32, Value_int> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<Int32, Value_int> currentValue)
            : base(cousin, out currentValue)
        { }

        internal IntegerImmutableProperty(IntegerImmutableProperty old)
            : base(old)
        { }
        #endregion

    }

    /** New Writeable integer control*/
    [Serializable]
    public sealed class IntegerStepsProperty : Writeable<Int32, Value_int>
    {
        /** Reference to min value control*/
        private readonly IntegerImmutableProperty Min;

        /** Reference to max value control*/
        private readonly IntegerImmutableProperty Max;

        /** Reference to step value control*/
        private readonly IntegerImmutableProperty Step;

        #region Constructors

        /**Constructor for intializaing all controls with ignoring its cousins for this control*/
        internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated,
                                      out Secured<Int32, Value_int> currentValue,
                                      out Secured<Int32, Value_int> defaultValue,
                                      IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The bound objects are kept by reference and read only inside Validate. Later updates
            // to their current values change what is accepted without rebuilding this property.
            Min = min;
            Max = max;
            Step = step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<Int32, Value_int> currentValue, out Secured<Int32, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // This overload shares the cousin's bound objects. IntegerStepsFeature uses the
            // overload that takes new bounds instead.
            Min = cousin.Min;
            Max = cousin.Max;
            Step = cousin.Step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<Int32, Value_int> currentValue, out Secured<Int32, Value_int> defaultValue,
                                      IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Validates against the given bound objects rather than the cousin's.
            Min = min;
            Max = max;
            Step = step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty old, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
            : base(old)
        {
            // Validates against the given bound objects (the copied feature's) rather than old's.
            Min = min;
            Max = max;
            Step = step;
        }
        #endregion

        #region Property Overrides
        /** Validation implementation */
        protected override bool Validate(Int32 value)
        {
            /** Workaround for when m_aCurrentValue is not initialized but default value is used,which causes Value_Step to be 0.  */
            if (Step.Current == 0)
            {
                // A zero step accepts any value before Min and Max are looked at: with Min 0, Max
                // 10 and Step 0, the value 50 passes. Otherwise the value must lie in Min..Max
                // inclusive and Step must be positive, so a step of -1 rejects every value. Step
                // is not used as an increment: with Min 1, Max 9 and Step 2, the value 4 passes.
                return true;
            }

            /** Verify if intended value is w/in tolerances(min and max values) and the Step value is positive*/
            return ((value >= Min.Current) && (value <= Max.Current) && (0 < Step.Current));
        }
        #endregion
    }

    #endregion

    #region Feature - IntegerStepsFeature

    /// <summary>
    /// Feature made of three read-only integers (Min, Max, Step) and one writeable integer (Want)
    /// that is validated against them.
    /// </summary>
    [Serializable]
    public sealed class IntegerStepsFeature : Feature
    {
        public static readonly String PropertyName_Mininum = "Mininum";
        public static readonly String PropertyName_Maximum = "Maximum";
        public static readonly String PropertyName_Step = "Step";
        /// <summary>
        /// Used as Want's name in the first constructor; the three immutables are named by
        /// IntegerImmutableProperty.MyName instead.
        /// </summary>
        public static readonly String PropertyName_Want = "Want";

        /// <summary>
        /// The same instances appear in Immutables and are held by Want for validation, so updating
        /// one of them affects both.
        /// </summary>
        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;
        public readonly IntegerStepsProperty Want;

        #region Constructors

        internal IntegerStepsFeature(Tracking hasChanges, Tracking hasUpdated,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<Int32, Value_int> currentValue,
                                    out Secured<Int32, Value_int> defaultValue,
                                    out Secured<Int32, Value_int> minValue,
                                    out Secured<Int32, Value_int> maxValue,
                                    out Secured<Int32, Value_int> stepValue,
                                    String myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // Only the first constructor sets PersistentID; the cousin and copy paths leave it to
            // the base constructor.
            this.PersistentID = myName;
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
            
            // The bounds must exist before Want is built, because Want keeps the references it is
            // given at construction.
            Step = new IntegerImmutableProperty(hasUpdated, out stepValue);
            Min = new IntegerImmutableProperty(hasUpdated, out minValue);
            Max = new IntegerImmutableProperty(hasUpdated, out maxValue);
            Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, Step, PropertyName_Want);

            // Min, Max and Step are the feature's immutables, and Want is its only writeable.
            this.Immutables = new IImmutable[] { Min, Max, Step };
            this.Writeables = new IWriteable[] { Want };
        }

        internal IntegerStepsFeature(IntegerStepsFeature cousin, out Secured<Usability, Value_Usability> usability,
                                     out Secured<Int32, Value_int> currentValue,
                                     out Secured<Int32, Value_int> defaultValue,
                                     out Secured<Int32, Value_int> minValue,
                                     out Secured<Int32, Value_int> maxValue,
                                     out Secured<Int32, Value_int> stepValue)
            : base(cousin, out usability)
        {
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
            Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
            Min = new IntegerImmutableProperty(cousin.Min, out minValue);
            Max = new IntegerImmutableProperty(cousin.Max, out maxValue);
            // The freshly built bounds are passed in so that Want validates against this feature's
            // properties rather than the cousin's.
            Want = new IntegerStepsProperty(cousin.Want, out currentValue, out defaultValue, Min, Max, Step);

            this.Immutables = new IImmutable[] { Min, Max, Step };
            this.Writeables = new IWriteable[] { Want };
        }

        internal IntegerStepsFeature(IntegerStepsFeature old)
            : base(old)
        {
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;

            Step = new IntegerImmutableProperty(old.Step);
            Min = new IntegerImmutableProperty(old.Min);
            Max = new IntegerImmutableProperty(old.Max);
            // As on the cousin path, Want is tied to the copied bounds just created, not to old's.
            Want = new IntegerStepsProperty(old.Want, Min, Max, Step);

            this.Immutables = new IImmutable[] { Min, Max, Step };
            this.Writeables = new IWriteable[] { Want };
        }

        #endregion

    }

    #endregion

}
