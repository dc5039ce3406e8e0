/*
 * Lists antialiasing filters; Standard is 0, and EdgeDetect is fixed at 3.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public enum AAFilter
    {
        Standard,
        EdgeDetect = 3
    }
}
