/*
 * A value type bundling a friendly name with two integer indexes, DisplayIndex and DEMIndex.
 */
namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
    internal struct VldUIAdapterInfo
    {
        public string FriendlyName;
        public int    DisplayIndex;
        public int    DEMIndex;
    }
}
