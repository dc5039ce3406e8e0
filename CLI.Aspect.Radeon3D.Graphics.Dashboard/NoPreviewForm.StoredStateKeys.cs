using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// The preview form for Radeon3D. Display image and the ProfileUpdated text
    /// </summary>
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        /// <summary>
        /// Key path for this page's stored dashboard state, built from the caste name and the
        /// aspect name in that order.
        /// </summary>
        private static string[] RegistryLocation = new[] { "Dashboard", SGraphicsCaste.CasteName, SRadeon3D.AspectName};
        /// <summary>
        /// Name of the dismissible flag that hides the ProfileUpdated text once the user has
        /// dismissed it.
        /// </summary>
        private static readonly string ProfileUpdatedDismissible = "HideProfileUpdated";
    }
}
