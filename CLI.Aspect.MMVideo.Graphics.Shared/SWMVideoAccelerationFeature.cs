/*
 * Defines a Feature subclass holding one boolean writeable property, exposed as the only entry in
 * Writeables. The first constructor builds it from change and update trackers. The second builds
 * it from a cousin instance. Both return the property's current and default handles and the
 * usability handle through out parameters. The third copies an existing instance without returning
 * any handles.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable()]
    public sealed class SWMVideoAccelerationFeature : Feature
    {
        /// <summary>
        /// The same name is passed both to the base feature and to the property.
        /// </summary>
        const string FeatureName = "DXVA_WMV";
        public readonly BooleanWriteableProperty videoAcceleration;

        public SWMVideoAccelerationFeature(out Secured<bool, Value_bool> videoAccelerationCurrent, out Secured<bool, Value_bool> videoAccelerationDefault, out Secured<Usability, Value_Usability> usability, Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            videoAcceleration = new BooleanWriteableProperty(hasChanges, hasUpdated, out videoAccelerationCurrent, out videoAccelerationDefault, FeatureName);
            // Assigned only after videoAcceleration is set, so the array never holds null; each
            // constructor repeats this step.
            Writeables = new IWriteable[] { videoAcceleration };
        }
        public SWMVideoAccelerationFeature(out Secured<bool, Value_bool> videoAccelerationCurrent, out Secured<bool, Value_bool> videoAccelerationDefault, out Secured<Usability, Value_Usability> usability, SWMVideoAccelerationFeature cousin)
            : base(cousin, out usability)
        {
            // The property is built from the cousin's property, and its handles go back to the
            // caller.
            videoAcceleration = new BooleanWriteableProperty(cousin.videoAcceleration, out videoAccelerationCurrent, out videoAccelerationDefault);
            Writeables = new IWriteable[] { videoAcceleration };
        }
        /// <summary>
        /// Produces no out handles, unlike the other two constructors.
        /// </summary>
        public SWMVideoAccelerationFeature(SWMVideoAccelerationFeature old)
            : base(old)
        {
            videoAcceleration = new BooleanWriteableProperty(old.videoAcceleration);
            Writeables = new IWriteable[] { videoAcceleration };
        }
    }
}
