using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Shared
{
    /// <summary>
    /// Graphics workstation configuration aspect level data model.
    /// This aspect handles the graphics settings for workstation products.
    /// </summary>
    [Serializable]
    public sealed class SWorkstationConfig2 : SAspect
    {
        /// <summary>
        /// Aspect name definition which should match enumeration type name.
        /// </summary>
        public static readonly string AspectName = "WorkstationConfig2";

        /// <summary>
        /// Obtains a reference to the quad buffer stereo feature
        /// </summary>
        public readonly QuadBufferStereo_Feature QuadBufferStereo;

        /// <summary>
        /// Obtains a reference to the dual screen mode feature
        /// </summary>
        public readonly DualScreenMode_Feature DualScreenMode;

        /// <summary>
        /// Obtains a reference to the ten-bit pixel format feature
        /// </summary>
        public readonly TenBitPixelFormat_Feature TenBitPixelFormat;

        /// <summary>
        /// Obtains a reference to the GPU load balance feature
        /// </summary>
        public readonly GPULoadBalance_Feature GPULoadBalance;

        /// <summary>
        /// Create an aspect object
        /// </summary>
        /// <param name="iAspect">The built-in object of the feature</param>
        /// <param name="usabilityAspect">Indicates whether this feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="hasChanges">Indicates whether the value in the currentValue parameter differs from the value in the defaultValue parameter.  Upon processing the XML, if this value goes from false to true, it is sticky.  It will only be reset to false if setDefault() is called.</param>
        /// <param name="hasUpdated">Indicates whether the value in the currentValue parameter differs from the value in the defaultValue parameter.  Upon processing the XML, this value can modulate between true and false as necessary.</param>
        /// <param name="profileOptions"></param>
        /// <param name="nulldriver">Indicates whether we are communicating with a null driver</param>
        /// <param name="usabilityQuadBufferStereo">Indicates whether the quad buffer stereo feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="Qbs_CurrentValue">The current quad buffer stereo mode</param>
        /// <param name="Qbs_DefaultValue">The default quad buffer stereo mode.</param>
        /// <param name="supportedStereoModes"></param>
        /// <param name="usabilityDualScreenMode">Indicates whether the dual screen mode feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="dualScreenMode_CurrentValue">Whether or not dual screen mode is enabled.</param>
        /// <param name="dualScreenMode_DefaultValue">Whether or not dual screen mode is enabled by default.</param>
        /// <param name="usabilityTenBitPixelFormat">Indicates whether the ten-bit pixel format feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="tenBitPF_CurrentValue">Whether or not ten-bit pixel format is enabled.</param>
        /// <param name="tenBitPF_DefaultValue">Whether or not ten-bit pixel format is enabled by default.</param>
        /// <param name="usabilityGPULoadBalance">Indicates whether the GPU load balance feature is applicable for the current driver.</param>
        /// <param name="gpuLoadBalance_CurrentValue">Whether or not GPU load balancing is used.</param>
        /// <param name="gpuLoadBalance_DefaultValue">Whether or not GPU load balancing is used by default.</param>
        public SWorkstationConfig2(IAspect iAspect,
                                   out Secured<Usability, Value_Usability> usabilityAspect,
                                   out Tracking hasChanges,
                                   out Tracking hasUpdated,
                                   ProfileControllingOptions profileOptions,
                                   bool nulldriver,
                                   out Secured<Usability, Value_Usability> usabilityQuadBufferStereo,
                                   out Secured<QBSTEREO, Value_QBSTEREO> Qbs_CurrentValue,
                                   out Secured<QBSTEREO, Value_QBSTEREO> Qbs_DefaultValue,
                                   out List<QBSTEREO> supportedStereoModes,
                                   out Secured<Usability, Value_Usability> usabilityDualScreenMode,
                                   out Secured<DE, Value_DE> dualScreenMode_CurrentValue,
                                   out Secured<DE, Value_DE> dualScreenMode_DefaultValue,
                                   out Secured<Usability, Value_Usability> usabilityTenBitPixelFormat,
                                   out Secured<DE, Value_DE> tenBitPF_CurrentValue,
                                   out Secured<DE, Value_DE> tenBitPF_DefaultValue,

                                out Secured<Usability, Value_Usability> usabilityGPULoadBalance,
                                out Secured<DE, Value_DE> gpuLoadBalance_CurrentValue,
                                out Secured<DE, Value_DE> gpuLoadBalance_DefaultValue)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The same hasChanges and hasUpdated trackers go to every feature, so a change in any
            // one of the four settings shows up on the aspect as a whole.
            QuadBufferStereo = new QuadBufferStereo_Feature(hasChanges, hasUpdated, out usabilityQuadBufferStereo, out Qbs_CurrentValue, out Qbs_DefaultValue, out supportedStereoModes);
            DualScreenMode = new DualScreenMode_Feature(hasChanges, hasUpdated, out usabilityDualScreenMode, out dualScreenMode_CurrentValue, out dualScreenMode_DefaultValue);
            TenBitPixelFormat = new TenBitPixelFormat_Feature(hasChanges, hasUpdated, out usabilityTenBitPixelFormat, out tenBitPF_CurrentValue, out tenBitPF_DefaultValue);
            GPULoadBalance = new GPULoadBalance_Feature(hasChanges, hasUpdated, out usabilityGPULoadBalance, out gpuLoadBalance_CurrentValue, out gpuLoadBalance_DefaultValue);
            // Features lists the four settings in a fixed order: quad buffer stereo, dual screen
            // mode, ten-bit pixel format, GPU load balance. All three constructors build it the
            // same way, so copies and cousins line up item by item.
            Features = new Feature[] { QuadBufferStereo, DualScreenMode, TenBitPixelFormat, GPULoadBalance };
        }

        /// <summary>
        /// Create an aspect object that shares features with its cousins
        /// </summary>
        /// <param name="iAspect">The built-in object pertaining to the aspect</param>
        /// <param name="usabilityAspect">Indicates whether this feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="hasChanges">Indicates whether the value in the currentValue parameter differs from the value in the defaultValue parameter.  Upon processing the XML, if this value goes from false to true, it is sticky.  It will only be reset to false if setDefault() is called.</param>
        /// <param name="hasUpdated">Indicates whether the value in the currentValue parameter differs from the value in the defaultValue parameter.  Upon processing the XML, this value can modulate between true and false as necessary.</param>
        /// <param name="profileOptions"></param>
        /// <param name="usabilityQuadBufferStereo">Indicates whether the quad buffer stereo feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="Qbs_CurrentValue">The current quad buffer stereo mode</param>
        /// <param name="Qbs_DefaultValue">The default quad buffer stereo mode.</param>
        /// <param name="supportedStereoModes"></param>
        /// <param name="usabilityDualScreenMode">Indicates whether the dual screen mode feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="dualScreenMode_CurrentValue">Whether or not dual screen mode is enabled.</param>
        /// <param name="dualScreenMode_DefaultValue">Whether or not dual screen mode is enabled by default.</param>
        /// <param name="usabilityTenBitPixelFormat">Indicates whether the ten-bit pixel format feature is applicable for the current driver.  Upon processing the XML, this value will get updated.</param>
        /// <param name="tenBitPF_CurrentValue">Whether or not ten-bit pixel format is enabled.</param>
        /// <param name="tenBitPF_DefaultValue">Whether or not ten-bit pixel format is enabled by default.</param>
        /// <param name="usabilityGPULoadBalance">Indicates whether the GPU load balance feature is applicable for the current driver.</param>
        /// <param name="gpuLoadBalance_CurrentValue">Whether or not GPU load balancing is used.</param>
        /// <param name="gpuLoadBalance_DefaultValue">Whether or not GPU load balancing is used by default.</param>
        /// <param name="systemCousin">Reference to the aspect object with system context; the GPU load balance feature is shared with it.</param>
        /// <param name="gpuCousin">Reference to the aspect object with GPU context; when given, the other features are shared with it.</param>
        public SWorkstationConfig2(IAspect iAspect,
                                        out Secured<Usability, Value_Usability> usabilityAspect,
                                        out Tracking hasChanges,
                                        out Tracking hasUpdated,
                                        ProfileControllingOptions profileOptions,
                                        out Secured<Usability, Value_Usability> usabilityQuadBufferStereo,
                                        out Secured<QBSTEREO, Value_QBSTEREO> Qbs_CurrentValue,
                                        out Secured<QBSTEREO, Value_QBSTEREO> Qbs_DefaultValue,
                                        out List<QBSTEREO> supportedStereoModes,
                                        out Secured<Usability, Value_Usability> usabilityDualScreenMode,
                                        out Secured<DE, Value_DE> dualScreenMode_CurrentValue,
                                        out Secured<DE, Value_DE> dualScreenMode_DefaultValue,
                                        out Secured<Usability, Value_Usability> usabilityTenBitPixelFormat,
                                        out Secured<DE, Value_DE> tenBitPF_CurrentValue,
                                        out Secured<DE, Value_DE> tenBitPF_DefaultValue,
                                        out Secured<Usability, Value_Usability> usabilityGPULoadBalance,
                                        out Secured<DE, Value_DE> gpuLoadBalance_CurrentValue,
                                        out Secured<DE, Value_DE> gpuLoadBalance_DefaultValue,
                                        SWorkstationConfig2 gpuCousin, SWorkstationConfig2 systemCousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, systemCousin)
        {

            // With a GPU cousin, this aspect's first three features share their stored values with
            // that cousin instead of owning their own. Without one, they get fresh storage tied to
            // this aspect's trackers.
            if (gpuCousin != null)
            {
                // The out values handed back here are the cousin's storage. Writing through them
                // changes the cousin's stereo mode, and the supported mode list is the cousin's
                // same list object.
                QuadBufferStereo = new QuadBufferStereo_Feature(gpuCousin.QuadBufferStereo, out usabilityQuadBufferStereo, out Qbs_CurrentValue, out Qbs_DefaultValue, out supportedStereoModes);
                DualScreenMode = new DualScreenMode_Feature(gpuCousin.DualScreenMode, out usabilityDualScreenMode, out dualScreenMode_CurrentValue, out dualScreenMode_DefaultValue);
                TenBitPixelFormat = new TenBitPixelFormat_Feature(gpuCousin.TenBitPixelFormat, out usabilityTenBitPixelFormat, out tenBitPF_CurrentValue, out tenBitPF_DefaultValue);
            }
            else
            {
                // No GPU cousin: these features start with their own values and report changes
                // through this aspect's hasChanges and hasUpdated.
                QuadBufferStereo = new QuadBufferStereo_Feature(hasChanges, hasUpdated, out usabilityQuadBufferStereo, out Qbs_CurrentValue, out Qbs_DefaultValue, out supportedStereoModes);
                DualScreenMode = new DualScreenMode_Feature(hasChanges, hasUpdated, out usabilityDualScreenMode, out dualScreenMode_CurrentValue, out dualScreenMode_DefaultValue);
                TenBitPixelFormat = new TenBitPixelFormat_Feature(hasChanges, hasUpdated, out usabilityTenBitPixelFormat, out tenBitPF_CurrentValue, out tenBitPF_DefaultValue);
            }
            // GPU load balancing always comes from the system cousin, whether or not a GPU cousin
            // is given. systemCousin is used here without a null check, so it must not be null or
            // this throws NullReferenceException.
            GPULoadBalance = new GPULoadBalance_Feature(systemCousin.GPULoadBalance, out usabilityGPULoadBalance, out gpuLoadBalance_CurrentValue, out gpuLoadBalance_DefaultValue);
            // GPULoadBalance is assigned after the if/else, so the array always holds four
            // non-null features in the same order as the other constructors.
            Features = new Feature[] { QuadBufferStereo, DualScreenMode, TenBitPixelFormat, GPULoadBalance };

        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">The object to copy.</param>
        public SWorkstationConfig2(SWorkstationConfig2 old)
            : base(old)
        {
            // Each feature is rebuilt through its own copy constructor rather than shared. The
            // quad buffer stereo copy still points at the original's supported mode list.
            QuadBufferStereo = new QuadBufferStereo_Feature(old.QuadBufferStereo);
            DualScreenMode = new DualScreenMode_Feature(old.DualScreenMode);
            TenBitPixelFormat = new TenBitPixelFormat_Feature(old.TenBitPixelFormat);
            GPULoadBalance = new GPULoadBalance_Feature(old.GPULoadBalance);
            // The array is rebuilt so it holds the new copies and not the features of old.
            Features = new Feature[] { QuadBufferStereo, DualScreenMode, TenBitPixelFormat, GPULoadBalance };
        }
    }
}
