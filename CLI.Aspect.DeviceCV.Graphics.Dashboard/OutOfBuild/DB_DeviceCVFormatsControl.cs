/*
 * Shows a format page for a DeviceCV dashboard node, choosing one of four form types from the
 * device's dongle connection type. The chosen form is cached in static fields shared by every
 * instance, along with a flag that marks a form built as a fallback for an unrecognized type.
 * DoShow takes the aspect from the node when the args have none, rebuilds the cached form only
 * when needed, then passes it to the host view model and shows it. DoHide forwards to the cached
 * form, and Cleanup_Client disposes and drops it.
 */
#region using

using System;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

#endregion using

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// DB_DeviceCVFormatsControl represents the server with all 
    /// DeviceCV's common services and Formats tasks
    /// </summary>
    internal sealed class DB_DeviceCVFormatsControl : DB_DeviceCVControl
    {
        #region Fields

        /// <summary>
        /// connectTypeUnknown
        /// </summary>
        private static bool connectTypeUnknown = false;

        /// <summary>
        /// mainForm
        /// </summary>
        private static IFormatForm mainForm;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// DB_DeviceCVFormatsControl Constructor
        /// </summary>
        /// <param name="name">name</param>
        internal DB_DeviceCVFormatsControl(string name)
            : base(name)
        {
            // Every new instance clears the shared flag, so the next rebuild for an unrecognized
            // type builds a fresh fallback form instead of keeping the cached one.
            connectTypeUnknown = false;
        }

        #endregion Constructors
        #region Methods
        #region Private

        /// <summary>
        /// DoShow override
        /// </summary>
        /// <param name="nodeToShow">nodeToShow</param>
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            try
            {
                // validate arguments and preconditions
                if (null == nodeToShow)
                {
                    LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
                }

                if (null == deviceCVControlArgs)
                {
                    LogMessages.ReportNullObjectAndThrowException("deviceCVControlArgs");
                }

                // Initialize_Client rejects a null aspect, so this fallback applies only when the
                // args were set up some other way.
                if (null == deviceCVControlArgs.iDBAspect)
                {
                    deviceCVControlArgs.iDBAspect = nodeToShow.IDBAspect;
                }

                //consistency checks with the new type
                SDeviceCV sDeviceCV = this.CheckDeviceCV("Show");

                // Rebuild when nothing is cached, when the cache is a fallback, or when the type
                // has changed; for example, a cached DumbNA form shown for a SmartJPN device is
                // replaced.
                if (null == mainForm
                    || connectTypeUnknown
                    || (null != mainForm
                    && sDeviceCV.Connection_Type.DongleType !=
                    mainForm.DongleType))
                {
                    // The static flag is passed by reference, so the method's writes update the
                    // shared flag directly.
                    mainForm = InitializeFormatForm(ref connectTypeUnknown);
                }

                if (null != DBPageWinformHostViewModel_)
                {
                    // The cast uses 'as', so a form that is not an IDBPageForm gives the host
                    // null.
                    DBPageWinformHostViewModel_.IDBPageForm = mainForm as IDBPageForm;

                    DBPageWinformHostViewModel_.Show(nodeToShow);
                }
            }
            catch (Exception exc)
            {
                string message = "Formats Controller = show failed";
                // Exceptions from the checks above are caught here and only logged, so show
                // failures never reach the caller.
                LogMessages.Exception(exc, message);
            }
        }

        /// <summary>
        /// DoHide override
        /// </summary>
        /// <param name="nodeToHide">nodeToHide</param>
        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (null != mainForm)
            {
                if (null != mainForm)
                {
                    mainForm.Hide(nodeToHide);
                }
            }
        }

        /// <summary>
        /// Cleanup_Client
        /// </summary>
        static internal new void Cleanup_Client()
        {
            // This static method hides the base version, which only reports an error; calls made
            // through this type reach this one.
            if (null != mainForm)
            {
                mainForm.DisposeFormatForm();
                mainForm = null;
            }
        }

        #endregion Private
        #region Protected & Internal

        /// <summary>
        /// control destroy for derived controls
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }

        #endregion Protected & Internal

        #region Private

        /// <summary>
        /// Initializes the Format form.
        /// </summary>
        /// <param name="connectTypeUnknown">if connect type unknown.</param>
        /// <returns> form instance</returns>
        private IFormatForm InitializeFormatForm(ref bool connectTypeUnknown)
        {
            //consistency checks with the new type
            SDeviceCV sDeviceCV = this.CheckDeviceCV("InitializeFormatForm");
            // Stays null when the aspect is not an SDeviceCV or a constructor throws; DoShow then
            // caches null and rebuilds on the next show.
            IFormatForm formatForm = null;

            try
            {
                if (null != sDeviceCV)
                {
                    if (ConnectType.SmartNA == sDeviceCV.Connection_Type.DongleType)
                    {
                        FormatsSmartNAForm connectForm = new FormatsSmartNAForm(deviceCVControlArgs);
                        formatForm = connectForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.DumbNA == sDeviceCV.Connection_Type.DongleType)
                    {
                        FormatsDumbNAForm connectForm = new FormatsDumbNAForm(deviceCVControlArgs);
                        formatForm = connectForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.SmartJPN == sDeviceCV.Connection_Type.DongleType)
                    {
                        FormatsSmartJPNForm connectForm = new FormatsSmartJPNForm(deviceCVControlArgs);
                        formatForm = connectForm;
                        connectTypeUnknown = false;
                    }
                    else if (ConnectType.DumbJPN == sDeviceCV.Connection_Type.DongleType)
                    {
                        FormatsDumbJPNForm connectForm = new FormatsDumbJPNForm(deviceCVControlArgs);
                        formatForm = connectForm;
                        connectTypeUnknown = false;
                    }
                    else if (!connectTypeUnknown)
                    {
                        // The first unrecognized type gets a SmartNA form and sets the flag, so
                        // DoShow comes back here on every later show.
                        connectTypeUnknown = true;
                        FormatsSmartNAForm connectForm = new FormatsSmartNAForm(deviceCVControlArgs);
                        formatForm = connectForm;
                    }
                    else
                    {
                        // On a repeat unrecognized call the existing fallback form is kept, so the
                        // SmartNA fallback is built once per flag reset.
                        formatForm = mainForm;
                    }
                }
            }
            catch (Exception exc)
            {
                string message = "InitializeFormatForm failed!";
                // Errors are logged and null is returned instead of rethrowing.
                LogMessages.Exception(exc, message);
            }
            return formatForm;
        }
        #endregion Private
        #endregion Methods
    }
}
