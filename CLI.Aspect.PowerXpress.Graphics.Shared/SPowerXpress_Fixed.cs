using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    ///     Settings for PowerXpress Aspect Controller that applies on all Graphic Hardware IDs
    ///     For all graphic adapter ID (Laptops only)
    /// </summary>
    [Serializable]
    public sealed class SPowerXpress_Fixed : SPowerXpress
    {
        #region Fields

        #region Hotkeys Fields

        /// <summary>
        ///     Hotkey identification for Transit to Lower Power ASIC
        /// </summary>
        public const string HK_TransitLowPowerASIC = "Tranist to Lower Power ASIC";

        /// <summary>
        ///     Hotkey identification for Transit to Highter Power ASIC
        /// </summary>
        public const string HK_TransitHighPowerASIC = "Tranist to Highter Power ASIC";

        /// <summary>
        ///     Hotkey identification for Toggle between High and Low Power ASIC
        /// </summary>
        public const string HK_ToggleHighLowPowerASIC = "Toggle between High and Low Power ASIC";

        #endregion

        #region Feature Fields

        /// <summary>
        ///     Supports AutoSwitching Feature
        /// </summary>
        public readonly AutoSwitching_Feature AutoSwitchingFeature;

        /// <summary>
        ///     Supports GPU Assignment Feature
        /// </summary>
        public readonly GPUAssignment_Feature GPUAssignmentFeature;

        #endregion

        #region P/Invoke GPU feedback Fields

        /// <summary>
        ///     The GPU that caused the power source change e.g. due to the GPU being activated or deactivated.
        /// </summary>
        public GpuAssignment PowerChangedGPU;

        #endregion

        #endregion



        #region Constructors / Destructor

        /// <summary>
        /// Creates a new instance. The base constructor runs first and hands out hasChanges and
        /// hasUpdated, which are then passed to both features so that every feature reports through
        /// the same tracking objects.
        /// </summary>
        public SPowerXpress_Fixed(IAspect iAspect, Secured<bool, Value_bool> supportsDynamicScheme_, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver, out Secured<PXScheme, Value_PXScheme> pxSchemeCurrent, out Secured<PXScheme, Value_PXScheme> pxSchemeDefault, out Secured<Usability, Value_Usability> usabilityPXScheme,
            out Secured<bool, Value_bool> autoSwitchingDCCurrent, out Secured<bool, Value_bool> autoSwitchingDCDefault, out Secured<bool, Value_bool> autoSwitchingACCurrent, out Secured<bool, Value_bool> autoSwitchingACDefault,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCCurrent, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCDefault, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACCurrent, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACDefault, out Secured<Usability, Value_Usability> usabilityAutoSwitchingFeature,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuStatusCurrent, out Secured<Usability, Value_Usability> usabilityGPUAssignmentFeature)
            : base(iAspect, supportsDynamicScheme_, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver, out pxSchemeCurrent, out pxSchemeDefault, out usabilityPXScheme)
        {
            // The DC values belong to battery power and the AC values to mains power, each with a
            // current and a default value. Each out parameter is assigned by the feature
            // constructor called here.
            AutoSwitchingFeature = new AutoSwitching_Feature(hasChanges, hasUpdated, out usabilityAutoSwitchingFeature, out autoSwitchingDCCurrent, out autoSwitchingDCDefault, out autoSwitchingACCurrent, out autoSwitchingACDefault, profileOptions);
            // gpuStatusCurrent is handed out together with the assignment values.
            GPUAssignmentFeature = new GPUAssignment_Feature(hasChanges, hasUpdated, out usabilityGPUAssignmentFeature, out gpuAssignmentDCCurrent, out gpuAssignmentDCDefault, out gpuAssignmentACCurrent, out gpuAssignmentACDefault, out gpuStatusCurrent);

            // Features is rebuilt in every constructor in the same order, AutoSwitching,
            // GPUAssignment and then PXScheme. The scheme feature comes from the base class.
            Features = new Feature[] {
                AutoSwitchingFeature,
                GPUAssignmentFeature,
                PXSchemeFeature
            };
        }

        /// <summary>
        /// Used with an existing instance: both features are built from the cousin's features, and
        /// the scheme feature in Features is this instance's own one from the base class. Unlike
        /// the first constructor, no nulldriver flag is passed to the base, and PowerChangedGPU is
        /// not taken from the cousin, so it keeps its default value.
        /// </summary>
        public SPowerXpress_Fixed(IAspect iAspect, Secured<bool, Value_bool> supportsDynamicScheme_, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, out Secured<PXScheme, Value_PXScheme> pxSchemeCurrent, out Secured<PXScheme, Value_PXScheme> pxSchemeDefault, out Secured<Usability, Value_Usability> usabilityPXScheme,
            out Secured<bool, Value_bool> autoSwitchingDCCurrent, out Secured<bool, Value_bool> autoSwitchingDCDefault, out Secured<bool, Value_bool> autoSwitchingACCurrent, out Secured<bool, Value_bool> autoSwitchingACDefault,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCCurrent, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCDefault, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACCurrent, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACDefault, out Secured<Usability, Value_Usability> usabilityAutoSwitchingFeature,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuStatusCurrent, out Secured<Usability, Value_Usability> usabilityGPUAssignmentFeature,
            SPowerXpress_Fixed cousin)
            : base(iAspect, supportsDynamicScheme_, out usabilityAspect,
                out hasChanges, out hasUpdated,
                profileOptions,
                out pxSchemeCurrent, out pxSchemeDefault, out usabilityPXScheme,
                cousin)
        {
            AutoSwitchingFeature = new AutoSwitching_Feature(cousin.AutoSwitchingFeature, out usabilityAutoSwitchingFeature, out autoSwitchingDCCurrent, out autoSwitchingDCDefault, out autoSwitchingACCurrent, out autoSwitchingACDefault);
            GPUAssignmentFeature = new GPUAssignment_Feature(cousin.GPUAssignmentFeature, out usabilityGPUAssignmentFeature, out gpuAssignmentDCCurrent, out gpuAssignmentDCDefault, out gpuAssignmentACCurrent, out gpuAssignmentACDefault, out gpuStatusCurrent);

            // PXSchemeFeature is listed from this instance here, so this instance and the cousin
            // keep separate scheme feature objects in their Features arrays.
            Features = new Feature[] {
                AutoSwitchingFeature,
                GPUAssignmentFeature,
                PXSchemeFeature
            };
        }

        /// <summary>
        /// Builds a copy of an existing instance. The two features are newly built from the old
        /// ones, and the scheme feature in Features is this copy's own PXSchemeFeature.
        /// </summary>
        public SPowerXpress_Fixed(SPowerXpress_Fixed old)
            : base(old)
        {
            AutoSwitchingFeature = new AutoSwitching_Feature(old.AutoSwitchingFeature);
            GPUAssignmentFeature = new GPUAssignment_Feature(old.GPUAssignmentFeature);

            Features = new Feature[] {
                AutoSwitchingFeature,
                GPUAssignmentFeature,
                PXSchemeFeature
            };

            // This is the only constructor that brings PowerChangedGPU over. The other two leave
            // it at the default value of GpuAssignment until the GPU feedback sets it.
            PowerChangedGPU = old.PowerChangedGPU;
        }

        #endregion
    }
}
