/*
 * Wraps a single boolean GPU scaling switch as a feature whose one writeable property, Control,
 * holds the current and default values. Like the other features, it can be built from trackers,
 * from a cousin that hands back new out handles, or as a plain copy of an old instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public sealed class GPUScalingEnabled_Feature : Feature
    {
        public static readonly String MyName = "GPUScalingEnabled";
        public GPUScalingEnabled_Property Control;

        public GPUScalingEnabled_Feature(
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The property is given the feature's own name and shares the feature's change and
            // update trackers.
            Control = new GPUScalingEnabled_Property(MyName,
                hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public GPUScalingEnabled_Feature(GPUScalingEnabled_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new GPUScalingEnabled_Property(cousin.Control,
                out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            // Profile control is taken from the source feature rather than reset to None.
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public GPUScalingEnabled_Feature(GPUScalingEnabled_Feature old)
            : base(old)
        {
            Control = new GPUScalingEnabled_Property(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
