using System;
using System.Linq;
using System.Threading;
using System.Globalization;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.APM.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Load
{
    /// <summary>
    /// Load is a ClientNonUIComponent
    /// </summary>
    public sealed class Load : ClientNonUIComponent, IObserveComponentExiting
    {
        private const string MyName = "Load";
        private const string RUNTIME_NAME = "Runtime";
        private const string PROFILEMANAGER_NAME = "ProfileManager";

        /// <summary>
        /// Arguments are of the form n=v where n is the parameter name
        /// and v is the parameter value.
        /// Acceptable arguments:
        ///     Profile      - the name of a file to restore (not supported, only logged), or
        ///     ProfileName  - the name of a named profile to restore
        /// </summary>
        /// <param name="args"></param>
        public Load(string[] args, AutoResetEvent cccContext) : base(MyName, args, Load.Locker, cccContext)
        {
            iRuntime = Communications.ConnectToObject(RUNTIME_NAME) as IComponent;
        }

        public static Object Locker = new Object();

        protected sealed override bool DerivedRun()
        {
            String profileFileName;
            String profileName;

            try
            {
                // don't do anything if we're about to exit
                lock (thisLock)
                {
                    // Registration and the culture switch are skipped when PleaseExit has already
                    // run, but argument parsing below still proceeds.
                    if (PleaseExitWasCalled == false && iRuntime != null)
                    {
                        myComponentExiting = new ComponentExiting(this);
                        notifyComponentExiting = new NotifyComponentVoid(myComponentExiting.NotifyComponentExiting);
                        iRuntime.ComponentExiting += notifyComponentExiting;

                        // set the language to the Runtime Language
                        if (Thread.CurrentThread.CurrentUICulture.Name != iRuntime.Language.Code)
                        {
                            // Passing false ignores user overrides of the culture, so the
                            // Runtime's language code is used as given.
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo(iRuntime.Language.Code, false);
                        }
                    }
                }

                // get the arguments we received
                profileFileName = null;
                profileName = null;

                // iterate over the arguments list
                foreach (String arg in Args)
                {
                    // is it a named profile
                    if (arg.ToLower(CultureInfo.InvariantCulture).StartsWith("profilename"))
                    {
                        try
                        {
                            // Only the text between the first and second '=' is kept; an argument
                            // with no '=' throws here and leaves the name null.
                            profileName = arg.Split('=')[1];
                        }
                        catch
                        {
                            profileName = null;
                        }                        
                    }
                    // otherwise, is it a profile file
                    else if (arg.ToLower(CultureInfo.InvariantCulture).StartsWith("profile"))
                    {
                        try
                        {
                            profileFileName = arg.Split('=')[1];
                        }
                        catch
                        {
                            profileFileName = null;
                        }
                    }
                }

                // check if there is anything to process
                if ((profileFileName == null || profileFileName.Length <= 0) &&
                    (profileName == null || profileName.Length <= 0))
                {
                    // exit in fast fashion
                    ;
                }
                else
                {
                    // get the Profile Manager interface
                    IProfileManager iProfileManager = Communications.ConnectToObject(PROFILEMANAGER_NAME) as IProfileManager;

                    // handle the arguments

                    if (profileFileName != null && profileFileName.Length > 0)
                    {
                        LogMessages.LogError("Profile importing is not supporter.");
                    }

                    if (profileName != null && profileName.Length > 0)
                    {
                        // The result of ConnectToObject is not checked, so a failed cast or
                        // connection surfaces as an exception caught below.
                        iProfileManager.ApplyNamedProfile(profileName);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                try
                {
                    // Set only when the Runtime connection existed and exit had not been
                    // requested, so in those cases no exit notification is sent.
                    if (notifyComponentExiting != null)
                    {
                        // Runs on every path, including after a logged exception, so the Runtime
                        // always hears that this component finished once the handler was
                        // registered.
                        notifyComponentExiting();
                    }
                }
                catch
                {
                    // Failures while notifying are swallowed so the finally block cannot raise an
                    // exception out of DerivedRun.
                    ;
                }
            }

            // Always reports false, whatever the outcome of the arguments.
            return false;
        }
        
        // methods from IComponent interface

        public sealed override void PleaseExit()
        {
            // Holds the same lock DerivedRun uses, so the flag cannot change while the exit
            // handler is being registered.
            lock (thisLock)
            {
                // do not really perform any actions to clean up here, because
                // the PleaseExit is called from a notification where we don't
                // want to take too long (and we definitely don't want to 
                // generate any unhandled exceptions) ... that's why the 
                // notifyComponentExiting callback is called from the finally
                // section in the DerivedRun routine

                PleaseExitWasCalled = true;
            }
        }
        public sealed override void Show(String[] args)                    { ; }
        public sealed override void ShowMinimize()                         { ; }
        public sealed override void ShowNormal()                           { ; }

        // methods from IObserveComponentExiting interface
        public void NotifyeeComponentExiting()
        {
            // Undoes the subscription made in DerivedRun; the same delegate instance must be
            // passed for removal to succeed.
            if (iRuntime != null)
                iRuntime.ComponentExiting -= notifyComponentExiting;
        }

        public override void Cleanup()
        {
            // Dropping the reference means a later NotifyeeComponentExiting no longer
            // unsubscribes.
            iRuntime = null;
            PleaseExitWasCalled = false;
        }
        
        // private data members
        private ComponentExiting myComponentExiting = null;
        private NotifyComponentVoid notifyComponentExiting = null;

        private bool PleaseExitWasCalled;
        private IComponent iRuntime;
        private Object thisLock = new Object();
    }
}
