// Stand-in for msinfo32.exe, the Windows System Information program that 232 InformationCentreForm starts
// ("System Info" button) and that Linux does not have. Started from the program's folder, Mono runs it.
// It shows the system summary of this machine: operating system, machine and user names, processors
// (/proc/cpuinfo) and physical memory (/proc/meminfo).
namespace msinfo32
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            ListView summary = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            summary.Columns.Add("Item", 200);
            summary.Columns.Add("Value", 400);
            Add(summary, "OS Name", Environment.OSVersion.VersionString);
            Add(summary, "System Name", Environment.MachineName);
            Add(summary, "User Name", Environment.UserName);
            Add(summary, "Processors", Environment.ProcessorCount.ToString());
            foreach (string line in ReadLines("/proc/cpuinfo").Where(l => l.StartsWith("model name")).Distinct())
            {
                Add(summary, "Processor", line.Substring(line.IndexOf(':') + 1).Trim());
            }
            foreach (string line in ReadLines("/proc/meminfo").Where(l => l.StartsWith("MemTotal:")))
            {
                Add(summary, "Total Physical Memory", line.Substring("MemTotal:".Length).Trim());
            }

            Form form = new Form { Text = "System Information", Width = 640, Height = 360 };
            form.Controls.Add(summary);
            Application.Run(form);
        }

        private static void Add(ListView summary, string item, string value)
        {
            summary.Items.Add(new ListViewItem(new[] { item, value }));
        }

        private static string[] ReadLines(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }
    }
}
