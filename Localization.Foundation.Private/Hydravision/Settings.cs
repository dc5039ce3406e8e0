using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Hydravision
{
    /// <summary>
    /// Strings of the HydraVision settings page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Settings
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Settings), key);

        public static string HydraVersionSettingsKeyWord => S();
        public static string HV_Settings_Text_Disabled => S();
        public static string HV_Settings_Text_NoModifier => S();
        public static string HV_Settings_Text_Used => S();
        public static string HV_Settings_AutoWarningDialog_Text => S();
        public static string HV_Settings_AutoWarningDialog_label1 => S();
        public static string HV_Settings_AutoWarningDialog_label2 => S();
        public static string HV_Settings_AutoWarningDialog_checkBoxDoNotShow => S();
    }
}
