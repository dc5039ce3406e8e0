// Stand-in for the NEWAEM hotkey plug-in (the "HotKey Source", outside code that registered its keys with the
// system): each HotKeyEventDescriptor the event manager starts firing is registered with KeySource, and a press
// fires that event with a HotkeyEvent. The Runtime adds it with EventManager.RegisterSource.
namespace HotKeySource
{
    using System;
    using System.Collections.Generic;
    using global::AEM.Plugin.HotKeys.Shared;
    using VELVIVEX.NEWAEM.Foundation;

    public sealed class HotKeyEventSource : IEventSource
    {
        private readonly EventManager manager_;
        private readonly Dictionary<string, object> registrations_ = new Dictionary<string, object>();

        public HotKeyEventSource(EventManager manager)
        {
            manager_ = manager;
        }

        public string Name
        {
            get { return HotKeyEventDescriptor.HotKeySourceName; }
        }

        /// <summary>
        /// Throws when evt is no hotkey event or its key combination is taken.
        /// </summary>
        public void StartFiring(EventDescriptor evt)
        {
            HotKeyEventDescriptor hotKey = evt as HotKeyEventDescriptor;
            if (hotKey == null)
            {
                throw new ArgumentException(evt.Name + " is not a hotkey event");
            }
            object registration = KeySource.Register((int)hotKey.Modifier, hotKey.Key,
                delegate { manager_.Fire(hotKey, new HotkeyEvent(hotKey.Name)); }, "the event manager");
            if (registration == null)
            {
                throw new InvalidOperationException("HotKey " + hotKey.Name + " is registered already");
            }
            lock (registrations_)
            {
                registrations_[hotKey.Name] = registration;
            }
        }

        public void StopFiring(EventDescriptor evt)
        {
            lock (registrations_)
            {
                object registration;
                if (registrations_.TryGetValue(evt.Name, out registration))
                {
                    KeySource.Unregister(registration);
                    registrations_.Remove(evt.Name);
                }
            }
        }
    }
}
