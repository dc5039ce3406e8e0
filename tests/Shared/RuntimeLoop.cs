using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VELVIVEX.Tests
{
    /// <summary>
    /// A test process that holds the Runtime and opens windows has one message loop at a time, as each of the program's
    /// processes has: Mono's X11 driver handles the X events of one thread's windows on whichever thread's loop reads
    /// them, without a lock (the Runtime's hotkey thread added to a window's invalid area while the window's own thread
    /// painted it, and the process ended with "Collection was modified" in Hwnd.AddInvalidArea). While the tests' windows
    /// are open, the loop of the Runtime's hidden hotkey window waits; the hotkey manager then makes its changes on the
    /// caller's thread, as it does whenever that thread waits.
    /// </summary>
    internal static class RuntimeLoop
    {
        /// <summary>
        /// Holds the loop of the Runtime that this process holds (once its hotkey window is up) until the result is disposed.
        /// </summary>
        internal static IDisposable Hold()
        {
            FieldInfo field = Type.GetType("VELVIVEX.CLI.Component.Runtime.HotKeyManager.RT_HotKeyManager, CLI.Component.Runtime", true)
                .GetField("EventCaptureForm", BindingFlags.Static | BindingFlags.NonPublic);
            Form window = null;
            for (int i = 0; i < 300 && (null == (window = (Form)field.GetValue(null)) || !window.IsHandleCreated); i++)
            {
                Thread.Sleep(100);
            }
            ManualResetEvent held = new ManualResetEvent(false);
            Released release = new Released();
            Thread loop = null;
            window.BeginInvoke((MethodInvoker)delegate { loop = Thread.CurrentThread; held.Set(); release.Event.WaitOne(); });
            if (!held.WaitOne(30000))
            {
                throw new TimeoutException("the Runtime's loop did not answer");
            }
            // (held only once the loop waits: the hotkey manager calls on the caller's thread while its loop waits, else it invokes)
            while (0 == (loop.ThreadState & ThreadState.WaitSleepJoin))
            {
                Thread.Sleep(10);
            }
            return release;
        }

        private sealed class Released : IDisposable
        {
            internal readonly ManualResetEvent Event = new ManualResetEvent(false);

            public void Dispose()
            {
                Event.Set();
            }
        }
    }
}
