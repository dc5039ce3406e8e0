// Stand-in for HydraDM.exe, HydraVision's desktop manager with its MultiDesk viewport and its HydraGrid: a program
// of its own, which the control centre starts from the folder that HKLM ...\Install\HydraVision InstallDir names and
// drives through window messages, and which Linux does not have. It lists its windows as
// stubs/LOG.Foundation/User32APIs.cs describes: the desktop manager (class wcBralatiaDesktop) while it runs, the
// MultiDesk viewport (wcBralatiaViewPort) while multiple desktops are on, and the grid (its title) while the grid is
// on, both as HKCU Software\PRIRETIA\HydraVision2k keeps them (MultiDesk and HydraGrid, value Enabled). Its one
// application window, "HydraVision", shows the settings it has read and the desktop it is on: the desktops and that
// window are what MultiDesk switches and moves, and the grid window shows while the grid is shown or edited.
namespace HydraDM
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    internal static class Program
    {
        private const int WM_CLOSE = 0x0010;
        private const int FirstRegisteredMessage = 0xC000; // WM_BRALATIA_MULTIVIEW, the one message it registers
        private const int XGRID_CHANGE_STATUS = 0x8058;
        private const string Key = @"Software\PRIRETIA\HydraVision2k";
        private const string MultiDeskKey = Key + @"\MultiDesk";
        private const string GridTitle = "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}";

        private static readonly string Folder = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PRIRETIA"), "ACE"), "Windows");
        private static readonly Dictionary<IntPtr, long> Read = new Dictionary<IntPtr, long>();
        private static readonly Form Window = new Form { Text = "HydraVision", Width = 360, Height = 260 };
        private static readonly Label Status = new Label { Dock = DockStyle.Fill };
        private static readonly Form Desktop = new Form(), ViewPort = new Form(), Grid = new Form { Text = GridTitle, Opacity = 0.5 };
        private static readonly Timer Messages = new Timer { Interval = 100 };
        private static int WindowDesktop = 1; // the desktop of Window; 0: all desktops
        private static int ShownDesktop = 1;       // the desktop whose applications the control centre lists
        private static string Shown = "";

        [STAThread]
        private static void Main()
        {
            Directory.CreateDirectory(Folder);
            if (Owner("wcBralatiaDesktop") != 0)
            {
                return;
            }
            Window.Controls.Add(Status);
            Window.FormClosed += delegate { List(Desktop, "wcBralatiaDesktop", false); List(ViewPort, "wcBralatiaViewPort", false); List(Grid, GridTitle, false); };
            List(Desktop, "wcBralatiaDesktop", true);
            Load();
            Messages.Tick += delegate { foreach (IntPtr window in Read.Keys.ToArray()) { Receive(window); } };
            Messages.Start();
            Application.Run(Window);
        }

        /// <summary>The process that lists a window under this name, or 0.</summary>
        private static int Owner(string name)
        {
            string file = Path.Combine(Folder, name);
            string[] owner = File.Exists(file) ? File.ReadAllText(file).Split(' ') : new string[0];
            return owner.Length == 2 && Directory.Exists("/proc/" + owner[1]) ? int.Parse(owner[1]) : 0;
        }

        /// <summary>Lists the window under its name and opens its message file, or takes both away.</summary>
        private static void List(Form window, string name, bool on)
        {
            string queue = Path.Combine(Folder, window.Handle + ".msg");
            if (on && !Read.ContainsKey(window.Handle))
            {
                File.WriteAllText(queue, "");
                File.WriteAllText(Path.Combine(Folder, name), window.Handle + " " + Process.GetCurrentProcess().Id);
                Read[window.Handle] = 0;
            }
            else if (!on && Read.Remove(window.Handle))
            {
                File.Delete(Path.Combine(Folder, name));
                File.Delete(queue);
            }
        }

        private static void Receive(IntPtr window)
        {
            string queue = Path.Combine(Folder, window + ".msg");
            if (!File.Exists(queue))
            {
                return;
            }
            string[] lines;
            using (FileStream stream = new FileStream(queue, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = Read[window];
                string text = new StreamReader(stream).ReadToEnd();
                int end = text.LastIndexOf('\n') + 1;
                Read[window] += Encoding.UTF8.GetByteCount(text.Substring(0, end));
                lines = text.Substring(0, end).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            foreach (string line in lines)
            {
                int[] m = line.Split(' ').Select(int.Parse).ToArray();
                if (m[0] == WM_CLOSE && window == Desktop.Handle)
                {
                    Window.Close();
                }
                else if (m[0] == XGRID_CHANGE_STATUS && window == Grid.Handle)
                {
                    OnGrid(m[1], m[2]);
                }
                else if (m[0] >= FirstRegisteredMessage && window == ViewPort.Handle && m[1] != 0)
                {
                    OnMultiDesk(m[1] & 0xFF, m[1] >> 8, m[2]);
                }
                else if (m[0] >= FirstRegisteredMessage)
                {
                    Load();
                }
            }
        }

        /// <summary>Reads the settings again and opens or closes the viewport and the grid as they say.</summary>
        private static void Load()
        {
            List(ViewPort, "wcBralatiaViewPort", 1 == Value(MultiDeskKey, "Enabled", 0));
            List(Grid, GridTitle, 1 == Value(Key + @"\HydraGrid", "Enabled", 0));
            if (!Read.ContainsKey(Grid.Handle))
            {
                Grid.Hide();
            }
            if (Value(MultiDeskKey, "DeskCount", 9) < WindowDesktop)
            {
                WindowDesktop = 1;
            }
            Publish();
        }

        /// <summary>lParam of the grid commands: 0 closes the grid, 1 edits it, 3 shows (wParam 1) or hides it.</summary>
        private static void OnGrid(int value, int command)
        {
            if (command == 0)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key + @"\HydraGrid"))
                {
                    key.SetValue("Enabled", 0);
                }
                Load();
            }
            else if (command == 1 || command == 3)
            {
                Grid.Text = command == 1 ? GridTitle + " (edit)" : GridTitle;
                Grid.Visible = command == 1 || value != 0;
            }
            Publish();
        }

        /// <summary>
        /// The MultiDesk commands: 10 switches to desktop lParam (0 the next, -1 the previous active one), 11 lists
        /// desktop lParam + 1, 13/14/15 save, restore and remove the profile of desktop lParam + 1 (-1: of all),
        /// 16/17 put window lParam on all desktops or back, 18 moves window lParam and 19 clears desktop (value
        /// >> 4) + 1 (lParam 1: every desktop) to desktop (value &amp; 15) + 1.
        /// </summary>
        private static void OnMultiDesk(int command, int value, int lParam)
        {
            int count = Value(MultiDeskKey, "DeskCount", 9);
            int active = Value(MultiDeskKey + @"\Current", "Active", 0) + 1;
            string profile = MultiDeskKey + @"\Profile\Applications\" + (lParam < 0 ? "Shared" : "Desktop" + (lParam + 1));
            switch (command)
            {
                case 10:
                    int target = lParam > 0 ? lParam : active;
                    for (int i = 0; lParam <= 0 && i < count; i++)
                    {
                        target = (target + count + (lParam < 0 ? -2 : 0)) % count + 1;
                        if (Value(MultiDeskKey + @"\Desktop" + target, "State", 0) == 0) { break; }
                    }
                    if (target <= count && Value(MultiDeskKey + @"\Desktop" + target, "State", 0) == 0)
                    {
                        active = target;
                    }
                    break;
                case 11:
                    ShownDesktop = lParam + 1;
                    break;
                case 13:
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(profile))
                    {
                        key.SetValue(Window.Text, WindowDesktop);
                    }
                    break;
                case 14:
                    WindowDesktop = Value(profile, Window.Text, WindowDesktop);
                    break;
                case 15:
                    Registry.CurrentUser.DeleteSubKeyTree(profile, false);
                    break;
                case 16:
                case 17:
                    WindowDesktop = lParam != (int)Window.Handle ? WindowDesktop : command == 16 ? 0 : active;
                    break;
                case 18:
                    WindowDesktop = lParam != (int)Window.Handle ? WindowDesktop : (value & 15) + 1;
                    break;
                case 19:
                    if (lParam == 1 || WindowDesktop == (value >> 4) + 1)
                    {
                        WindowDesktop = (value & 15) + 1;
                    }
                    break;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(MultiDeskKey + @"\Current"))
            {
                key.SetValue("Active", active - 1);
            }
            Publish();
        }

        /// <summary>
        /// Shows the application window on its desktop, lists it for the control centre under Current\App1 when
        /// it is on the desktop listed, and notes the change under CCCEvent.
        /// </summary>
        private static void Publish()
        {
            int active = Value(MultiDeskKey + @"\Current", "Active", 0) + 1;
            bool multiDesk = Read.ContainsKey(ViewPort.Handle);
            Window.Visible = !multiDesk || WindowDesktop == 0 || WindowDesktop == active;
            using (RegistryKey current = Registry.CurrentUser.CreateSubKey(MultiDeskKey + @"\Current"))
            {
                current.SetValue("LastUsed", Math.Max(WindowDesktop, active) - 1);
                current.DeleteSubKeyTree("App1", false);
                if (WindowDesktop == 0 || WindowDesktop == ShownDesktop)
                {
                    using (RegistryKey app = current.CreateSubKey("App1"))
                    {
                        app.SetValue("hWnd", (int)Window.Handle);
                        app.SetValue("All", WindowDesktop == 0 ? 1 : 0);
                    }
                }
            }
            StringBuilder text = new StringBuilder();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    text.AppendLine(name + " = " + key.GetValue(name));
                }
            }
            text.AppendLine(multiDesk ? "Desktop " + active + " of " + Value(MultiDeskKey, "DeskCount", 9) + "; this window on " + (WindowDesktop == 0 ? "all" : "desktop " + WindowDesktop) : "Multiple desktops off");
            text.AppendLine(Read.ContainsKey(Grid.Handle) ? "Grid on, layout " + Value(Key + @"\HydraGrid", "PresetLayout", -1) + (Grid.Visible ? ", shown" : "") : "Grid off");
            if (text.ToString() != Shown)
            {
                Status.Text = Shown = text.ToString();
                using (RegistryKey changed = Registry.CurrentUser.CreateSubKey(MultiDeskKey + @"\CCCEvent"))
                {
                    changed.SetValue("Changed", DateTime.Now.Ticks.ToString());
                }
            }
        }

        /// <summary>Each read opens the key again: Mono reads another process's changes only into a newly opened key.</summary>
        private static int Value(string key, string name, int fallback)
        {
            using (RegistryKey opened = Registry.CurrentUser.OpenSubKey(key))
            {
                object value = opened == null ? null : opened.GetValue(name);
                return value is int ? (int)value : fallback;
            }
        }
    }
}
