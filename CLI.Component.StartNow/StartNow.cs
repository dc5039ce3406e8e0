using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Globalization;
using System.Runtime.Remoting;
using System.Threading;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
    using VELVIVEX.CLI.Component.Client.Shared.Private;

    /// <summary>
    /// Non-UI startup component: connects to the Runtime object, adopts its UI language, then shows
    /// the welcome view or asks for the dashboard instead.
    /// </summary>
    public sealed class StartNow : ClientNonUIComponent, IObserveComponentExiting
    {
        /**************************** Constants ****************************/
        public static readonly string MyName = "StartNow";
        public static readonly string CONFIRM = "Confirm";
        public static readonly string CANCEL = "Cancel";
        public static readonly string A4CasteName = "A4";

        /// <summary>
        /// The key path ends in MyName, so renaming MyName also moves this registry key.
        /// </summary>
        public static readonly string REGISTRY_PATH_PRIRETIA_ACE_SETTINGS_STARTNOW = "Software\\PRIRETIA\\ACE\\Settings\\" + MyName;

        // Name of the key for setting a registry.  The Registry path in Startnow\Settings
        private const string StartNowReconfigurationKey = "SystemInReConfiguration";

        // Name of the key for setting a registry.  The Registry path in Startnow\Settings
        private const string KeyAlwaysStartCCC = "AlwaysStartCCC";

        /************************ Private variables ************************/
        private IComponent iRuntime;
        /// <summary>
        /// Passed to the base constructor, and static, so every StartNow instance shares this one
        /// lock object.
        /// </summary>
        public static Object Locker = new Object();
        private static readonly string RUNTIME_NAME = "Runtime";
        private NotifyComponentVoid NotifyComponentExiting = null;
        private ComponentExiting MyComponentExiting = null;
        private object ComponentUpdatedLock = new object();
        private NotifyComponent MyNotifyComponentUpdated = null;
        private int OperationID;
        private StartNowMainViewModelController StartNowMainViewModelController_;
        /// <summary>
        /// If this thread is the one that processed PleaseExitWasCalled,
        /// The global varialbe PleaseExitWasCalled is set true. Then
        /// DerivedRun may detect that the application is exiting and
        /// Skip during-launch menu task
        /// </summary>
        bool PleaseExitWasCalled = false;
        object PleaseExitWasCalledObject = new object();
        private string[] StartNowLocation = new string[] { MyName };
        /// <summary>
        /// Spelled out rather than built from MyName, so it stays "StartNow" even if MyName
        /// changes.
        /// </summary>
        private string[] RegLocation = new string[] { "StartNow" };
        /// <summary>
        /// class constructor.
        /// </summary>
        public StartNow(string[] args,System.Threading.AutoResetEvent cccContext)
            : base(MyName,args,StartNow.Locker,cccContext)
        {
            this.iRuntime = null;
            
        }
        #region BaseComponent overrides
        /// <summary>
        /// Basecomponet overrides
        /// Cleanup all allocated memroy and sets flags
        /// </summary>
        public override void Cleanup()
        {
            // Resetting the flag lets a later DerivedRun call Run again instead of skipping it.
            this.iRuntime = null;                 
            PleaseExitWasCalled = false;
        }
        #endregion
        
        /// <summary>
        /// Returns true only when the Runtime connection fails. Every other path returns false
        /// after running.
        /// </summary>
        protected sealed override bool DerivedRun()
        {
            // Try to connect to Runtime first because we want to connect to it in it's AppDomain on it's thread.
            if (!ConnectToRuntime())
            {
                return true;
            }

            MyNotifyComponentUpdated = new NotifyComponent(CompentValueUpdatedEventHandler);
            string languageCode;
            // Shared with PleaseExit, so an exit request can't interleave with subscribing and
            // setting the culture. Run is called outside this lock.
            lock (PleaseExitWasCalledObject)
            {

                MyComponentExiting = new ComponentExiting(this);
                NotifyComponentExiting = new NotifyComponentVoid(MyComponentExiting.NotifyComponentExiting);
                // Subscribed before Run so an exit raised by the runtime while the view is open
                // still reaches this component.
                iRuntime.ComponentExiting += NotifyComponentExiting;

                // Set the Culture to the Runtime's culture
                languageCode = iRuntime.Language.Code;
                // The culture is replaced only when the name differs. Passing false ignores the
                // user's overrides of that culture's settings.
                if (Thread.CurrentThread.CurrentUICulture.Name != languageCode)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode, false);
                }
            }

            // An exit requested before this point skips showing any view.
            if (!PleaseExitWasCalled)
                Run(null);

            // After Run returns, the same delegate the runtime's ComponentExiting event would call
            // is invoked directly.
            if (null != NotifyComponentExiting)
                NotifyComponentExiting();


            return false;

        }
        /// <summary>
        /// Run is called by DerivedRun.
        /// the main loop of Startnow
        /// </summary>
        /// <param name="commandLines"></param>
        private void Run(String[] commandLines)
        {
            try
            {
         
                bool isSupported = true;
                // With AlwaysStartCCC set, the flag is cleared only when the welcome view is
                // supported. On unsupported systems it stays set, so this check repeats on every
                // start. With the flag unset, Supported is never consulted.
                if (Settings.ReadDismissable(RegLocation, KeyAlwaysStartCCC))
                {
                    if (StartNowMainViewModelController.Supported(iRuntime))
                    {
                        //clear this regkey after we check
                        Settings.WriteDismissable(RegLocation, KeyAlwaysStartCCC, false);
                    }
                    else
                    {
                        isSupported = false;
                    }
                }

                if (isSupported)
                {
                   
                        StartNowMainViewModelController_ = new StartNowMainViewModelController(iRuntime);

                        StartNowMainViewModelController_.Show();
                   
                }
                else
                {
                    // Asks for the dashboard to start instead of showing the welcome view.
                    string[] cmd = { "Start", "Dashboard" };
                    Communications.CallMOM(cmd);
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so DerivedRun still reaches the exit
                // notification.
                LogMessages.Exception(e);
            }
        }

        #region Virtual From Delegates

        #endregion

        #region Overrides From Client Component
        /// <summary>
        /// exit the program regardlessly
        /// </summary>
        public sealed override void PleaseExit()
        {
            // Same lock as the setup in DerivedRun. The view is closed only if Run has already
            // created it.
            lock (PleaseExitWasCalledObject)
            {
                PleaseExitWasCalled = true;

                if (null != StartNowMainViewModelController_)
                {
                    StartNowMainViewModelController_.Close();
                }
            }

       
        }
        /// <summary>
        /// Run this forever.
        /// </summary>
        /// <returns></returns>
        public sealed override bool ResumeNeeded()
        {
            // Always true.
            return true;
        }
        // <summary>
        // Not used. StartNow has to override it. This wouldn't get call because DerivedRun is overridden.
        // </summary>
        public sealed override void ShowMinimize()
        {
        }
        // <summary>
        // Not used. StartNow has to override it. This wouldn't get call because DerivedRun is overridden.
        // </summary>
        public sealed override void ShowNormal()
        {
        }
        // <summary>
        // Shows the main view again if it has been created.
        // </summary>
        public sealed override void Show(String[] args)
        {
            if (null != StartNowMainViewModelController_)
                StartNowMainViewModelController_.Show();
        }
        #endregion
        /// <summary>
        /// Unsubscribes before Cleanup, because Cleanup nulls iRuntime. In the other order the
        /// handler would stay attached. Cleanup is virtual, so the cast still reaches this class's
        /// override.
        /// </summary>
        public void NotifyeeComponentExiting()
        {
            if (null != iRuntime)
                iRuntime.ComponentExiting -= NotifyComponentExiting;
            ((BaseComponent)this).Cleanup();
        }
        ///<summary>
        ///Tracks the operation ID of the start/end UI operation.
        ///</summary>
        private void CompentValueUpdatedEventHandler(SComponent newSComponent)
        {
          
            // Null updates are ignored.
            if (newSComponent == null)
            {
                return;
            }

            if (OperationType.StartendUI == newSComponent.OperationType)
            {
                lock (ComponentUpdatedLock)
                { //Both start and end will use this lock, but using one is OK
                    if (OperationStage.Starting == newSComponent.OperationStage)
                    {
                        // Remembers the ID of the latest start stage of a start/end UI operation.
                        OperationID = newSComponent.OperationID;
                    }
                    else if (OperationStage.Done == newSComponent.OperationStage)
                    {
                        int curOpId = OperationID;
                        int endOpId = newSComponent.OperationID;
                    }
                }
            }


        }
        /// <summary>
        /// Connect to Runtime to get A4 data.
        /// </summary>
        public bool ConnectToRuntime()
        {
            bool success = false;
            try
            {

                // An object that is not an IComponent becomes null here and is treated as a failed
                // connection.
                iRuntime = Communications.ConnectToObject(RUNTIME_NAME) as IComponent;

                if (null != iRuntime)
                    success = true;
                else
                    LogMessages.LogError("Can't connect to Runtime");
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // Both failure paths, null and exception, also log this message.
            if (!success)
                LogMessages.LogError("Runtime not found!");

            return success;
        }
#region Test Methods
#endregion
    }
}
