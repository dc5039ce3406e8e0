#region using
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
#endregion using

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// DB_DeviceCVControl is a abstract class inherits from <see cref="DB_GraphicsAspectVMController" />
    /// And represents the base control that deals with all the common
    /// DeviceCV tasks and services of the dashboard client. 
    /// </summary>
    internal abstract class DB_DeviceCVControl : DB_GraphicsAspectVMController
    {
        #region Fields
        #region Protected & Internal

        /// <summary>
        /// deviceCVControlArgs
        /// </summary>
        protected internal DB_DeviceCVControlArgs deviceCVControlArgs;

        /// <summary>
        /// DBPageWinformHostViewModel_
        /// </summary>
        internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        #endregion Protected & Internal
        #region Private

        /// <summary>
        /// DB_Controller_Selector_Dictionary
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary =
        "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion Private
        #endregion Fields

        #region Abstracts
        /// <summary>
        /// control destroy for derived controls
        /// </summary>
        protected internal abstract void Control_Destroy();

        #endregion Abstracts

        #region Constructors
        /// <summary>
        /// DB_DeviceCVControl Constructor
        /// </summary>
        /// <param name="name">name</param>
        internal DB_DeviceCVControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), 
            new List<string>() { DB_Controller_Selector_Dictionary },
            name, (BaseViewModelController)null,
            PageScopeLevel.ME)
        {
            //resource dictionary must be set!
            
            DBPageWinformHostViewModel_
                 = this.ViewModel as DBPageWinformHostViewModel;
        }

        #endregion Constructors
        #region Methods
        #region Internal

        /// <summary>
        /// Initializes this client instance
        /// </summary>
        /// <param name="_deviceCVControlArgs">_deviceCVControlArgs</param>
        internal void Initialize_Client(DB_DeviceCVControlArgs _deviceCVControlArgs)
        {
            // Both the args and their iDBAspect must be non-null on entry; a later DoShow only
            // fills iDBAspect when it is null.
            if (null == _deviceCVControlArgs)
            {
                LogMessages.ReportNullArgumentAndThrowException("_deviceCVControlArgs");
            }

            if (null == _deviceCVControlArgs.iDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("_deviceCVControlArgs.iDBAspect");
            }

            // Stored only after both checks, so CheckDeviceCV, which reads deviceCVControlArgs
            // without a null check, needs this call to have run first.
            this.deviceCVControlArgs = _deviceCVControlArgs;
        }

        /// <summary>
        /// Destroys this client instance
        /// </summary>
        internal void Destroy_Client()
        {
            // Cleared before Control_Destroy runs, so derived Control_Destroy code must not read
            // deviceCVControlArgs.
            this.deviceCVControlArgs = null;

            //call destory for derived controls
            Control_Destroy();

            // Nulled after Destroy, so a second Destroy_Client skips the view model.
            if (null != this.DBPageWinformHostViewModel_)
            {
                this.DBPageWinformHostViewModel_.Destroy();
                this.DBPageWinformHostViewModel_ = null;
            }
        }

        /// <summary>
        /// Cleanup_Client
        /// </summary>
        static internal void Cleanup_Client()
        {
            // Static methods are not virtual: a derived class replaces this with its own static
            // Cleanup_Client, but a call through this type's name always lands here and reports an
            // error.
            LogMessages.ReportErrorAndThrowException("Cleanup_Client is not implemented for this control!");
        }
        #endregion Internal
        #region Protected & Internal

        /// <summary>
        /// check device cv in control
        /// </summary>
        /// <param name="mName">control name</param>
        /// <returns> SDeviceCV </returns>
        protected internal SDeviceCV CheckDeviceCV(string mName)
        {
            //consistency checks with the new type
            if (null != this.deviceCVControlArgs.iDBAspect
                && null != ((HAspect)this.deviceCVControlArgs.iDBAspect).SAspect)
            {
                // The cast to HAspect throws InvalidCastException if iDBAspect is another type;
                // the "as" gives null when SAspect is not an SDeviceCV.
                SDeviceCV sDeviceCV =
                    ((HAspect)this.deviceCVControlArgs.iDBAspect).SAspect as SDeviceCV;
                if (null != sDeviceCV)
                {
                    return sDeviceCV;
                }
                else
                {
                    LogMessages.LogError("sAspect is not an SDeviceCV in " + mName);
                }
            }
            else
            {
                LogMessages.LogError("sAspect or iDBAspect is null in " + mName);
            }
            // Both failure paths log and return null, so callers must handle a null result.
            return null;
        }

        #endregion Protected & Internal
        #endregion Methods
    }

    /// <summary>
    /// DB_DeviceCVControlArgs.
    /// </summary>
    internal sealed class DB_DeviceCVControlArgs
    {
        #region Fields
        /// <summary>
        /// application IDBAspect
        /// </summary>
        internal IDBAspect iDBAspect;

        /// <summary>
        /// current RegistryPrefixes.
        /// </summary>
        internal readonly string[] RegistryPrefixes;

        /// <summary>
        /// current CurrentDeviceType.
        /// </summary>
        internal DeviceTypes CurrentDeviceType;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// DB_DeviceCVControlArgs Constructor
        /// </summary>
        /// <param name="_RegistryPrefixes">_RegistryPrefixes</param>
        internal DB_DeviceCVControlArgs(string[] _RegistryPrefixes)
        {
            // Starts null; it must be assigned before these args go to Initialize_Client, which
            // rejects a null iDBAspect.
            this.iDBAspect = null;
            this.RegistryPrefixes = _RegistryPrefixes;

            // Stays CS_UNKNOWN until a caller assigns a real type.
            this.CurrentDeviceType = DeviceTypes.CS_UNKNOWN;
        }

        #endregion Constructors
        #region Methods
        #region Methods Internal

        /// <summary>
        /// AreFieldsNull.
        /// </summary>
        /// <returns> all fields null </returns>
        internal bool AreFieldsNull()
        {
            // True when either reference is null, not only when both are; CurrentDeviceType is not
            // checked.
            return
                ((null == this.iDBAspect) ||
                (null == this.RegistryPrefixes));
        }

        #endregion Methods Internal
        #endregion Methods

    }
}
