/*
 * Names device numbers zero to two; zero, Device_NumNone, is the enum's default value.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    ///<summary>Defines device numbered constants</summary>
    enum Devices
    {
        Device_NumNone = 0,
        Device_NumOne = 1,
        Device_NumTwo = 2,
    }
}
