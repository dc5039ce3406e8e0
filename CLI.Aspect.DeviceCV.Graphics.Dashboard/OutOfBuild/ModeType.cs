/*
 * Declares an enum whose two members take the implicit values 0 and 1.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    public enum ModeType
    {
        /// <summary>
        /// As value 0, this is the default of any unassigned ModeType.
        /// </summary>
        m720p,
        m1080i,
    }
}
