/*
 * Builds a TV device-property object out of sixteen property holders. SDeviceTVInitArgs creates
 * every holder from a single access object and groups them as image quality, format and screen
 * adjustment settings. SDeviceTV passes those holders into three feature objects and lists the
 * features in _SFeatures, the array inherited from SDeviceProperty. Two constructors build fresh
 * features from the init args, one of them also forwarding device info to the base. The third
 * takes the features of an existing SDeviceTV instead.
 */
using System;
using System.Runtime.CompilerServices;


using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    #region SDeviceTVInitArgs
    /// <summary>
    /// Bundles one property holder per TV setting so a caller can create them together and hand
    /// them to SDeviceTV in one argument. The fields stay public and writable, but SDeviceTV reads
    /// them only while it is being constructed.
    /// </summary>
    public sealed class SDeviceTVInitArgs
    {
        public Foundation.SProperty_Int    Contrast_C;
        public Foundation.SProperty_Int    Saturation_C;
        public Foundation.SProperty_Int    FlickerRemoval_C;
        public Foundation.SProperty_Int    CompositeSharp_C;
        public Foundation.SProperty_Int    SVideoSharp_C;
        public Foundation.SProperty_Int    DotCrawl_C;
        public Foundation.SProperty_String Country_C;
        public Foundation.SProperty_Int    Selection_C;
        public Foundation.SProperty_Int    SignalFormat_C;
        public Foundation.SProperty_String TVSettingMode_C;
        public SProperty_TVInfoFormat      TVInfoFormat_C;
        public SProperty_TVInfo            TVInfo_C;
        public SProperty_ScreenPosition    ScreenPosition_C;
        public SProperty_ScreenSize        ScreenSize_C;
        public Foundation.SProperty_Bool   VideoMode_C;
        public Foundation.SProperty_Bool   Overscan_C;

        /// <summary>
        /// Every holder receives the same inIAccess, so all sixteen settings are bound to one
        /// access object.
        /// </summary>
        public SDeviceTVInitArgs(Foundation.IAccess inIAccess)
        {
            // Image Quality
            Contrast_C          = new Foundation.SProperty_Int   (inIAccess);
            Saturation_C        = new Foundation.SProperty_Int   (inIAccess);
            FlickerRemoval_C    = new Foundation.SProperty_Int   (inIAccess);
            CompositeSharp_C    = new Foundation.SProperty_Int   (inIAccess);
            SVideoSharp_C       = new Foundation.SProperty_Int   (inIAccess);
            DotCrawl_C          = new Foundation.SProperty_Int   (inIAccess);

            // Format
            SignalFormat_C      = new Foundation.SProperty_Int    (inIAccess);
            Country_C           = new Foundation.SProperty_String (inIAccess);
            Selection_C         = new Foundation.SProperty_Int    (inIAccess);
            TVSettingMode_C     = new Foundation.SProperty_String (inIAccess);
            TVInfoFormat_C      = new SProperty_TVInfoFormat      (inIAccess);

            // Screen Adjustment
            TVInfo_C            = new SProperty_TVInfo         (inIAccess);
            ScreenPosition_C    = new SProperty_ScreenPosition (inIAccess);
            ScreenSize_C        = new SProperty_ScreenSize     (inIAccess);
            VideoMode_C         = new Foundation.SProperty_Bool  (inIAccess);
            Overscan_C          = new Foundation.SProperty_Bool  (inIAccess);
        }
    }
    #endregion SDeviceTVInitArgs

    /// <summary>
    /// Runtime serializers that honour this attribute also need the base type and the three feature
    /// field types to be serializable.
    /// </summary>
    [Serializable()]
    public sealed class SDeviceTV : SDeviceProperty
    {
        #region PRIRETIA ACE
        /// <summary>
        /// Passed as the aspect name to each base constructor call in SDeviceTV.
        /// </summary>
        public const string AspectName = "DeviceTV";
        #endregion PRIRETIA ACE

        public const int DeviceType = 1;
        public readonly SImageQuality   ImageQuality;  // Must be created after base constructor SDeviceProperty
        public readonly SFormat         Format;
        public readonly SScreenAdjustment ScreenAdjustment;

        /// <summary>
        /// The base constructor runs first with AspectName, and only then are the features built.
        /// The arguments to each feature are positional. For SFormat, their order follows that
        /// constructor's parameters rather than the declaration order in SDeviceTVInitArgs, where
        /// Country_C comes before SignalFormat_C.
        /// </summary>
        public SDeviceTV(Foundation.IAspect iAspect, SDeviceTVInitArgs initArgs
        ) : base(AspectName, iAspect)
        {
            ImageQuality     = new SImageQuality
            (
                initArgs.Contrast_C       ,
                initArgs.Saturation_C     ,
                initArgs.FlickerRemoval_C ,
                initArgs.CompositeSharp_C ,
                initArgs.SVideoSharp_C    ,
                initArgs.DotCrawl_C
            );
            Format           = new SFormat
            (
                initArgs.SignalFormat_C  ,
                initArgs.Country_C       ,
                initArgs.Selection_C     ,
                initArgs.TVSettingMode_C ,
                initArgs.TVInfoFormat_C
            );
            ScreenAdjustment = new SScreenAdjustment
            (
                initArgs.TVInfo_C           ,
                initArgs.ScreenPosition_C   ,
                initArgs.ScreenSize_C       ,
                initArgs.VideoMode_C        ,
                initArgs.Overscan_C
            );
            // This array is the only place where the shown code collects the features together. A
            // new feature field must be added here as well, in a position that respects the
            // existing order: ImageQuality, Format, ScreenAdjustment.
            _SFeatures = new Foundation.SFeature[]
            {
                ImageQuality     ,
                Format           ,
                ScreenAdjustment
            };
        }

        /// <summary>
        /// Same body as the first constructor, but the base also receives info. The feature
        /// construction is duplicated, so any change to either body must be mirrored in the other.
        /// </summary>
        public SDeviceTV(Foundation.IAspect iAspect, SDeviceTVInitArgs initArgs, SDeviceInfo info
        ) : base(AspectName, iAspect, info)
        {
            ImageQuality     = new SImageQuality
            (
                initArgs.Contrast_C       ,
                initArgs.Saturation_C     ,
                initArgs.FlickerRemoval_C ,
                initArgs.CompositeSharp_C ,
                initArgs.SVideoSharp_C    ,
                initArgs.DotCrawl_C
            );
            Format           = new SFormat
            (
                initArgs.SignalFormat_C  ,
                initArgs.Country_C       ,
                initArgs.Selection_C     ,
                initArgs.TVSettingMode_C ,
                initArgs.TVInfoFormat_C
            );
            ScreenAdjustment = new SScreenAdjustment
            (
                initArgs.TVInfo_C           ,
                initArgs.ScreenPosition_C   ,
                initArgs.ScreenSize_C       ,
                initArgs.VideoMode_C        ,
                initArgs.Overscan_C
            );
            _SFeatures = new Foundation.SFeature[]
            {
                ImageQuality     ,
                Format           ,
                ScreenAdjustment
            };
        }

        /// <summary>
        /// Takes the cousin's three feature objects instead of building them from init args. The
        /// cousin is also passed to the base constructor.
        /// </summary>
        public SDeviceTV(Foundation.IAspect iAspect, SDeviceTV cousin
        ) : base(AspectName, iAspect, cousin)
        {
            ImageQuality     = cousin.ImageQuality;
            Format           = cousin.Format;
            ScreenAdjustment = cousin.ScreenAdjustment;
            // A new array is built for this instance rather than reusing the cousin's _SFeatures.
            // It keeps the same feature order as the other constructors.
            _SFeatures = new Foundation.SFeature[]
            {
                ImageQuality     ,
                Format           ,
                ScreenAdjustment
            };
        }
    }
}
