/*
 * Groups one video feature's read-only capabilities and its writeable values under the framework
 * Feature base. Each constructor builds a FeatureCaps_Property and a FeatureValues_Property. It
 * then lists them, one entry each, in the base's Immutables and Writeables arrays. The
 * constructors differ in their source: fresh tracking objects, a cousin plus out holders for
 * usability, caps, current values and default values, or an old instance copied without handing
 * out holders.
 */
#region Using directives
using System;
using VELVIVEX.CLI.Foundation;
#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public sealed class Video_Feature
        : VELVIVEX.CLI.Foundation.Feature
    {
        public static readonly String MyName = "VideoSettings";

        public FeatureCaps_Property CapsControl;
        public FeatureValues_Property ValuesControl;

        public Video_Feature(String name, Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<FeatureCaps, Value_FeatureCaps> currentCaps, out Secured<FeatureValues, Value_FeatureValues> currentValues, out Secured<FeatureValues, Value_FeatureValues> defaultValues)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // The caps property receives only hasUpdated, not the name or hasChanges.
            this.CapsControl = new FeatureCaps_Property(hasUpdated, out currentCaps);
            this.ValuesControl = new FeatureValues_Property(name, hasChanges, hasUpdated, out currentValues, out defaultValues);
            
            // The arrays are built only after both properties exist; a new property must be
            // created and added to the matching array in all three constructors.
            this.Immutables = new IImmutable[1] { this.CapsControl };
            
            this.Writeables = new IWriteable[1] { this.ValuesControl};
        }

        public Video_Feature(out Secured<Usability, Value_Usability> usability, out Secured<FeatureCaps, Value_FeatureCaps> currentCaps, out Secured<FeatureValues, Value_FeatureValues> currentValues, out Secured<FeatureValues, Value_FeatureValues> defaultValues, Video_Feature cousin)
            : base(cousin, out usability)
        {
            this.CapsControl = new FeatureCaps_Property (cousin.CapsControl, out currentCaps);
            this.ValuesControl = new FeatureValues_Property(cousin.ValuesControl, out currentValues, out defaultValues);

            this.Immutables = new IImmutable[1] { this.CapsControl };
            this.Writeables = new IWriteable[1] { this.ValuesControl };
        }

        public Video_Feature(Video_Feature old)
            : base(old)
        {
            this.CapsControl = new FeatureCaps_Property(old.CapsControl);
            this.ValuesControl = new FeatureValues_Property(old.ValuesControl);

            this.Immutables = new IImmutable[1] { this.CapsControl };
            this.Writeables = new IWriteable[1] { this.ValuesControl };
        }
    }
}
