/*
 * Turns window messages into program events. The descriptor names its source with a fixed string
 * and its key with the message id as decimal text. The event carries the message's two parameters
 * unchanged.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.AEM.Plugin.WinMessages.Shared
{
    /// <summary>
    /// The arrival of a window message at the program.
    /// </summary>
    [Serializable]
    public class WinMessageEventDescriptor : EventDescriptor
    {
        public const string WinMessagesSourceName = "WinMessages Source";

        /// <summary>
        /// The key is the decimal text of the id, so 0x0218 becomes "536".
        /// </summary>
        public WinMessageEventDescriptor(uint msgId) : base(WinMessagesSourceName, msgId.ToString())
        {
        }
    }

    [Serializable]
    public class WinMessageEvent : BaseAEMEvent
    {
        public const uint UWM_POWERBROADCAST = 0x0218;

        public readonly IntPtr WParam;
        public readonly IntPtr LParam;

        public WinMessageEvent(string name, IntPtr wParam, IntPtr lParam) : base(name)
        {
            WParam = wParam;
            LParam = lParam;
        }
    }
}
