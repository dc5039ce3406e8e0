/*
 * Relays two window-level notifications, closing and help requests, from whoever raises them to
 * their subscribers. The constructor registers the instance in ServiceLocator.Instance as
 * IWindowEvents and Destroy removes it, so a new broker can only be built after the previous one
 * is destroyed. Each event has its own private delegate field, updated by the same lock-free
 * compare-and-swap loop in add and remove.
 */
using System;
using System.Windows;
using System.Threading;

namespace VELVIVEX.CLI.Component.Dashboard
{
    internal class WindowEventsBroker : IWindowEvents
    {
        #region -- Constructor --
        public WindowEventsBroker()
        {
            // Throws ArgumentException if IWindowEvents is already registered; EventBrokerManager
            // catches this and skips the broker.
            ServiceLocator.Instance.RegisterService<IWindowEvents>(this);
        }
        #endregion  // Constructor

        #region -- Public Methods --
        public void Destroy()
        {
            ServiceLocator.Instance.UnregisterService<IWindowEvents>();
        }
        #endregion  // Public Methods

        #region Closing Window
        private EventHandler MyWindowClosing;

        public event EventHandler WindowClosing
        {
            add
            {
                EventHandler wasDelegate;
                EventHandler assumedDelegate = this.MyWindowClosing;

                // Retries until no other thread has changed MyWindowClosing between reading it and
                // swapping in the combined delegate; Combine on a null field yields just value.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler newDelegate = (EventHandler)Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler>( ref this.MyWindowClosing, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler wasDelegate;
                EventHandler assumedDelegate = this.MyWindowClosing;

                // Same loop for removal; Delegate.Remove returns the list unchanged when value was
                // never added, and null when the last handler goes.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler newDelegate = (EventHandler)Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler>(ref this.MyWindowClosing, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }

        /// <summary>
        /// Raises WindowClosing with EventArgs.Empty; with no subscribers the field is null and
        /// nothing is called.
        /// </summary>
        public void ClosingWindow()
        {
            if (this.MyWindowClosing != null) 
            {
                this.MyWindowClosing(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Help Request
        private EventHandler MyHelpRequest;
        public event EventHandler HelpRequest
        {
            add
            {
                EventHandler wasDelegate;
                EventHandler assumedDelegate = this.MyHelpRequest;

                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler newDelegate = (EventHandler)Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler>(ref this.MyHelpRequest, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler wasDelegate;
                EventHandler assumedDelegate = this.MyHelpRequest;

                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler newDelegate = (EventHandler)Delegate.Remove( wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler>( ref this.MyHelpRequest, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }

        /// <summary>
        /// Raises HelpRequest the same way as ClosingWindow, with this broker as sender.
        /// </summary>
        public void RequestingHelp()
        {
            if (this.MyHelpRequest != null) 
            {
                this.MyHelpRequest( this, EventArgs.Empty );
            }
        }
        #endregion 
    }
}
