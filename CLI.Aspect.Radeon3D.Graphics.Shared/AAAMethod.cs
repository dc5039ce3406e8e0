/*
 * Names the two antialiasing sample methods: supersampling and multisampling.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public enum AAAMethod
    {
        SuperSample,
        MultiSample
    }
}
