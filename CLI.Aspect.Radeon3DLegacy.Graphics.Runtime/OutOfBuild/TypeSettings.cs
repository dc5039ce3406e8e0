/*
 * Declares an internal enum with two named values.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Runtime
{
    internal enum TypeSettings
    {
        /// <summary>
        /// First member, so it equals zero and is the default.
        /// </summary>
        Current,

        Temporary,
    }
}
