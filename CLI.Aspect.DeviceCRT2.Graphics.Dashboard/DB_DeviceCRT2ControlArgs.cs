/*
 * Carries the aspect interface, drawing panel and string holder handed to a DB_DeviceCRT2Control;
 * all three start null and the caller assigns them, then AreFieldsNull reports whether any is
 * still unset.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    /// <summary>
    /// Arguments of DB_DeviceCRT2Control Constructor.
    /// </summary>
    internal sealed class DB_DeviceCRT2ControlArgs
    {
        #region class attributes

        /// <summary>
        /// Interface where the node must be added
        /// </summary>
        internal IDBAspect iDBAspect;
        /// <summary>
        /// Panel that Show adds its form to on the first call, so it must be set before Show.
        /// </summary>
        internal Panel drawArea;
        internal StringHolder stringHolder;

        #endregion

        internal DB_DeviceCRT2ControlArgs()
        {
            stringHolder = null;
            drawArea = null;
            iDBAspect = null;
        }

        internal bool AreFieldsNull()
        {
            // True if any one field is null, e.g. only drawArea set gives true.
            return ((null == iDBAspect) || (null == drawArea) || (null == stringHolder));
        }
    }
}
