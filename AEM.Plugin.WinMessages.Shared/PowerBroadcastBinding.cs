using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.AEM.Plugin.WinMessages.Shared
{
    /// <summary>
    /// Binds an object's handler to the power broadcasts (WM_POWERBROADCAST) that the program receives, through the
    /// event manager, until it is disposed.
    /// </summary>
    public sealed class PowerBroadcastBinding : IDisposable
    {
        private const int PBT_APMPOWERSTATUSCHANGE = 0x000A;

        private readonly Action<int> handler_;
        private PrivateEvent event_;
        private PrivateAction action_;

        /// <summary>
        /// A binding that runs onChange on each change of the power status (PBT_APMPOWERSTATUSCHANGE).
        /// </summary>
        public static PowerBroadcastBinding ForStatusChange(Action onChange)
        {
            return new PowerBroadcastBinding(powerEvent => { if (PBT_APMPOWERSTATUSCHANGE == powerEvent) { onChange(); } });
        }

        private PowerBroadcastBinding(Action<int> handler)
        {
            handler_ = handler;
            event_ = new PrivateEvent(new WinMessageEventDescriptor(WinMessageEvent.UWM_POWERBROADCAST));
            action_ = new PrivateAction(PowerBroadcast);
            event_.Bind(action_);
        }

        private void PowerBroadcast(object sender, EventArgs eventArgs)
        {
            EventsCollection events = eventArgs as EventsCollection;
            foreach (EventsCollectionItem item in events == null ? new EventsCollectionItem[0] : events.Events.ToArray())
            {
                WinMessageEvent message = item.EventArgs as WinMessageEvent;
                if (message != null)
                {
                    handler_(message.WParam.ToInt32());
                }
            }
        }

        public void Dispose()
        {
            if (action_ != null)
            {
                event_.Unbind(action_);
                action_.Delete();
                event_.Delete();
                action_ = null;
                event_ = null;
            }
        }
    }
}
