using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Base class of the notification bundles.
    /// </summary>
    public abstract class SMBRO : MBRO
    {
        protected SMBRO()
        {
        }

        /// <summary>
        /// A single static lock object shared by every notification bundle and all of its
        /// subclasses.
        /// </summary>
        public static readonly object ClientLock = new object();
    }

    /// <summary>
    /// This is the replacement for ISubject.
    /// <para>The low level operations needs to be hidden because of scoping problems.
    /// </summary>
    public interface IObserveValueChanges
    {
        /// <summary>
        /// <para>Notify the observer that its component changed it's value.
        /// <para>Use an SCCAAMailer for blind mail.
        /// <para>Use the SCCAAMailer's 'NewSCCAA' after this notification. Call the 'Mail' method.
        /// <para>This data is blind-mailed back. The details are up to the caller.
        /// </summary>
        void NotifyeeValueChanges(INamed connamed, SCCAA newSCCAA);
    }

    /// <summary>
    /// This is the replacement for IObserver.
    /// <para>The low level operations needs to be hidden because of scoping problems. It is meant to be passed to attach all the subjects as a data bundle.
    /// </summary>
    public sealed class ValueChanges : SMBRO
    {
        /// <summary>
        /// Field for interno use in the constructor.
        /// </summary>
        IObserveValueChanges Client_;

        /// <summary>
        /// Field for interno use at construction to set the type of the transaction to the main window.
        /// </summary>
        Control ThreadSwitch_;
        System.Windows.Threading.Dispatcher ThreadSwitchWPF_;
        NotifyType NotifyType_;
        NotifyCCAA MyNotifyValueChanges;
        NotifyCCAA ValueChangesDelegate;

        #region Construction
        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>Client must not be null.
        /// </summary>
        public ValueChanges(IObserveValueChanges client)
        {
            // Filter out null
            if (client == null)
            {
                LogMessages.LogError("Null Parameters: ");
                // Throws a plain Exception, not ArgumentNullException, so callers must catch
                // Exception to handle a null client.
                throw new System.Exception("Null Parameters: ");
            }
            // Safely ready the assignment
            Client_ = client;

            // Direct method by default
            NotifyType_ = NotifyType.Direct;
            // Every constructor sets this delegate, so Invoke on the UI thread can always re-enter
            // the direct path.
            ValueChangesDelegate = NotifyValueChanges_;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitch must not be null.
        /// </summary>
        public ValueChanges(IObserveValueChanges client, Control threadSwitch)
            : this(client)
        {
            // Filter out null
            if (threadSwitch == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new System.Exception("Null Parameters: ");
            }
            // Safely ready the assignment
            ThreadSwitch_ = threadSwitch;

            // Winform method by default
            NotifyType_ = NotifyType.Winform;
            // MyNotifyValueChanges is set here but NotifyValueChanges never reads it. Dispatch
            // uses ValueChangesDelegate.
            MyNotifyValueChanges = NotifyValueChanges;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitchWPF can be null. The notification becomes a alias to a no-op.</para>
        /// <para>threadSwitchWPF can be Dispatcher.CurrentDispatcher, in which case the notification is "direct", a.k.a., there is no cross-threading issue.</para>
        /// </summary>
        public ValueChanges(IObserveValueChanges client, System.Windows.Threading.Dispatcher threadSwitchWPF)
            : this(client)
        {
            if (threadSwitchWPF == null)
            {
                // A null dispatcher selects cache mode, in which NotifyValueChanges drops every
                // notice.
                NotifyType_ = NotifyType.WPF_CacheMode;
            }
            else
            {
                NotifyType_ = NotifyType.WPF;
            }

            ThreadSwitchWPF_ = threadSwitchWPF;
            MyNotifyValueChanges = NotifyValueChanges;
        }
        #endregion

        /// <summary>
        /// Inform the client something has changed about the SCCAA.
        /// <para>The abstraction is merely notification delegation.</para>
        /// </summary>
        /// <param name="sender">The object in which the SCCAA was changed.</param>
        /// <param name="newSCCAA">The SCCAA is the SCCAA object that was changed in "sender".</param>
        public void NotifyValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // In Direct mode the switch falls through, and the client is called on the caller's
            // thread.
            switch (NotifyType_)
            {
                case NotifyType.Winform:
                    if (ThreadSwitch_ != null)
                    {
                        // A disposed or disposing control cannot marshal calls, so the notice is
                        // dropped instead of throwing.
                        if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                        {
                            return;
                        }
                        if (ThreadSwitch_.InvokeRequired)
                        {
                            // Invoke is synchronous. The sender waits until the UI thread has run
                            // the client, so a UI thread blocked on the sender would deadlock.
                            ThreadSwitch_.Invoke(ValueChangesDelegate, new object[]{ sender, newSCCAA });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF:
                    if (ThreadSwitchWPF_ != null)
                    {
                        // This squashes the message boxes coming from the dispatcher during shutdown.
                        if (ThreadSwitchWPF_.HasShutdownStarted || ThreadSwitchWPF_.HasShutdownFinished) { return; }

                        // When already on the dispatcher thread, it falls through to the direct
                        // call to avoid a needless marshal.
                        if (!ThreadSwitchWPF_.CheckAccess())
                        {
                            // Marshals to NotifyValueChanges_, not to this method, so the switch
                            // is not run again on the UI thread.
                            ThreadSwitchWPF_.Invoke(ValueChangesDelegate, new object[] { sender, newSCCAA });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF_CacheMode:
                    return;
            }

            NotifyValueChanges_(sender, newSCCAA);
        }
        private void NotifyValueChanges_(INamed sender, SCCAA newSCCAA)
        {
            Client_.NotifyeeValueChanges(sender, newSCCAA);
        }
    }

    /// <summary>
    /// <para>This is the replacement for ISubject.
    /// <para>The low level operations needs to be hidden because of scoping problems.
    /// </summary>
    public interface IObserveValueUpdated
    {
        /// <summary>
        /// <para>Notify the observer that its component updated its value.
        /// <para>Use an SCCAAMailer for blind mail.
        /// <para>Use the SCCAAMailer's 'NewSCCAA' after this notification. Call the 'Mail' method.
        /// <para>This data is blind-mailed back. The details are up to the caller.
        /// </summary>
        void NotifyeeValueUpdated(INamed connamed, SCCAA newSCCAA);
    }

    /// <summary>
    /// This is the replacement for IObserver.
    /// <para>The low level operations needs to be hidden because of scoping problems. It is meant to be passed to attach all the subjects as a data bundle.
    /// </summary>
    public sealed class ValueUpdated : SMBRO
    {
        /// <summary>
        /// Field for interno use in the constructor.
        /// </summary>
        IObserveValueUpdated Client_;

        /// <summary>
        /// Field for interno use at construction to set the type of the transaction to the main window.
        /// </summary>
        Control ThreadSwitch_;
        System.Windows.Threading.Dispatcher ThreadSwitchWPF_;
        NotifyType NotifyType_;
        NotifyCCAA myNotifyValueUpdated;
        NotifyCCAA ValueUpdatedDelegate;

        #region Construction
        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>Client must not be null.
        /// </summary>
        public ValueUpdated(IObserveValueUpdated client)
        {
            // Filter out null
            if (client == null)
            {
                LogMessages.LogError("Null Parameters: ");
                // The exception is a plain System.Exception, unlike the component bundles, which
                // throw ArgumentNullException.
                throw new System.Exception("Null Parameters: ");
            }
            // Safely ready the assignment
            Client_ = client;

            // Direct method by default
            NotifyType_ = NotifyType.Direct;
            ValueUpdatedDelegate = NotifyValueUpdated_;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitch must not be null.
        /// </summary>
        public ValueUpdated(IObserveValueUpdated client, Control threadSwitch)
            : this(client)
        {
            // Filter out null
            if (threadSwitch == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new System.Exception("Null Parameters: ");
            }
            // Safely ready the assignment
            ThreadSwitch_ = threadSwitch;

            // Winform method by default
            NotifyType_ = NotifyType.Winform;
            // myNotifyValueUpdated is stored but never read. Dispatch always uses
            // ValueUpdatedDelegate.
            myNotifyValueUpdated = NotifyValueUpdated;
        }

        /// <summary>
        /// Construct a class to contain a client's implementation of a value-changing notification.
        /// <para>threadSwitchWPF can be null. The notification becomes a alias to a no-op.</para>
        /// <para>threadSwitchWPF can be Dispatcher.CurrentDispatcher, in which case the notification is "direct", a.k.a., there is no cross-threading issue.</para>
        /// </summary>
        public ValueUpdated(IObserveValueUpdated client, System.Windows.Threading.Dispatcher threadSwitchWPF)
            : this(client)
        {
            if (threadSwitchWPF == null)
            {
                // With no dispatcher, every update notice is discarded.
                NotifyType_ = NotifyType.WPF_CacheMode;
            }
            else
            {
                NotifyType_ = NotifyType.WPF;
            }

            ThreadSwitchWPF_ = threadSwitchWPF;
            myNotifyValueUpdated = NotifyValueUpdated;
        }
        #endregion

        /// <summary>
        /// Inform the client something has changed about the SCCAA.
        /// <para>The abstraction is merely notification delegation.</para>
        /// </summary>
        /// <param name="sender">The object in which the SCCAA was changed.</param>
        /// <param name="newSCCAA">The SCCAA is the SCCAA object that was changed in "sender".</param>
        public void NotifyValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Same routing as ValueChanges: Direct falls through to the client on the calling
            // thread.
            switch (NotifyType_)
            {
                case NotifyType.Winform:
                    if (ThreadSwitch_ != null)
                    {
                        // Notices to a disposed or disposing control are silently lost.
                        if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                        {
                            return;
                        }
                        if (ThreadSwitch_.InvokeRequired)
                        {
                            // Invoke blocks the calling thread until the client has finished on
                            // the UI thread.
                            ThreadSwitch_.Invoke(ValueUpdatedDelegate, new object[] { sender, newSCCAA });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF:
                    if (ThreadSwitchWPF_ != null)
                    {
                        // This squashes the message boxes coming from the dispatcher during shutdown.
                        if (ThreadSwitchWPF_.HasShutdownStarted || ThreadSwitchWPF_.HasShutdownFinished) { return; }

                        // On the owning thread the notice goes straight to the client, without
                        // marshaling.
                        if (!ThreadSwitchWPF_.CheckAccess())
                        {
                            // The target is the private method, so the marshaled call skips the
                            // mode checks.
                            ThreadSwitchWPF_.Invoke(ValueUpdatedDelegate, new object[] { sender, newSCCAA });
                            return;
                        }
                    }
                    break;
                case NotifyType.WPF_CacheMode:
                    return;
            }

            NotifyValueUpdated_(sender, newSCCAA);
        }
        private void NotifyValueUpdated_(INamed sender, SCCAA newSCCAA)
        {
            Client_.NotifyeeValueUpdated(sender, newSCCAA);
        }
    }
}
