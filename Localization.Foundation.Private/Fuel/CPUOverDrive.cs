using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private.Fuel
{
    /// <summary>
    /// Strings of the CPU OverDrive page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class CPUOverDrive
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(CPUOverDrive), key);

        public static string COD_Disabled => S();
        public static string COD_Enabled => S();
        public static string FuelCPUOverDriveKeyWord => S();
        public static string RebootMessage => S();
        public static string WarningMessage => S();
        public static string WarningTitle => S();
    }
}
