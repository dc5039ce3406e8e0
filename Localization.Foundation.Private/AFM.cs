/*
 * Serves the StartNow page texts as static string properties. Nothing is cached, so every read
 * runs the shared lookup again. The only fixed inputs are the type AFM and the name of the
 * property being read.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the StartNow pages (power, video and display quick settings); each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class AFM
    {
        /// <summary>
        /// CallerMemberName fills in key at compile time. For example, reading
        /// VariBright_Max_ControlText passes "VariBright_Max_ControlText" with typeof(AFM), so
        /// renaming a property changes the key it asks for.
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(AFM), key);

        public static string AWD_InfoText => S();
        public static string HDMIScaling_InfoText => S();
        public static string HDMIScaling_Overscan_ControlText => S();
        public static string HDMIScaling_Underscan_ControlText => S();
        /// <summary>
        /// The three LANLETRASmartSleep_PowerSettings keys are separate entries, one per setting.
        /// Adding a setting needs both a new property here and a resource entry under exactly that
        /// name.
        /// </summary>
        public static string LANLETRASmartSleep_PowerSettings_Balanced => S();
        public static string LANLETRASmartSleep_PowerSettings_PowerSaving => S();
        public static string LANLETRASmartSleep_PowerSettings_Responsive => S();
        public static string LANLETRAVideoSettings_InfoText_BatteryMode => S();
        public static string LANLETRAVideoSettings_InfoText_DemoMode => S();
        public static string LANLETRAVideoSettings_InfoText_Presets => S();
        public static string LANLETRAVideoSettings_InfoText_SteadyVideo => S();
        public static string SVIconTextWithCCC => S();
        public static string SVIconTextWithoutCCC => S();
        public static string VariBright_InfoText => S();
        public static string VariBright_Max_ControlText => S();
        public static string VariBright_Min_ControlText => S();
    }
}
