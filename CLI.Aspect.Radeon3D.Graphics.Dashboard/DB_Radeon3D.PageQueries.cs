using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// What the 3D pages ask the dashboard aspect: how an anti-aliasing level is written (4x, 4xEQ), the
    /// CrossFire texts, the name of its page without preview, and the bus address of its GPU.
    /// </summary>
    public sealed partial class DB_Radeon3D
    {
        internal static readonly string AASuffix = "x";
        internal static readonly string EQAASuffix = "xEQ";

        /// <summary>
        /// A text of the CrossFire and application profile groups as the page shows it.
        /// </summary>
        internal static string GetCrossFireText(string text)
        {
            return text;
        }

        /// <summary>
        /// The leaf name of the page without preview, or null when the tree has none.
        /// </summary>
        internal string NoPreview_LeafName
        {
            get
            {
                IDBTreePage page = NoPreviewLeaf ?? NoPreviewLeafWS;
                return page == null ? null : page.PersistentData.LeafName;
            }
        }

        internal BDF GetBDF()
        {
            return ((SGraphicsAdapter)Adapter.SAdapter).BDF;
        }
    }
}
