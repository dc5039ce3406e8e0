/*
 * Holds the PowerXpress settings for the dynamic scheme: three application-list features plus the
 * scheme feature that comes from the base class. The main constructor runs the base constructor
 * first, which assigns hasChanges and hasUpdated. It then passes those same tracking objects to
 * each list feature, and each feature returns its secured values through the out parameters. The
 * copy constructor builds each feature from the matching one in another instance. Both
 * constructors rebuild Features in the same order.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// Settings of the PowerXpress aspect on a platform that runs the dynamic scheme, where both GPUs work and each
    /// application runs on the GPU its list entry assigns: the applications the user imported and the one browsed
    /// for, and the listed applications that run now on the high performance GPU.
    /// </summary>
    [Serializable]
    public sealed class SPowerXpress_Dynamic : SPowerXpress
    {
        public readonly PXApplicationList_Feature PXApplicationListFeature;
        public readonly PXBrowsedApplicationList_Feature PXBrowsedApplicationListFeature;
        public readonly RunningPXApplicationList_Feature RunningPXApplicationListFeature;

        public SPowerXpress_Dynamic(IAspect iAspect, Secured<bool, Value_bool> supportsDynamicScheme_, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver, out Secured<PXScheme, Value_PXScheme> pxSchemeCurrent, out Secured<PXScheme, Value_PXScheme> pxSchemeDefault, out Secured<Usability, Value_Usability> usabilityPXScheme,
            out Secured<Usability, Value_Usability> usabilityApplicationList, out Secured<PXApplicationList, Value_PXApplicationList> applicationListCurrent, out Secured<PXApplicationList, Value_PXApplicationList> applicationListDefault, out Secured<int, Value_int> numOfAllowedApplications,
            out Secured<Usability, Value_Usability> usabilityBrowsedList, out Secured<PXApplicationList, Value_PXApplicationList> browsedListCurrent, out Secured<PXApplicationList, Value_PXApplicationList> browsedListDefault,
            out Secured<Usability, Value_Usability> usabilityRunningList, out Secured<PXApplicationList, Value_PXApplicationList> runningListCurrent, out Secured<bool, Value_bool> isHighPerformanceGPUActive,
            out Secured<bool, Value_bool> canStartCollectingCurrent, out Secured<bool, Value_bool> canStartCollectingDefault)
            : base(iAspect, supportsDynamicScheme_, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver, out pxSchemeCurrent, out pxSchemeDefault, out usabilityPXScheme)
        {
            // hasChanges and hasUpdated were already assigned by the base constructor's out
            // parameters, so all three list features share the same tracking objects as the scheme
            // feature.
            PXApplicationListFeature = new PXApplicationList_Feature(hasChanges, hasUpdated, out usabilityApplicationList, out applicationListCurrent, out applicationListDefault, out numOfAllowedApplications);
            PXBrowsedApplicationListFeature = new PXBrowsedApplicationList_Feature(hasChanges, hasUpdated, out usabilityBrowsedList, out browsedListCurrent, out browsedListDefault);
            RunningPXApplicationListFeature = new RunningPXApplicationList_Feature(hasChanges, hasUpdated, out usabilityRunningList, out runningListCurrent, out isHighPerformanceGPUActive, out canStartCollectingCurrent, out canStartCollectingDefault);
            // Features lists the three list features first and the base class's PXSchemeFeature
            // last; the copy constructor keeps this same order.
            Features = new Feature[] { PXApplicationListFeature, PXBrowsedApplicationListFeature, RunningPXApplicationListFeature, PXSchemeFeature };
        }

        /// <summary>
        /// Copies another instance by building a new feature from each of old's features, after
        /// base(old) has run.
        /// </summary>
        public SPowerXpress_Dynamic(SPowerXpress_Dynamic old)
            : base(old)
        {
            PXApplicationListFeature = new PXApplicationList_Feature(old.PXApplicationListFeature);
            PXBrowsedApplicationListFeature = new PXBrowsedApplicationList_Feature(old.PXBrowsedApplicationListFeature);
            RunningPXApplicationListFeature = new RunningPXApplicationList_Feature(old.RunningPXApplicationListFeature);
            // Features is built again here rather than taken from old, so it refers to this
            // instance's new features and not to old's.
            Features = new Feature[] { PXApplicationListFeature, PXBrowsedApplicationListFeature, RunningPXApplicationListFeature, PXSchemeFeature };
        }
    }
}
