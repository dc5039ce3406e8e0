/*
 * Two antialiasing modes by short name: MS is 0, SS is 1.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public enum AAMode
    {
        MS,
        SS
    }
}
