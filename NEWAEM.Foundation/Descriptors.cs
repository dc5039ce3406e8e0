using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// Who may see an event or action in the hotkey and event lists; Private ones belong to one object.
    /// </summary>
    public enum VisibilityLevel { Private, Basic, Advanced }

    /// <summary>
    /// An event that a source fires, known by source and name.
    /// </summary>
    [Serializable]
    public class EventDescriptor
    {
        public readonly string SourceName;
        public readonly string Name;

        public EventDescriptor(string sourceName, string name)
        {
            SourceName = sourceName;
            Name = name;
        }
    }

    [Serializable]
    public class SourceDescriptor
    {
        public readonly string Name;

        /// <summary>
        /// The events of a disabled source are not acted on.
        /// </summary>
        public bool Enabled = true;

        public SourceDescriptor(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// A named group of actions.
    /// </summary>
    [Serializable]
    public class SinkDescriptor
    {
        public readonly string Name;

        public SinkDescriptor(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// An action, known by sink and name.
    /// </summary>
    [Serializable]
    public class ActionDescriptor
    {
        public readonly string SinkName;
        public readonly string Name;

        public ActionDescriptor(string sinkName, string name)
        {
            SinkName = sinkName;
            Name = name;
        }

        /// <summary>
        /// The name shown to the user.
        /// </summary>
        public virtual string DisplayName
        {
            get { return Name; }
        }
    }

    /// <summary>
    /// An event bound to an action: while Enabled, each firing of the event runs the action.
    /// </summary>
    [Serializable]
    public class BindingDescriptor
    {
        public readonly string SinkName;
        public readonly string ActionName;
        public readonly string SourceName;
        public readonly string EventName;
        public bool Enabled;

        public BindingDescriptor(ActionDescriptor action, EventDescriptor evt, bool enabled)
        {
            SinkName = action.SinkName;
            ActionName = action.Name;
            SourceName = evt.SourceName;
            EventName = evt.Name;
            Enabled = enabled;
        }

        internal BindingDescriptor Copy()
        {
            return (BindingDescriptor)MemberwiseClone();
        }
    }

    [Serializable]
    public class BindingDataChangedEventArgs : EventArgs
    {
        public readonly BindingDescriptor Binding;

        public BindingDataChangedEventArgs(BindingDescriptor binding)
        {
            Binding = binding;
        }
    }

    /// <summary>
    /// What a source tells about one firing of an event. All actions run by one firing get the same object.
    /// </summary>
    [Serializable]
    public class BaseAEMEvent : EventArgs
    {
        public readonly string Name;

        public BaseAEMEvent(string name)
        {
            Name = name;
        }
    }

    [Serializable]
    public class EventsCollectionItem
    {
        public readonly EventArgs EventArgs;

        public EventsCollectionItem(EventArgs eventArgs)
        {
            EventArgs = eventArgs;
        }
    }

    /// <summary>
    /// The events an action is run for; an action gets it as its EventArgs.
    /// </summary>
    [Serializable]
    public class EventsCollection : EventArgs
    {
        public readonly List<EventsCollectionItem> Events = new List<EventsCollectionItem>();
    }

    /// <summary>
    /// Carries an action's handler to the event manager, in this process or another.
    /// </summary>
    public class RemoteActionAdapter : MBRO
    {
        private readonly EventHandler handler;

        public RemoteActionAdapter(EventHandler handler)
        {
            this.handler = handler;
        }

        public void Invoke(object sender, EventArgs e)
        {
            handler(sender, e);
        }
    }

    /// <summary>
    /// A plug-in that watches for the events of one source and fires them through the event manager.
    /// </summary>
    public interface IEventSource
    {
        string Name { get; }

        /// <summary>
        /// Starts watching for evt; throws when it cannot be watched.
        /// </summary>
        void StartFiring(EventDescriptor evt);

        void StopFiring(EventDescriptor evt);
    }
}
