/*
 * Defines the stereo mode values and the workstation configuration aspect, which bundles four
 * features: quad-buffer stereo, dual-screen mode, the workstation profile list and the active
 * profile entry. Each constructor runs the base aspect constructor first, then builds the four
 * features and collects them into Features in one fixed order. The first constructor passes the
 * hasChanges and hasUpdated values produced by the base to every feature. The second builds each
 * feature from the matching feature of a cousin aspect, and the third copies an existing aspect
 * feature by feature. The out parameters return each feature's secured values and usability to the
 * caller.
 */
using System;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// Four stereo modes numbered 0 to 3. The later members are aliases, so each value has three
    /// names in all.
    /// </summary>
    public enum DESTEREO
    {
        Disable = 0,
        EnableQuadStereoOnly = 1,
        EnableQuadStereoSync = 2,
        EnableQuadAutoStereo = 3,
        // The names of the runtime (the driver's stereo capabilities) and of the page.
        NOSTEREO = Disable, BLUELINE = EnableQuadStereoOnly, STEREOSYCN = EnableQuadStereoSync, STEREOAUTO = EnableQuadAutoStereo,
        /// <summary>
        /// Aliases share the underlying values, so DE_ACTIVATE, BLUELINE and EnableQuadStereoOnly
        /// all equal 1 and compare equal. Converting such a value to a string may give any of its
        /// names, so code should compare values, not names.
        /// </summary>
        DE_NOT_AVAILABLE = Disable, DE_ACTIVATE = EnableQuadStereoOnly, DE_ACTIVATE_FOR_CONSUMERSTEREO = EnableQuadStereoSync, DE_ACTIVATE_FOR_AUTOSTEREO = EnableQuadAutoStereo
    }

    /// <summary>
    /// The class is serializable and sealed. The first two constructors pass AspectName to the
    /// base, and the third hands the base the old instance instead.
    /// </summary>
    [Serializable]
    public sealed class SWorkstationConfig : Foundation.SAspect
    {
        public static readonly string AspectName = "WorkstationConfig";

        /// <summary>
        /// Each constructor sets the four readonly features exactly once, and the Features array
        /// built at its end holds these same instances.
        /// </summary>
        public readonly QuadBufferStereo_Feature QuadBufferStereo;
        public readonly DualScreenMode_Feature DualScreenMode;
        public readonly WorkStationProfileList_Feature WorkstationProfiles;
        public readonly WorkStationActiveProfileEntry_Feature WorkstationProfileEntry;

        /// <summary>
        /// Builds a fresh aspect. The base call runs first and yields usabilityAspect, hasChanges
        /// and hasUpdated, which must exist before the features below can receive them. Every other
        /// out parameter is filled by the feature that owns it, and isStereoConnectionBlueline
        /// comes from the stereo feature.
        /// </summary>
        public SWorkstationConfig(
            Foundation.IAspect iAspect,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityAspect,
            out Foundation.Secured<bool, Foundation.Value_bool> isStereoConnectionBlueline,
            out Foundation.Tracking hasChanges,
            out Foundation.Tracking hasUpdated,
            Foundation.ProfileControllingOptions profileOptions,

            out Foundation.Secured<DESTEREO, Value_DESTEREO> quadBufferStereo_CurrentValue,
            out Foundation.Secured<DESTEREO, Value_DESTEREO> quadBufferStereo_DefaultValue,

            out Foundation.Secured<Foundation.DE, Foundation.Value_DE> dualScreenMode_CurrentValue,
            out Foundation.Secured<Foundation.DE, Foundation.Value_DE> dualScreenMode_DefaultValue,

            out Foundation.Secured<WorkStationProfile, Value_WorkStationProfile> listWorkstationProfile_CurrentValue,
            out Foundation.Secured<WorkStationProfile, Value_WorkStationProfile> listWorkstationProfile_DefaultValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile>
            entryWorkstationProfile_CurrentValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile>
            entryWorkstationProfile_DefaultValue,

            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityQuadBufferStereo,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityDualScreenMode,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityListWorkstationProfile,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>
            usabilityEntryWorkstationProfile,

            out Foundation.Secured<int, Foundation.Value_int> nRebootBits,
            out Foundation.Secured<int, Foundation.Value_int> nRebootExBits,
            bool nulldriver
            )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver
            )
        {
            // All four features receive the hasChanges and hasUpdated that the base produced, not
            // values of their own.
            QuadBufferStereo = new QuadBufferStereo_Feature(
                out quadBufferStereo_CurrentValue,
                out quadBufferStereo_DefaultValue,
                out usabilityQuadBufferStereo,
                out isStereoConnectionBlueline,
                hasChanges,
                hasUpdated);

            DualScreenMode = new DualScreenMode_Feature(
                out dualScreenMode_CurrentValue,
                out dualScreenMode_DefaultValue,
                out usabilityDualScreenMode,
                hasChanges,
                hasUpdated);

            WorkstationProfiles = new WorkStationProfileList_Feature(
                out listWorkstationProfile_CurrentValue,
                out listWorkstationProfile_DefaultValue,
                out usabilityListWorkstationProfile,
                hasChanges,
                hasUpdated);

            // The active profile entry is the only feature that yields the reboot bit values
            // nRebootBits and nRebootExBits.
            WorkstationProfileEntry = new WorkStationActiveProfileEntry_Feature(
                out nRebootBits,
                out nRebootExBits,
                out entryWorkstationProfile_CurrentValue,
                out entryWorkstationProfile_DefaultValue,
                out usabilityEntryWorkstationProfile,
                hasChanges,
                hasUpdated);

            // Features lists the four features in a fixed order, and the other two constructors
            // repeat it. A feature added to the class must be added to all three lists.
            Features = new Foundation.Feature[]
            {
                QuadBufferStereo,
                DualScreenMode,
                WorkstationProfiles,
                WorkstationProfileEntry,
            };
        }


        /// <summary>
        /// Builds an aspect linked to an existing cousin. The base gets profileOptions and the
        /// cousin instead of the nulldriver flag, and each feature is built from the cousin's
        /// matching feature. The cousin must not be null, since its features are read directly
        /// below.
        /// </summary>
        public SWorkstationConfig(
            Foundation.IAspect iAspect,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityAspect,
            out Foundation.Secured<bool, Foundation.Value_bool> isStereoConnectionBlueline,
            out Foundation.Tracking hasChanges,
            out Foundation.Tracking hasUpdated,
            Foundation.ProfileControllingOptions profileOptions,

            out Foundation.Secured<DESTEREO, Value_DESTEREO> quadBufferStereo_CurrentValue,
            out Foundation.Secured<DESTEREO, Value_DESTEREO> quadBufferStereo_DefaultValue,

            out Foundation.Secured<Foundation.DE, Foundation.Value_DE> dualScreenMode_CurrentValue,
            out Foundation.Secured<Foundation.DE, Foundation.Value_DE> dualScreenMode_DefaultValue,

            out Foundation.Secured<WorkStationProfile, Value_WorkStationProfile> listWorkstationProfile_CurrentValue,
            out Foundation.Secured<WorkStationProfile, Value_WorkStationProfile> listWorkstationProfile_DefaultValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile>
            entryWorkstationProfile_CurrentValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile>
            entryWorkstationProfile_DefaultValue,

            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityQuadBufferStereo,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityDualScreenMode,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityListWorkstationProfile,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>
            usabilityEntryWorkstationProfile,

            out Foundation.Secured<int, Foundation.Value_int> nRebootBits,
            out Foundation.Secured<int, Foundation.Value_int> nRebootExBits,

            SWorkstationConfig cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions,
                cousin)
        {
            // Each feature constructor takes only the corresponding cousin feature, so no
            // hasChanges or hasUpdated is passed here. The out values still come back from the
            // newly built features.
            QuadBufferStereo = new QuadBufferStereo_Feature(
                out quadBufferStereo_CurrentValue,
                out quadBufferStereo_DefaultValue,
                out usabilityQuadBufferStereo,
                out isStereoConnectionBlueline,
                cousin.QuadBufferStereo);

            DualScreenMode = new DualScreenMode_Feature(
                out dualScreenMode_CurrentValue,
                out dualScreenMode_DefaultValue,
                out usabilityDualScreenMode,
                cousin.DualScreenMode);

            WorkstationProfiles = new WorkStationProfileList_Feature(
                out listWorkstationProfile_CurrentValue,
                out listWorkstationProfile_DefaultValue,
                out usabilityListWorkstationProfile,
                cousin.WorkstationProfiles);

            WorkstationProfileEntry = new WorkStationActiveProfileEntry_Feature(
                out nRebootBits,
                out nRebootExBits,
                out entryWorkstationProfile_CurrentValue,
                out entryWorkstationProfile_DefaultValue,
                out usabilityEntryWorkstationProfile,
                cousin.WorkstationProfileEntry);

            // The order matches the first constructor, so the same index refers to the same kind
            // of feature in every instance.
            Features = new Foundation.Feature[]
            {
                QuadBufferStereo,
                DualScreenMode,
                WorkstationProfiles,
                WorkstationProfileEntry,
            };
        }

        /// <summary>
        /// Copies an aspect. Each feature is rebuilt through its own copy constructor, and Features
        /// becomes a new array, so the copy refers to its new features and not to those of old.
        /// </summary>
        public SWorkstationConfig(SWorkstationConfig old)
            : base(old)
        {
            QuadBufferStereo = new QuadBufferStereo_Feature(old.QuadBufferStereo);
            DualScreenMode = new DualScreenMode_Feature(old.DualScreenMode);
            WorkstationProfiles = new WorkStationProfileList_Feature(old.WorkstationProfiles);
            WorkstationProfileEntry = new WorkStationActiveProfileEntry_Feature(old.WorkstationProfileEntry);

            Features = new Foundation.Feature[]
            {
                QuadBufferStereo,
                DualScreenMode,
                WorkstationProfiles,
                WorkstationProfileEntry
            };
        }
    }
}
