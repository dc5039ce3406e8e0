/*
 * Creates the dashboard's event brokers and tears them down together. Two of the three brokers, as
 * shown, register themselves in ServiceLocator.Instance under their interface when constructed.
 * Destroy asks each broker to undo its setup, then empties the list.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class EventBrokerManager
    {
        #region --- Attributes ---
        private readonly List<IEventBroker> eventBrokers_;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerManager"/> class.
        /// </summary>
        public EventBrokerManager()
        {
            eventBrokers_ = new List<IEventBroker>();

            // Each broker is built in its own try, so one failing constructor, such as a duplicate
            // service registration, skips only that broker.
            try {
                eventBrokers_.Add (new PreferencesMenuEventsBroker());
            }catch (Exception) {
            }

            try {
                eventBrokers_.Add (new WindowEventsBroker());
            }catch (Exception) {
            }

            try {
                eventBrokers_.Add (new MenuEventsBroker());
            }catch (Exception) {
            }
        }

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public void Destroy()
        {
            foreach (IEventBroker eventBroker in eventBrokers_)
            {
                if (eventBroker != null)
                {
                    eventBroker.Destroy();
                }
            }
            eventBrokers_.Clear();
        }
    }
}
