/*
 * Defines a feature that holds two JapaneseFormats controls, custom and optimized, plus two plain
 * fields for the dongle format and a restriction flag. As in the other features, the three
 * constructors build from trackers, from a cousin with new out handles, or from an old instance.
 * Each rebuilds both controls and sets Writeables last.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable]
    public sealed class JapaneseFormatSettings_Feature : Feature
    {
        public static readonly string MyName = "Japanese Format Settings";


        public JapaneseFormats DongleSettings;

        public bool RestrictFormatSelection;

        public readonly JapaneseFormats_Control CustomSettings;

        public readonly JapaneseFormats_Control OptimizedSettings;

        public JapaneseFormatSettings_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<JapaneseFormats, Value_JapaneseFormats> customSetting_CurrentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> customSetting_DefaultValue, out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedSetting_CurrentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedSetting_DefaultValue )
            : base( MyName, hasChanges, hasUpdated, out usability )
        {
            // RestrictFormatSelection is not set here, so it stays false.
            DongleSettings = JapaneseFormats.D1;

            // The two parts are joined with no separator, giving "Japanese Format SettingsCustom
            // Settings".
            CustomSettings = new JapaneseFormats_Control( string.Format( "{0}{1}", MyName, "Custom Settings" ), hasChanges, hasUpdated, out customSetting_CurrentValue, out customSetting_DefaultValue );

            OptimizedSettings = new JapaneseFormats_Control( string.Format( "{0}{1}", MyName, "Optimized Settings" ), hasChanges, hasUpdated, out optimizedSetting_CurrentValue, out optimizedSetting_DefaultValue );

            // Only CustomSettings goes into Writeables, and OptimizedSettings is left out of it.
            Writeables = new IWriteable[] { CustomSettings };
        }

        public JapaneseFormatSettings_Feature( JapaneseFormatSettings_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<JapaneseFormats, Value_JapaneseFormats> customSetting_CurrentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> customSetting_DefaultValue, out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedSetting_CurrentValue, out Secured<JapaneseFormats, Value_JapaneseFormats> optimizedSetting_DefaultValue )
            : base( cousin, out usability )
        {
            // The enum and bool fields are value types, so they are copied directly rather than
            // rebuilt like the controls.
            DongleSettings = cousin.DongleSettings;

            RestrictFormatSelection = cousin.RestrictFormatSelection;

            CustomSettings = new JapaneseFormats_Control( cousin.CustomSettings, out customSetting_CurrentValue, out customSetting_DefaultValue );

            OptimizedSettings = new JapaneseFormats_Control( cousin.OptimizedSettings, out optimizedSetting_CurrentValue, out optimizedSetting_DefaultValue );

            Writeables = new IWriteable[] { CustomSettings };
        }

        public JapaneseFormatSettings_Feature( JapaneseFormatSettings_Feature old )
            : base( old )
        {
            DongleSettings = old.DongleSettings;

            RestrictFormatSelection = old.RestrictFormatSelection;

            // Both controls are built anew from the old ones rather than shared.
            CustomSettings = new JapaneseFormats_Control( old.CustomSettings );

            OptimizedSettings = new JapaneseFormats_Control( old.OptimizedSettings );

            Writeables = new IWriteable[] { CustomSettings };
        }
    }
}
