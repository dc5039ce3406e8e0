using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    /// <summary>
    /// This is the abstract superclass of all the child controls of the plugin's Advanced View. Existing only to connect the specific controls to the common framework, and perform common tasks related to the control's interaction with the Dashboard.
    /// </summary>
    internal abstract class DB_DeviceCV2Control : DBControls
    {
        #region public fields
        /// <summary>
        /// The arguments used to initialize the control.
        /// </summary>
        protected internal DB_DeviceCV2ControlArgs deviceCVControlArgs;
        #endregion

        #region Abstract
        /// <summary>
        /// This is called by Destroy_Client, when subclasses are done being destroyed.
        /// </summary>
        protected internal abstract void Control_Destroy();
        #endregion

        #region public Constructors
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="name">The name of the control.</param>
        internal DB_DeviceCV2Control(string name) : base(name)
        {
            
        }
        #endregion

        #region internal to assembly interface
        /// <summary>
        /// This is called immediately after the control is constructed.
        /// </summary>
        /// <param name="_deviceCVControlArgs">The args the control works with.</param>
        internal void Initialize_Client(DB_DeviceCV2ControlArgs _deviceCVControlArgs)
        {
            // Every field except RegistryPrefixes must be non-null; each missing one is reported
            // and throws.
            if (_deviceCVControlArgs == null){Services.ReportNullArgumentAndThrowException("_deviceCVControlArgs");}
            if (_deviceCVControlArgs.stringHolder == null) {Services.ReportNullArgumentAndThrowException("_deviceCVControlArgs.stringHolder");}
            if (_deviceCVControlArgs.drawArea == null) {Services.ReportNullArgumentAndThrowException("_deviceCVControlArgs.drawArea");}
            if (_deviceCVControlArgs.iDBAspect == null) {Services.ReportNullArgumentAndThrowException("_deviceCVControlArgs.iDBAspect");}
            this.deviceCVControlArgs = _deviceCVControlArgs;
        }

        /// <summary>
        /// This is called just before the control is destroyed.
        /// </summary>
        internal void Destroy_Client()
        {
            // The args are shared between controls, so clearing stringHolder and drawArea here
            // also clears them for the sibling controls.
            deviceCVControlArgs.stringHolder = null;
            deviceCVControlArgs.drawArea = null;
            deviceCVControlArgs = null;
            Control_Destroy();
        }

        /// <summary>
        /// This is called after all instances of the plugin have been destroyed.
        /// </summary>
        internal static void Cleanup_DB()
        {
          // Always throws. Subclasses hide this with their own static Cleanup_DB, and the callers
          // name the subclass.
          Services.ReportErrorAndThrowException  ("Cleanup_DB is not implemented for this control!");
        }
        #endregion

        #region protected helpers

        /// <summary>
        /// Returns the owner's SDeviceCV2, or logs the problem and returns null. Throws if the args
        /// have already been cleared by Destroy_Client.
        /// </summary>
        protected internal SDeviceCV2 CheckDeviceCV2(string mName) // mName names the caller in the error log.
        {
            if (deviceCVControlArgs.iDBAspect != null && deviceCVControlArgs.iDBAspect.SAspect != null)
            {
                SDeviceCV2 sCVAspect = deviceCVControlArgs.iDBAspect.SAspect as SDeviceCV2;
                if (sCVAspect != null) // then store it...
                {
                    return sCVAspect;
                }
                else
                {
                  Services.LogError("sAspect is not an SDeviceCV2 in " + mName);
                }
            }
            else
            { 
             Services.LogError("sAspect or iDBAspect is null in " + mName);
            }
            return null;
        }
        #endregion
    }
}
