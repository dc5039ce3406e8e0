using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Foundation
{
    // **********************************************************************
    #region NotifyComponentExiting
    // **********************************************************************

    /// <summary>
    /// Implemented by an observer that wants to know when a component is exiting.
    /// </summary>
    public interface IObserveComponentExiting
    {
        /// <summary>
        /// <para>Notify the observer that a component is exiting.
        /// </summary>
        void NotifyeeComponentExiting();
    }

    /// <summary>
    /// This is the replacement for SComponent's ISubject.
    /// <para>The low level operations needs to be hidden because of scoping problems. It is meant to be passed to attach all the subjects as a data bundle.
    /// </summary>
    public sealed class ComponentExiting : SMBRO
    {
        /// <summary>
        /// Field for interno use in the constructor.
        /// </summary>
        IObserveComponentExiting Client_;

        /// <summary>
        /// Field for interno use at construction to set the type of the transaction to the main window.
        /// </summary>
        Control ThreadSwitch_;
        System.Windows.Threading.Dispatcher ThreadSwitchWPF_;
        NotifyType NotifyType_;
        NotifyComponentVoid MyNotifyComponentExiting;
        NotifyComponentVoid ComponentExitingDelegate;

        #region Construction
        /// <summary>
        /// Construct a class to contain a client's implementation of an exiting notification.
        /// <para>Client must not be null.
        /// </summary>
        public ComponentExiting(IObserveComponentExiting client)
        {
            // Filter out null
            if (client == null)
            {
                // Inside this branch the name is always "<client>".
                string callerNames = "<" + (client == null ? "client" : "") + ">";
                LogMessages.LogError("Null Parameters: " + callerNames);
                throw new System.ArgumentNullException(callerNames);
            }
            // Safely ready the assignment
            Client_ = client;

            // Direct method by default
            NotifyType_ = NotifyType.Direct;
            // Parameterless delegate, so the Invoke calls below pass no arguments.
            ComponentExitingDelegate = NotifyComponentExiting_;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of an exiting notification.
        /// <para>threadSwitch must not be null.
        /// </summary>
        public ComponentExiting(IObserveComponentExiting client, Control threadSwitch)
            : this(client)
        {
            if (threadSwitch == null)
            {
                // Inside this branch the name is always "<threadSwitch>".
                string callerNames = "<" + (threadSwitch == null ? "threadSwitch" : "") + ">";
                LogMessages.LogError("Null Parameters: " + callerNames);
                throw new System.ArgumentNullException(callerNames);
            }
            // Safely ready the assignment
            ThreadSwitch_ = threadSwitch;

            // Winform method by default
            NotifyType_ = NotifyType.Winform;
            // Stored but not used by NotifyComponentExiting.
            MyNotifyComponentExiting = NotifyComponentExiting;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of an exiting notification.
        /// <para>threadSwitchWPF can be null. The notification becomes a alias to a no-op.</para>
        /// <para>threadSwitchWPF can be Dispatcher.CurrentDispatcher, in which case the notification is "direct", a.k.a., there is no cross-threading issue.</para>
        /// </summary>
        public ComponentExiting(IObserveComponentExiting client, System.Windows.Threading.Dispatcher threadSwitchWPF)
            : this(client)
        {
            if (threadSwitchWPF == null)
            {
                // With no dispatcher, exit notices are dropped, so a client built this way never
                // hears that a component is exiting.
                NotifyType_ = NotifyType.WPF_CacheMode;
            }
            else
            {
                NotifyType_ = NotifyType.WPF;
            }

            ThreadSwitchWPF_ = threadSwitchWPF;
            MyNotifyComponentExiting = NotifyComponentExiting;
        }
        #endregion

        /// <summary>
        /// Inform the client that the component is exiting.
        /// <para>The abstraction is merely notification delegation.</para>
        /// </summary>
        public void NotifyComponentExiting()
        {
            switch (NotifyType_)
            {
                case NotifyType.Winform:
                    if (ThreadSwitch_ != null)
                    {
                        // If the control is already disposed or disposing, the exit notice is
                        // skipped.
                        if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                        {
                            return;
                        }
                        if (ThreadSwitch_.InvokeRequired)
                        {
                            // Synchronous, so the exiting component waits for the UI thread to
                            // handle the notice.
                            ThreadSwitch_.Invoke(ComponentExitingDelegate);
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF:
                    if (ThreadSwitchWPF_ != null)
                    {
                        // This squashes the message boxes coming from the dispatcher during shutdown.
                        if (ThreadSwitchWPF_.HasShutdownStarted || ThreadSwitchWPF_.HasShutdownFinished) { return; }

                        if (!ThreadSwitchWPF_.CheckAccess())
                        {
                            // Runs the client on the dispatcher thread and blocks until it has
                            // returned.
                            ThreadSwitchWPF_.Invoke(ComponentExitingDelegate);
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF_CacheMode:
                    return;
            }

            NotifyComponentExiting_();
        }
        private void NotifyComponentExiting_()
        {
            Client_.NotifyeeComponentExiting();
        }
    }
    #endregion
}
