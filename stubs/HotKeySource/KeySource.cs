// Stand-in for the system-wide hotkeys of Windows (user32 RegisterHotKey), which Mono lacks. A registered key
// combination arrives in two ways: pressed in any window of this process (a message filter; Mono runs it for the
// windows of every thread), or handed to KeySource.Press. Under Xvfb a user sends it to one of the program's windows
// with `xdotool key --window <window> ctrl+alt+c`; the log names the window of each registration.
namespace HotKeySource
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using VELVIVEX.LOG.Foundation;

    public static class KeySource
    {
        public const int MOD_ALT = 1;
        public const int MOD_CONTROL = 2;
        public const int MOD_SHIFT = 4;
        public const int MOD_WIN = 8;

        private sealed class Registration
        {
            public int Modifiers;
            public Keys Key;
            public MethodInvoker Pressed;
        }

        private sealed class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN, WM_SYSKEYDOWN; a registered combination is taken from the window.
                return (m.Msg == 0x0100 || m.Msg == 0x0104) && Press((Keys)m.WParam.ToInt32() | Control.ModifierKeys);
            }
        }

        private static readonly List<Registration> registrations = new List<Registration>();
        private static KeyFilter filter;

        /// <summary>
        /// Null when the combination is registered already, as RegisterHotKey fails then. pressed runs on the
        /// thread that delivers the press.
        /// </summary>
        public static object Register(int modifiers, Keys key, MethodInvoker pressed, string owner)
        {
            lock (registrations)
            {
                if (registrations.Exists(r => r.Modifiers == modifiers && r.Key == key))
                {
                    return null;
                }
                Registration registration = new Registration();
                registration.Modifiers = modifiers;
                registration.Key = key;
                registration.Pressed = pressed;
                registrations.Add(registration);
                if (filter == null)
                {
                    filter = new KeyFilter();
                    Application.AddMessageFilter(filter);
                }
                LogMessages.LogDebug("HotKeySource: " + Describe(modifiers, key) + " registered for " + owner);
                return registration;
            }
        }

        public static void Unregister(object registration)
        {
            lock (registrations)
            {
                registrations.Remove(registration as Registration);
            }
        }

        /// <summary>
        /// A press of key with the MOD_ bits; false when the combination is not registered.
        /// </summary>
        public static bool Press(int modifiers, Keys key)
        {
            Registration registration;
            lock (registrations)
            {
                registration = registrations.Find(r => r.Modifiers == modifiers && r.Key == key);
            }
            if (registration == null)
            {
                return false;
            }
            registration.Pressed();
            return true;
        }

        /// <summary>
        /// A press given as key data (key code | Keys.Control | Keys.Alt | Keys.Shift).
        /// </summary>
        public static bool Press(Keys keyData)
        {
            int modifiers = ((keyData & Keys.Alt) != 0 ? MOD_ALT : 0) | ((keyData & Keys.Control) != 0 ? MOD_CONTROL : 0) |
                            ((keyData & Keys.Shift) != 0 ? MOD_SHIFT : 0);
            return Press(modifiers, keyData & Keys.KeyCode);
        }

        private static string Describe(int modifiers, Keys key)
        {
            return ((modifiers & MOD_CONTROL) != 0 ? "Ctrl+" : "") + ((modifiers & MOD_ALT) != 0 ? "Alt+" : "") +
                   ((modifiers & MOD_SHIFT) != 0 ? "Shift+" : "") + ((modifiers & MOD_WIN) != 0 ? "Win+" : "") + key;
        }
    }
}
