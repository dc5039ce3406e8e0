/*
 * Platform adapter that adds one feature, PlatformFeature2, to the base adapter and makes it the
 * only entry in Features. The first constructor builds that feature from the trackers the base
 * hands back, the second builds it from a cousin adapter's feature while passing 0 as the profile
 * options, and the third rebuilds it from an existing adapter's feature.
 */
using System;
using VELVIVEX.CLI.Foundation;
 
namespace VELVIVEX.CLI.Caste.Platform.Shared
{
    [Serializable]
    public sealed class SPlatformAdapter : SAdapter
    {
        public readonly PlatformFeature2_Feature PlatformFeature2;

        public SPlatformAdapter(string name, string udid, int index, Boolean nulldriver, out Secured<int, Value_int> displayIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, IAdapter iAdapter, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, out Secured<bool, Value_bool> PlatformFeature2_Current, out Secured<bool, Value_bool> PlatformFeature2_Default, out Secured<Usability, Value_Usability> usabilityPlatformFeature2) : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, profileOptions, nulldriver, out displayIndex, out active, out present, out usabilityPlatformFeature2)
        {
            // hasChanges and hasUpdated are assigned only by the base call, so the feature must be
            // built after it; usabilityPlatformFeature2, also set by the base, is assigned again
            // here, and the caller ends up with this later value.
            PlatformFeature2 = new PlatformFeature2_Feature(hasChanges, hasUpdated, out usabilityPlatformFeature2, out PlatformFeature2_Current, out PlatformFeature2_Default);

            Features = new Feature[] { PlatformFeature2 };
        }

        public SPlatformAdapter(string name, string udid, int index, Boolean nulldriver, out Secured<int, Value_int> displayIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, IAdapter iAdapter, out Tracking hasChanges, out Tracking hasUpdated, out Secured<bool, Value_bool> PlatformFeature2_Current, out Secured<bool, Value_bool> PlatformFeature2_Default, out Secured<Usability, Value_Usability> usabilityPlatformFeature2, SPlatformAdapter cousin) : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, 0, nulldriver, out displayIndex, out active, out present, out usabilityPlatformFeature2)
        {
            PlatformFeature2 = new PlatformFeature2_Feature(cousin.PlatformFeature2, out usabilityPlatformFeature2, out PlatformFeature2_Current, out PlatformFeature2_Default);

            Features = new Feature[] { PlatformFeature2 };
        }

        public SPlatformAdapter(SPlatformAdapter old) : base(old)
        {
            PlatformFeature2 = new PlatformFeature2_Feature(old.PlatformFeature2);

            Features = new Feature[] { PlatformFeature2 };
        }
    }
}
