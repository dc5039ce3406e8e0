using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// An event that one object has the event manager ("AEM") fire, for its own actions. Without an event manager it
    /// logs that and does nothing.
    /// </summary>
    public class PrivateEvent
    {
        public readonly EventDescriptor Descriptor;
        private readonly IEventManager manager_;

        public PrivateEvent(EventDescriptor descriptor)
        {
            Descriptor = descriptor;
            manager_ = PrivateAction.Connect();
            if (manager_ != null)
            {
                manager_.StartFiringEvent(descriptor, VisibilityLevel.Private);
            }
        }

        public void Bind(PrivateAction action)
        {
            action.Bind(this);
        }

        public void Unbind(PrivateAction action)
        {
            action.Unbind(this);
        }

        /// <summary>
        /// The event stops firing unless other actions are still bound to it.
        /// </summary>
        public void Delete()
        {
            if (manager_ != null && manager_.GetBoundActions(Descriptor).Length == 0)
            {
                manager_.StopFiringEvent(Descriptor);
            }
        }
    }

    /// <summary>
    /// An action of one object, run by the events it is bound to; the handler gets an EventsCollection.
    /// </summary>
    public class PrivateAction
    {
        public const string SinkName = "Private Actions";

        public readonly ActionDescriptor Descriptor;
        private readonly IEventManager manager_;

        public PrivateAction(EventHandler handler)
        {
            Descriptor = new ActionDescriptor(SinkName, handler.Method.Name + "." + Guid.NewGuid().ToString("N"));
            manager_ = Connect();
            if (manager_ != null)
            {
                manager_.RegisterSink(new SinkDescriptor(SinkName));
                manager_.AddAction(Descriptor, VisibilityLevel.Private, new RemoteActionAdapter(handler));
            }
        }

        internal static IEventManager Connect()
        {
            IEventManager manager = Services.ConnectToObject("AEM") as IEventManager;
            if (manager == null)
            {
                LogMessages.LogError("Unable to connect to AEM");
            }
            return manager;
        }

        public void Bind(PrivateEvent evt)
        {
            if (manager_ != null)
            {
                manager_.Bind(Descriptor, evt.Descriptor);
            }
        }

        public void Unbind(PrivateEvent evt)
        {
            if (manager_ != null)
            {
                manager_.Unbind(Descriptor, evt.Descriptor);
            }
        }

        public void Delete()
        {
            if (manager_ != null)
            {
                manager_.RemoveAction(Descriptor);
            }
        }
    }
}
