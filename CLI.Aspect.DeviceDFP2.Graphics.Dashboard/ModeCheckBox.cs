/*
 * Defines three integer-valued modes, numbered 0 to 2 in declaration order.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    public enum ModeCheckBox : int
    {
        /// <summary>
        /// Value 0, also the default for an unset field.
        /// </summary>
        cb720p,
        cb1080i,
        cb1080p
    }
}
