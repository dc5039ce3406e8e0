/*
 * Groups six integer picture settings into one feature: contrast, saturation, flicker removal,
 * composite sharpness, video sharpness and dot crawl. Each child has a current and a default
 * value, plus a range, a step and an adjustable flag. The three constructors work the same way as
 * those of the format feature: one creates fresh children under the given change and update flags,
 * one builds each child from the matching child of cousin_ and returns its cells through out
 * parameters, and one copies old_. All three fill _SProperties with the same six children in the
 * same order, so list positions match whichever form made the feature.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    /// <summary>
    /// TV Image Quality Settings
    /// </summary>
    public sealed class SImageQuality
        : SFeature
    {
        /// <summary>
        /// A const is implicitly static, which lets the first constructor pass it to the base call.
        /// It also prefixes every child name with no separator, so the contrast child is named
        /// "Image QualityContrast".
        /// </summary>
        const string FeatureName = "Image Quality";
// properties for each specific setting
        public readonly STVImageQuality_Control Contrast;

        public readonly STVImageQuality_Control Saturation;

        public readonly STVImageQuality_Control FlickerRemoval;

        public readonly STVImageQuality_Control CompositeSharp;

        public readonly STVImageQuality_Control VideoSharp;

        public readonly STVImageQuality_Control DotCrawl;

        /// <summary>
        /// Each child fills six out cells in this order: current, default, max, min, step,
        /// adjustable. Every child starts with the limits its own constructor sets: range -100 to
        /// 100, step 1, not adjustable. All 36 setting outs and usability_ must be assigned before
        /// the constructor returns, and the six child calls and the base call do this.
        /// </summary>
        public SImageQuality(
            out _int_ contrast_Current_,
            out _int_ contrast_Default_,
            out _int_ contrastMaxValue_,
            out _int_ contrastMinValue_,
            out _int_ contrastStep_,
            out _bool_ contrastAdjustable_,
            out _int_ saturation_Current_,
            out _int_ saturation_Default_,
            out _int_ saturationMaxValue_,
            out _int_ saturationMinValue_,
            out _int_ saturationStep_,
            out _bool_ saturationAdjustable_,
            out _int_ flickerRemoval_Current_,
            out _int_ flickerRemoval_Default_,
            out _int_ flickerRemovalMaxValue_,
            out _int_ flickerRemovalMinValue_,
            out _int_ flickerRemovalStep_,
            out _bool_ flickerRemovalAdjustable_,
            out _int_ compositeSharp_Current_,
            out _int_ compositeSharp_Default_,
            out _int_ compositeSharpMaxValue_,
            out _int_ compositeSharpMinValue_,
            out _int_ compositeSharpStep_,
            out _bool_ compositeSharpAdjustable_,
            out _int_ videoSharp_Current_,
            out _int_ videoSharp_Default_,
            out _int_ videoSharpMaxValue_,
            out _int_ videoSharpMinValue_,
            out _int_ videoSharpStep_,
            out _bool_ videoSharpAdjustable_,
            out _int_ dotCrawl_Current_,
            out _int_ dotCrawl_Default_,
            out _int_ dotCrawlMaxValue_,
            out _int_ dotCrawlMinValue_,
            out _int_ dotCrawlStep_,
            out _bool_ dotCrawlAdjustable_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_
        )
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // All six children get the same hasChanges_ and hasUpdated_ arguments as the base
            // call.
            Contrast = new STVImageQuality_Control(
                out contrast_Current_,
                out contrast_Default_,
                out contrastMaxValue_,
                out contrastMinValue_,
                out contrastStep_,
                out contrastAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "Contrast"
            );
            Saturation = new STVImageQuality_Control(
                out saturation_Current_,
                out saturation_Default_,
                out saturationMaxValue_,
                out saturationMinValue_,
                out saturationStep_,
                out saturationAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "Saturation"
            );
            // This child's name comes from "FlickRemoval", so it is "Image QualityFlickRemoval"
            // and is spelled differently from the field FlickerRemoval.
            FlickerRemoval = new STVImageQuality_Control(
                out flickerRemoval_Current_,
                out flickerRemoval_Default_,
                out flickerRemovalMaxValue_,
                out flickerRemovalMinValue_,
                out flickerRemovalStep_,
                out flickerRemovalAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "FlickRemoval"
            );
            CompositeSharp = new STVImageQuality_Control(
                out compositeSharp_Current_,
                out compositeSharp_Default_,
                out compositeSharpMaxValue_,
                out compositeSharpMinValue_,
                out compositeSharpStep_,
                out compositeSharpAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "CompositeSharp"
            );
            VideoSharp = new STVImageQuality_Control(
                out videoSharp_Current_,
                out videoSharp_Default_,
                out videoSharpMaxValue_,
                out videoSharpMinValue_,
                out videoSharpStep_,
                out videoSharpAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "VideoSharp"
            );
            DotCrawl = new STVImageQuality_Control(
                out dotCrawl_Current_,
                out dotCrawl_Default_,
                out dotCrawlMaxValue_,
                out dotCrawlMinValue_,
                out dotCrawlStep_,
                out dotCrawlAdjustable_,
                hasChanges_,
                hasUpdated_,
                FeatureName + "DotCrawl"
            );
            // The order here is the order of the child list. The cousin and copy constructors
            // build the same sequence.
            this._SProperties = new SProperty[]
                {
                    Contrast,
                    Saturation,
                    FlickerRemoval,
                    CompositeSharp,
                    VideoSharp,
                    DotCrawl
                };
        }

        /// <summary>
        /// Builds a feature over cousin_'s children. Each child copies its cousin's bound, step and
        /// adjustable cells into its fields and out parameters, so the caller gets the limits the
        /// cousin already holds, not the starting defaults. No change or update flags are passed
        /// here. cousin_ must not be null, because its fields are read directly.
        /// </summary>
        public SImageQuality(
            out _int_ contrast_Current_,
            out _int_ contrast_Default_,
            out _int_ contrastMaxValue_,
            out _int_ contrastMinValue_,
            out _int_ contrastStep_,
            out _bool_ contrastAdjustable_,
            out _int_ saturation_Current_,
            out _int_ saturation_Default_,
            out _int_ saturationMaxValue_,
            out _int_ saturationMinValue_,
            out _int_ saturationStep_,
            out _bool_ saturationAdjustable_,
            out _int_ flickerRemoval_Current_,
            out _int_ flickerRemoval_Default_,
            out _int_ flickerRemovalMaxValue_,
            out _int_ flickerRemovalMinValue_,
            out _int_ flickerRemovalStep_,
            out _bool_ flickerRemovalAdjustable_,
            out _int_ compositeSharp_Current_,
            out _int_ compositeSharp_Default_,
            out _int_ compositeSharpMaxValue_,
            out _int_ compositeSharpMinValue_,
            out _int_ compositeSharpStep_,
            out _bool_ compositeSharpAdjustable_,
            out _int_ videoSharp_Current_,
            out _int_ videoSharp_Default_,
            out _int_ videoSharpMaxValue_,
            out _int_ videoSharpMinValue_,
            out _int_ videoSharpStep_,
            out _bool_ videoSharpAdjustable_,
            out _int_ dotCrawl_Current_,
            out _int_ dotCrawl_Default_,
            out _int_ dotCrawlMaxValue_,
            out _int_ dotCrawlMinValue_,
            out _int_ dotCrawlStep_,
            out _bool_ dotCrawlAdjustable_,
            out _Usability_ usability_, 
            SImageQuality cousin_   
        )
            : base(out usability_, cousin_)
        {
            // Contrast and the five children after it follow the same pattern, each paired with
            // the same-named child of cousin_. Pairing a field with a different cousin child would
            // mix up their cells.
            Contrast = new STVImageQuality_Control(
                out contrast_Current_,
                out contrast_Default_,
                out contrastMaxValue_,
                out contrastMinValue_,
                out contrastStep_,
                out contrastAdjustable_,
                cousin_.Contrast
            );
            Saturation = new STVImageQuality_Control(
                out saturation_Current_,
                out saturation_Default_,
                out saturationMaxValue_,
                out saturationMinValue_,
                out saturationStep_,
                out saturationAdjustable_,
                cousin_.Saturation
            );
            FlickerRemoval = new STVImageQuality_Control(
                out flickerRemoval_Current_,
                out flickerRemoval_Default_,
                out flickerRemovalMaxValue_,
                out flickerRemovalMinValue_,
                out flickerRemovalStep_,
                out flickerRemovalAdjustable_,
                cousin_.FlickerRemoval
            );
            CompositeSharp = new STVImageQuality_Control(
                out compositeSharp_Current_,
                out compositeSharp_Default_,
                out compositeSharpMaxValue_,
                out compositeSharpMinValue_,
                out compositeSharpStep_,
                out compositeSharpAdjustable_,
                cousin_.CompositeSharp
            );
            VideoSharp = new STVImageQuality_Control(
                out videoSharp_Current_,
                out videoSharp_Default_,
                out videoSharpMaxValue_,
                out videoSharpMinValue_,
                out videoSharpStep_,
                out videoSharpAdjustable_,
                cousin_.VideoSharp
            );
            DotCrawl = new STVImageQuality_Control(
                out dotCrawl_Current_,
                out dotCrawl_Default_,
                out dotCrawlMaxValue_,
                out dotCrawlMinValue_,
                out dotCrawlStep_,
                out dotCrawlAdjustable_,
                cousin_.DotCrawl
            );
            // These are the same six children in the same order as in the fresh constructor, but
            // each holds cells taken from cousin_.
            this._SProperties = new SProperty[]
                {
                    Contrast,
                    Saturation,
                    FlickerRemoval,
                    CompositeSharp,
                    VideoSharp,
                    DotCrawl
                };
        }
        /// <summary>
        /// Copy constructor: each child comes from STVImageQuality_Control's copy constructor,
        /// which builds new wrappers for the bounds, step and adjustable flag from old_'s. The new
        /// list holds the new children, not old_'s. old_ must not be null, because all six of its
        /// children are read.
        /// </summary>
        public SImageQuality(
            SImageQuality old_
        )
            : base(old_)
        {
            Contrast = new STVImageQuality_Control(old_.Contrast);
            Saturation = new STVImageQuality_Control(old_.Saturation);
            FlickerRemoval = new STVImageQuality_Control(old_.FlickerRemoval);
            CompositeSharp = new STVImageQuality_Control(old_.CompositeSharp);
            VideoSharp = new STVImageQuality_Control(old_.VideoSharp);
            DotCrawl = new STVImageQuality_Control(old_.DotCrawl);
            this._SProperties = new SProperty[]
            {
                Contrast,
                Saturation,
                FlickerRemoval,
                CompositeSharp,
                VideoSharp,
                DotCrawl
            };
        }
    }
}
