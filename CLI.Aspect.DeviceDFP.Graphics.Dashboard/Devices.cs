/*
 * Declares an internal enum whose three members hold the values zero to two.
 */
#region ADL Information
namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    enum Devices
    {
        /// <summary>
        /// Zero, so default(Devices) and unset fields yield this member.
        /// </summary>
        Device_NumNone = 0,
        Device_NumOne = 1,
        Device_NumTwo = 2
    }

}
#endregion
