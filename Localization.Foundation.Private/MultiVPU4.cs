using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the MultiVPU4 pages; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class MultiVPU4
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(MultiVPU4), key);

        public static string PerformanceMVPU4ConfigureKeyWord => S();
        public static string PerformanceMVPU4DiagnosticsKeyWord => S();
        public static string strGPUs => S();
        public static string Warning_3DACTIVE => S();
        public static string Warning_DOWNGRADEPIPES => S();
        public static string Warning_INVALIDINTERCONNECTION => S();
        public static string Warning_LESSTHAN8LANE_MASTER => S();
        public static string Warning_LESSTHAN8LANE_SLAVE => S();
        public static string Warning_NODISPLAYCONNECTED => S();
        public static string Warning_PIPESDOWNGRADED => S();
    }
}
