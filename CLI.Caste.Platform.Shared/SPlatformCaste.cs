/*
 * Platform caste holding one component reference and a single feature, PlatformFeature1, which is
 * its only entry in Features. One constructor builds the feature from the trackers returned by the
 * base; the other starts from an existing caste, copies its IComponent field and rebuilds the
 * feature from the old one.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Platform.Shared
{
    [Serializable]
    public sealed class SPlatformCaste : SCaste
    {
        public static readonly string CasteName;
        public readonly IComponent IComponent;
        public readonly PlatformFeature1_Feature PlatformFeature1;

        public SPlatformCaste(ICaste iCaste, IComponent iComponent, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, out Secured<bool, Value_bool> Platformfeature1_Current, out Secured<bool, Value_bool> Platformfeature1_Default, out Secured<Usability, Value_Usability> usabilityPlatformFeature1, Boolean nulldriver) : base(CasteName, iCaste, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usabilityPlatformFeature1)
        {
            IComponent = iComponent;
            PlatformFeature1 = new PlatformFeature1_Feature(hasChanges, hasUpdated, out usabilityPlatformFeature1, out Platformfeature1_Current, out Platformfeature1_Default);

            Features = new Feature[] { PlatformFeature1};
        }

        public SPlatformCaste(SPlatformCaste old) : base(old)
        {
            IComponent = old.IComponent;
            PlatformFeature1 = new PlatformFeature1_Feature(old.PlatformFeature1);

            Features = new Feature[] { PlatformFeature1 };
        }

        /// <summary>
        /// Sets CasteName before any instance constructor runs, so the base call receives it.
        /// </summary>
        static SPlatformCaste()
        {
            CasteName = "Platform";
        }
    }
}
