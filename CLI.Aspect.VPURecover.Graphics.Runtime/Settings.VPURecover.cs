/*
 * Declares an assembly-internal enum with two members: Current (0) and Temporary (1).
 */
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Runtime
{
    internal enum TypeSettings
    {
        Current = 0,
        Temporary = 1
    }
}
