/*
 * Creates the preferences-menu, window and menu event brokers and keeps them, so Destroy can tear
 * them all down together and empty the list.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class EventBrokerManager
    {
        private readonly List<IEventBroker> eventBrokers_ = new List<IEventBroker>();

        public EventBrokerManager()
        {
            // Each broker is built in its own try. One that throws, for instance because its
            // interface is already registered, is left out while the others are still created, and
            // the error is dropped without logging.
            try
            {
                // IPreferencesMenuEvent
                eventBrokers_.Add(new PreferencesMenuEventsBroker());
            }
            catch (Exception)
            {
            }
       
            try
            {
                // IWindowEvents
                eventBrokers_.Add(new WindowEventsBroker());
            }
            catch (Exception)
            {
            }
            
            try
            {
                // IMenuEvent
                eventBrokers_.Add(new MenuEventsBroker());
            }
            catch (Exception)
            {
            }
        }

        public void Destroy()
        {
            foreach (var b in eventBrokers_)
            {
                if (b != null)
                {
                    b.Destroy();
                }
            }

            eventBrokers_.Clear();
        }
    }
}
