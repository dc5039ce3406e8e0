/*
 * Defines an internal three-value enumeration naming operating system kinds.
 */
#region Using Directives

using Windows = System.Windows.Forms;
#endregion
//-----------------------------------------------------------------------------
namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    internal enum OSType
    {
        /// <summary>
        /// As the first member, XP equals zero and is the default value.
        /// </summary>
        XP,
        W2K,
        Vista
    }
}
