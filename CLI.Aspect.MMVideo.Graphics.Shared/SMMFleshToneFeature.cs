using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// This is the Feature that MultiMonitorPage (a.k.a. "MM Panel") will ask
    /// a card for if the card supports flesh tone removal
    /// </summary>
    [Serializable]
    public sealed class SMMFleshToneFeature : Feature
    {
        /// <summary>
        /// Prefix for every limit and enable-flag path below, for example "FleshTone_FleshToneMin".
        /// The value control uses FeaturePath instead.
        /// </summary>
        private const string FeatureName = "FleshTone";
        // this is a hard path for now.
        private const string FeaturePath = "FleshTone_FleshTone";

        /// <summary>
        /// Flesh Tone property's minimum value
        /// </summary>
        public readonly IntegerImmutableProperty minValue;
        /// <summary>
        /// Flesh Tone property's maximum value
        /// </summary>
        public readonly IntegerImmutableProperty maxValue;
        /// <summary>
        /// distance between two flesh tone property increments, so
        /// valid flesh tone values are the minimum, then go up from there
        /// by the step, but not exceeding maximum.
        /// </summary>
        public readonly IntegerImmutableProperty stepValue;
        /// <summary>
        /// a gkind of hack to let us know whether or not we can hide all the
        /// flesh tone control since we don't know how else to communicate
        /// that to our IHV partner.
        /// </summary>
        public readonly BooleanImmutableProperty adjustableValue;
        /// <summary>
        /// This is the flesh tone property value
        /// </summary>
        public readonly IntegerStepsProperty fleshToneCtrl;
        /// <summary>
        /// This is the internal MMVidService/CCC flesh tone knob's state control.
        /// I they are (de-)activated together.
        /// </summary>
        public readonly BooleanWriteableProperty enableFleshToneCtrl;


        /// <summary>
        /// normal ctor for Flesh Tone
        /// </summary>
        public SMMFleshToneFeature(out Secured<int, Value_int> fleshToneCurrent,
            out Secured<int, Value_int> fleshToneDefault,
            out Secured<bool, Value_bool> enableFleshToneCurrent,
            out Secured<bool, Value_bool> enableFleshToneDefault,
            out Secured<int, Value_int> fleshToneMinValue,
            out Secured<int, Value_int> fleshToneMaxValue,
            out Secured<int, Value_int> fleshToneStep,
            out Secured<bool, Value_bool> fleshToneAdjustableValue,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // Limits depend only on hasUpdated, not on hasChanges, because they report what the
            // card offers rather than user edits.
            this.minValue = new IntegerImmutableProperty(
                hasUpdated, out fleshToneMinValue, FeatureName+"_"+"FleshToneMin");
            this.maxValue = new IntegerImmutableProperty(
                hasUpdated, out fleshToneMaxValue, FeatureName+"_"+"FleshToneMax");
            this.stepValue = new IntegerImmutableProperty(
                hasUpdated, out fleshToneStep, FeatureName+"_"+"FleshToneStep");
            this.adjustableValue = new BooleanImmutableProperty(
                hasUpdated, out fleshToneAdjustableValue, FeatureName + "_" + "FleshToneAdjustable");
            // Must come after min, max, step and adjustable because it takes those instances;
            // moved earlier, it would get fields not yet assigned. For example, min 0, max 100 and
            // step 10 give 0, 10, 20 and so on up to 100.
            this.fleshToneCtrl = new IntegerStepsProperty(
                hasChanges, hasUpdated,
                out fleshToneCurrent, out fleshToneDefault,
                this.minValue, this.maxValue, this.stepValue, this.adjustableValue, FeaturePath);
            this.enableFleshToneCtrl = new BooleanWriteableProperty(
                hasChanges, hasUpdated, out enableFleshToneCurrent, out enableFleshToneDefault,
                    FeatureName + "_" + "EnableFleshTone");
            // Writeables holds the two values the user can set. Immutables below holds the limits
            // reported by the card.
            this.Writeables = new IWriteable[]
                {
                    this.fleshToneCtrl,
                    this.enableFleshToneCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue
                };
        }

        /// <summary>
        /// copy ctor using a new neighbor object for tweaking
        /// </summary>
        public SMMFleshToneFeature(out Secured<int, Value_int> fleshToneCurrent,
            out Secured<int, Value_int> fleshToneDefault,
            out Secured<bool, Value_bool> enableFleshToneCurrent,
            out Secured<bool, Value_bool> enableFleshToneDefault,
            out Secured<int, Value_int> fleshToneMinValue,
            out Secured<int, Value_int> fleshToneMaxValue,
            out Secured<int, Value_int> fleshToneStep,
            out Secured<bool, Value_bool> fleshToneAdjustableValue,
            out Secured<Usability, Value_Usability> usability,
            SMMFleshToneFeature cousin)
            : base(cousin, out usability)
        {
            // Each limit gets a new out holder so the caller can restate the limits for this copy.
            this.minValue = new IntegerImmutableProperty(cousin.minValue, out fleshToneMinValue);
            this.maxValue = new IntegerImmutableProperty(cousin.maxValue, out fleshToneMaxValue);
            this.stepValue = new IntegerImmutableProperty(cousin.stepValue, out fleshToneStep);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out fleshToneAdjustableValue);
            // The control is bound to this copy's new limit properties, not the cousin's, so
            // limits set through the new holders apply here.
            this.fleshToneCtrl = new IntegerStepsProperty(cousin.fleshToneCtrl, out fleshToneCurrent, out fleshToneDefault,
                this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            this.enableFleshToneCtrl = new BooleanWriteableProperty(cousin.enableFleshToneCtrl, out enableFleshToneCurrent, out enableFleshToneDefault);
            this.Writeables = new IWriteable[]
                {
                    this.fleshToneCtrl,
                    this.enableFleshToneCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue
                };

        }

        /// <summary>
        /// another copy ctor using a new neighbor object for pre-init tweaking
        /// </summary>
        public SMMFleshToneFeature(out Secured<int, Value_int> fleshToneCurrent,
            out Secured<int, Value_int> fleshToneDefault,
            out Secured<bool, Value_bool> enableFleshToneCurrent,
            out Secured<bool, Value_bool> enableFleshToneDefault,
            out Secured<Usability, Value_Usability> usability,
            SMMFleshToneFeature cousin)
            : base(cousin, out usability)
        {
            // This variant hands out no limit holders. The limits are copied as they stand, and
            // only the current and default values and usability are exposed.
            this.minValue = new IntegerImmutableProperty(cousin.minValue);
            this.maxValue = new IntegerImmutableProperty(cousin.maxValue);
            this.stepValue = new IntegerImmutableProperty(cousin.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue);

            // No limit properties are passed here, unlike the variant above, so the control keeps
            // whatever limits the cousin's control carries.
            this.fleshToneCtrl = new IntegerStepsProperty(cousin.fleshToneCtrl,
                    out fleshToneCurrent, out fleshToneDefault);
            this.enableFleshToneCtrl = new BooleanWriteableProperty(cousin.enableFleshToneCtrl, out enableFleshToneCurrent, out enableFleshToneDefault);
            this.Writeables = new IWriteable[]
                {
                    this.fleshToneCtrl,
                    this.enableFleshToneCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue
                };
        }

        /// <summary>
        /// oh yeah ye old fashioned copy ctor
        /// </summary>
        public SMMFleshToneFeature(SMMFleshToneFeature old)
            : base(old)
        {
            // Each member is copied on its own, so this copy's arrays point to its own properties
            // and not to the old feature's.
            this.minValue = new IntegerImmutableProperty(old.minValue);
            this.maxValue = new IntegerImmutableProperty(old.maxValue);
            this.stepValue = new IntegerImmutableProperty(old.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(old.adjustableValue);
            this.fleshToneCtrl = new IntegerStepsProperty(old.fleshToneCtrl, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            this.enableFleshToneCtrl = new BooleanWriteableProperty(old.enableFleshToneCtrl);
            this.Writeables = new IWriteable[]
                {
                    this.fleshToneCtrl,
                    this.enableFleshToneCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue
                };
        }
    };
}
