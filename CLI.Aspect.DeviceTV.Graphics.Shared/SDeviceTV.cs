// INCLUDES

using System;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Foundation;


// NAMESPACE

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    // SNAPSHOTDEVICETV

    [Serializable]
    public sealed class
    SDeviceTV
    :
    SAspect

    ,

    ISColourCorrection
    ,
    ISLcdOverdrive
    ,
    IDeviceInfo
    {
        #region INTERNAL CRIMSON DEFINITIONS
        // Bit definitions for country format //
        public const int CWDDEDI_VIDEO_FORMAT_NTSC_M       = 0x00000001; // United States, Japan
        /// <summary>
        /// NTSC_M_JPN is 0x02, the next power of two after NTSC_M's 0x01. Every
        /// CWDDEDI_VIDEO_FORMAT_* constant is a distinct single bit, from 0x00000001 up to
        /// 0x00020000, so any set of formats fits in one int mask. A format is tested with (mask
        /// &amp; flag) != 0. In CountryFormatInfo this bit is both the allowed mask and the forced
        /// format in the row with index 143, so that row allows no other format.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN   = 0x00000002; // Japan only
        /// <summary>
        /// NTSC_N is 0x04. Because the flags never overlap, ORing them never carries into a
        /// neighbouring bit. For example, NTSC_M | NTSC_M_JPN | NTSC_N is 0x07, and mask &amp;
        /// ~NTSC_N clears this one bit and leaves the others as they were. The allowed masks in
        /// CountryFormatInfo are built the same way, so each constant must stay a single bit for
        /// those masks to keep their meaning.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_NTSC_N       = 0x00000004; // Argentina
        /// <summary>
        /// PAL_B is 0x08, the value found most often in the forced column of CountryFormatInfo,
        /// where it is written as the literal 0x00000008 rather than by name. Many allowed masks
        /// pair it with PAL_G: 0x00000048 is 0x08 | 0x40. Changing this constant would not change
        /// those literal rows, so the named value and the table would no longer agree.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_B        = 0x00000008; // Australia
        /// <summary>
        /// PAL_COMB_N is 0x10. Its literal uses the uppercase 0X prefix, which C# reads exactly
        /// like 0x, so the value is sixteen as with any other hex spelling. It sits between PAL_B
        /// (0x08) and PAL_D (0x20) and keeps the run of single bits unbroken from 0x01 upward.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N   = 0X00000010; // Argentina
        /// <summary>
        /// PAL_D is 0x20, and many rows of the table name it in the forced column. A typical row
        /// reads {…, 0x00000220, CWDDEDI_VIDEO_FORMAT_PAL_D}. Its allowed mask 0x220 is PAL_D
        /// (0x20) | PAL_K (0x200), and (0x220 &amp; 0x20) != 0 holds, so the forced format is one
        /// the row allows. Rows whose allowed mask is PAL_D alone leave only one choice.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_D        = 0x00000020; // China
        /// <summary>
        /// PAL_G is 0x40. It appears with PAL_B in 0x48 (0x40 + 0x08) and with PAL_B and PAL_H in
        /// 0xC8 (0x80 + 0x40 + 0x08). The rows with index 20, 21 and 45 use PAL_G alone for both
        /// columns. In the row with index 110 the mask 0x20040 is SECAM_L | PAL_G, and PAL_G is
        /// forced.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_G        = 0x00000040; // Middle East, Northern Europe
        /// <summary>
        /// PAL_H is 0x80. It is set in the masks 0xC8 (PAL_H | PAL_G | PAL_B) and 0x88 (PAL_H |
        /// PAL_B). In every row that carries it, the forced format is PAL_B (0x08), so a row can
        /// allow a format without forcing it.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_H        = 0x00000080; // Belgium
        /// <summary>
        /// PAL_I is 0x100, the first flag above one byte. Most rows that use it give PAL_I as both
        /// the allowed mask and the forced format. The row with index 75 instead allows 0x108,
        /// which is PAL_I | PAL_B, and forces 0x08. (0x108 &amp; 0x100) is non-zero there, so PAL_I
        /// stays allowed even though PAL_B is forced.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_I        = 0x00000100; // Great Britain, Ireland, Hong Kong, Singapore, South Africa
        /// <summary>
        /// PAL_K is 0x200. It appears in 0x220 (PAL_K | PAL_D), 0x268 (PAL_K | PAL_G | PAL_D |
        /// PAL_B) and 0xC220. The rows with index 15 and 112 share the mask 0x268 but force PAL_D
        /// and PAL_B respectively, so the forced format cannot be worked out from the mask alone
        /// and the fourth column has to be kept.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_K        = 0x00000200; // Eastern Europe
        /// <summary>
        /// PAL_K1 is 0x400. Only the third and fourth columns of CountryFormatInfo hold these
        /// format bits. The second column holds country codes such as 0x00000405, which happen to
        /// have the 0x400 bit set. Testing that column against these flags would give matches that
        /// mean nothing about video formats.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_K1       = 0x00000400; // Czechoslovakia, Hungary, Poland, Romania, Russia
        /// <summary>
        /// PAL_L is 0x800. As with every flag here, a single format can be added to a mask with
        /// mask | CWDDEDI_VIDEO_FORMAT_PAL_L and tested with (mask &amp;
        /// CWDDEDI_VIDEO_FORMAT_PAL_L) != 0. Setting a bit that is already set leaves the mask
        /// unchanged, so adding the same format twice is harmless.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_L        = 0x00000800; // France
        /// <summary>
        /// PAL_M is 0x1000. The row with index 159 gives this bit as both its allowed mask and its
        /// forced format, so for that row the only choice is PAL_M.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_M        = 0x00001000; // North, Central, and South Americas, South Korea, Taiwan
        /// <summary>
        /// PAL_N is 0x2000 and is a separate bit from NTSC_N (0x04) and PAL_COMB_N (0x10). A test
        /// for one of the three never matches the others. The rows with index 124, 125 and 161 use
        /// PAL_N alone in both format columns.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_PAL_N        = 0x00002000; // Paraguay, Uruguay
        /// <summary>
        /// SECAM_D is 0x4000. The row with index 123 is the one row whose forced format is a SECAM
        /// bit. Its mask 0xC220 is SECAM_K (0x8000) | SECAM_D (0x4000) | PAL_K (0x200) | PAL_D
        /// (0x20), and SECAM_D is forced from among them.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_SECAM_D      = 0x00004000; // China
        /// <summary>
        /// SECAM_K is 0x8000, the top bit of the low 16. Besides the 0xC220 row, it appears in the
        /// row with index 27, whose mask 0x8048 is SECAM_K | PAL_G | PAL_B and which forces PAL_B.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_SECAM_K      = 0x00008000; // Eastern Europe
        /// <summary>
        /// SECAM_K1 is 0x10000, the first flag above 0xFFFF. A mask that can hold it needs more
        /// than 16 bits. Any variable or field that stores these masks must therefore be an int, as
        /// CountryFormatInfo is, or wider, and not a short or ushort.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_SECAM_K1     = 0x00010000; // Middle East
        /// <summary>
        /// SECAM_L is 0x20000, the highest flag. All eighteen flags ORed together give 0x3FFFF, far
        /// below the sign bit of a 32-bit int, so no valid mask is negative. In the rows with index
        /// 3, 4, 5, 17 and 49 it is set in 0x20048 (SECAM_L | PAL_G | PAL_B) alongside a forced
        /// PAL_B.
        /// </summary>
        public const int CWDDEDI_VIDEO_FORMAT_SECAM_L      = 0x00020000; // France


        /// <summary>
        /// Rows are [index, country code, allowed format mask, forced format], as every
        /// constructor fills them. The array is rectangular with four columns, so GetLength(1) is 4 and
        /// GetLength(0) is the row count.
        /// </summary>
        public int[ , ] CountryFormatInfo = NewCountryFormatInfo(); // two dimensions array to store the mapping info of country code, allow supported video format, forceable video format


        #endregion
        #region KEEP INTERNAL

        /// <summary>
        /// Image-quality settings: contrast, saturation, flicker removal, composite sharpness,
        /// video sharpness and dot crawl, each with current, default, max, min, step and adjustable
        /// values. It is the first entry in Features as the constructors build it. Its contrast and
        /// saturation are separate Secured objects from those in ColourCorrection. The fresh
        /// constructor hands them out as contrast_Current and saturationImageQuality_Current, not
        /// as contrast_CurrentValue and saturationColorControl_Current, so setting one pair does
        /// not move the other.
        /// </summary>
        public readonly ImageQuality_Feature ImageQuality;
        
        /// <summary>
        /// Video-format settings: current and default country, selection and signal format ints,
        /// each with a page-restricted value, plus the setting-mode strings and TVInfoFormat. It is
        /// second in Features. Being readonly fixes only the reference; the values inside can still
        /// change after construction.
        /// </summary>
        public readonly Format_Feature Format;
        
        /// <summary>
        /// Screen geometry for the TV output: TVInfo, two screen positions, screen size, a
        /// video-mode flag and overscan, each as a current and default pair. It is third in
        /// Features.
        /// </summary>
        public readonly ScreenAdjustment_Feature ScreenAdjustment;

        /// <summary>
        /// Unlike the feature fields, this field is not readonly and is not in Features, so code
        /// that walks Features never reaches it, and code outside the constructors can replace it.
        /// The fresh constructor starts it empty with new VideoModeSupported(). The cousin and copy
        /// constructors build it from the source snapshot's instance.
        /// </summary>
        public VideoModeSupported VideoModeSupported;

        /// <summary>
        /// Colour correction: hue, saturation, brightness, contrast and temperature, each with
        /// current, default, max, min, step and adjustable values. It also holds the
        /// colour-temperature state pair and the temperatureSupported, edidSupported and
        /// userSupported flags. It is fourth in Features and is what GetColourCorrection returns.
        /// Only the fresh constructor passes AspectName into it.
        /// </summary>
        public readonly ColourCorrection_Feature ColourCorrection;

        /// <summary>
        /// LCD overdrive: an enabled flag (current and default) and a calibration int (current,
        /// default, max, min, step). It is the last entry in Features. The fresh and cousin
        /// constructors pass profileOptions to it, and the copy constructor builds it from
        /// old.LcdOverdrive alone.
        /// </summary>
        public readonly LcdOverdrive_Feature LcdOverdrive;

        /// <summary>
        /// Automatic settings: a single bool with a current and a default value and its own
        /// usability. It is fifth in Features.
        /// </summary>
        public readonly AutomaticSettings_Feature AutomaticSettings;

        /// <summary>
        /// The underscan feature uses the TV-specific UnderscanScalingTV_Feature type while holding
        /// UnderscanScaling values for current and default. It is sixth in Features.
        /// </summary>
        public readonly UnderscanScalingTV_Feature UnderscanScaling;


        /// <summary>
        /// The display identity. Its DisplayIndex forms the aspect name in the fresh and cousin
        /// constructors, for example display index 2 gives "DeviceTV.2". That name is built once in
        /// the base call, so a later change to DisplayIndex does not rename the snapshot. The fresh
        /// and copy constructors store a new DeviceInfo, and the cousin constructor stores the
        /// cousin's.
        /// </summary>
        public readonly DeviceInfo DeviceInfo;


        /// <summary>
        /// The one usability value held directly by the aspect rather than by a feature object,
        /// read back through GetColorAdjustmentsUsability. In the fresh constructor it is created
        /// with the hasUpdated tracker and is the same object the caller receives as
        /// usabilityColorAdjustments. In the cousin and copy constructors it is created without a
        /// tracker.
        /// </summary>
        public readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments_;
        
        #endregion


        /// <summary>
        /// Builds a fresh snapshot for one display. Every sub-feature is created here and hands its
        /// Secured values out to the caller through the out parameters. All features share the
        /// hasChanges and hasUpdated trackers made by the base constructor, so a change in any of
        /// them is seen at the aspect level.
        /// </summary>
        public SDeviceTV

        (
            IAspect iAspect,

            out Secured<Usability, Value_Usability> usabilityAspect,

            out Secured<int, Value_int> hue_Current,
            out Secured<int, Value_int> hue_Default,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturationColorControl_Current,
            out Secured<int, Value_int> saturationColorControl_Default,
            out Secured<int, Value_int> saturationColorControl_MaxValue,
            out Secured<int, Value_int> saturationColorControl_MinValue,
            out Secured<int, Value_int> saturationColorControl_Step,
            out Secured<bool, Value_bool> saturationColorControl_Adjustable,
            out Secured<int, Value_int> brightness_CurrentValue,
            out Secured<int, Value_int> brightness_DefaultValue,
            out Secured<int, Value_int> brightness_MaxValue,
            out Secured<int, Value_int> brightness_MinValue,
            out Secured<int, Value_int> brightness_Step,
            out Secured<bool, Value_bool> brightness_Adjustable,
            out Secured<int, Value_int> contrast_CurrentValue,
            out Secured<int, Value_int> contrast_DefaultValue,
            out Secured<int, Value_int> contrast_MaxValue,
            out Secured<int, Value_int> contrast_MinValue,
            out Secured<int, Value_int> contrast_Step,
            out Secured<bool, Value_bool> contrast_Adjustable,
            out Secured<int, Value_int> temperature_Current,
            out Secured<int, Value_int> temperature_Default,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported,
            out Secured<Usability, Value_Usability> usabilityColorCorrection,
            out Secured<Usability, Value_Usability> usabilityColorAdjustments,
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_MaxValue,
            out Secured<int, Value_int> lcdoCalibration_MinValue,
            out Secured<int, Value_int> lcdoCalibration_Step,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive,

            out Secured<int, Value_int> contrast_Current,
            out Secured<int, Value_int> contrast_Default,
            out Secured<int, Value_int> contrastMaxValue,
            out Secured<int, Value_int> contrastMinValue,
            out Secured<int, Value_int> contrastStep,
            out Secured<bool, Value_bool> contrastAdjustable,
            out Secured<int, Value_int> saturationImageQuality_Current,
            out Secured<int, Value_int> saturationImageQuality_Default,
            out Secured<int, Value_int> saturationImageQualityMaxValue,
            out Secured<int, Value_int> saturationImageQualityMinValue,
            out Secured<int, Value_int> saturationImageQualityStep,
            out Secured<bool, Value_bool> saturationImageQualityAdjustable,
            out Secured<int, Value_int> flickerRemoval_Current,
            out Secured<int, Value_int> flickerRemoval_Default,
            out Secured<int, Value_int> flickerRemovalMaxValue,
            out Secured<int, Value_int> flickerRemovalMinValue,
            out Secured<int, Value_int> flickerRemovalStep,
            out Secured<bool, Value_bool> flickerRemovalAdjustable,
            out Secured<int, Value_int> compositeSharp_Current,
            out Secured<int, Value_int> compositeSharp_Default,
            out Secured<int, Value_int> compositeSharpMaxValue,
            out Secured<int, Value_int> compositeSharpMinValue,
            out Secured<int, Value_int> compositeSharpStep,
            out Secured<bool, Value_bool> compositeSharpAdjustable,
            out Secured<int, Value_int> videoSharp_Current,
            out Secured<int, Value_int> videoSharp_Default,
            out Secured<int, Value_int> videoSharpMaxValue,
            out Secured<int, Value_int> videoSharpMinValue,
            out Secured<int, Value_int> videoSharpStep,
            out Secured<bool, Value_bool> videoSharpAdjustable,

            out Secured<int, Value_int> dotCrawl_Current,
            out Secured<int, Value_int> dotCrawl_Default,
            out Secured<int, Value_int> dotCrawlMaxValue,
            out Secured<int, Value_int> dotCrawlMinValue,
            out Secured<int, Value_int> dotCrawlStep,
            out Secured<bool, Value_bool> dotCrawlAdjustable,

            out Secured<Usability, Value_Usability> usabilityImageQuality,

            out Secured<int, Value_int> countryFormat_Current,
            out Secured<int, Value_int> countryFormat_Default,
            out Secured<int, Value_int> countryPageRestrictedValue,
            out Secured<int, Value_int> selectionFormat_Current,
            out Secured<int, Value_int> selectionFormat_Default,
            out Secured<int, Value_int> selectionPageRestrictedValue,
            out Secured<int, Value_int> signalFormat_Current,
            out Secured<int, Value_int> signalFormat_Default,
            out Secured<int, Value_int> signalPageRestrictedValue,
            out Secured<string, Value_string> settingMode_Current,
            out Secured<string, Value_string> settingMode_Default,
            out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Current,
            out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Default,

            out Secured<Usability, Value_Usability> usabilityFormat,

            out Secured<TVInfo, Value_TVInfo> tvInfo_Current,
            out Secured<TVInfo, Value_TVInfo> tvInfo_Default,
            out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1_Current,
            out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1_Default,
            out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2_Current,
            out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2_Default,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Current,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Default,
            out Secured<bool, Value_bool> videoMode_Current,
            out Secured<bool, Value_bool> videoMode_Default,
            out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscan_Current,
            out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscan_Default,

            out Secured<Usability, Value_Usability> usabilityScreenAdjustment,

            out Secured<bool, Value_bool> automaticSettings_CurrentValue,
            out Secured<bool, Value_bool> automaticSettings_DefaultValue,

            out Secured<Usability, Value_Usability> usabilityAutomaticSettings,

            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,

            out Secured<Usability, Value_Usability> usabilityUnderscanScaling,

            out Tracking hasChanges, 
            out Tracking hasUpdated,

            ProfileControllingOptions profileOptions,

            bool nulldriver,

            DeviceInfo info
        )

        :

        base(AspectName + "." + info.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Colour Correction

            ColourCorrection = new ColourCorrection_Feature
            (
                AspectName,
                out hue_Current,
                out hue_Default,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturationColorControl_Current,
                out saturationColorControl_Default,
                out saturationColorControl_MaxValue,
                out saturationColorControl_MinValue,
                out saturationColorControl_Step,
                out saturationColorControl_Adjustable,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable,
                out temperature_Current,
                out temperature_Default,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out temperatureState_CurrentValue,
                out temperatureState_DefaultValue,
                out temperatureSupported,
                out edidSupported,
                out userSupported,
                out usabilityColorCorrection,
                hasChanges, 
                hasUpdated
            );

            // Color Adjustments //

            UsabilityColorAdjustments_ = usabilityColorAdjustments = new Secured<Usability, Value_Usability>(hasUpdated);

            // The overdrive feature takes profileOptions in addition to the shared trackers, so
            // its values follow the same profile rules as the aspect itself.
            LcdOverdrive = new LcdOverdrive_Feature
            (
                AspectName,
                profileOptions,
                out lcdoEnabled_CurrentValue,
                out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue,
                out lcdoCalibration_DefaultValue,
                out lcdoCalibration_MaxValue,
                out lcdoCalibration_MinValue,
                out lcdoCalibration_Step,
                out usabilityLcdOverdrive,
                hasChanges, 
                hasUpdated
            );

            // Image Quality

            ImageQuality = new ImageQuality_Feature
            (
                hasChanges, 
                hasUpdated,
                out usabilityImageQuality,
                out contrast_Current,
                out contrast_Default,
                out contrastMaxValue,
                out contrastMinValue,
                out contrastStep,
                out contrastAdjustable,
                out saturationImageQuality_Current,
                out saturationImageQuality_Default,
                out saturationImageQualityMaxValue,
                out saturationImageQualityMinValue,
                out saturationImageQualityStep,
                out saturationImageQualityAdjustable,
                out flickerRemoval_Current,
                out flickerRemoval_Default,
                out flickerRemovalMaxValue,
                out flickerRemovalMinValue,
                out flickerRemovalStep,
                out flickerRemovalAdjustable,
                out compositeSharp_Current,
                out compositeSharp_Default,
                out compositeSharpMaxValue,
                out compositeSharpMinValue,
                out compositeSharpStep,
                out compositeSharpAdjustable,
                out videoSharp_Current,
                out videoSharp_Default,
                out videoSharpMaxValue,
                out videoSharpMinValue,
                out videoSharpStep,
                out videoSharpAdjustable,
                out dotCrawl_Current,
                out dotCrawl_Default,
                out dotCrawlMaxValue,
                out dotCrawlMinValue,
                out dotCrawlStep,
                out dotCrawlAdjustable
            );

            // The Format feature hands out the current and default country, selection and signal
            // formats as plain ints. These are the values that the CWDDEDI_VIDEO_FORMAT_* bits and
            // CountryFormatInfo describe.
            Format = new Format_Feature
            (
                hasChanges, 
                hasUpdated,
                out usabilityFormat,
                out countryFormat_Current,
                out countryFormat_Default,
                out countryPageRestrictedValue,
                out selectionFormat_Current,
                out selectionFormat_Default,
                out selectionPageRestrictedValue,
                out signalFormat_Current,
                out signalFormat_Default,
                out signalPageRestrictedValue,
                out settingMode_Current,
                out settingMode_Default,
                out tvInfoFormat_Current,
                out tvInfoFormat_Default
            );
            
            // Screen Adjustment //

            ScreenAdjustment = new ScreenAdjustment_Feature
            (
                hasChanges, 
                hasUpdated,
                out usabilityScreenAdjustment,
                out tvInfo_Current,
                out tvInfo_Default,
                out screenPosition1_Current,
                out screenPosition1_Default,
                out screenPosition2_Current,
                out screenPosition2_Default,
                out screenSize_Current,
                out screenSize_Default,
                out videoMode_Current,
                out videoMode_Default,
                out screenOverscan_Current,
                out screenOverscan_Default
            );
        
            // Automatic Settings //

            AutomaticSettings = new AutomaticSettings_Feature
            (
                hasChanges, 
                hasUpdated,
                out usabilityAutomaticSettings,
                out automaticSettings_CurrentValue,
                out automaticSettings_DefaultValue
            );

            // The TV-specific underscan feature is built the same way as the others: it takes the
            // shared trackers and returns its usability, current and default values through out
            // parameters.
            UnderscanScaling = new UnderscanScalingTV_Feature
            (
                hasChanges,
                hasUpdated,
                out usabilityUnderscanScaling,
                out underscanScaling_CurrentValue,
                out underscanScaling_DefaultValue
            );

            // Support

            VideoModeSupported = new VideoModeSupported();

            // Features (Order Them In Sequence)

            base.Features =

            new Feature[]
            {
                
                #region

                // Image Quality //

                ImageQuality,
                
                Format,

                ScreenAdjustment,
                
                #endregion

                #region

                // Color Sophistication //

                ColourCorrection,

                AutomaticSettings,

                UnderscanScaling,
                #endregion

                #region

                // Lcd Overdrive //

                LcdOverdrive,
                #endregion
            };

            // DeviceInfo is copied from info rather than stored by reference, so later changes to
            // the caller's info do not reach this snapshot.
            DeviceInfo = new DeviceInfo(info);
        }


        
        /// <summary>
        /// Builds a snapshot for the same display from an existing one (the cousin). Each feature
        /// is seeded from the matching feature of the cousin, and its Secured values are handed out
        /// through the out parameters. cousin must not be null, because its DeviceInfo, features
        /// and UsabilityColorAdjustments_ are all read.
        /// </summary>
        public SDeviceTV

        (
            IAspect iAspect,

            out Secured<Usability, Value_Usability> usabilityAspect,

            out Secured<int, Value_int> hue_Current,
            out Secured<int, Value_int> hue_Default,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturationColorControl_Current,
            out Secured<int, Value_int> saturationColorControl_Default,
            out Secured<int, Value_int> saturationColorControl_MaxValue,
            out Secured<int, Value_int> saturationColorControl_MinValue,
            out Secured<int, Value_int> saturationColorControl_Step,
            out Secured<bool, Value_bool> saturationColorControl_Adjustable,
            out Secured<int, Value_int> brightness_CurrentValue,
            out Secured<int, Value_int> brightness_DefaultValue,
            out Secured<int, Value_int> brightness_MaxValue,
            out Secured<int, Value_int> brightness_MinValue,
            out Secured<int, Value_int> brightness_Step,
            out Secured<bool, Value_bool> brightness_Adjustable,
            out Secured<int, Value_int> contrast_CurrentValue,
            out Secured<int, Value_int> contrast_DefaultValue,
            out Secured<int, Value_int> contrast_MaxValue,
            out Secured<int, Value_int> contrast_MinValue,
            out Secured<int, Value_int> contrast_Step,
            out Secured<bool, Value_bool> contrast_Adjustable,
            out Secured<int, Value_int> temperature_Current,
            out Secured<int, Value_int> temperature_Default,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported,
            out Secured<Usability, Value_Usability> usabilityColorCorrection,
            out Secured<Usability, Value_Usability> usabilityColorAdjustments,
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_MaxValue,
            out Secured<int, Value_int> lcdoCalibration_MinValue,
            out Secured<int, Value_int> lcdoCalibration_Step,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive,

            out Secured<int, Value_int> contrast_Current,
            out Secured<int, Value_int> contrast_Default,
            out Secured<int, Value_int> contrastMaxValue,
            out Secured<int, Value_int> contrastMinValue,
            out Secured<int, Value_int> contrastStep,
            out Secured<bool, Value_bool> contrastAdjustable,
            out Secured<int, Value_int> saturationImageQuality_Current,
            out Secured<int, Value_int> saturationImageQuality_Default,
            out Secured<int, Value_int> saturationImageQualityMaxValue,
            out Secured<int, Value_int> saturationImageQualityMinValue,
            out Secured<int, Value_int> saturationImageQualityStep,
            out Secured<bool, Value_bool> saturationImageQualityAdjustable,
            out Secured<int, Value_int> flickerRemoval_Current,
            out Secured<int, Value_int> flickerRemoval_Default,
            out Secured<int, Value_int> flickerRemovalMaxValue,
            out Secured<int, Value_int> flickerRemovalMinValue,
            out Secured<int, Value_int> flickerRemovalStep,
            out Secured<bool, Value_bool> flickerRemovalAdjustable,
            out Secured<int, Value_int> compositeSharp_Current,
            out Secured<int, Value_int> compositeSharp_Default,
            out Secured<int, Value_int> compositeSharpMaxValue,
            out Secured<int, Value_int> compositeSharpMinValue,
            out Secured<int, Value_int> compositeSharpStep,
            out Secured<bool, Value_bool> compositeSharpAdjustable,
            out Secured<int, Value_int> videoSharp_Current,
            out Secured<int, Value_int> videoSharp_Default,
            out Secured<int, Value_int> videoSharpMaxValue,
            out Secured<int, Value_int> videoSharpMinValue,
            out Secured<int, Value_int> videoSharpStep,
            out Secured<bool, Value_bool> videoSharpAdjustable,

            out Secured<int, Value_int> dotCrawl_Current,
            out Secured<int, Value_int> dotCrawl_Default,
            out Secured<int, Value_int> dotCrawlMaxValue,
            out Secured<int, Value_int> dotCrawlMinValue,
            out Secured<int, Value_int> dotCrawlStep,
            out Secured<bool, Value_bool> dotCrawlAdjustable
            ,

            out Secured<Usability, Value_Usability> usabilityImageQuality,

            out Secured<int, Value_int> countryFormat_Current,
            out Secured<int, Value_int> countryFormat_Default,
            out Secured<int, Value_int> countryPageRestrictedValue,
            out Secured<int, Value_int> selectionFormat_Current,
            out Secured<int, Value_int> selectionFormat_Default,
            out Secured<int, Value_int> selectionPageRestrictedValue,
            out Secured<int, Value_int> signalFormat_Current,
            out Secured<int, Value_int> signalFormat_Default,
            out Secured<int, Value_int> signalPageRestrictedValue,
            out Secured<string, Value_string> settingMode_Current,
            out Secured<string, Value_string> settingMode_Default,
            out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Current,
            out Secured<TVInfoFormat, Value_TVInfoFormat> tvInfoFormat_Default,

            out Secured<Usability, Value_Usability> usabilityFormat,

            out Secured<TVInfo, Value_TVInfo> tvInfo_Current,
            out Secured<TVInfo, Value_TVInfo> tvInfo_Default,
            out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1_Current,
            out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1_Default,
            out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2_Current,
            out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2_Default,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Current,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Default,
            out Secured<bool, Value_bool> videoMode_Current,
            out Secured<bool, Value_bool> videoMode_Default,
            out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscan_Current,
            out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscan_Default,

            out Secured<Usability, Value_Usability> usabilityScreenAdjustment,

            out Secured<bool, Value_bool> automaticSettings_CurrentValue,
            out Secured<bool, Value_bool> automaticSettings_DefaultValue,

            out Secured<Usability, Value_Usability> usabilityAutomaticSettings,

            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,

            out Secured<Usability, Value_Usability> usabilityUnderscanScaling,

            out Tracking hasChanges, 
            out Tracking hasUpdated,

            ProfileControllingOptions profileOptions,

            SDeviceTV cousin
        )

        :

        base(AspectName + "." + cousin.DeviceInfo.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Colour Correction

            ColourCorrection = new ColourCorrection_Feature
            (
                out hue_Current,
                out hue_Default,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                out saturationColorControl_Current,
                out saturationColorControl_Default,
                out saturationColorControl_MaxValue,
                out saturationColorControl_MinValue,
                out saturationColorControl_Step,
                out saturationColorControl_Adjustable,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable,
                out temperature_Current,
                out temperature_Default,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                out temperatureState_CurrentValue,
                out temperatureState_DefaultValue,
                out temperatureSupported,
                out edidSupported,
                out userSupported,
                out usabilityColorCorrection,
                cousin.ColourCorrection
            );


            // Color Adjustments

            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();

            // The usability is copied as a value into a new Secured created without the trackers.
            // A later change here is therefore not recorded in hasUpdated, unlike in the fresh
            // constructor. cousin.UsabilityColorAdjustments_.Value must be set, or the read of
            // .Value fails.
            UsabilityColorAdjustments_.SetValue(cousin.UsabilityColorAdjustments_.Value.Value);


            // The out parameter receives the same instance that the field holds, so the caller and
            // this snapshot see one shared object.
            usabilityColorAdjustments = UsabilityColorAdjustments_;

            // Unlike the fresh constructor, no AspectName is passed here. The overdrive settings
            // come from cousin.LcdOverdrive, while profileOptions still applies.
            LcdOverdrive = new LcdOverdrive_Feature
            (
                profileOptions,
                out lcdoEnabled_CurrentValue,
                out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue,
                out lcdoCalibration_DefaultValue,
                out lcdoCalibration_MaxValue,
                out lcdoCalibration_MinValue,
                out lcdoCalibration_Step,
                out usabilityLcdOverdrive,
                cousin.LcdOverdrive
            );

            // Image Quality

            ImageQuality = new ImageQuality_Feature
            (
                cousin.ImageQuality,
                out usabilityImageQuality,
                out contrast_Current,
                out contrast_Default,
                out contrastMaxValue,
                out contrastMinValue,
                out contrastStep,
                out contrastAdjustable,
                out saturationImageQuality_Current,
                out saturationImageQuality_Default,
                out saturationImageQualityMaxValue,
                out saturationImageQualityMinValue,
                out saturationImageQualityStep,
                out saturationImageQualityAdjustable,
                out flickerRemoval_Current,
                out flickerRemoval_Default,
                out flickerRemovalMaxValue,
                out flickerRemovalMinValue,
                out flickerRemovalStep,
                out flickerRemovalAdjustable,
                out compositeSharp_Current,
                out compositeSharp_Default,
                out compositeSharpMaxValue,
                out compositeSharpMinValue,
                out compositeSharpStep,
                out compositeSharpAdjustable,
                out videoSharp_Current,
                out videoSharp_Default,
                out videoSharpMaxValue,
                out videoSharpMinValue,
                out videoSharpStep,
                out videoSharpAdjustable,
                out dotCrawl_Current,
                out dotCrawl_Default,
                out dotCrawlMaxValue,
                out dotCrawlMinValue,
                out dotCrawlStep,
                out dotCrawlAdjustable
            );

            // Country, selection and signal formats start from cousin.Format, so the new snapshot
            // begins with the cousin's chosen video format masks.
            Format = new Format_Feature
            (
                cousin.Format,
                out usabilityFormat,
                out countryFormat_Current,
                out countryFormat_Default,
                out countryPageRestrictedValue,
                out selectionFormat_Current,
                out selectionFormat_Default,
                out selectionPageRestrictedValue,
                out signalFormat_Current,
                out signalFormat_Default,
                out signalPageRestrictedValue,
                out settingMode_Current,
                out settingMode_Default,
                out tvInfoFormat_Current,
                out tvInfoFormat_Default
            );
            
            // Screen Adjustment //

            ScreenAdjustment = new ScreenAdjustment_Feature
            (
                cousin.ScreenAdjustment,
                out usabilityScreenAdjustment,
                out tvInfo_Current,
                out tvInfo_Default,
                out screenPosition1_Current,
                out screenPosition1_Default,
                out screenPosition2_Current,
                out screenPosition2_Default,
                out screenSize_Current,
                out screenSize_Default,
                out videoMode_Current,
                out videoMode_Default,
                out screenOverscan_Current,
                out screenOverscan_Default
            );
        
            // Automatic Settings //

            AutomaticSettings = new AutomaticSettings_Feature
            (
                cousin.AutomaticSettings,
                out usabilityAutomaticSettings,
                out automaticSettings_CurrentValue,
                out automaticSettings_DefaultValue
            );

            // Underscan values are seeded from cousin.UnderscanScaling, like the other features in
            // this constructor.
            UnderscanScaling = new UnderscanScalingTV_Feature
            (
                cousin.UnderscanScaling,
                out usabilityUnderscanScaling,
                out underscanScaling_CurrentValue,
                out underscanScaling_DefaultValue
            );

            // Features (Order Them In Sequence)

            base.Features =

            new Feature[]
            {
                #region

                // Image Quality //

                ImageQuality,

                Format,

                ScreenAdjustment,
                #endregion

                #region

                // Color Sophistication //

                ColourCorrection,

                AutomaticSettings,

                UnderscanScaling,
                #endregion
                #region
                // Lcd Overdrive //

                LcdOverdrive,
                #endregion
            };

            // VideoModeSupported is built from the cousin's instance instead of being left empty.
            // A snapshot made this way keeps the cousin's supported modes.
            VideoModeSupported = new VideoModeSupported(cousin.VideoModeSupported);

            // The reference is shared, not copied. Any change to this DeviceInfo is visible in the
            // cousin, and the reverse is also true.
            DeviceInfo = cousin.DeviceInfo;
        }



        /// <summary>
        /// Copy constructor that gives every feature its own copy built from old. Unlike the cousin
        /// constructor, DeviceInfo is copied too. old must not be null, and
        /// old.UsabilityColorAdjustments_.Value must be set.
        /// </summary>
        public SDeviceTV(SDeviceTV old)

        : base(old)
        {

            // Each feature is copied from old so that the two snapshots do not share feature
            // objects.
            ColourCorrection = new ColourCorrection_Feature( old.ColourCorrection );

            // The copy constructor has no out parameters, so this field is the only holder of the
            // new usability object. Callers reach it through the public field or
            // GetColorAdjustmentsUsability. old.UsabilityColorAdjustments_ must itself be
            // non-null, or reading its Value in the next step throws before the remaining features
            // are built.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();

            // As in the cousin constructor, only the usability value is carried over. The new
            // Secured has no tracker attached.
            UsabilityColorAdjustments_.SetValue(old.UsabilityColorAdjustments_.Value.Value);

            // The copy is built from old.LcdOverdrive alone. This constructor has no
            // profileOptions parameter, so unlike the fresh and cousin constructors none is
            // passed. Whatever profile behaviour the new overdrive feature has comes only from
            // what its own copy constructor takes from old.LcdOverdrive.
            LcdOverdrive = new LcdOverdrive_Feature( old.LcdOverdrive );

            // ImageQuality is copied separately from ColourCorrection. Their contrast and
            // saturation values stay independent in the copy just as in old, so each must be
            // copied through its own feature.
            ImageQuality = new ImageQuality_Feature(old.ImageQuality);

            // Only the Format feature is copied from old. CountryFormatInfo is a field
            // initializer, and C# runs field initializers in every constructor that does not chain
            // to this(...). This copy therefore gets a fresh table from NewCountryFormatInfo, and
            // any edits made to old.CountryFormatInfo are not carried over.
            Format = new Format_Feature(old.Format);
            
            // The screen geometry values (TVInfo, positions, size, video mode and overscan) come
            // across through ScreenAdjustment_Feature's own copy constructor, so this snapshot
            // does not share the feature object with old.
            ScreenAdjustment = new ScreenAdjustment_Feature(old.ScreenAdjustment);

            // The automatic-settings bool and its usability are carried over through
            // AutomaticSettings_Feature's copy constructor.
            AutomaticSettings = new AutomaticSettings_Feature( old.AutomaticSettings );

            // UnderscanScaling is the seventh and last feature assigned. Features has to be built
            // only after all seven fields are set, because a field read before its assignment is
            // still null. Moving the array above any of these copies would put a null entry in the
            // list. VideoModeSupported and DeviceInfo are assigned after Features here, which is
            // fine because neither is in the list.
            UnderscanScaling = new UnderscanScalingTV_Feature(old.UnderscanScaling);

            // This list holds the same features in the same order as the other constructors. Keep
            // the three lists in step, because code that walks Features by position relies on that
            // order.
            Features = 

                new Feature[]
                {
                    ImageQuality,

                    Format,

                    ScreenAdjustment,

                    ColourCorrection,

                    AutomaticSettings,

                    UnderscanScaling,

                    LcdOverdrive
                };

            // A new VideoModeSupported built from old keeps the supported modes without sharing
            // the instance.
            VideoModeSupported = new VideoModeSupported(old.VideoModeSupported);

            // The copy constructor makes a new DeviceInfo, while the cousin constructor shares the
            // reference. Code that changes DeviceInfo must allow for both cases.
            DeviceInfo = new DeviceInfo(old.DeviceInfo);
        }

        /// <summary>A new country table for each snapshot, whichever constructor makes it.</summary>
        private static int[,] NewCountryFormatInfo()
        {
            // Each row holds four ints: a row index, a country code, a mask of allowed video
            // formats, and the single format that is forced. The allowed mask is an OR of the
            // CWDDEDI_VIDEO_FORMAT_* bits. For example, 0x00000048 is PAL_B (0x08) | PAL_G (0x40),
            // and 0x00000220 is PAL_D (0x20) | PAL_K (0x200). In every row the forced value is one
            // of the bits set in that row's allowed mask. Keep that true when editing, so the
            // forced format is always one the row also allows.
            return new int[,] { {0,0x00000819, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{1,0x0000043F, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{2,0x0000042A, 0x00000220  , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{3,0x00000429, 0x00020048 , 0x00000008},
			{4,0x00000801, 0x00020048 , 0x00000008},
			{5,0x00001801, 0x00020048 , 0x00000008},
			{6,0x0000042F, 0x00000048 , 0x00000008},
			{7,0x0000081A, 0x00000048 , 0x00000008},
			{8,0x00001407, 0x00000048 , 0x00000008},
			{9,0x00000427, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{10,0x00000426, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{11,0x00000423, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{12,0x00000422, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{13,0x00000419, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{14,0x00000415, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{15,0x0000041B, 0x00000268 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{16,0x00000405, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{17,0x00000408, 0x00020048, 0x00000008},
			{18,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{19,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{20,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_G , CWDDEDI_VIDEO_FORMAT_PAL_G},
			{21,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_G , CWDDEDI_VIDEO_FORMAT_PAL_G},
			{22,0x00002401, 0x00000048 , 0x00000008},
			{23,0x00000000, 0x00000008 , 0x00000008},
			{24,0x00000000, 0x00000048 , 0x00000008},
			{25,0x00003801, 0x00000048, 0x00000008},
			{26,0x0000041F, 0x00000048 , 0x00000008},
			{27,0x00001C01, 0x00008048 , 0x00000008},
			{28,0x0000041E, 0x00000048 , 0x00000008},
			{29,0x00002801, 0x00000048 , 0x00000008},
			{30,0x00000000, 0x000000c8 , 0x00000008},
			{31,0x00000000, 0x00000048 , 0x00000008},
			{32,0x00000000, 0x00000048 , 0x00000008},
			{33,0x00000000, 0x00000048 , 0x00000008},
			{34,0x00000424, 0x00000048 , 0x00000008},
			{35,0x00000000, 0x00000048 , 0x00000008},
			{36,0x00000000, 0x00000008 , 0x00000008},
			{37,0x00000401, 0x000000c8 , 0x00000008},
			{38,0x00000418, 0x00000060 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{39,0x00004001, 0x00000048 , 0x00000008},
			{40,0x00000000, 0x00000008 , 0x00000008},
			{41,0x00000000, 0x00000048 , 0x00000008},
			{42,0x00002001, 0x00000048 , 0x00000008},
			{43,0x00001409, 0x00000048 , 0x00000008},
			{44,0x00000000, 0x000000c8 , 0x00000008},
			{45,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_G , CWDDEDI_VIDEO_FORMAT_PAL_G},
			{46,0x00000000, 0x00000008, 0x00000008},
			{47,0x00000000, 0x00000008 , 0x00000008},
			{48,0x00000000, 0x00000008 , 0x00000008},
			{49,0x00001007, 0x00020048, 0x00000008},
			{50,0x00001001, 0x00000048 , 0x00000008},
			{51,0x00000000, 0x00000048 , 0x00000008},
			{52,0x00003401, 0x00000048 , 0x00000008},
			{53,0x00000441, 0x00000048 , 0x00000008},
			{54,0x00002C01, 0x00000048 , 0x00000008},
			{55,0x0000040D, 0x00000048 , 0x00000008},
			{56,0x0000040F, 0x00000048 , 0x00000008},
			{57,0x00000000, 0x000000c8 , 0x00000008},
			{58,0x00000000, 0x00000048 , 0x00000008},
			{59,0x00000000, 0x00000048 , 0x00000008},
			{60,0x00000000, 0x00000048 , 0x00000008},
			{61,0x00000C01, 0x00000048 , 0x00000008},
			{62,0x00000000, 0x00000048 , 0x00000008},
			{63,0x0000041A, 0x00000048 , 0x00000008},
			{64,0x00000000, 0x00000048 , 0x00000008},
			{65,0x00000000, 0x00000048 , 0x00000008},
			{66,0x00000000, 0x00000048 , 0x00000008},
			{67,0x00000000, 0x00000008 , 0x00000008},
			{68,0x00003C01, 0x00000048 , 0x00000008},
			{69,0x00000C07, 0x00000048 , 0x00000008},
			{70,0x00000C09, 0x00000008 , 0x00000008},
			{71,0x00001401, 0x00000048 , 0x00000008},
			{72,0x0000041C, 0x00000048 , 0x00000008},
			{73,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{74,0x00000436, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{75,0x00000000, 0x00000108 , 0x00000008},
			{76,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{77,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{78,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{79,0x00001809, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{80,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{81,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{82,0x00000000, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{83,0x00000000, 0x00000001 , 0x00000001},
			{84,0x00002C09, 0x00000001 , 0x00000001},
			{85,0x00000000, 0x00000001 , 0x00000001},
			{86,0x00000000, 0x00000001 , 0x00000001},
			{87,0x00000000, 0x00000001 , 0x00000001},
			{88,0x0000280A, 0x00000001 , 0x00000001},
			{89,0x00004C0A, 0x00000001 , 0x00000001},
			{90,0x00000000, 0x00000001 , 0x00000001},
			{91,0x00000000, 0x00000001 , 0x00000001},
			{92,0x00002009, 0x00000001 , 0x00000001},
			{93,0x0000100A, 0x00000001 , 0x00000001},
			{94,0x00000000, 0x00000001 , 0x00000001},
			{95,0x0000440A, 0x00000001 , 0x00000001},
			{96,0x00001C0A, 0x00000001 , 0x00000001},
			{97,0x00000000, 0x00000001 , 0x00000001},
			{98,0x00000000, 0x00000001 , 0x00000001},
			{99,0x00000000, 0x00000001 , 0x00000001},
			{100,0x0000400A, 0x00000001 , 0x00000001},
			{101,0x00000000, 0x00000001 , 0x00000001},
			{102,0x00002809, 0x00000001 , 0x00000001},
			{103,0x00000000, 0x00000001 , 0x00000001},
			{104,0x00000000, 0x00000001 , 0x00000001},
			{105,0x00000000, 0x00000001 , 0x00000001},
			{106,0x00000000, 0x00000001 , 0x00000001},
			{107,0x00000000, 0x00000008, 0x00000008},
			{108,0x00000000, 0x00000008 , 0x00000008},
			{109,0x00000000, 0x00000008 , 0x00000008},
			{110,0x0000180C, 0x00020040 , CWDDEDI_VIDEO_FORMAT_PAL_G},
			{111,0x00000000, 0x00000008 , 0x00000008},
			{112,0x0000040E, 0x00000268 , 0x00000008},
			{113,0x00000000, 0x00000001 , 0x00000001},
			{114,0x00000000, 0x00000008 , 0x00000008},
			{115,0x00000000, 0x00000008 , 0x00000008},
			{116,0x00000000, 0x00000008 , 0x00000008},
			{117,0x0000040C, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{118,0x00000425, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{119,0x00000000, 0x00000008 , 0x00000008},
			{120,0x00000000, 0x00000008 , 0x00000008},
			{121,0x00000000, 0x00000008 , 0x00000008},
			{122,0x00000000, 0x00000008 , 0x00000008},
			{123,0x00000402, 0x0000C220 , CWDDEDI_VIDEO_FORMAT_SECAM_D},
			{124,0x0000380A, CWDDEDI_VIDEO_FORMAT_PAL_N , CWDDEDI_VIDEO_FORMAT_PAL_N},
			{125,0x00003C0A, CWDDEDI_VIDEO_FORMAT_PAL_N , CWDDEDI_VIDEO_FORMAT_PAL_N},
			{126,0x0000200A, 0x00000001 , 0x00000001},
			{127,0x00000409, 0x00000001 , 0x00000001},
			{128,0x00000809, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{129,0x00000404, 0x00000001 , 0x00000001},
			{130,0x00000807, 0x00000048 , 0x00000008},
			{131,0x0000041D, 0x00000048 , 0x00000008},
			{132,0x00000C0A, 0x00000048 , 0x00000008},
			{133,0x00001004, 0x00000048 , 0x00000008},
			{134,0x0000500A, 0x00000001, 0x00000001},
			{135,0x00000816, 0x00000048 , 0x00000008},
			{136,0x0000180A, 0x00000001 , 0x00000001},
			{137,0x00000414, 0x00000048 , 0x00000008},
			{138,0x00000413, 0x00000048 , 0x00000008},
			{139,0x0000080A, 0x00000001 , 0x00000001},
			{140,0x0000043E, 0x00000048 , 0x00000008},
			{141,0x00000412, 0x00000001 , 0x00000001},
			{142,0x00000812, 0x00000220 , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{143,0x00000411, 0x00000002 , 0x00000002},
			{144,0x00000410, 0x00000048 , 0x00000008},
			{145,0x00000421, 0x00000008 , 0x00000008},
			{146,0x00000447, 0x00000008 , 0x00000008},
			{147,0x00000C04, CWDDEDI_VIDEO_FORMAT_PAL_I , CWDDEDI_VIDEO_FORMAT_PAL_I},
			{148,0x0000480A, 0x00000001 , 0x00000001},
			{149,0x00000000, 0x00000001 , 0x00000001},
			{150,0x00000407, 0x00000048 , 0x00000008},
			{151,0x0000040B, 0x00000048 , 0x00000008},
			{152,0x0000300A, 0x00000001 , 0x00000001},
			{153,0x00000406, 0x00000048 , 0x00000008},
			{154,0x0000140A, 0x00000001 , 0x00000001},
			{155,0x0000240A, 0x00000001 , 0x00000001},
			{156,0x00000804, CWDDEDI_VIDEO_FORMAT_PAL_D , CWDDEDI_VIDEO_FORMAT_PAL_D},
			{157,0x0000340A, 0x00000001 , 0x00000001},
			{158,0x00001009, 0x00000001 , 0x00000001},
			{158,0x00000C0C, 0x00000001 , 0x00000001},
			{159,0x00000416, CWDDEDI_VIDEO_FORMAT_PAL_M , CWDDEDI_VIDEO_FORMAT_PAL_M},
			{160,0x00000813, 0x00000088 , 0x00000008},
			{161,0x00002C0A, CWDDEDI_VIDEO_FORMAT_PAL_N , CWDDEDI_VIDEO_FORMAT_PAL_N}
            };
        }



        /// <summary>
        /// Gives read access to the display identity through the device-info interface. It returns
        /// whatever instance the constructor stored, which for a cousin-built snapshot is the
        /// cousin's DeviceInfo.
        /// </summary>
        public DeviceInfo
        GetDeviceInfo
        {
            // The getter makes no copy and does no check; it returns the DeviceInfo field as it
            // stands. Every constructor assigns that field, from new DeviceInfo(info), from new
            // DeviceInfo(old.DeviceInfo), or from cousin.DeviceInfo. In the cousin case the base
            // call has already read cousin.DeviceInfo.DisplayIndex, so a missing cousin DeviceInfo
            // would have failed at construction rather than here.
            get { return DeviceInfo; }
        }


        /// <summary>
        /// Returns the live feature object, not a copy. Changes made through it affect this
        /// snapshot.
        /// </summary>
        public ColourCorrection_Feature
        GetColourCorrection
        {
            // The same object sits at index 3 of Features as the constructors build it
            // (ImageQuality 0, Format 1, ScreenAdjustment 2, ColourCorrection 3). A change made
            // through this getter is therefore also what any code walking Features sees.
            get { return ColourCorrection; }
        }

        /// <summary>
        /// Reads the usability directly. UsabilityColorAdjustments_.Value must be set, or this
        /// getter fails.
        /// </summary>
        public Usability
        GetColorAdjustmentsUsability
        {
            // This reads through two levels, the Secured's Value and then its inner Value, on each
            // call, so it reflects the latest SetValue. The cousin and copy constructors call
            // SetValue during construction. The fresh constructor calls none here, so in that case
            // the value comes only from whoever holds the usabilityColorAdjustments out parameter.
            get { return UsabilityColorAdjustments_.Value.Value; }
        }

        /// <summary>
        /// Returns the live overdrive feature, which is shared with this snapshot's Features list.
        /// </summary>
        public LcdOverdrive_Feature GetLcdOverdrive { get { return LcdOverdrive; } }


        /// <summary>
        /// Static name used as the prefix of each snapshot's aspect name, for example "DeviceTV.0".
        /// Changing it changes every snapshot name built from it.
        /// </summary>
        public static readonly string AspectName = "DeviceTV";

        /// <summary>
        /// Display type that marks this aspect as the TV output, as opposed to the other display
        /// kinds in DisplayType.
        /// </summary>
        public static readonly int DeviceType = DisplayType.TV;
    }
}
