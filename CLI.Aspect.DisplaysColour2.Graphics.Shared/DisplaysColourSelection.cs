/*
 * Enumerates two choices: desktop or full-screen 3D.
 */
#region Includes

using System.Drawing;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    public enum DisplaysColourSelection
    {
        /// <summary>
        /// Value zero, so an unset selection defaults to Desktop.
        /// </summary>
        Desktop,
        FullScreen3D
    }
}
