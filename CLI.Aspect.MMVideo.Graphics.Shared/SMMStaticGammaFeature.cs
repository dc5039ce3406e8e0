using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// This is the Feature that MultiMonitorPage (a.k.a. "MM Panel") will ask
    /// a card for if the card supports Static Gamma
    /// </summary>
    [Serializable]
    public sealed class SMMStaticGammaFeature : Feature
    {
        /// <summary>
        /// Prefix for the limit, flag and enable paths, for example "StaticGamma_StaticGammaMin".
        /// The value control uses FeaturePath.
        /// </summary>
        private const string FeatureName = "StaticGamma";
        // this is a hard path for now.
        private const string FeaturePath = "StaticGamma_StaticGamma";

        /// <summary>
        /// This is the legacy gamma feature name, so we don't break communications
        /// while version conversion is occuring.
        /// </summary>
        public static string LegacyGammaName = "Gamma";

        /// <summary>
        /// this is for the legacy service's sake, as we're not going
        /// to fix their code
        /// </summary>
        public static string[] gammaText =
            new string[] { "0.85", "1.00", "1.10", "1.20", "1.45", "1.70", "2.20", "2.50" };

        /// <summary>
        /// Static Gamma property's minimum value
        /// </summary>
        public readonly FloatImmutableProperty minValue;
        /// <summary>
        /// Static Gamma property's maximum value
        /// </summary>
        public readonly FloatImmutableProperty maxValue;
        /// <summary>
        /// distance between two Static Gamma property increments, so
        /// valid Static Gamma values are the minimum, then go up from there
        /// by the step, but not exceeding maximum.
        /// </summary>
        public readonly FloatImmutableProperty stepValue;
        /// <summary>
        /// a gkind of hack to let us know whether or not we can hide all the
        /// Static Gamma control since we don't know how else to communicate
        /// that to our IHV partner.
        /// </summary>
        public readonly BooleanImmutableProperty adjustableValue;
        /// <summary>
        /// a way to uniquely identify a control which represents gamma by values from
        /// traditional gamma slider and static gamma by instead issuing certain supported contrast values.
        /// This information cannot come from Static Gamma Ctrl above because CCC's keyTransformation
        /// percolates the above data into the DynamicRange slider... ergo, we need this third immutable bool also.
        /// </summary>
        public readonly BooleanImmutableProperty isStaticGammaValue;
        /// <summary>
        /// This is the Static Gamma property value
        /// </summary>
        public readonly FloatStepsProperty staticGammaCtrl;
        /// <summary>
        /// This is the internal MMVidService/CCC Static Gamma knob's state control.
        /// I they are (de-)activated together.
        /// </summary>
        public readonly BooleanWriteableProperty enableStaticGammaCtrl;


        /// <summary>
        /// normal ctor for Static Gamma
        /// </summary>
        public SMMStaticGammaFeature(out Secured<float, Value_float> staticGammaCurrent,
            out Secured<float, Value_float> staticGammaDefault,
            out Secured<bool, Value_bool> enableStaticGammaCurrent,
            out Secured<bool, Value_bool> enableStaticGammaDefault,
            out Secured<float, Value_float> staticGammaMinValue,
            out Secured<float, Value_float> staticGammaMaxValue,
            out Secured<float, Value_float> staticGammaStep,
            out Secured<bool, Value_bool> staticGammaAdjustableValue,
            out Secured<bool, Value_bool> isGammaOrStaticGammaValue,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // Float limits follow the same min, step and max rule as flesh tone. For example, min
            // 1.0, max 2.0 and step 0.5 give 1.0, 1.5 and 2.0.
            this.minValue = new FloatImmutableProperty(hasUpdated, out staticGammaMinValue,
                SMMStaticGammaFeature.FeatureName + "_" + "StaticGammaMin");
            this.maxValue = new FloatImmutableProperty(hasUpdated, out staticGammaMaxValue,
                SMMStaticGammaFeature.FeatureName + "_" + "StaticGammaMax");
            this.stepValue = new FloatImmutableProperty(hasUpdated, out staticGammaStep,
                SMMStaticGammaFeature.FeatureName + "_" + "StaticGammaStep");
            this.adjustableValue = new BooleanImmutableProperty(hasUpdated, out staticGammaAdjustableValue,
                SMMStaticGammaFeature.FeatureName + "_" + "StaticGammaAdjustable");
            // Listed in Immutables but not passed to the steps control, so it goes along with the
            // value without constraining it.
            this.isStaticGammaValue = new BooleanImmutableProperty(hasUpdated, out isGammaOrStaticGammaValue,
                SMMStaticGammaFeature.FeatureName + "_" + "StaticGammaIsStaticGamma");
            // Built after its four limit properties because it takes those instances.
            this.staticGammaCtrl = new FloatStepsProperty(
                hasChanges, hasUpdated,
                out staticGammaCurrent, out staticGammaDefault,
                this.minValue, this.maxValue, this.stepValue, this.adjustableValue, FeaturePath);
            this.enableStaticGammaCtrl = new BooleanWriteableProperty(
                hasChanges, hasUpdated, out enableStaticGammaCurrent, out enableStaticGammaDefault,
                SMMStaticGammaFeature.FeatureName + "_" + "EnableStaticGamma");
            // Only the value and its enable flag can be written; the five entries below are
            // reported by the card.
            this.Writeables = new IWriteable[]
                {
                    this.staticGammaCtrl,
                    this.enableStaticGammaCtrl
                };
            // isStaticGammaValue appears only here, so leaving it out would drop it from the
            // feature's immutable set.
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue,
                    this.isStaticGammaValue
                };
        }

        /// <summary>
        /// copy ctor using a new neighbor object for tweaking
        /// </summary>
        public SMMStaticGammaFeature(out Secured<float, Value_float> staticGammaCurrent,
            out Secured<float, Value_float> staticGammaDefault,
            out Secured<bool, Value_bool> enableStaticGammaCurrent,
            out Secured<bool, Value_bool> enableStaticGammaDefault,
            out Secured<float, Value_float> staticGammaMinValue,
            out Secured<float, Value_float> staticGammaMaxValue,
            out Secured<float, Value_float> staticGammaStep,
            out Secured<bool, Value_bool> staticGammaAdjustableValue,
            out Secured<bool, Value_bool> isGammaOrStaticGammaValue,
            out Secured<Usability, Value_Usability> usability,
            SMMStaticGammaFeature cousin)
            : base(cousin, out usability)
        {
            // Every immutable, including isStaticGammaValue, gets a fresh out holder, so the
            // caller can restate all five for the copy.
            this.minValue = new FloatImmutableProperty(cousin.minValue, out staticGammaMinValue);
            this.maxValue = new FloatImmutableProperty(cousin.maxValue, out staticGammaMaxValue);
            this.stepValue = new FloatImmutableProperty(cousin.stepValue, out staticGammaStep);
            this.adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out staticGammaAdjustableValue);
            this.isStaticGammaValue = new BooleanImmutableProperty(cousin.isStaticGammaValue, out isGammaOrStaticGammaValue);
            // The control is bound to this copy's limit properties, so limits set through the new
            // holders apply here.
            this.staticGammaCtrl = new FloatStepsProperty(cousin.staticGammaCtrl, out staticGammaCurrent, out staticGammaDefault,
                this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            this.enableStaticGammaCtrl = new BooleanWriteableProperty(cousin.enableStaticGammaCtrl, out enableStaticGammaCurrent, out enableStaticGammaDefault);
            this.Writeables = new IWriteable[]
                {
                    this.staticGammaCtrl,
                    this.enableStaticGammaCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue,
                    this.isStaticGammaValue
                };

        }

        /// <summary>
        /// oh yeah ye old fashioned copy ctor
        /// </summary>
        public SMMStaticGammaFeature(SMMStaticGammaFeature old)
            : base(old)
        {
            // Copies all five immutables and both writeables separately, so the arrays refer only
            // to this copy's properties.
            this.minValue = new FloatImmutableProperty(old.minValue);
            this.maxValue = new FloatImmutableProperty(old.maxValue);
            this.stepValue = new FloatImmutableProperty(old.stepValue);
            this.adjustableValue = new BooleanImmutableProperty(old.adjustableValue);
            this.isStaticGammaValue = new BooleanImmutableProperty(old.isStaticGammaValue);
            this.staticGammaCtrl = new FloatStepsProperty(old.staticGammaCtrl, this.minValue, this.maxValue, this.stepValue, this.adjustableValue);
            this.enableStaticGammaCtrl = new BooleanWriteableProperty(old.enableStaticGammaCtrl);
            this.Writeables = new IWriteable[]
                {
                    this.staticGammaCtrl,
                    this.enableStaticGammaCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValue,
                    this.maxValue,
                    this.stepValue,
                    this.adjustableValue,
                    this.isStaticGammaValue
                };
        }

    };
}
