/*
 * Models color vibrance as a feature with a stepped integer level, an on/off switch, and four
 * read-only limits (minimum, maximum, step and an adjustable flag) that the level is built
 * against. Each of the three constructors builds the four limits first, then the two controls,
 * passing the new limits into the level. It then registers the controls in Writeables and the
 * limits in Immutables on the base Feature. The first constructor starts from two Tracking objects
 * and string paths, and the second from a cousin instance; both hand back a Secured handle for
 * every value through out parameters, while the copy constructor hands back none.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    using System;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Semi ColorVibrance Feature
    /// </summary>
    [Serializable]
    public sealed class SMMColorVibranceFeature : Feature
    {
        #region Constants

        /// <summary>
        /// feature name
        /// </summary>
        private const string FeatureName = "ColorVibrance";

        /// <summary>
        /// feature path
        /// </summary>
        private const string FeaturePath = "ColorVibrance_ColorVibrance";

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
        /// Writeable SMM ColorVibrance Value
        /// </summary>
        public readonly IntegerStepsProperty colorVibranceCtrl;

        /// <summary>
        /// Writeable SMM ColorVibrance Control
        /// </summary>
        public readonly BooleanWriteableProperty enableColorVibranceCtrl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new FL instance of the SMM ColorVibranceFeature class.
        /// </summary>
        public SMMColorVibranceFeature(
                out Secured<int, Value_int> colorVibranceCurrent,
                out Secured<int, Value_int> colorVibranceDefault,
                out Secured<bool, Value_bool> enableColorVibranceCurrent,
                out Secured<bool, Value_bool> enableColorVibranceDefault,
                out Secured<int, Value_int> colorVibranceMinValue,
                out Secured<int, Value_int> colorVibranceMaxValue,
                out Secured<int, Value_int> colorVibranceStep,
                out Secured<bool, Value_bool> colorVibranceAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                Tracking hasChanges,
                Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // append internal path to the Immutables
            this.minValue = new IntegerImmutableProperty(hasUpdated, out colorVibranceMinValue, "ColorVibrance_ColorVibranceMin");
            // Each limit path is the feature name, an underscore and a suffix. The limits get only
            // hasUpdated, while the two controls below also get hasChanges.
            this.maxValue = new IntegerImmutableProperty(hasUpdated, out colorVibranceMaxValue, "ColorVibrance_ColorVibranceMax");
            this.stepValue = new IntegerImmutableProperty(hasUpdated, out colorVibranceStep, "ColorVibrance_ColorVibranceStep");
            // The adjustable flag is the fourth limit handed to the level below, alongside min,
            // max and step.
            this.adjustableValue = new BooleanImmutableProperty(hasUpdated, out colorVibranceAdjustableValue, "ColorVibrance_ColorVibranceAdjustable");

            // append internal path to the Writeables
            this.colorVibranceCtrl = new IntegerStepsProperty(hasChanges, hasUpdated, out colorVibranceCurrent, out colorVibranceDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue, FeaturePath);
            // The switch gets its own current and default handles and its own path but none of the
            // limits, so nothing in the level's range or step applies to it.
            this.enableColorVibranceCtrl = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableColorVibranceCurrent, out enableColorVibranceDefault, "ColorVibrance_EnableColorVibrance");

            // The level comes before the switch here. A control or limit must be both built above
            // and listed in these arrays to appear in the feature's Writeables or Immutables.
            this.Writeables = new IWriteable[] { this.colorVibranceCtrl, this.enableColorVibranceCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Initializes a new FL instance of the SMM ColorVibranceFeature class.
        /// </summary>
        public SMMColorVibranceFeature(
                out Secured<int, Value_int> colorVibranceCurrent,
                out Secured<int, Value_int> colorVibranceDefault,
                out Secured<bool, Value_bool> enableColorVibranceCurrent,
                out Secured<bool, Value_bool> enableColorVibranceDefault,
                out Secured<int, Value_int> colorVibranceMinValue,
                out Secured<int, Value_int> colorVibranceMaxValue,
                out Secured<int, Value_int> colorVibranceStep,
                out Secured<bool, Value_bool> colorVibranceAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                SMMColorVibranceFeature cousin)
            : base(cousin, out usability)
        {
            // Each limit is built from the cousin's matching limit and returns a new Secured
            // handle through its out argument; C# requires every out parameter to be assigned
            // before the constructor returns, and these inner out arguments do that.
            this.minValue = new IntegerImmutableProperty(cousin.minValue, out colorVibranceMinValue);
            this.maxValue = new IntegerImmutableProperty(cousin.maxValue, out colorVibranceMaxValue);
            this.stepValue = new IntegerImmutableProperty(cousin.stepValue, out colorVibranceStep);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out colorVibranceAdjustableValue);

            // The level takes the cousin's level for its state but this instance's limits, which
            // must already be assigned; with the limit lines moved below, it would receive null
            // readonly fields.
            this.colorVibranceCtrl = new IntegerStepsProperty(cousin.colorVibranceCtrl, out colorVibranceCurrent, out colorVibranceDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch depends on none of the limits, so its place after them carries no
            // ordering rule.
            this.enableColorVibranceCtrl = new BooleanWriteableProperty(cousin.enableColorVibranceCtrl, out enableColorVibranceCurrent, out enableColorVibranceDefault);

            // Same contents and order as in the first constructor, so instances built either way
            // list their properties alike.
            this.Writeables = new IWriteable[] { this.colorVibranceCtrl, this.enableColorVibranceCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Implements the copy constructor.
        /// </summary>
        /// <param name="old">The SMMColorVibranceFeature instance to copy.</param>
        public SMMColorVibranceFeature(SMMColorVibranceFeature old)
            : base(old)
        {
            // No out parameters here: each limit is built from the old instance's limit, and no
            // Secured handles are given back to the caller.
            this.minValue = new IntegerImmutableProperty(old.minValue);
            this.maxValue = new IntegerImmutableProperty(old.maxValue);
            this.stepValue = new IntegerImmutableProperty(old.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(old.adjustableValue);

            // As in the other constructors, the level is bound to this instance's limits.
            this.colorVibranceCtrl = new IntegerStepsProperty(old.colorVibranceCtrl, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch copy takes only the old switch and, like in the other constructors, no
            // limits.
            this.enableColorVibranceCtrl = new BooleanWriteableProperty(old.enableColorVibranceCtrl);

            this.Writeables = new IWriteable[] { this.colorVibranceCtrl, this.enableColorVibranceCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }
        #endregion
    }
}
