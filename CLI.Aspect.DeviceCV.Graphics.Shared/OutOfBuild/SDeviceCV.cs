/*
 * Models one CV display as an aspect made of ten feature objects, plus a separate
 * colour-adjustment usability cell, a connection type and device info. The ten features are colour
 * correction, LCD overdrive, underscan scaling, customized settings,
 * brightness/contrast/saturation adjustments, custom formats, format settings, Japanese format
 * settings, center timing support and use-custom-settings. Three constructors build an instance:
 * from scratch, from a cousin instance, or as a deep copy of another instance. The first two pass
 * every Secured cell that the feature constructors produce back to their own caller through out
 * parameters. The scratch constructor gives every feature the two Tracking objects made by the
 * base constructor, while the other two build each feature from the matching feature of the source
 * object. Every constructor ends by listing the features, in the same order, in the inherited
 * Features array.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    /// <summary>
    /// Marked serializable, so every instance field below, including each feature object,
    /// DeviceInfo and Connection_Type, takes part when an instance is serialized by a formatter
    /// that honours this attribute.
    /// </summary>
    [Serializable]
    public sealed class SDeviceCV : SAspect, ISColourCorrection, ISLcdOverdrive, ISUnderscanScaling, ISCustomizedSettings, IDeviceInfo
    {
        /// <summary>
        /// Prefix of the name given to the base class. The scratch and cousin constructors append a
        /// dot and the display index, so a display whose index prints as 2 is named DeviceCV.2. The
        /// scratch constructor also passes this bare value, without the index, to the colour
        /// correction and LCD overdrive features.
        /// </summary>
        public static readonly String AspectName = "DeviceCV";
        /// <summary>
        /// Display type constant for this aspect, read from DisplayType.CV once when the type is
        /// initialised.
        /// </summary>
        public static readonly int DeviceType = DisplayType.CV;

        /// <summary>
        /// The feature fields are readonly, so each is set exactly once per instance by whichever
        /// of the three constructors runs. Every constructor also places all ten of them in the
        /// Features array, so a new feature field has to be set and listed in all three
        /// constructors to appear in Features for every instance.
        /// </summary>
        public readonly Adjustments_Feature           Adjustments;
        public readonly CustomFormats_Feature         CustomFormats;
        public readonly FormatSettings_Feature        FormatSettings;
        public readonly JapaneseFormatSettings_Feature JapaneseFormatSettings;
        public readonly CenterTimingSupport_Feature   CenterTimingSupport;
		public readonly UseCustomSettings_Feature	 UseCustomSettings;
        public readonly ColourCorrection_Feature      ColourCorrection;
        public readonly LcdOverdrive_Feature          LcdOverdrive;
        public readonly UnderscanScaling_Feature      UnderscanScaling;
        public readonly CustomizedSettings_Feature    CustomizedSettings;
        /// <summary>
        /// Device description for this display. The scratch and deep-copy constructors build a new
        /// one from their source, while the cousin constructor stores the cousin's value directly.
        /// It is not part of Features.
        /// </summary>
        public readonly DeviceInfo                    DeviceInfo;

        /// <summary>
        /// Usability cell for colour adjustments that belongs to no feature object. It is readable
        /// as a plain Usability through GetColorAdjustmentsUsability, and the scratch and cousin
        /// constructors hand it to their caller as usabilityColorAdjustments.
        /// </summary>
        public readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments_;

        /// <summary>
        /// The only non-readonly field, so code outside the constructors may replace it. The
        /// scratch constructor starts it as a fresh ConnectionType, and both copying constructors
        /// assign the source's value instead of building a new one.
        /// </summary>
        public ConnectionType  Connection_Type;

        //
        // new
        //
        public SDeviceCV(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<Int32, Value_int> brightness_CurrentValue,
            out Secured<Int32, Value_int> brightness_DefaultValue,
            out Secured<Int32, Value_int> contrast_CurrentValue,
            out Secured<Int32, Value_int> contrast_DefaultValue,
            out Secured<Int32, Value_int> satur_CurrentValue,
            out Secured<Int32, Value_int> satur_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityAdjustment,
            //
            // ColorCorrection
            //
            out Secured<int, Value_int> hue_CurrentValue,
            out Secured<int, Value_int> hue_DefaultValue,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_CurrentValue,
            out Secured<int, Value_int> saturation_DefaultValue,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> brightnessControl_CurrentValue,
            out Secured<int, Value_int> brightnessControl_DefaultValue,
            out Secured<int, Value_int> brightnessControl_MaxValue,
            out Secured<int, Value_int> brightnessControl_MinValue,
            out Secured<int, Value_int> brightnessControl_Step,
            out Secured<bool, Value_bool> brightnessControl_Adjustable,
            out Secured<int, Value_int> contrastControl_CurrentValue,
            out Secured<int, Value_int> contrastControl_DefaultValue,
            out Secured<int, Value_int> contrastControl_MaxValue,
            out Secured<int, Value_int> contrastControl_MinValue,
            out Secured<int, Value_int> contrastControl_Step,
            out Secured<bool, Value_bool> contrastControl_Adjustable,
            out Secured<int, Value_int> temperature_CurrentValue,
            out Secured<int, Value_int> temperature_DefaultValue,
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
            //
            // LcdOverdrive
            //
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_MaxValue,
            out Secured<int, Value_int> lcdoCalibration_MinValue,
            out Secured<int, Value_int> lcdoCalibration_Step,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            //
            // UnderscanScaling
            //
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityUnderscanScaling,
            //
            // CustomizedSettings
            //
            out Secured<bool, Value_bool> customizedSettings_CurrentValue,
            out Secured<bool, Value_bool> customizedSettings_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityCustomizedSettings,

            //
            // CustomFormats
            //
            out Secured<CustomFormats, Value_CustomFormats>  customFormatsList_CurrentValue,
            out Secured<CustomFormats, Value_CustomFormats>  customFormatsList_DefaultValue,
            out Secured<Int32, Value_int>                    numOfAllowedCustomModes_CurrentValue,
            out Secured<Usability, Value_Usability>          usabilityCustomFormats,

            //
            // FormatSettings
            //
            out Secured<FormatsInfo, Value_FormatsInfo>      customSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      customSetting_DefaultValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      optimizedCustomSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      optimizedCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability>          usabilityFormatsSetting,

            //
            // JapaneseFormatSettings
            //
            out Secured<JapaneseFormats, Value_JapaneseFormats> japaneseCustomSetting_CurrentValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> japaneseCustomSetting_DefaultValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedJapaneseCustomSetting_CurrentValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedJapaneseCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability>             usabilityJapaneseSetting,

            //
            // CenterTimingSupport
            //
            out Secured<bool, Value_bool>          centerTimingSupport_CurrentValue,
            out Secured<bool, Value_bool>          centerTimingSupport_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityCenterTimingSupport,

			//
            // UseCustomSettings
            //
            out Secured<bool, Value_bool> useCustomSetting_CurrentValue,
            out Secured<bool, Value_bool> useCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityUseCustomSetting,

            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
			Boolean nulldriver,
            DeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Runs after the base constructor, which has already assigned hasChanges and
            // hasUpdated through its out arguments, so the tracking objects passed at the end here
            // are ready. Every out parameter of this constructor must be definitely assigned
            // before it returns, and each one is assigned by passing it on as an out argument to
            // exactly one feature constructor. Colour correction fills the hue, saturation,
            // brightness control, contrast control and temperature groups of current, default,
            // max, min, step and adjustable cells, plus the temperature state and support flags.
            ColourCorrection = new ColourCorrection_Feature(
                AspectName,

                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,

                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,

                out brightnessControl_CurrentValue,
                out brightnessControl_DefaultValue,
                out brightnessControl_MaxValue,
                out brightnessControl_MinValue,
                out brightnessControl_Step,
                out brightnessControl_Adjustable,

                out contrastControl_CurrentValue,
                out contrastControl_DefaultValue,
                out contrastControl_MaxValue,
                out contrastControl_MinValue,
                out contrastControl_Step,
                out contrastControl_Adjustable,

                out temperature_CurrentValue,
                out temperature_DefaultValue,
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
                hasUpdated);

            // Chained assignment: the field and the usabilityColorAdjustments out parameter end up
            // referring to one Secured object. That object is constructed with hasUpdated, the
            // same tracking object the features receive.
            UsabilityColorAdjustments_ = usabilityColorAdjustments = new Secured<Usability, Value_Usability>(hasUpdated);

            // Unlike the features after it, LCD overdrive also receives the profile options. Its
            // constructor takes the aspect name first and the two tracking objects last.
            LcdOverdrive = new LcdOverdrive_Feature(AspectName,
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
                hasUpdated);

            // Underscan scaling and the features after it take the two tracking objects first and
            // their out cells after them. This argument order differs from colour correction and
            // LCD overdrive, so match each constructor's own signature when adding cells.
            UnderscanScaling = new UnderscanScaling_Feature(hasChanges, hasUpdated,
                out usabilityUnderscanScaling,
                out underscanScaling_CurrentValue,
                out underscanScaling_DefaultValue);

            CustomizedSettings = new CustomizedSettings_Feature(hasChanges, hasUpdated,
                out usabilityCustomizedSettings,
                out customizedSettings_CurrentValue,
                out customizedSettings_DefaultValue);

            // These brightness, contrast and saturation cells belong to Adjustments. They are
            // separate out parameters from the brightnessControl, contrastControl and saturation
            // cells that colour correction produced above, even though the names overlap.
            Adjustments = new Adjustments_Feature(
                hasChanges,
                hasUpdated,
                out usabilityAdjustment,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out satur_CurrentValue,
                out satur_DefaultValue);

            // Fills the custom format list cells and numOfAllowedCustomModes_CurrentValue, which
            // has only a current-value out parameter here, with no default counterpart.
            CustomFormats = new CustomFormats_Feature(
                hasChanges,
                hasUpdated,
                out usabilityCustomFormats,
                out customFormatsList_CurrentValue,
                out customFormatsList_DefaultValue,
                out numOfAllowedCustomModes_CurrentValue);

            FormatSettings = new FormatSettings_Feature(
                hasChanges,
                hasUpdated,
                out usabilityFormatsSetting,
                out customSetting_CurrentValue,
                out customSetting_DefaultValue,
                out optimizedCustomSetting_CurrentValue,
                out optimizedCustomSetting_DefaultValue);

            // Japanese format settings mirror the format settings above: a custom and an optimized
            // custom setting, each with a current and a default cell.
            JapaneseFormatSettings = new JapaneseFormatSettings_Feature(
                hasChanges,
                hasUpdated,
                out usabilityJapaneseSetting,
                out japaneseCustomSetting_CurrentValue,
                out japaneseCustomSetting_DefaultValue,
                out optimizedJapaneseCustomSetting_CurrentValue,
                out optimizedJapaneseCustomSetting_DefaultValue);

            // Center timing support exposes a current and a default boolean together with its
            // usability cell.
            CenterTimingSupport = new CenterTimingSupport_Feature(
                hasChanges,
                hasUpdated,
                out usabilityCenterTimingSupport,
                out centerTimingSupport_CurrentValue,
                out centerTimingSupport_DefaultValue);

			// UseCustomSettings follows the same shape as center timing support: a current and a
			// default boolean cell plus a usability cell, all receiving the shared tracking
			// objects.
			UseCustomSettings = new UseCustomSettings_Feature(
                hasChanges,
                hasUpdated,
                out usabilityUseCustomSetting,
                out useCustomSetting_CurrentValue,
                out useCustomSetting_DefaultValue);

            // Registers the ten features in a fixed order. The cousin and deep-copy constructors
            // use the same order, so code that walks Features by position sees matching entries
            // across copies. The colour-adjustment usability cell and DeviceInfo are kept outside
            // this array.
            Features = new Feature[] { LcdOverdrive, Adjustments, ColourCorrection, UnderscanScaling, CustomizedSettings, CustomFormats, FormatSettings, JapaneseFormatSettings, CenterTimingSupport,UseCustomSettings };
            Connection_Type     = new ConnectionType();
            // Builds a new DeviceInfo from info rather than storing the argument itself. The base
            // initializer has already read info.DisplayIndex to form the aspect name.
            DeviceInfo = new DeviceInfo(info);
        }

        //
        // copy
        //
        public SDeviceCV(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<Int32, Value_int> brightness_CurrentValue,
            out Secured<Int32, Value_int> brightness_DefaultValue,
            out Secured<Int32, Value_int> contrast_CurrentValue,
            out Secured<Int32, Value_int> contrast_DefaultValue,
            out Secured<Int32, Value_int> satur_CurrentValue,
            out Secured<Int32, Value_int> satur_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityAdjustment,
            //
            // ColorCorrection
            //
            out Secured<int, Value_int> hue_CurrentValue,
            out Secured<int, Value_int> hue_DefaultValue,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_CurrentValue,
            out Secured<int, Value_int> saturation_DefaultValue,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> brightnessControl_CurrentValue,
            out Secured<int, Value_int> brightnessControl_DefaultValue,
            out Secured<int, Value_int> brightnessControl_MaxValue,
            out Secured<int, Value_int> brightnessControl_MinValue,
            out Secured<int, Value_int> brightnessControl_Step,
            out Secured<bool, Value_bool> brightnessControl_Adjustable,
            out Secured<int, Value_int> contrastControl_CurrentValue,
            out Secured<int, Value_int> contrastControl_DefaultValue,
            out Secured<int, Value_int> contrastControl_MaxValue,
            out Secured<int, Value_int> contrastControl_MinValue,
            out Secured<int, Value_int> contrastControl_Step,
            out Secured<bool, Value_bool> contrastControl_Adjustable,
            out Secured<int, Value_int> temperature_CurrentValue,
            out Secured<int, Value_int> temperature_DefaultValue,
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
            //
            // LcdOverdrive
            //
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue,
            out Secured<int, Value_int> lcdoCalibration_MaxValue,
            out Secured<int, Value_int> lcdoCalibration_MinValue,
            out Secured<int, Value_int> lcdoCalibration_Step,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive,
            //
            // UnderscanScaling
            //
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_CurrentValue,
            out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScaling_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityUnderscanScaling,
            //
            // CustomizedSettings
            //
            out Secured<bool, Value_bool> customizedSettings_CurrentValue,
            out Secured<bool, Value_bool> customizedSettings_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityCustomizedSettings,

            //
            // CustomFormats
            //
            out Secured<CustomFormats, Value_CustomFormats>  customFormatsList_CurrentValue,
            out Secured<CustomFormats, Value_CustomFormats>  customFormatsList_DefaultValue,
            out Secured<Int32, Value_int>                    numOfAllowedCustomModes_CurrentValue,
            out Secured<Usability, Value_Usability>          usabilityCustomFormatsList,


            //
            // FormatSettings
            //
            out Secured<FormatsInfo, Value_FormatsInfo>      customSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      customSetting_DefaultValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      optimizedCustomSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo>      optimizedCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability>          usabilityFormatsSetting,

            //
            // JapaneseFormatSettings
            //
            out Secured<JapaneseFormats, Value_JapaneseFormats> japaneseCustomSetting_CurrentValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> japaneseCustomSetting_DefaultValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedJapaneseCustomSetting_CurrentValue,
            out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedJapaneseCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability>             usabilityJapaneseSetting,

            //
            // CenterTimingSupport
            //
            out Secured<bool, Value_bool>          centerTimingSupport_CurrentValue,
            out Secured<bool, Value_bool>          centerTimingSupport_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityCenterTimingSupport,

			//
            // UseCustomSettings
            //
            out Secured<bool, Value_bool> useCustomSetting_CurrentValue,
            out Secured<bool, Value_bool> useCustomSetting_DefaultValue,
            out Secured<Usability, Value_Usability> usabilityUseCustomSetting,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            
            ProfileControllingOptions profileOptions,
            SDeviceCV cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex.ToString(), iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The base initializer reads cousin.DeviceInfo.DisplayIndex, so a null cousin throws
            // NullReferenceException before this body runs. Here colour correction is rebuilt from
            // the cousin's feature instead of from the aspect name and tracking objects, and it
            // takes no Tracking argument. The out parameters are filled the same way as in the
            // scratch constructor.
            ColourCorrection = new ColourCorrection_Feature(
                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,

                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,

                out brightnessControl_CurrentValue,
                out brightnessControl_DefaultValue,
                out brightnessControl_MaxValue,
                out brightnessControl_MinValue,
                out brightnessControl_Step,
                out brightnessControl_Adjustable,

                out contrastControl_CurrentValue,
                out contrastControl_DefaultValue,
                out contrastControl_MaxValue,
                out contrastControl_MinValue,
                out contrastControl_Step,
                out contrastControl_Adjustable,

                out temperature_CurrentValue,
                out temperature_DefaultValue,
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

                cousin.ColourCorrection);

            // The colour-adjustment usability cell is created without a tracking object and seeded
            // with the cousin's plain Usability value, read through the two Value levels. Only the
            // value is carried over, so this instance and the cousin hold distinct Secured
            // objects.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(cousin.UsabilityColorAdjustments_.Value.Value);
            // Assigned after the field, so the caller's handle is the same object as
            // UsabilityColorAdjustments_.
            usabilityColorAdjustments = UsabilityColorAdjustments_;

            // Each remaining feature is built from the cousin's matching feature. LCD overdrive
            // again also takes profileOptions, which comes from this constructor's caller, not
            // from the cousin.
            LcdOverdrive = new LcdOverdrive_Feature(profileOptions,
                out lcdoEnabled_CurrentValue,
                out lcdoEnabled_DefaultValue,
                out lcdoCalibration_CurrentValue,
                out lcdoCalibration_DefaultValue,
                out lcdoCalibration_MaxValue,
                out lcdoCalibration_MinValue,
                out lcdoCalibration_Step,
                out usabilityLcdOverdrive,
                cousin.LcdOverdrive);


            // Underscan scaling and most features after it take the cousin feature first and their
            // out cells after it.
            UnderscanScaling = new UnderscanScaling_Feature(cousin.UnderscanScaling,
                out usabilityUnderscanScaling,
                out underscanScaling_CurrentValue,
                out underscanScaling_DefaultValue);

            CustomizedSettings = new CustomizedSettings_Feature(cousin.CustomizedSettings,
                out usabilityCustomizedSettings,
                out customizedSettings_CurrentValue,
                out customizedSettings_DefaultValue);

            Adjustments = new Adjustments_Feature(
                cousin.Adjustments,
                out usabilityAdjustment,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out satur_CurrentValue,
                out satur_DefaultValue);

            // The out parameter here is named usabilityCustomFormatsList, unlike
            // usabilityCustomFormats in the scratch constructor, so callers passing it by name
            // must use this spelling.
            CustomFormats = new CustomFormats_Feature(
                cousin.CustomFormats,
                out usabilityCustomFormatsList,
                out customFormatsList_CurrentValue,
                out customFormatsList_DefaultValue,
                out numOfAllowedCustomModes_CurrentValue);

            // FormatSettings is the only feature whose copying constructor places the cousin
            // feature between its out parameters, after the usability cell and before the value
            // cells.
            FormatSettings = new FormatSettings_Feature(
                out usabilityFormatsSetting,
                cousin.FormatSettings,
                out customSetting_CurrentValue,
                out customSetting_DefaultValue,
                out optimizedCustomSetting_CurrentValue,
                out optimizedCustomSetting_DefaultValue);

            JapaneseFormatSettings = new JapaneseFormatSettings_Feature(
                cousin.JapaneseFormatSettings,
                out usabilityJapaneseSetting,
                out japaneseCustomSetting_CurrentValue,
                out japaneseCustomSetting_DefaultValue,
                out optimizedJapaneseCustomSetting_CurrentValue,
                out optimizedJapaneseCustomSetting_DefaultValue);


            CenterTimingSupport = new CenterTimingSupport_Feature(
                cousin.CenterTimingSupport,
                out usabilityCenterTimingSupport,
                out centerTimingSupport_CurrentValue,
                out centerTimingSupport_DefaultValue);

            UseCustomSettings = new UseCustomSettings_Feature(
                cousin.UseCustomSettings,
                out usabilityUseCustomSetting,
                out useCustomSetting_CurrentValue,
                out useCustomSetting_DefaultValue);
            
            // Same order as in the scratch constructor, so positions in Features line up between
            // an instance and its cousin.
            Features = new Feature[] { LcdOverdrive, Adjustments, ColourCorrection, UnderscanScaling, CustomizedSettings, CustomFormats, FormatSettings, JapaneseFormatSettings, CenterTimingSupport ,UseCustomSettings};
            // Connection type and device info are taken from the cousin as they are, without
            // building new objects. The deep-copy constructor below builds a new DeviceInfo
            // instead.
            Connection_Type = cousin.Connection_Type;
            DeviceInfo = cousin.DeviceInfo;
        }

        //
        // deepcopy
        //
        public SDeviceCV(SDeviceCV old)
            : base(old)
        {
            // The base is built from old, then each feature is rebuilt through its single-argument
            // constructor from old's matching feature. No out parameters or tracking objects are
            // involved, so nothing produced here is handed back to the caller. A null old fails no
            // later than this line, where old.ColourCorrection is read.
            ColourCorrection = new ColourCorrection_Feature(old.ColourCorrection);

            // As in the cousin constructor, the colour-adjustment usability cell gets a fresh
            // Secured object seeded with old's plain value. Unlike the cousin constructor, there
            // is no out parameter to share it with.
            UsabilityColorAdjustments_ = new Secured<Usability, Value_Usability>();
            UsabilityColorAdjustments_.SetValue(old.UsabilityColorAdjustments_.Value.Value);

            // Every feature after colour correction is copied the same way, each from old's own
            // matching feature, so no feature of the copy is built from another feature's state.
            LcdOverdrive = new LcdOverdrive_Feature(old.LcdOverdrive);
            UnderscanScaling = new UnderscanScaling_Feature(old.UnderscanScaling);
            CustomizedSettings = new CustomizedSettings_Feature(old.CustomizedSettings);
            Adjustments = new Adjustments_Feature(old.Adjustments);
            CustomFormats = new CustomFormats_Feature(old.CustomFormats);
            FormatSettings = new FormatSettings_Feature(old.FormatSettings);
            JapaneseFormatSettings = new JapaneseFormatSettings_Feature(old.JapaneseFormatSettings);
            CenterTimingSupport = new CenterTimingSupport_Feature(old.CenterTimingSupport);
            UseCustomSettings = new UseCustomSettings_Feature(old.UseCustomSettings);
            // Same ten features in the same order as in the other two constructors.
            Features = new Feature[] { LcdOverdrive, Adjustments, ColourCorrection, UnderscanScaling, CustomizedSettings, CustomFormats, FormatSettings, JapaneseFormatSettings, CenterTimingSupport ,UseCustomSettings};
            // Connection_Type is assigned from old directly, while DeviceInfo gets a new object
            // built from old's. This is where the deep copy and the cousin constructor differ.
            Connection_Type = old.Connection_Type;
            DeviceInfo = new DeviceInfo(old.DeviceInfo);
        }

        /// <summary>
        /// Each of these properties returns its field as stored, with no further work. The class
        /// keeps both the public field and a property for each of these members.
        /// </summary>
        public DeviceInfo GetDeviceInfo      { get {return DeviceInfo;} }

        public ColourCorrection_Feature GetColourCorrection  { get { return ColourCorrection; } }

		/// <summary>
		/// Unwraps the Secured cell through two Value levels each time it is read, first to its
		/// Value_Usability and then to the plain Usability. The copying constructors follow the
		/// same path when seeding their own cell from a source instance.
		/// </summary>
		public Usability GetColorAdjustmentsUsability { get { return UsabilityColorAdjustments_.Value.Value; } }

        public LcdOverdrive_Feature GetLcdOverdrive {get { return LcdOverdrive; }}

        public UnderscanScaling_Feature GetUnderscanScaling { get { return UnderscanScaling; } }

        public CustomizedSettings_Feature GetCustomizedSettings { get { return CustomizedSettings; } }
    }
}
