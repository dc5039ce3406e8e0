// Stand-in for the user32 window functions behind the program's wrapper User32APIs, which no file declares;
// Mono on Linux has no user32. The other programs' windows that the callers look for (HydraVision's
// wcBralatiaViewPort/wcBralatiaDesktop windows, the HydraGrid window, MMLoadDrv, the Shell_TrayWnd taskbar)
// are those that a stand-in program lists in the user data folder: the file Windows/<class or title> holds
// "<handle> <process id>", and the program reads what is posted to the window, a line "<message> <wParam>
// <lParam>" each, from Windows/<handle>.msg (stubs/HydraDM does so; libwin32native.so reads the same files).
// Other windows are not found and take no message. The program's own windows are WinForms controls found by
// their handle: those can be shown, brought to the front and focused, and the window longs set on a window
// are kept and read back.
namespace VELVIVEX.LOG.Foundation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public static class User32APIs
    {
        private static readonly Dictionary<string, int> Messages = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<IntPtr, Dictionary<int, IntPtr>> WindowLongs = new Dictionary<IntPtr, Dictionary<int, IntPtr>>();

        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            return FindWindowEx(IntPtr.Zero, IntPtr.Zero, lpClassName, lpWindowName);
        }

        public static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow)
        {
            string file = WindowsFolder + (lpszClass ?? lpszWindow);
            string[] owner = File.Exists(file) ? File.ReadAllText(file).Split(' ') : new string[0];
            return owner.Length == 2 && Directory.Exists("/proc/" + owner[1].Trim()) ? (IntPtr)long.Parse(owner[0]) : IntPtr.Zero;
        }

        public static bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            string queue = WindowsFolder + hWnd + ".msg";
            if (hWnd == IntPtr.Zero || !File.Exists(queue))
            {
                return false;
            }
            File.AppendAllText(queue, Msg + " " + wParam + " " + lParam + "\n");
            return true;
        }

        private static string WindowsFolder
        {
            get { return Services.LocalAppDataPath + "Windows" + Path.DirectorySeparatorChar; }
        }

        public static bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam)
        {
            return PostMessage(hWnd, Msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        /// <summary>
        /// The same name always gets the same message number, from the range 0xC000-0xFFFF.
        /// </summary>
        public static int RegisterWindowMessage(string lpString)
        {
            lock (Messages)
            {
                int msg;
                if (!Messages.TryGetValue(lpString, out msg))
                {
                    msg = 0xC000 + Messages.Count;
                    Messages.Add(lpString, msg);
                }
                return msg;
            }
        }

        public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
        {
            lock (WindowLongs)
            {
                Dictionary<int, IntPtr> longs;
                IntPtr value;
                return WindowLongs.TryGetValue(hWnd, out longs) && longs.TryGetValue(nIndex, out value) ? value : IntPtr.Zero;
            }
        }

        public static IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            lock (WindowLongs)
            {
                IntPtr previous = GetWindowLongPtr(hWnd, nIndex);
                Dictionary<int, IntPtr> longs;
                if (!WindowLongs.TryGetValue(hWnd, out longs))
                {
                    WindowLongs[hWnd] = longs = new Dictionary<int, IntPtr>();
                }
                longs[nIndex] = dwNewLong;
                return previous;
            }
        }

        public static IntPtr GetForegroundWindow()
        {
            Form form = Form.ActiveForm;
            return form != null ? form.Handle : IntPtr.Zero;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form != null)
            {
                form.Activate();
            }
            return form != null;
        }

        public static IntPtr SetFocus(IntPtr hWnd)
        {
            IntPtr previous = GetForegroundWindow();
            Control control = Control.FromHandle(hWnd);
            if (control != null)
            {
                control.Focus();
            }
            return previous;
        }

        /// <summary>
        /// The program's own windows belong to its user-interface thread, which is the thread that calls.
        /// </summary>
        public static IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId)
        {
            return Control.FromHandle(hWnd) != null ? (IntPtr)Thread.CurrentThread.ManagedThreadId : IntPtr.Zero;
        }

        public static IntPtr GetWindowThreadProcessId(IntPtr hWnd, out IntPtr lpdwProcessId)
        {
            lpdwProcessId = Control.FromHandle(hWnd) != null ? (IntPtr)Process.GetCurrentProcess().Id : IntPtr.Zero;
            return GetWindowThreadProcessId(hWnd, IntPtr.Zero);
        }

        /// <summary>
        /// All the program's windows share one input thread, so there is nothing to join.
        /// </summary>
        public static bool AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, int fAttach)
        {
            return idAttach != IntPtr.Zero && idAttachTo != IntPtr.Zero;
        }

        public static int IsWindow(IntPtr hWnd)
        {
            return Control.FromHandle(hWnd) != null ? 1 : 0;
        }

        public static int IsWindowVisible(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            return control != null && control.Visible ? 1 : 0;
        }

        /// <summary>
        /// Returns whether the window was visible before; nCmdShow 0 (SW_HIDE) hides it, any other shows it.
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            Control control = Control.FromHandle(hWnd);
            bool wasVisible = control != null && control.Visible;
            if (control != null)
            {
                control.Visible = nCmdShow != 0;
            }
            return wasVisible;
        }
    }
}
