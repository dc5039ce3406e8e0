#region Using Directives

using Windows = System.Windows.Forms;

using VELVIVEX.Foundation;
using VELVIVEX.Specializations.AspectLibrary;
using VELVIVEX.Specializations.AspectController;
using VELVIVEX.Foundation.Logging;
using VELVIVEX.Foundation.Exceptions;

using VELVIVEX.LegacyAPIs.DisplaysManager.Structures;
using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.ResourceManagement.Foundation.Containers;
using VELVIVEX.CLI.ResourceManagement.Foundation.Mappings;
#endregion
//-----------------------------------------------------------------------------
namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// Members take implicit int values in declaration order (XP = 0, W2K = 1, Vista = 2), so
    /// reordering or inserting members changes any stored or compared numbers.
    /// </summary>
    internal enum OSType
    {
        XP,
        W2K,
        Vista
    }
}
