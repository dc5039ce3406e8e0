/*
 * Declares an internal enum of three named values, implicitly numbered 0 to 2.
 */
namespace VELVIVEX.CLI.Component.Systemtray
{
    internal enum Direct3D
    {
        GeomInstancing        ,
        DXT                   ,
        AltPixelCenter        ,
    }
}
