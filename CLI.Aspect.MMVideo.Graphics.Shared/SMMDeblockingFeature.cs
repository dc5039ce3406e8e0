/*
 * Models deblocking as a feature with a stepped integer strength, an on/off switch, and four
 * read-only limits (minimum, maximum, step and an adjustable flag). All three constructors follow
 * one order: build the limits, build the strength against those new limits, build the switch, then
 * fill Writeables and Immutables on the base Feature. The first constructor creates everything
 * from two Tracking objects and string paths, and the second derives each property from a cousin
 * instance. Both return Secured handles for all eight values and the usability through out
 * parameters, so the caller can reach them; the copy constructor returns none.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    using System;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Semi Deblocking Feature
    /// </summary>
    [Serializable]
    public sealed class SMMDeblockingFeature : Feature
    {
        #region Constants

        /// <summary>
        /// feature name
        /// </summary>
        private const string FeatureName = "Deblocking";

        /// <summary>
        /// feature path
        /// </summary>
        private const string FeaturePath = "Deblocking_Deblocking";

        #endregion

        #region Immutable

        /// <summary>
        /// Immutable Min Value
        /// </summary>
        public readonly IntegerImmutableProperty minValue;

        /// <summary>
        /// Immutable Max Value
        /// </summary>
        public readonly IntegerImmutableProperty maxValue;

        /// <summary>
        /// Immutable Step
        /// </summary>
        public readonly IntegerImmutableProperty stepValue;

        /// <summary>
        /// Immutable Adjustable Value
        /// </summary>
        public readonly BooleanImmutableProperty adjustableValue;

        #endregion

        #region Writeable

        /// <summary>
        /// Writeable SMM Deblocking Value
        /// </summary>
        public readonly IntegerStepsProperty deblockingCtrl;

        /// <summary>
        /// Writeable SMM Deblocking Control
        /// </summary>
        public readonly BooleanWriteableProperty enableDeblockingCtrl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new FL instance of the SMM DeblockingFeature class.
        /// </summary>
        public SMMDeblockingFeature(
                out Secured<int, Value_int> deblockingCurrent,
                out Secured<int, Value_int> deblockingDefault,
                out Secured<bool, Value_bool> enableDeblockingCurrent,
                out Secured<bool, Value_bool> enableDeblockingDefault,
                out Secured<int, Value_int> deblockingMinValue,
                out Secured<int, Value_int> deblockingMaxValue,
                out Secured<int, Value_int> deblockingStep,
                out Secured<bool, Value_bool> deblockingAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                Tracking hasChanges,
                Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // append internal path to the Immutables
            this.minValue = new IntegerImmutableProperty(hasUpdated, out deblockingMinValue, "Deblocking_DeblockingMin");
            // Limits are tied only to hasUpdated and named "Deblocking_" plus a suffix; the
            // controls below take hasChanges as well.
            this.maxValue = new IntegerImmutableProperty(hasUpdated, out deblockingMaxValue, "Deblocking_DeblockingMax");
            this.stepValue = new IntegerImmutableProperty(hasUpdated, out deblockingStep, "Deblocking_DeblockingStep");
            // This flag is passed to the strength control below as its fourth limit.
            this.adjustableValue = new BooleanImmutableProperty(hasUpdated, out deblockingAdjustableValue, "Deblocking_DeblockingAdjustable");

            // append internal path to the Writeables
            this.deblockingCtrl = new IntegerStepsProperty(hasChanges, hasUpdated, out deblockingCurrent, out deblockingDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue, FeaturePath);
            // Unlike the strength, the switch uses a literal path rather than FeaturePath and is
            // given no limits.
            this.enableDeblockingCtrl = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableDeblockingCurrent, out enableDeblockingDefault, "Deblocking_EnableDeblocking");

            // Writeables holds the two controls, strength first, and Immutables holds the four
            // limits. A property built above but left out of these arrays is not part of either
            // list.
            this.Writeables = new IWriteable[] { this.deblockingCtrl, this.enableDeblockingCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Initializes a new FL instance of the SMM DeblockingFeature class.
        /// </summary>
        public SMMDeblockingFeature(
                out Secured<int, Value_int> deblockingCurrent,
                out Secured<int, Value_int> deblockingDefault,
                out Secured<bool, Value_bool> enableDeblockingCurrent,
                out Secured<bool, Value_bool> enableDeblockingDefault,
                out Secured<int, Value_int> deblockingMinValue,
                out Secured<int, Value_int> deblockingMaxValue,
                out Secured<int, Value_int> deblockingStep,
                out Secured<bool, Value_bool> deblockingAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                SMMDeblockingFeature cousin)
            : base(cousin, out usability)
        {
            // Every limit copies from the cousin's limit of the same kind and fills its out
            // parameter with a new Secured handle, meeting the C# rule that each out parameter is
            // assigned before the constructor returns.
            this.minValue = new IntegerImmutableProperty(cousin.minValue, out deblockingMinValue);
            this.maxValue = new IntegerImmutableProperty(cousin.maxValue, out deblockingMaxValue);
            this.stepValue = new IntegerImmutableProperty(cousin.stepValue, out deblockingStep);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out deblockingAdjustableValue);

            // The cousin supplies the strength's state, but the limits must be this instance's,
            // already assigned just above; reordering these lines would pass null readonly fields.
            this.deblockingCtrl = new IntegerStepsProperty(cousin.deblockingCtrl, out deblockingCurrent, out deblockingDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch only needs the cousin's switch, so it has no ordering constraint against
            // the limits.
            this.enableDeblockingCtrl = new BooleanWriteableProperty(cousin.enableDeblockingCtrl, out enableDeblockingCurrent, out enableDeblockingDefault);

            // Rebuilt in the same order as the first constructor, so both kinds of instance list
            // their properties the same way.
            this.Writeables = new IWriteable[] { this.deblockingCtrl, this.enableDeblockingCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Implements the copy constructor.
        /// </summary>
        /// <param name="old">The SMMDeblockingFeature instance to copy.</param>
        public SMMDeblockingFeature(SMMDeblockingFeature old)
            : base(old)
        {
            // The copy constructor has no out parameters: the limits are built from the old
            // instance's limits, and no handles go back to the caller.
            this.minValue = new IntegerImmutableProperty(old.minValue);
            this.maxValue = new IntegerImmutableProperty(old.maxValue);
            this.stepValue = new IntegerImmutableProperty(old.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(old.adjustableValue);

            // The limits passed are the copies built just above, as in the other two constructors.
            this.deblockingCtrl = new IntegerStepsProperty(old.deblockingCtrl, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch is copied from the old switch alone.
            this.enableDeblockingCtrl = new BooleanWriteableProperty(old.enableDeblockingCtrl);

            // Same array contents and order as the other two constructors.
            this.Writeables = new IWriteable[] { this.deblockingCtrl, this.enableDeblockingCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }
        #endregion
    }
}
