using System;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// This is the Feature that MultiMonitorPage (a.k.a. "MM Panel") will ask
    /// a card for if the card supports Dynamic Range
    /// </summary>
    [Serializable]
    public sealed class SMMDynamicRangeFeature : Feature
    {
        /// <summary>
        /// Prefix for the limit and enable-flag paths, for example "DynamicRange_DynamicRangeMin".
        /// </summary>
        private const string FeatureName = "DynamicRange";
        /// <summary>
        /// The value control uses this full path rather than the prefix.
        /// </summary>
        private const string FeaturePathDR = "DynamicRange_DynamicRange";

        // the elements below are needed until CCC exposes each value,
        // min, max, step, and adjustable from its hierarchy
        private Secured<int, Value_int> minDR;     // DynamicRange min
        /// <summary>
        /// Unlike the other features, these holders are kept privately instead of being handed to
        /// the caller, so the range is set here in the constructor.
        /// </summary>
        private Secured<int, Value_int> maxDR;     // DynamicRange max

        /// <summary>
        /// Dynamic Range property's minimum value
        /// </summary>
        public readonly IntegerImmutableProperty minValueDR;
        /// <summary>
        /// Dynamic Range property's maximum value
        /// </summary>
        public readonly IntegerImmutableProperty maxValueDR;
        /// <summary>
        /// This is the Dynamic Range property value
        /// </summary>
        public readonly IntegerWriteableProperty dynamicRange;
        /// <summary>
        /// This is the internal MMVidService/CCC Dynamic Range knob's state control.
        /// I they are (de-)activated together.
        /// </summary>
        public readonly BooleanWriteableProperty enableDynamicRangeCtrl;
        /// <summary>
        /// normal ctor for Dynamic Range
        /// </summary>
        public SMMDynamicRangeFeature(
            out Secured<int, Value_int> dynamicRangeCurrent, out Secured<int, Value_int> dynamicRangeDefault,
            out Secured<bool, Value_bool> enableDynamicRangeCurrent, out Secured<bool, Value_bool> enableDynamicRangeDefault,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            this.minDR = new Secured<int, Value_int>(hasUpdated);
            this.minDR = new Secured<int, Value_int>(hasUpdated);
            // The out argument puts the property's own holder into minDR and replaces whatever
            // minDR held before.
            this.minValueDR = new IntegerImmutableProperty(hasUpdated,
                out minDR,
                SMMDynamicRangeFeature.FeatureName + "_" + "DynamicRangeMin");
            this.maxValueDR = new IntegerImmutableProperty(hasUpdated, out maxDR,
                SMMDynamicRangeFeature.FeatureName + "_" + "DynamicRangeMax");
            // Set after both properties have issued their holders, so the values land in the
            // holders those properties use. The range is 0 to 2, which is three values: 0, 1 and
            // 2.
            this.minDR.SetValue(0);
            this.maxDR.SetValue(2);

            // A plain writeable with min and max but no step or adjustable flag. It takes the
            // limit properties, so it must follow them.
            this.dynamicRange = new IntegerWriteableProperty(hasChanges, hasUpdated,
                out dynamicRangeCurrent, out dynamicRangeDefault,
                this.minValueDR, this.maxValueDR, SMMDynamicRangeFeature.FeaturePathDR);
            this.enableDynamicRangeCtrl = new BooleanWriteableProperty(
                hasChanges, hasUpdated, out enableDynamicRangeCurrent, out enableDynamicRangeDefault,
                SMMDynamicRangeFeature.FeatureName + "_" + "EnableDynamicRange");
            this.Writeables = new IWriteable[]
                {
                    this.dynamicRange,
                    this.enableDynamicRangeCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValueDR,
                    this.maxValueDR
                };
        }

        /// <summary>
        /// copy ctor using a new neighbor object for tweaking
        /// </summary>
        public SMMDynamicRangeFeature(
            out Secured<int, Value_int> dynamicRangeCurrent, out Secured<int, Value_int> dynamicRangeDefault,
            out Secured<bool, Value_bool> enableDynamicRangeCurrent, out Secured<bool,Value_bool> enableDynamicRangeDefault,
            out Secured<Usability, Value_Usability> usability,
            SMMDynamicRangeFeature cousin)
            : base(cousin, out usability)
        {
            // Copies hand out no limit holders, so min and max keep the values copied from the
            // cousin.
            this.minValueDR = new IntegerImmutableProperty(cousin.minValueDR);
            this.maxValueDR = new IntegerImmutableProperty(cousin.maxValueDR);
            this.dynamicRange = new IntegerWriteableProperty(cousin.dynamicRange,out dynamicRangeCurrent, out dynamicRangeDefault);
            this.enableDynamicRangeCtrl = new BooleanWriteableProperty(cousin.enableDynamicRangeCtrl, out enableDynamicRangeCurrent, out enableDynamicRangeDefault);
            this.Writeables = new IWriteable[]
                {
                    this.dynamicRange,
                    this.enableDynamicRangeCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValueDR,
                    this.maxValueDR
                };
        }

        /// <summary>
        /// oh yeah ye old fashioned copy ctor
        /// </summary>
        public SMMDynamicRangeFeature(SMMDynamicRangeFeature old)
            : base(old)
        {
            // Each member is copied separately, so this copy's arrays refer to its own properties.
            this.minValueDR = new IntegerImmutableProperty(old.minValueDR);
            this.maxValueDR = new IntegerImmutableProperty(old.maxValueDR);
            this.dynamicRange = new IntegerWriteableProperty(old.dynamicRange);
            this.enableDynamicRangeCtrl = new BooleanWriteableProperty(old.enableDynamicRangeCtrl);
            this.Writeables = new IWriteable[]
                {
                    this.dynamicRange,
                    this.enableDynamicRangeCtrl
                };
            this.Immutables = new IImmutable[]
                {
                    this.minValueDR,
                    this.maxValueDR
                };

        }
    };
}
