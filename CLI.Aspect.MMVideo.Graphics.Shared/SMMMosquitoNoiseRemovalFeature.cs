/*
 * Models mosquito noise removal as a feature with a stepped integer level, an on/off switch, and
 * four read-only limits: minimum, maximum, step and an adjustable flag. Each constructor builds
 * the limits first, then the level against those same new limits, then the switch, and ends by
 * setting Writeables to the two controls and Immutables to the four limits on the base Feature.
 * One constructor builds from two Tracking objects and string paths, and another builds from a
 * cousin instance. Both give the caller a Secured handle for each current value, default, limit
 * and the usability through out parameters. The copy constructor builds from an old instance and
 * gives back no handles.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    using System;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Semi MosquitoNoiseRemoval Feature
    /// </summary>
    [Serializable]
    public sealed class SMMMosquitoNoiseRemovalFeature : Feature
    {
        #region Constants

        /// <summary>
        /// feature name
        /// </summary>
        private const string FeatureName = "MosquitoNoiseRemoval";

        /// <summary>
        /// feature path
        /// </summary>
        private const string FeaturePath = "MosquitoNoiseRemoval_MosquitoNoiseRemoval";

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
        /// Writeable SMM MosquitoNoiseRemoval Value
        /// </summary>
        public readonly IntegerStepsProperty mosquitoNoiseRemovalCtrl;

        /// <summary>
        /// Writeable SMM MosquitoNoiseRemoval Control
        /// </summary>
        public readonly BooleanWriteableProperty enableMosquitoNoiseRemovalCtrl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new FL instance of the SMM MosquitoNoiseRemovalFeature class.
        /// </summary>
        public SMMMosquitoNoiseRemovalFeature(
                out Secured<int, Value_int> MosquitoNoiseRemovalCurrent,
                out Secured<int, Value_int> MosquitoNoiseRemovalDefault,
                out Secured<bool, Value_bool> enableMosquitoNoiseRemovalCurrent,
                out Secured<bool, Value_bool> enableMosquitoNoiseRemovalDefault,
                out Secured<int, Value_int> MosquitoNoiseRemovalMinValue,
                out Secured<int, Value_int> MosquitoNoiseRemovalMaxValue,
                out Secured<int, Value_int> MosquitoNoiseRemovalStep,
                out Secured<bool, Value_bool> MosquitoNoiseRemovalAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                Tracking hasChanges,
                Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // append internal path to the Immutables
            this.minValue = new IntegerImmutableProperty(hasUpdated, out MosquitoNoiseRemovalMinValue, "MosquitoNoiseRemoval_MosquitoNoiseRemovalMin");
            // Limits are registered with hasUpdated only, each under a path of the feature name,
            // an underscore and a suffix; the writeable controls below take hasChanges too.
            this.maxValue = new IntegerImmutableProperty(hasUpdated, out MosquitoNoiseRemovalMaxValue, "MosquitoNoiseRemoval_MosquitoNoiseRemovalMax");
            this.stepValue = new IntegerImmutableProperty(hasUpdated, out MosquitoNoiseRemovalStep, "MosquitoNoiseRemoval_MosquitoNoiseRemovalStep");
            // The adjustable flag joins min, max and step as the fourth limit given to the level
            // below.
            this.adjustableValue = new BooleanImmutableProperty(hasUpdated, out MosquitoNoiseRemovalAdjustableValue, "MosquitoNoiseRemoval_MosquitoNoiseRemovalAdjustable");

            // append internal path to the Writeables
            this.mosquitoNoiseRemovalCtrl = new IntegerStepsProperty(hasChanges, hasUpdated, out MosquitoNoiseRemovalCurrent, out MosquitoNoiseRemovalDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue, FeaturePath);
            // The switch path is a literal, spelled exactly as it stands here; unlike the level,
            // the switch takes no limits and pairs its own current and default handles.
            this.enableMosquitoNoiseRemovalCtrl = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableMosquitoNoiseRemovalCurrent, out enableMosquitoNoiseRemovalDefault, "MosquitoNoiseRemoval_EnableMosquitoRemovalNoise");

            // A new control must go into Writeables and a new limit into Immutables, besides being
            // built above, to be part of these lists; the order puts the level before the switch.
            this.Writeables = new IWriteable[] { this.mosquitoNoiseRemovalCtrl, this.enableMosquitoNoiseRemovalCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Initializes a new FL instance of the SMM MosquitoNoiseRemovalFeature class.
        /// </summary>
        public SMMMosquitoNoiseRemovalFeature(
                out Secured<int, Value_int> MosquitoNoiseRemovalCurrent,
                out Secured<int, Value_int> MosquitoNoiseRemovalDefault,
                out Secured<bool, Value_bool> enableMosquitoNoiseRemovalCurrent,
                out Secured<bool, Value_bool> enableMosquitoNoiseRemovalDefault,
                out Secured<int, Value_int> MosquitoNoiseRemovalMinValue,
                out Secured<int, Value_int> MosquitoNoiseRemovalMaxValue,
                out Secured<int, Value_int> MosquitoNoiseRemovalStep,
                out Secured<bool, Value_bool> MosquitoNoiseRemovalAdjustableValue,
                out Secured<Usability, Value_Usability> usability,
                SMMMosquitoNoiseRemovalFeature cousin)
            : base(cousin, out usability)
        {
            // Each limit is derived from the cousin's limit of the same kind and yields a fresh
            // Secured handle through the out argument, which satisfies C#'s rule that all out
            // parameters are assigned before the constructor returns.
            this.minValue = new IntegerImmutableProperty(cousin.minValue, out MosquitoNoiseRemovalMinValue);
            this.maxValue = new IntegerImmutableProperty(cousin.maxValue, out MosquitoNoiseRemovalMaxValue);
            this.stepValue = new IntegerImmutableProperty(cousin.stepValue, out MosquitoNoiseRemovalStep);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out MosquitoNoiseRemovalAdjustableValue);

            // The level draws its state from the cousin's level but is bound to this instance's
            // limits, which must already be assigned above; moved earlier, it would receive null
            // readonly fields.
            this.mosquitoNoiseRemovalCtrl = new IntegerStepsProperty(cousin.mosquitoNoiseRemovalCtrl, out MosquitoNoiseRemovalCurrent, out MosquitoNoiseRemovalDefault, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch depends on no limit, so only its own out handles and the cousin's switch
            // matter here.
            this.enableMosquitoNoiseRemovalCtrl = new BooleanWriteableProperty(cousin.enableMosquitoNoiseRemovalCtrl, out enableMosquitoNoiseRemovalCurrent, out enableMosquitoNoiseRemovalDefault);

            // Same contents and order as the first constructor, so instances from either
            // constructor list their properties identically.
            this.Writeables = new IWriteable[] { this.mosquitoNoiseRemovalCtrl, this.enableMosquitoNoiseRemovalCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }

        /// <summary>
        /// Implements the copy constructor.
        /// </summary>
        /// <param name="old">The SMMMosquitoNoiseRemovalFeature instance to copy.</param>
        public SMMMosquitoNoiseRemovalFeature(SMMMosquitoNoiseRemovalFeature old)
            : base(old)
        {
            // Without out parameters, the copy returns no Secured handles; each limit is built
            // from the old instance's corresponding limit.
            this.minValue = new IntegerImmutableProperty(old.minValue);
            this.maxValue = new IntegerImmutableProperty(old.maxValue);
            this.stepValue = new IntegerImmutableProperty(old.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(old.adjustableValue);

            // As in the other two constructors, this property is tied to the immutables built
            // just above.
            this.mosquitoNoiseRemovalCtrl = new IntegerStepsProperty(old.mosquitoNoiseRemovalCtrl, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            // The switch is built from the old switch only, with no limits, matching the other two
            // constructors.
            this.enableMosquitoNoiseRemovalCtrl = new BooleanWriteableProperty(old.enableMosquitoNoiseRemovalCtrl);

            // Both arrays repeat the contents and order used by the other two constructors.
            this.Writeables = new IWriteable[] { this.mosquitoNoiseRemovalCtrl, this.enableMosquitoNoiseRemovalCtrl };
            this.Immutables = new IImmutable[] { this.minValue, this.maxValue, this.stepValue, this.adjustableValue };
        }
        #endregion
    }
}
