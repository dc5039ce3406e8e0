using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Foundation
{
    #region RecurringEvent
    /// <summary>
    /// This is an unusual type of event, the Recurring event.
    /// 
    /// RecurringEvent returns an int of how many times it would like to run again, thus allowing it to recur.
    /// </summary>
    public interface IRecurringEvent
    {
        /// <summary>
        /// The return value is how many more runs the event wants. This interface does not define
        /// what zero or a negative count means.
        /// </summary>
        int RecurringEvent();
    }
    #endregion

    /// <summary>
    /// This is the replacement for ISubject.
    /// <para>The low level operations needs to be hidden because of scoping problems.
    /// </summary>
    public interface IObserveComponentChanges
    {
        /// <summary>
        /// <para>Notify the observer that its component changed it's value.
        /// <para>Use an SCCAAMailer for blind mail.
        /// <para>Use the SCCAAMailer's 'NewSCCAA' after this notification. Call the 'Mail' method.
        /// <para>This data is blind-mailed back. The details are up to the caller.
        /// </summary>
        void NotifyeeComponentChanges(SComponent newSComponent);
    }

    /// <summary>
    /// This is the replacement for IObserver.
    /// <para>The low level operations needs to be hidden because of scoping problems. It is meant to be passed to attach all the subjects as a data bundle.
    /// </summary>
    public sealed class ComponentChanges : SMBRO
    {
        /// <summary>
        /// Field for interno use in the constructor.
        /// </summary>
        IObserveComponentChanges Client_;

        /// <summary>
        /// Field for interno use at construction to set the type of the transaction to the main window.
        /// </summary>
        Control ThreadSwitch_;
        System.Windows.Threading.Dispatcher ThreadSwitchWPF_;
        NotifyType NotifyType_;
        NotifyComponent MyNotifyComponentChanges;
        NotifyComponent ComponentChangesDelegate;


        #region Construction
        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>Client must not be null.
        /// </summary>
        public ComponentChanges(IObserveComponentChanges client)
        {
            // Filter out null
            if (client == null)
            {
                // Inside this branch client is always null, so the name is always "<client>".
                string callerNames = "<" + (client == null ? "client" : "") + ">";
                LogMessages.LogError("Null Parameters: " + callerNames);
                throw new System.ArgumentNullException(callerNames);
            }
            // Safely ready the assignment
            Client_ = client;

            // Direct method by default
            NotifyType_ = NotifyType.Direct;
            // Set in every constructor, so marshaled calls always have a target.
            ComponentChangesDelegate = NotifyComponentChanges_;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitch must not be null.
        /// </summary>
        public ComponentChanges(IObserveComponentChanges client_, Control threadSwitch_)
            : this(client_)
        {
            // Filter out null
            if (threadSwitch_ == null)
            {
                // Inside this branch the name is always "<threadSwitch>".
                string callerNames = "<" + (threadSwitch_ == null ? "threadSwitch" : "") + ">";
                LogMessages.LogError("Null Parameters: " + callerNames);
                throw new System.ArgumentNullException(callerNames);
            }
            // Safely ready the assignment
            ThreadSwitch_ = threadSwitch_;

            // Winform method by default
            NotifyType_ = NotifyType.Winform;
            // Stored but not used by NotifyComponentChanges.
            MyNotifyComponentChanges = NotifyComponentChanges;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitchWPF can be null. The notification becomes a alias to a no-op.</para>
        /// <para>threadSwitchWPF can be Dispatcher.CurrentDispatcher, in which case the notification is "direct", a.k.a., there is no cross-threading issue.</para>
        /// </summary>
        public ComponentChanges(IObserveComponentChanges client, System.Windows.Threading.Dispatcher threadSwitchWPF)
            : this(client)
        {
            if (threadSwitchWPF == null)
            {
                // A null dispatcher means cache mode, which drops every component change notice.
                NotifyType_ = NotifyType.WPF_CacheMode;
            }
            else
            {
                NotifyType_ = NotifyType.WPF;
            }

            ThreadSwitchWPF_ = threadSwitchWPF;
            MyNotifyComponentChanges = NotifyComponentChanges;
        }
        #endregion

        /// <summary>
        /// Inform the client something has changed about the component.
        /// <para>The abstraction is merely notification delegation.</para>
        /// </summary>
        public void NotifyComponentChanges(SComponent newSComponent)
        {
            // Direct mode skips the switch cases and calls the client on the current thread.
            switch (NotifyType_)
            {
                case NotifyType.Winform:
                    if (ThreadSwitch_ != null)
                    {
                        // A disposed or disposing control cannot accept Invoke, so the notice is
                        // dropped.
                        if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                        {
                            return;
                        }
                        if (ThreadSwitch_.InvokeRequired)
                        {
                            // Synchronous: the caller blocks until the UI thread has delivered the
                            // notice.
                            ThreadSwitch_.Invoke(ComponentChangesDelegate, new object[] { newSComponent });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF:
                    if (ThreadSwitchWPF_ != null)
                    {
                        // This squashes the message boxes coming from the dispatcher during shutdown.
                        if (ThreadSwitchWPF_.HasShutdownStarted || ThreadSwitchWPF_.HasShutdownFinished) { return; }

                        // Falls through to the direct call when already on the dispatcher thread.
                        if (!ThreadSwitchWPF_.CheckAccess())
                        {
                            // Marshals straight to the private method, so the routing does not
                            // repeat on the UI thread.
                            ThreadSwitchWPF_.Invoke(ComponentChangesDelegate, new object[] { newSComponent });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF_CacheMode:
                    return;
            }

            NotifyComponentChanges_(newSComponent);
        }
        private void NotifyComponentChanges_(SComponent newSComponent)
        {
            Client_.NotifyeeComponentChanges(newSComponent);
        }
    }

    /// <summary>
    /// This is the replacement for ISubject.
    /// <para>The low level operations needs to be hidden because of scoping problems.
    /// </summary>
    public interface IObserveComponentUpdated
    {
        /// <summary>
        /// <para>Notify the observer that its component was updated.
        /// <para>Use an SCCAAMailer for blind mail.
        /// <para>Use the SCCAAMailer's 'NewSCCAA' after this notification. Call the 'Mail' method.
        /// <para>This data is blind-mailed back. The details are up to the caller.
        /// </summary>
        void NotifyeeComponentUpdated(SComponent newSComponent);
    }

    /// <summary>
    /// This is the replacement for IObserver.
    /// <para>The low level operations needs to be hidden because of scoping problems. It is meant to be passed to attach all the subjects as a data bundle.
    /// </summary>
    public sealed class ComponentUpdated : SMBRO
    {
        /// <summary>
        /// Field for interno use in the constructor.
        /// </summary>
        IObserveComponentUpdated Client_;

        /// <summary>
        /// Field for interno use at construction to set the type of the transaction to the main window.
        /// </summary>
        Control ThreadSwitch_;
        System.Windows.Threading.Dispatcher ThreadSwitchWPF_;
        NotifyType NotifyType_;
        NotifyComponent MyNotifyComponentUpdated;
        NotifyComponent ComponentUpdatedDelegate;

        #region Construction
        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>Client must not be null.
        /// </summary>
        public ComponentUpdated(IObserveComponentUpdated client)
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
            // This delegate is what both Invoke paths marshal to.
            ComponentUpdatedDelegate = NotifyComponentUpdated_;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitch must not be null.
        /// </summary>
        public ComponentUpdated(IObserveComponentUpdated client, Control threadSwitch)
            : this(client)
        {
            // Filter out null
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
            // Stored but never read. Dispatch uses ComponentUpdatedDelegate.
            MyNotifyComponentUpdated = NotifyComponentUpdated;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitchWPF can be null. The notification becomes a alias to a no-op.</para>
        /// <para>threadSwitchWPF can be Dispatcher.CurrentDispatcher, in which case the notification is "direct", a.k.a., there is no cross-threading issue.</para>
        /// </summary>
        public ComponentUpdated(IObserveComponentUpdated client, System.Windows.Threading.Dispatcher threadSwitchWPF)
            : this(client)
        {
            if (threadSwitchWPF == null)
            {
                // With no dispatcher, update notices are discarded.
                NotifyType_ = NotifyType.WPF_CacheMode;
            }
            else
            {
                NotifyType_ = NotifyType.WPF;
            }

            ThreadSwitchWPF_ = threadSwitchWPF;
            MyNotifyComponentUpdated = NotifyComponentUpdated;
        }
        #endregion

        /// <summary>
        /// Inform the client the component was updated.
        /// <para>The abstraction is merely notification delegation.</para>
        /// </summary>
        public void NotifyComponentUpdated(SComponent newSComponent)
        {
            // Routing matches ComponentChanges: Direct calls the client on the caller's thread.
            switch (NotifyType_)
            {
                case NotifyType.Winform:
                    if (ThreadSwitch_ != null)
                    {
                        // Notices to a disposed or disposing control are dropped without error.
                        if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                        {
                            return;
                        }
                        // A control without a window (a dialog once closed, under Mono) takes the notice directly.
                        if (ThreadSwitch_.InvokeRequired && ThreadSwitch_.IsHandleCreated)
                        {
                            // Invoke blocks until the client has run on the UI thread.
                            ThreadSwitch_.Invoke(ComponentUpdatedDelegate, new object[] { newSComponent });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF:
                    if (ThreadSwitchWPF_ != null)
                    {
                        // This squashes the message boxes coming from the dispatcher during shutdown.
                        if (ThreadSwitchWPF_.HasShutdownStarted || ThreadSwitchWPF_.HasShutdownFinished) { return; }

                        // On the owning thread the notice is delivered directly.
                        if (!ThreadSwitchWPF_.CheckAccess())
                        {
                            // Targets the private method, so marshaled calls do not go through the
                            // switch again.
                            ThreadSwitchWPF_.Invoke(ComponentUpdatedDelegate, new object[] { newSComponent });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF_CacheMode:
                    return;
            }

            NotifyComponentUpdated_(newSComponent);
        }
        private void NotifyComponentUpdated_(SComponent newSComponent)
        {
            Client_.NotifyeeComponentUpdated(newSComponent);
        }
    }
}
