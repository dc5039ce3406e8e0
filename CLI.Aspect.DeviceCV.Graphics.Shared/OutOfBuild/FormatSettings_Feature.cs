/*
 * Models the format-settings feature as a Feature holding two FormatsInfo_Control children, custom
 * and optimized, plus an untracked DongleSettings value. Each constructor runs the base Feature
 * constructor first. It then builds both controls from one kind of source: fresh Tracking objects,
 * a cousin instance, or an old instance. The fresh and cousin forms return every Secured handle
 * through out parameters, including the base's usability. All three constructors put only
 * CustomSettings in Writeables.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class FormatSettings_Feature : Feature
    {
        /// <summary>
        /// Also prefixes both child control names with no separator, so the custom control is named
        /// "Format SettingsCustom Settings".
        /// </summary>
        public static readonly string MyName = "Format Settings";

        public FormatsInfo DongleSettings;
        public readonly FormatsInfo_Control CustomSettings;
        public readonly FormatsInfo_Control OptimizedSettings;


        public FormatSettings_Feature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<FormatsInfo, Value_FormatsInfo> customSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo> customSetting_DefaultValue,
            out Secured<FormatsInfo, Value_FormatsInfo> optimizedSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo> optimizedSetting_DefaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            DongleSettings = default(FormatsInfo);
            // Both controls share the feature's hasChanges and hasUpdated trackers, and each fills
            // its own current and default Secured outputs.
            CustomSettings = new FormatsInfo_Control(MyName + "Custom Settings", hasChanges, hasUpdated, out customSetting_CurrentValue, out customSetting_DefaultValue);
            OptimizedSettings = new FormatsInfo_Control(MyName + "Optimized Settings", hasChanges, hasUpdated, out optimizedSetting_CurrentValue, out optimizedSetting_DefaultValue);

            Writeables = new IWriteable[] { CustomSettings };
        }

        /// <summary>
        /// Builds from cousin while handing out new Secured handles, and carries DongleSettings
        /// over by plain assignment.
        /// </summary>
        public FormatSettings_Feature(out Secured<Usability, Value_Usability> usability,
            FormatSettings_Feature cousin,
            out Secured<FormatsInfo, Value_FormatsInfo> customSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo> customSetting_DefaultValue,
            out Secured<FormatsInfo, Value_FormatsInfo> optimizedSetting_CurrentValue,
            out Secured<FormatsInfo, Value_FormatsInfo> optimizedSetting_DefaultValue)
            : base(cousin, out usability)
        {
            DongleSettings = cousin.DongleSettings;
            CustomSettings = new FormatsInfo_Control(cousin.CustomSettings, out customSetting_CurrentValue, out customSetting_DefaultValue);
            OptimizedSettings = new FormatsInfo_Control(cousin.OptimizedSettings, out optimizedSetting_CurrentValue, out optimizedSetting_DefaultValue);

            Writeables = new IWriteable[] { CustomSettings };
        }

        /// <summary>
        /// Passes old to the base and to each control's own old-based constructor, and produces no
        /// Secured handles.
        /// </summary>
        public FormatSettings_Feature(FormatSettings_Feature old)
            : base(old)
        {
            DongleSettings = old.DongleSettings;
            CustomSettings = new FormatsInfo_Control(old.CustomSettings);
            OptimizedSettings = new FormatsInfo_Control(old.OptimizedSettings);

            Writeables = new IWriteable[] { CustomSettings };
        }
    }
}
