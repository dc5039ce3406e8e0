// Stand-in for the user32/kernel32 calls of the Runtime's hotkey manager (116 HotKeyCollection, HotKeyForm), which
// Mono lacks: RegisterHotKey/UnregisterHotKey go to HotKeySource.KeySource, and a press is sent to the registering
// window's WndProc as WM_HOTKEY (wParam = id, lParam = modifiers | key << 16) on the window's thread, as
// PostMessage would. The global atoms and window properties are kept in tables of this process.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using HotKeySource;

public static class UnmanagedMethods
{
    public const int WM_HOTKEY = 0x0312;
    public const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
    public const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

    private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic,
        null, new Type[] { typeof(Message).MakeByRefType() }, null);

    private static readonly Dictionary<string, object> hotKeys = new Dictionary<string, object>();
    private static readonly Dictionary<string, int> atoms = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<int, int> atomCounts = new Dictionary<int, int>();
    private static int nextAtom = 0xC000;
    private static readonly Dictionary<string, int> props = new Dictionary<string, int>();

    public static bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk)
    {
        string key = hWnd + ":" + id;
        lock (hotKeys)
        {
            if (hotKeys.ContainsKey(key))
            {
                return false;
            }
            object registration = KeySource.Register(fsModifiers, (Keys)vk,
                delegate { PostHotKey(hWnd, id, fsModifiers, vk); }, "window " + hWnd);
            if (registration == null)
            {
                return false;
            }
            hotKeys[key] = registration;
            return true;
        }
    }

    public static bool UnregisterHotKey(IntPtr hWnd, int id)
    {
        string key = hWnd + ":" + id;
        lock (hotKeys)
        {
            object registration;
            if (!hotKeys.TryGetValue(key, out registration))
            {
                return false;
            }
            KeySource.Unregister(registration);
            hotKeys.Remove(key);
            return true;
        }
    }

    private static void PostHotKey(IntPtr hWnd, int id, int fsModifiers, int vk)
    {
        Control window = Control.FromHandle(hWnd);
        if (window == null || window.IsDisposed)
        {
            return;
        }
        object[] args = { Message.Create(hWnd, WM_HOTKEY, new IntPtr(id), new IntPtr(fsModifiers | (vk << 16))) };
        window.BeginInvoke((MethodInvoker)delegate { WndProc.Invoke(window, args); });
    }

    /// <summary>
    /// The atom of name (0xC000 and up, as string atoms), counting its references; IntPtr.Zero when the table is full.
    /// </summary>
    public static IntPtr GlobalAddAtom(string name)
    {
        lock (atoms)
        {
            int atom;
            if (!atoms.TryGetValue(name, out atom))
            {
                if (nextAtom > 0xFFFF)
                {
                    return IntPtr.Zero;
                }
                atom = nextAtom++;
                atoms[name] = atom;
                atomCounts[atom] = 0;
            }
            atomCounts[atom]++;
            return new IntPtr(atom);
        }
    }

    /// <summary>
    /// Drops one reference; returns zero, as the system call does on success.
    /// </summary>
    public static IntPtr GlobalDeleteAtom(IntPtr atom)
    {
        lock (atoms)
        {
            int id = atom.ToInt32();
            int count;
            if (atomCounts.TryGetValue(id, out count) && --atomCounts[id] == 0)
            {
                atomCounts.Remove(id);
                foreach (KeyValuePair<string, int> pair in atoms)
                {
                    if (pair.Value == id)
                    {
                        atoms.Remove(pair.Key);
                        break;
                    }
                }
            }
            return IntPtr.Zero;
        }
    }

    public static bool SetProp(IntPtr hWnd, string lpString, int hData)
    {
        lock (props)
        {
            props[hWnd + ":" + lpString] = hData;
            return true;
        }
    }

    public static int RemoveProp(IntPtr hWnd, string lpString)
    {
        lock (props)
        {
            int data;
            props.TryGetValue(hWnd + ":" + lpString, out data);
            props.Remove(hWnd + ":" + lpString);
            return data;
        }
    }

    public static int GetTickCount()
    {
        return Environment.TickCount;
    }

    /// <summary>
    /// There is no system message table here, so no text is written and zero characters are returned.
    /// </summary>
    public static int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, string lpBuffer, int nSize, ref int Arguments)
    {
        return 0;
    }
}
