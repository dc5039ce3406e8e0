/*
 * Defines three named values, implicitly numbered 0, 1 and 2 in declaration order.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    public enum ModeCheckBox
    {
        cb720p,
        cb1080i,
        cb1080p
    }

}
