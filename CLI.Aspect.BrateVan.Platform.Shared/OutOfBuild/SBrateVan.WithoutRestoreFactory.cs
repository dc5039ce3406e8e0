/*
 * Builds an SBrateVan aspect in one of two ways. The first builds it from an IAspect: the base
 * constructor hands out change and update trackers, the five feature objects share them, and each
 * feature returns its usability and its current and default secured values through out parameters.
 * The second copies an existing instance. Both paths end by filling Features with the same five
 * features in the same order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared
{
    [Serializable]
    public sealed partial class SBrateVan : SAspect
    {
        /// <summary>
        /// Runs before the first instance is created, so AspectName is already set when the
        /// instance constructor passes it to the base.
        /// </summary>
        static SBrateVan()
        {
            AspectName = "BrateVan";
            ShowControlPage = false;
        }

        public SBrateVan(IAspect iAspect, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,  out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanEnableAOD_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanEnableAOD_Default, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> CODControl_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> CODControl_Default, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> CODIsEnabled_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> CODIsEnabled_Default, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanEnableGOD_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanEnableGOD_Default, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanConfigCOD_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanConfigCOD_Default, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanConfigGOD_Current, out Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> BrateVanConfigGOD_Default,  out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityBrateVanEnableAOD, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityBrateVanEnableCOD, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityBrateVanEnableGOD, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityBrateVanConfigCOD, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usabilityBrateVanConfigGOD)
       : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The base initializer has already assigned hasChanges and hasUpdated, so every
            // feature built here receives the same two trackers.
            BrateVanEnableAOD = new BrateVanEnableAOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableAOD, out BrateVanEnableAOD_Current, out BrateVanEnableAOD_Default);
            // Unlike the other four features, the COD enable feature hands back two
            // current/default pairs, one for control and one for is-enabled.
            BrateVanEnableCOD = new BrateVanEnableCOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableCOD, out CODControl_Current, out CODControl_Default, out CODIsEnabled_Current, out CODIsEnabled_Default);
            BrateVanEnableGOD = new BrateVanEnableGOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableGOD, out BrateVanEnableGOD_Current, out BrateVanEnableGOD_Default);
            BrateVanConfigCOD = new BrateVanConfigCOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanConfigCOD, out BrateVanConfigCOD_Current, out BrateVanConfigCOD_Default);
            BrateVanConfigGOD = new BrateVanConfigGOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanConfigGOD, out BrateVanConfigGOD_Current, out BrateVanConfigGOD_Default);

            // A newly built aspect always starts with ForSynchronization off; only the copy
            // constructor carries over an existing value.
            ForSynchronization = false;
            // Both constructors keep this array in the same order, so any code that reads Features
            // by index sees the same layout either way.
            Features = new VELVIVEX.CLI.Foundation.Feature[] { BrateVanEnableAOD, BrateVanEnableCOD, BrateVanEnableGOD, BrateVanConfigCOD, BrateVanConfigGOD };
        }

        public SBrateVan(SBrateVan old)
       : base(old)
        {
            // Each feature is rebuilt with its own copy constructor, so the copy holds new feature
            // objects instead of sharing the old aspect's.
            BrateVanEnableAOD = new BrateVanEnableAOD_Feature(old.BrateVanEnableAOD);
            BrateVanEnableCOD = new BrateVanEnableCOD_Feature(old.BrateVanEnableCOD);
            BrateVanEnableGOD = new BrateVanEnableGOD_Feature(old.BrateVanEnableGOD);
            BrateVanConfigCOD = new BrateVanConfigCOD_Feature(old.BrateVanConfigCOD);
            BrateVanConfigGOD = new BrateVanConfigGOD_Feature(old.BrateVanConfigGOD);

            ForSynchronization = old.ForSynchronization;
            // The array is built from the freshly copied features, not taken from old.Features, so
            // it refers to this instance's features.
            Features = new VELVIVEX.CLI.Foundation.Feature[] { BrateVanEnableAOD, BrateVanEnableCOD, BrateVanEnableGOD, BrateVanConfigCOD, BrateVanConfigGOD };
        }
    }
}
