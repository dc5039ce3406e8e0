/*
 * Carries the dashboard aspect that a CRT control needs; Initialize_Client rejects it unless
 * iDBAspect is set.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTControlArgs"/> class.
    /// </summary>
    internal sealed class DB_DeviceCRTControlArgs
    {
        #region Fields

        internal IDBAspect iDBAspect;

        #endregion

        #region Constructor(s) & Destructor

        internal DB_DeviceCRTControlArgs()
        {
            iDBAspect = null;
        }

        #endregion


        #region Method(s)(Public)

        /// <summary>
        /// True while iDBAspect, the only field, is still null, as it is after construction.
        /// </summary>
        internal bool AreFieldsNull()
        {
            return null == this.iDBAspect;
        }

        #endregion
    }
}
