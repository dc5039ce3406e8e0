/*
 * Publishes dashboard menu clicks to any number of subscribers. On construction the broker
 * registers itself in ServiceLocator.Instance as IMenuItemEvent, so callers can fetch it there to
 * subscribe or to raise clicks. Destroy removes that registration. Subscriptions are kept in one
 * delegate field that is updated without locks.
 */
using System;
using System.Threading;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class MenuEventsBroker : IMenuItemEvent
    {
        private EventHandler<MenuEventArgs> MyMenuItemClicked;

        #region -- Constructor --
        public MenuEventsBroker()
        {
            // Throws if an IMenuItemEvent is already registered, because RegisterService uses
            // Dictionary.Add, so Destroy must run before another broker is built.
            ServiceLocator.Instance.RegisterService<IMenuItemEvent>(this);
        }
        #endregion  // Constructor

        #region -- interface implementation --
        public void Destroy()
        {
            // Removes whatever is registered under IMenuItemEvent, even another instance; handlers
            // stay attached to this object.
            ServiceLocator.Instance.UnregisterService<IMenuItemEvent>();
        }

        public event EventHandler<MenuEventArgs> MenuItemClicked
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                EventHandler<MenuEventArgs> assumedDelegate = MyMenuItemClicked;

                // Compare-and-swap loop: if another thread added B after A was read,
                // CompareExchange returns A+B instead of A, and the loop retries by combining onto
                // A+B.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyMenuItemClicked, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                EventHandler<MenuEventArgs> assumedDelegate = MyMenuItemClicked;

                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyMenuItemClicked, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // interface implementation

        #region -- Methods --
        public void MenuItemClick(DBMenuItem menuItem)
        {
            // Takes a snapshot so that a concurrent unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            EventHandler<MenuEventArgs> handler = Volatile.Read(ref MyMenuItemClicked);
            if (handler != null)
                handler(this, new MenuEventArgs { MenuItemClicked = menuItem });
        }
        #endregion  // Methods 
    }
}
