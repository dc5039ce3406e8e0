/*
 * Feature holding exactly one PlatformFeature2_Control, created in step with the feature on each
 * of three paths: new from trackers, linked to a cousin feature's control, or from an existing
 * feature's control. Every path registers that control as the sole entry in Writeables and sets
 * ProfileControlling_ to 0.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Platform.Shared
{
    [Serializable]
    public sealed class PlatformFeature2_Feature : Feature
    {
        public static readonly string MyName;
        public readonly PlatformFeature2_Control Control;

        internal PlatformFeature2_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Passing the feature's own hasChanges and hasUpdated means the feature and its
            // control share the same tracker objects.
            Control = new PlatformFeature2_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = 0;
        }

        internal PlatformFeature2_Feature(PlatformFeature2_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out usability)
        {
            // Reads cousin.Control, so a null cousin fails here.
            Control = new PlatformFeature2_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = 0;
        }

        internal PlatformFeature2_Feature(PlatformFeature2_Feature old) : base(old)
        {
            Control = new PlatformFeature2_Control(old.Control);

            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = 0;
        }

        static PlatformFeature2_Feature()
        {
            MyName = "PlatformFeature2";
        }
    }
}
