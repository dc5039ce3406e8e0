/*
 * Provides the base for the DFP dashboard page controls, which stores the shared arguments object.
 * Initialize_DB checks the arguments and keeps a reference to them. Destroy_DB clears the string
 * holder and draw area on that same object and then calls the subclass's Control_Destroy.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;

    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared;

    using VELVIVEX.LOG.Foundation;

    internal abstract class DB_DeviceDFP2Control : DBControls
    {
        #region Members

        #region Private
        /// <summary>
        /// A reference to the object passed in, not a copy, so changes made by one control are seen
        /// by the others that share it.
        /// </summary>
        protected DB_DeviceDFP2ControlArgs deviceDFPControlArgs;
        #endregion Private

        #endregion Members

        #region Methods

        internal DB_DeviceDFP2Control(String name)
            : base(name)
        {
        }

        #region Internal

        /// <summary>
        /// Reports and throws through Services if the string holder, the draw area or the aspect is
        /// null.
        /// </summary>
        internal void Initialize_DB(DB_DeviceDFP2ControlArgs _deviceDFPControlArgs)
        {
            if (_deviceDFPControlArgs.stringHolder == null)
                Services.ReportNullArgumentAndThrowException("_deviceDFPControlArgs.stringHolder");

            if (_deviceDFPControlArgs.drawArea == null)
                Services.ReportNullArgumentAndThrowException("_deviceDFPControlArgs.drawArea");

            if ((Object)_deviceDFPControlArgs.iDBAspect == null)
                Services.ReportNullArgumentAndThrowException("_deviceDFPControlArgs.iDBAspect");

            deviceDFPControlArgs = _deviceDFPControlArgs;
        }

        /// <summary>
        /// Clearing these fields affects every control that holds the same arguments object. The
        /// subclass hook runs after the fields are cleared.
        /// </summary>
        internal void Destroy_DB()
        {
            deviceDFPControlArgs.stringHolder = null;
            deviceDFPControlArgs.drawArea = null;
            Control_Destroy();
        }

        protected internal abstract void Control_Destroy();

        /// <summary>
        /// This base version reports an error and throws. Subclasses declare their own static
        /// Cleanup_DB, and callers reach it through the subclass name.
        /// </summary>
        internal static void Cleanup_DB()
        {
            Services.ReportErrorAndThrowException("Cleanup_DB is not implemented for this control!");
        }
        #endregion Internal

        #endregion Methods
    } // class DB_DeviceDFP2Control

} // namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
