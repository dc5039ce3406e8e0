/*
 * EventManager keeps registries of event sources and their plug-ins, firing events, sinks, actions
 * with their handlers, and bindings from an event to an action. All of them are guarded by one
 * lock. Events are stored by source name plus event name and actions by sink name plus action
 * name, so lookups work from names alone. Fire snapshots the handlers of enabled bindings under
 * the lock and invokes them after releasing it. Binding notifications are likewise raised only
 * after the lock is released. A sink must be registered before its actions, and an action and
 * event must exist before they can be bound; stopping an event or removing an action drops its
 * bindings.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// The event and action manager that the Runtime publishes as "AEM": sources fire events, sinks hold actions,
    /// and a binding makes an event run an action.
    /// </summary>
    public interface IEventManager
    {
        /// <summary>
        /// In EventManager this is raised once per new binding, after the lock is released.
        /// </summary>
        event EventHandler OnBindingCreated;
        /// <summary>
        /// Raised once for every binding that is dropped, including bindings dropped because their
        /// event stopped or their action was removed.
        /// </summary>
        event EventHandler OnBindingRemoved;
        event EventHandler OnBindingStatusChanged;

        SourceDescriptor[] GetSources();
        EventDescriptor[] GetSourceEvents(SourceDescriptor source);
        void StartFiringEvent(EventDescriptor evt, VisibilityLevel level);
        void StopFiringEvent(EventDescriptor evt);
        EventDescriptor TryGetEvent(EventDescriptor evt);
        EventDescriptor TryGetEvent(string sourceName, string eventName);

        SinkDescriptor[] GetSinks();
        void RegisterSink(SinkDescriptor sink);
        ActionDescriptor[] GetSinkActions(string sinkName);
        void AddAction(ActionDescriptor action, VisibilityLevel level, RemoteActionAdapter adapter);
        void RemoveAction(ActionDescriptor action);
        ActionDescriptor TryGetAction(ActionDescriptor action);
        ActionDescriptor TryGetAction(string sinkName, string actionName);

        void Bind(BindingDescriptor binding);
        void Bind(ActionDescriptor action, EventDescriptor evt);
        void Unbind(ActionDescriptor action, EventDescriptor evt);
        BindingDescriptor[] GetBoundActions(EventDescriptor evt);
        BindingDescriptor[] GetBoundEventsBySource(ActionDescriptor action, SourceDescriptor source);
    }

    public class EventManager : MBRO, IEventManager
    {
        /// <summary>
        /// Pairs a stored action descriptor with the adapter that Fire invokes. Re-adding an action
        /// swaps the whole entry.
        /// </summary>
        private sealed class ActionEntry
        {
            public ActionDescriptor Descriptor;
            public RemoteActionAdapter Adapter;
        }

        /// <summary>
        /// One lock guards every collection below. Plug-in calls made while holding it can re-enter
        /// on the same thread, because C# lock is reentrant.
        /// </summary>
        private readonly object lock_ = new object();
        /// <summary>
        /// Entries are created on demand by RegisterSource or StartFiringEvent and are never
        /// removed here. An existing entry keeps the Enabled flag that Fire checks.
        /// </summary>
        private readonly Dictionary<string, SourceDescriptor> sources_ = new Dictionary<string, SourceDescriptor>();
        /// <summary>
        /// A later RegisterSource with the same name replaces the earlier plug-in.
        /// </summary>
        private readonly Dictionary<string, IEventSource> plugins_ = new Dictionary<string, IEventSource>();
        /// <summary>
        /// Keyed by Key(SourceName, Name). An event is present exactly while it is firing, and Fire
        /// returns 0 for any event that is absent.
        /// </summary>
        private readonly Dictionary<string, EventDescriptor> events_ = new Dictionary<string, EventDescriptor>();
        private readonly Dictionary<string, SinkDescriptor> sinks_ = new Dictionary<string, SinkDescriptor>();
        /// <summary>
        /// Keyed by Key(SinkName, Name).
        /// </summary>
        private readonly Dictionary<string, ActionEntry> actions_ = new Dictionary<string, ActionEntry>();
        /// <summary>
        /// Holds at most one binding per (sink, action, source, event), because Bind checks Find
        /// before adding. All queries scan it linearly.
        /// </summary>
        private readonly List<BindingDescriptor> bindings_ = new List<BindingDescriptor>();

        public event EventHandler OnBindingCreated;
        public event EventHandler OnBindingRemoved;
        public event EventHandler OnBindingStatusChanged;

        private static string Key(string group, string name)
        {
            // The NUL separator keeps pairs distinct as long as names contain no NUL. For example,
            // ("ab","c") becomes "ab\0c" and ("a","bc") becomes "a\0bc", whereas plain
            // concatenation would give "abc" for both.
            return group + "\0" + name;
        }

        #region Sources and events

        /// <summary>
        /// Adds the plug-in that watches the events of its source; events already firing are handed to it.
        /// </summary>
        public void RegisterSource(IEventSource source)
        {
            lock (lock_)
            {
                plugins_[source.Name] = source;
                // Only a missing descriptor is created, so re-registering a plug-in keeps the
                // source's current Enabled state.
                if (!sources_.ContainsKey(source.Name))
                {
                    sources_[source.Name] = new SourceDescriptor(source.Name);
                }
                // Catches the plug-in up on events started before it registered, because
                // StartFiringEvent records events even when no plug-in exists yet.
                foreach (EventDescriptor evt in events_.Values)
                {
                    if (evt.SourceName == source.Name)
                    {
                        source.StartFiring(evt);
                    }
                }
            }
        }

        public SourceDescriptor[] GetSources()
        {
            lock (lock_)
            {
                // Copies under the lock so the caller gets an array it can iterate while other
                // threads keep changing the dictionary.
                return new List<SourceDescriptor>(sources_.Values).ToArray();
            }
        }

        public EventDescriptor[] GetSourceEvents(SourceDescriptor source)
        {
            lock (lock_)
            {
                return new List<EventDescriptor>(events_.Values).FindAll(e => e.SourceName == source.Name).ToArray();
            }
        }

        /// <summary>
        /// An event already firing is left as it is; the source's plug-in may refuse a new one by throwing.
        /// </summary>
        public void StartFiringEvent(EventDescriptor evt, VisibilityLevel level)
        {
            lock (lock_)
            {
                string key = Key(evt.SourceName, evt.Name);
                // A repeated start returns here before the plug-in is called, so the level passed
                // by the second call has no effect.
                if (events_.ContainsKey(key))
                {
                    return;
                }
                IEventSource plugin;
                if (plugins_.TryGetValue(evt.SourceName, out plugin))
                {
                    // The plug-in is asked before the event is recorded. If StartFiring throws,
                    // events_ is left unchanged and the exception reaches the caller.
                    plugin.StartFiring(evt);
                }
                if (!sources_.ContainsKey(evt.SourceName))
                {
                    sources_[evt.SourceName] = new SourceDescriptor(evt.SourceName);
                }
                events_[key] = evt;
            }
        }

        /// <summary>
        /// Also removes the event's bindings.
        /// </summary>
        public void StopFiringEvent(EventDescriptor evt)
        {
            List<BindingDescriptor> removed;
            lock (lock_)
            {
                string key = Key(evt.SourceName, evt.Name);
                // Remove returns false when the event is not firing, so nothing happens and no
                // notification is raised.
                if (!events_.Remove(key))
                {
                    return;
                }
                IEventSource plugin;
                if (plugins_.TryGetValue(evt.SourceName, out plugin))
                {
                    plugin.StopFiring(evt);
                }
                // Collected before removal so that the same list can be reported after the lock is
                // released. If the list is empty, Raise sends nothing.
                removed = bindings_.FindAll(b => b.SourceName == evt.SourceName && b.EventName == evt.Name);
                bindings_.RemoveAll(removed.Contains);
            }
            Raise(OnBindingRemoved, removed);
        }

        public EventDescriptor TryGetEvent(EventDescriptor evt)
        {
            return TryGetEvent(evt.SourceName, evt.Name);
        }

        public EventDescriptor TryGetEvent(string sourceName, string eventName)
        {
            lock (lock_)
            {
                EventDescriptor evt;
                // An unknown pair leaves evt at its default value, which is what the method
                // returns.
                events_.TryGetValue(Key(sourceName, eventName), out evt);
                return evt;
            }
        }

        /// <summary>
        /// Called by a source when evt happens: runs every action bound to evt by an enabled binding, each with an
        /// EventsCollection holding evt and args. An action that throws is logged and the others still run.
        /// Returns the number of actions run.
        /// </summary>
        public int Fire(EventDescriptor evt, EventArgs args)
        {
            List<ActionEntry> targets = new List<ActionEntry>();
            lock (lock_)
            {
                SourceDescriptor source;
                // Fire does nothing when the event is not firing, its source has no descriptor, or
                // the source is disabled. For example, after StopFiringEvent it returns 0.
                if (!events_.ContainsKey(Key(evt.SourceName, evt.Name)) ||
                    !sources_.TryGetValue(evt.SourceName, out source) || !source.Enabled)
                {
                    return 0;
                }
                foreach (BindingDescriptor b in bindings_)
                {
                    ActionEntry entry;
                    // Disabled bindings are skipped. Because bindings are unique, each action
                    // appears at most once per event.
                    if (b.Enabled && b.SourceName == evt.SourceName && b.EventName == evt.Name &&
                        actions_.TryGetValue(Key(b.SinkName, b.ActionName), out entry))
                    {
                        targets.Add(entry);
                    }
                }
            }

            // A single collection is built after the lock is released and is shared by all
            // targets.
            EventsCollection events = new EventsCollection();
            events.Events.Add(new EventsCollectionItem(args));
            // Runs on the snapshot taken under the lock, so an action removed in the meantime
            // still runs this time, and an action may call back into the manager.
            foreach (ActionEntry entry in targets)
            {
                try
                {
                    entry.Adapter.Invoke(this, events);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex, "Action[" + entry.Descriptor.Name + "] for event[" + evt.Name + "] threw");
                }
            }
            // Counts the actions that were targeted, including any that threw. For example, three
            // bindings with one disabled and one throwing action return 2.
            return targets.Count;
        }

        #endregion

        #region Sinks and actions

        public SinkDescriptor[] GetSinks()
        {
            lock (lock_)
            {
                return new List<SinkDescriptor>(sinks_.Values).ToArray();
            }
        }

        public void RegisterSink(SinkDescriptor sink)
        {
            lock (lock_)
            {
                // The first registration of a name wins, and later descriptors with that name are
                // ignored.
                if (!sinks_.ContainsKey(sink.Name))
                {
                    sinks_[sink.Name] = sink;
                }
            }
        }

        public ActionDescriptor[] GetSinkActions(string sinkName)
        {
            lock (lock_)
            {
                List<ActionDescriptor> list = new List<ActionDescriptor>();
                foreach (ActionEntry entry in actions_.Values)
                {
                    if (entry.Descriptor.SinkName == sinkName)
                    {
                        list.Add(entry.Descriptor);
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// The action's sink must be registered. Adding an action again replaces its handler and keeps its bindings.
        /// </summary>
        public void AddAction(ActionDescriptor action, VisibilityLevel level, RemoteActionAdapter adapter)
        {
            lock (lock_)
            {
                if (!sinks_.ContainsKey(action.SinkName))
                {
                    LogMessages.ReportErrorAndThrowException("No sink[" + action.SinkName + "] for action[" + action.Name + "]");
                }
                ActionEntry entry = new ActionEntry();
                entry.Descriptor = action;
                entry.Adapter = adapter;
                // Overwriting the entry keeps existing bindings, because bindings refer to the
                // action by sink and name. Fire looks up the new adapter the next time it runs.
                actions_[Key(action.SinkName, action.Name)] = entry;
            }
        }

        /// <summary>
        /// Also removes the action's bindings.
        /// </summary>
        public void RemoveAction(ActionDescriptor action)
        {
            List<BindingDescriptor> removed;
            lock (lock_)
            {
                // Removing an unknown action is harmless, and any bindings that match its names
                // are still dropped.
                actions_.Remove(Key(action.SinkName, action.Name));
                removed = bindings_.FindAll(b => b.SinkName == action.SinkName && b.ActionName == action.Name);
                bindings_.RemoveAll(removed.Contains);
            }
            Raise(OnBindingRemoved, removed);
        }

        public ActionDescriptor TryGetAction(ActionDescriptor action)
        {
            return TryGetAction(action.SinkName, action.Name);
        }

        public ActionDescriptor TryGetAction(string sinkName, string actionName)
        {
            lock (lock_)
            {
                ActionEntry entry;
                // Returns the stored descriptor, not the argument.
                return actions_.TryGetValue(Key(sinkName, actionName), out entry) ? entry.Descriptor : null;
            }
        }

        #endregion

        #region Bindings

        /// <summary>
        /// The action and the event must be known. Binding them again only takes the new Enabled state.
        /// </summary>
        public void Bind(BindingDescriptor binding)
        {
            EventHandler notify = null;
            BindingDescriptor stored;
            lock (lock_)
            {
                // Both keys are checked under the same lock that guards the later store, so the
                // action and event cannot vanish in between.
                if (!actions_.ContainsKey(Key(binding.SinkName, binding.ActionName)) ||
                    !events_.ContainsKey(Key(binding.SourceName, binding.EventName)))
                {
                    LogMessages.ReportErrorAndThrowException("Cannot bind action[" + binding.ActionName + "] to event[" + binding.EventName + "]: unknown action or event");
                }
                stored = Find(binding.SinkName, binding.ActionName, binding.SourceName, binding.EventName);
                if (stored == null)
                {
                    stored = binding.Copy();
                    bindings_.Add(stored);
                    notify = OnBindingCreated;
                }
                else if (stored.Enabled != binding.Enabled)
                {
                    stored.Enabled = binding.Enabled;
                    notify = OnBindingStatusChanged;
                }
            }
            Raise(notify, new List<BindingDescriptor> { stored });
        }

        public void Bind(ActionDescriptor action, EventDescriptor evt)
        {
            // Always binds as enabled, so calling it on an existing disabled binding re-enables it
            // and raises OnBindingStatusChanged.
            Bind(new BindingDescriptor(action, evt, true));
        }

        public void Unbind(ActionDescriptor action, EventDescriptor evt)
        {
            BindingDescriptor stored;
            lock (lock_)
            {
                stored = Find(action.SinkName, action.Name, evt.SourceName, evt.Name);
                // Unbinding a pair that is not bound returns quietly without any notification.
                if (stored == null)
                {
                    return;
                }
                bindings_.Remove(stored);
            }
            Raise(OnBindingRemoved, new List<BindingDescriptor> { stored });
        }

        public BindingDescriptor[] GetBoundActions(EventDescriptor evt)
        {
            lock (lock_)
            {
                // Disabled bindings are included, unlike in Fire.
                return bindings_.FindAll(b => b.SourceName == evt.SourceName && b.EventName == evt.Name).ToArray();
            }
        }

        public BindingDescriptor[] GetBoundEventsBySource(ActionDescriptor action, SourceDescriptor source)
        {
            lock (lock_)
            {
                return bindings_.FindAll(b => b.SinkName == action.SinkName && b.ActionName == action.Name && b.SourceName == source.Name).ToArray();
            }
        }

        private BindingDescriptor Find(string sinkName, string actionName, string sourceName, string eventName)
        {
            // Callers must already hold lock_, and every caller here does.
            return bindings_.Find(b => b.SinkName == sinkName && b.ActionName == actionName && b.SourceName == sourceName && b.EventName == eventName);
        }

        /// <summary>
        /// Raised outside the lock, so a handler may call back into the manager.
        /// </summary>
        private void Raise(EventHandler handler, List<BindingDescriptor> bindings)
        {
            // A null handler covers both the case with no subscribers and the case in Bind where
            // nothing changed.
            if (handler == null)
            {
                return;
            }
            // Raises one event for each binding, in list order.
            foreach (BindingDescriptor b in bindings)
            {
                handler(this, new BindingDataChangedEventArgs(b));
            }
        }

        #endregion
    }
}
