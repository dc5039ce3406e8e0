// Stand-in for the NEWAEM window-message plug-in (the "WinMessages Source", outside code whose hidden window
// received the messages Windows broadcasts to every program). No other program sends this one messages, so the
// only message it delivers is the one the system itself sends: WM_POWERBROADCAST with PBT_APMPOWERSTATUSCHANGE,
// when the power status that kernel32 GetSystemPowerStatus reports (stubs/Win32Native, over the machine's power
// supplies) changes its power source or its battery charge. It looks once a second while that event is firing.
// The Runtime adds it with EventManager.RegisterSource.
namespace WinMessagesSource
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;
    using VELVIVEX.AEM.Plugin.WinMessages.Shared;
    using VELVIVEX.NEWAEM.Foundation;

    public sealed class WinMessagesEventSource : IEventSource
    {
        private const int PBT_APMPOWERSTATUSCHANGE = 0x000A;
        private const int PollMilliseconds = 1000;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SYSTEM_POWER_STATUS
        {
            internal byte ACLineStatus;
            internal byte BatteryFlag;
            internal byte BatteryLifePercent;
            internal byte SystemStatusFlag;
            internal uint BatteryLifeTime;
            internal uint BatteryFullLifeTime;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetSystemPowerStatus(ref SYSTEM_POWER_STATUS status);

        private readonly EventManager manager_;
        private readonly Dictionary<string, EventDescriptor> powerEvents_ = new Dictionary<string, EventDescriptor>();
        private Timer timer_;
        private int lastStatus_;

        public WinMessagesEventSource(EventManager manager)
        {
            manager_ = manager;
        }

        public string Name
        {
            get { return WinMessageEventDescriptor.WinMessagesSourceName; }
        }

        /// <summary>
        /// Only WM_POWERBROADCAST arrives here; any other message is taken and never fires.
        /// </summary>
        public void StartFiring(EventDescriptor evt)
        {
            if (evt.Name != WinMessageEvent.UWM_POWERBROADCAST.ToString())
            {
                return;
            }
            lock (powerEvents_)
            {
                powerEvents_[evt.Name] = evt;
                if (timer_ == null)
                {
                    lastStatus_ = PowerStatus();
                    timer_ = new Timer(Poll, null, PollMilliseconds, PollMilliseconds);
                }
            }
        }

        public void StopFiring(EventDescriptor evt)
        {
            lock (powerEvents_)
            {
                if (powerEvents_.Remove(evt.Name) && powerEvents_.Count == 0 && timer_ != null)
                {
                    timer_.Dispose();
                    timer_ = null;
                }
            }
        }

        /// <summary>The power source and the battery charge in one number, or -1 when the status can't be read.</summary>
        private static int PowerStatus()
        {
            SYSTEM_POWER_STATUS status = new SYSTEM_POWER_STATUS();
            return GetSystemPowerStatus(ref status) ? status.ACLineStatus << 8 | status.BatteryLifePercent : -1;
        }

        private void Poll(object state)
        {
            List<EventDescriptor> events;
            lock (powerEvents_)
            {
                int status = PowerStatus();
                if (status == lastStatus_)
                {
                    return;
                }
                lastStatus_ = status;
                events = new List<EventDescriptor>(powerEvents_.Values);
            }
            foreach (EventDescriptor evt in events)
            {
                manager_.Fire(evt, new WinMessageEvent(evt.Name, new IntPtr(PBT_APMPOWERSTATUSCHANGE), IntPtr.Zero));
            }
        }
    }
}
