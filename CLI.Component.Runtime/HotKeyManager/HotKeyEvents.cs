using System;
using VELVIVEX.AEM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.HotKeyManager
{
    /// <summary>
    /// The hot key whose combination the hidden form received.
    /// </summary>
    public class HotKeyPressedEventArgs : EventArgs
    {
        public readonly HotKey HotKey;

        public HotKeyPressedEventArgs(HotKey hotKey)
        {
            HotKey = hotKey;
        }
    }

    public delegate void HotKeyPressedEventHandler(object sender, HotKeyPressedEventArgs e);

    /// <summary>
    /// The parameters of a window message that an action was registered for.
    /// </summary>
    public class WindowsMessageEventArgs : EventArgs
    {
        public readonly IntPtr WParam;
        public readonly IntPtr LParam;

        public WindowsMessageEventArgs(IntPtr wParam, IntPtr lParam)
        {
            WParam = wParam;
            LParam = lParam;
        }
    }

    public delegate void WindowsMessageEventHandler(WindowsMessageAction action, WindowsMessageEventArgs evtArgs);
}
