/*
 * Base for the CRT dashboard page controls: each subclass wraps one form shown inside the
 * DBPageWinformHostViewModel that this constructor creates. An instance first gets
 * Initialize_Client, which stores the control arguments that every subclass DoShow checks. It is
 * then shown and hidden, and finally gets Destroy_Client, which drops the arguments and destroys
 * the host. Construction also records the subclass type in a static list. The static
 * Cleanup_Client can then call each recorded type's own static Control_Cleanup by reflection,
 * releasing the forms the subclasses keep in static fields.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region using

    using System;
    using Caste.Graphics.Dashboard;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    #endregion

    /// <summary>
    /// Defines the <see cref="DB_DeviceCRTControl"/> class.
    /// This class aggregates all Controls and should not be used as they are.
    /// Instead their derived classes should be used.
    /// </summary>
    internal abstract class DB_DeviceCRTControl : DB_GraphicsAspectVMController
    {
        #region Fields

        /// <summary>
        /// The collection of the subclasses of <see cref="DB_DeviceCRTControl"/>
        /// </summary>
        protected internal static ArrayList types;

        /// <summary>
        /// The arguments of the control
        /// </summary>
        internal DB_DeviceCRTControlArgs deviceCRTControlArgs;

        /// <summary>
        /// The view model hosting the page form
        /// </summary>
        internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;
               

        /// <summary>
        /// WPF pack URI of the selector resource dictionary handed to the base constructor.
        /// </summary>
        private static readonly string
            DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion

        #region Constructor(s) & Destructor

        internal DB_DeviceCRTControl(string name)
            : base(
                new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                new List<string>() 
                {
                    DB_Controller_Selector_Dictionary
                }, 
                name, null, Caste.Graphics.Dashboard.Shared.PageScopeLevel.Display)
        {
            // Null if the base stores a view model of another type, which is why subclasses check
            // it before use.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;

            // Registration runs on every construction; RegisterSubClassType skips types already
            // listed.
            RegisterSubClassType(GetActualType());
        }

        #endregion

        #region Public Methods

        internal void Initialize_Client(DB_DeviceCRTControlArgs _deviceCRTControlArgs)
        {
            if ( _deviceCRTControlArgs == null )
            {
                LogMessages.ReportNullArgumentAndThrowException("_deviceCRTControlArgs");
            }

            if (_deviceCRTControlArgs.iDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("_deviceCRTControlArgs.iDBAspect");
            }

            deviceCRTControlArgs = _deviceCRTControlArgs;
        }

        internal void Destroy_Client()
        {
            deviceCRTControlArgs = null;

            // Runs before the host is destroyed, so a subclass override still sees
            // DBPageWinformHostViewModel_.
            Control_Destroy();

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        internal static void Cleanup_Client()
        {
            // Nothing to clean up if no control was ever constructed, because the
            // list is created on first registration.
            if (types == null)
            {
                return;
            }

            foreach (Type dbType in types)
            {
                try
                {
                    // Without FlattenHierarchy, static lookup sees only methods declared on
                    // dbType, so the subclass's own Control_Cleanup is called, not this class's. A
                    // failure is logged and the loop goes on to the next type.
                    dbType.InvokeMember("Control_Cleanup", BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Static, null, null, null);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        #endregion


        #region Methods(Protected Internal)

        protected internal static void Control_Cleanup()
        {
            LogMessages.ReportErrorAndThrowException("Control_Cleanup not implemented!");
        }

        protected internal abstract void Control_Destroy();

        #endregion

        #region Methods(Private)

        private void RegisterSubClassType(Type s)
        {
            if (types == null)
            {
                types = new ArrayList();
            }

            Type objectType = typeof(DB_DeviceCRTControl);
            // Only direct subclasses are kept: for DB_DeviceCRTAttributesControl the BaseType is
            // this class, so it is added once, but a class deriving from it would not be listed.
            if (s.BaseType.Equals(objectType) == true && !types.Contains(s))
            {
                types.Add(s);
            }
        }

        private Type GetActualType()
        {
            Type BaseType = this.GetType();
            Type DeclType = BaseType.DeclaringType;
            // For a nested type the enclosing type is registered instead of the runtime type.
            return DeclType == null ? BaseType : DeclType;
        }

        #endregion
    }
}
