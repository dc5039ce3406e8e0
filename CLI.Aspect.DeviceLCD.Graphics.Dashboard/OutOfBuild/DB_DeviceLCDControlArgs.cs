/*
 * Holds the aspect reference that Initialize_Client requires before the controls use it.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    internal sealed class DB_DeviceLCDControlArgs
    {
        #region Constructors and Finalizer

        internal DB_DeviceLCDControlArgs()
        {
            iDBAspect = null;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Returns true when no aspect has been set.
        /// </summary>
        internal bool AreFieldsNull()
        {
            return (null == iDBAspect);
        }

        #endregion

        #region Instance Fields

        internal IDBAspect iDBAspect;

        #endregion
    }
}
