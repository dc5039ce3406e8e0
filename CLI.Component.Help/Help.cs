/*
 * Runs a command-line help component. A run connects to the Runtime object, subscribes to its
 * component-exiting event and sets the thread's UI culture to the Runtime's language. It then
 * looks for a "help" argument and, if it finds one, asks the package helper to show the "index"
 * help page in that language. Afterwards it invokes the delegate that wraps the exiting handler,
 * when one was created. PleaseExit sets a flag under a lock, and that flag stops the subscription
 * if it is set first. The Show methods do nothing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.PCKGHLP.Foundation.Private;


namespace VELVIVEX.CLI.Component.Help
{
    public sealed class Help :
        ClientNonUIComponent, IObserveComponentExiting
    {
        /// <summary>
        /// Static, so every Help instance hands the same lock object to the base constructor.
        /// </summary>
        public static Object Locker = new Object();
        public const string MyName = "Help";
        const string HELP_LOWER_NAME = "help";
        const string RUNTIME_NAME = "Runtime";
        const string GRAPHICS_NAME = "Graphics";
        const string DefaultLanguage = "en-US";


        private IComponent iRuntime;
        private ICaste icaste;
        private SCaste sCaste;
        private NotifyComponentVoid notifyComponentExiting;
        private ComponentExiting myComponentExiting;

        /// <summary>
        /// Set only by PleaseExit and reset by Cleanup, and it is written under
        /// PleaseExitWasCalledObject.
        /// </summary>
        private Boolean PleaseExitWasCalled;
        private Object PleaseExitWasCalledObject = new Object();


        public Help(string[] args, AutoResetEvent cccContext) :
            base(MyName, args, Locker, cccContext)
        {
            iRuntime = null;
            icaste = null;
            sCaste = null;
        }

        public override void Cleanup()
        {
            icaste = null;
            sCaste = null;
            iRuntime = null;
            PleaseExitWasCalled = false;
        }

        protected sealed override Boolean DerivedRun()
        {
            bool exitNow = false;

            try
            {
                // The unlocked check skips connecting when exit was already requested. The check
                // is repeated under the lock because PleaseExit may run between the two.
                if (!PleaseExitWasCalled && ConnectToRuntime())
                {
                    lock (PleaseExitWasCalledObject)
                    {
                        if (!PleaseExitWasCalled && iRuntime != null)
                        {
                            myComponentExiting = new ComponentExiting(this);
                            notifyComponentExiting = new NotifyComponentVoid(myComponentExiting.NotifyComponentExiting);
                            iRuntime.ComponentExiting += notifyComponentExiting;

                            // The culture is replaced only when its name differs from the
                            // Runtime's language code. Passing false as useUserOverride ignores
                            // the user's custom regional settings.
                            if (Thread.CurrentThread.CurrentUICulture.Name != iRuntime.Language.Code)
                            {
                                Thread.CurrentThread.CurrentUICulture = new CultureInfo(iRuntime.Language.Code, false);
                            }
                        }
                    }
                }

                for (int i = 0; i < Args.Length; i++)
                {
                    // Lowercasing with the invariant culture makes "Help", "-HELP" and "help" all
                    // match. Only one leading dash is removed, so "--help" becomes "-help" and
                    // does not match.
                    string arg = Args[i].ToLower(CultureInfo.InvariantCulture);
                    if (arg.StartsWith("-"))
                        arg = arg.Substring(1);
                    if (arg == HELP_LOWER_NAME)
                    {
                        handling_help();
                        exitNow = true;
                    }

                    // Stops at the first help argument, so the index page opens at most once per
                    // run.
                    if (exitNow)
                        break;
                }

                // This delegate is created only on the subscription path, so it stays null when
                // the connection or the subscription was skipped.
                if (notifyComponentExiting != null)
                {
                    notifyComponentExiting();
                }


                Debug.WriteLine("Loading....");
                Debug.WriteLine("run-help");
            }
            catch (Exception ex) { LogMessages.Exception(ex); }

            // Returns false on every path, including after an exception.
            return false;
        }

        public sealed override void PleaseExit()
        {
            lock (PleaseExitWasCalledObject)
            {
                PleaseExitWasCalled = true;
            }
        }

        public sealed override void Show(string[] args)
        {
        }

        public sealed override void ShowMinimize()
        {
        }

        public sealed override void ShowNormal()
        {
        }

        public void NotifyeeComponentExiting()
        {	// this is our notification for _Runtime_, and other components, that the _Help_ is exiting.
            // when we notify any other component that we are exiting (called NotifyComponentExiting
            // or RaiseNotifyComponentExiting), the implementation of NotifyComponentExiting
            // must call this method (NotifyeeComponentExiting) on each of the component registered to
            // receive a notification.
            if (iRuntime != null)
            {
                // Unsubscribes with the same delegate instance that was added in DerivedRun, which
                // the removal needs in order to match.
                iRuntime.ComponentExiting -= notifyComponentExiting;
            }

            // Runs after the unsubscribe because Cleanup nulls iRuntime, which the unsubscribe
            // needs.
            Cleanup();
        }


        public bool ConnectToRuntime()
        {
            // Returns true only when the Runtime, its "Graphics" SCaste and that SCaste's ICaste
            // are all non-null. A null SCaste gets no specific message, only the final generic
            // error.
            bool returnValue = false;
            try
            {
                iRuntime = Communications.ConnectToObject(RUNTIME_NAME) as IComponent;
                if (iRuntime != null)
                {
                    sCaste = iRuntime.GetSCaste(GRAPHICS_NAME);
                    if (sCaste != null)
                    {
                        icaste = sCaste.ICaste;
                        if (icaste != null)
                        {
                            returnValue = true;
                        }
                        else
                        {
                            LogMessages.LogError("No SCaste.ICaste");
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("Can't connect to Runtime");
                }
            }
            catch (Exception ex) { LogMessages.Exception(ex); }
            if (!returnValue)
            {
                LogMessages.LogError("PRIRETIA ACE Runtime not found!");
            }
            return returnValue;
        }

        private Boolean handling_help()
        {
            bool returnValue = false;
            try
            {
                // If the Runtime connection failed, iRuntime is null here. The catch then logs the
                // exception and the method returns false, a result DerivedRun does not check.
                String lang = iRuntime.Language.Code;

                PckgWorker.ShowHelp("index", lang, true);
                returnValue = true;
            }
            catch (Exception ex) { LogMessages.Exception(ex); }

            return returnValue;
        }
    }
}
