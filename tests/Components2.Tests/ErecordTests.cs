using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Tests;
using Xunit;
using Erecord = VELVIVEX.CLI.Component.Erecord.Erecord;

namespace VELVIVEX.Components2.Tests
{
    /// <summary>
    /// The Erecord component as "CLI.EXE Erecord -erecord -N" runs it, over the Runtime of this build in this
    /// process. Erecord holds a WPF Window, so under Mono it loads over the Wpf stand-ins; no test opens a box.
    /// </summary>
    public class ErecordTests
    {
        private const string Popups = @"System\CurrentControlSet\Services\AtieRecord";
        private static readonly string[] ERECORD = { "Erecord" };

        static ErecordTests()
        {
            string home = Path.Combine(Path.GetTempPath(), "Components2.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Wpf.Install();
        }

        [Fact]
        public void Dismissed_records_show_nothing_and_a_code_out_of_range_is_logged_once_per_request()
        {
            // Records 1 and 9 (rows 0 and 8) are dismissed. A record not dismissed gets to CCCMessageBox, which
            // can't be made here and leaves Erecord in the log, as would a code read as its row number (record 2,
            // no row 9). -10 is asked twice (the case differs) and taken once.
            Settings.WriteDismissable(ERECORD, "HideErecordMessage_1", true);
            Settings.WriteDismissable(ERECORD, "HideErecordMessage_9", true);
            using (RegistryKey popups = Registry.LocalMachine.CreateSubKey(Popups))
            {
                popups.SetValue("eRecordEnablePopups", "1");
            }
            try
            {
                using (new InProcessRuntime())
                {
                    Erecord erecord = new Erecord(new[] { "-erecord", "-1" }, new AutoResetEvent(false));
                    erecord.Show(new[] { "-eRecord", "-9" });
                    erecord.Show(new[] { "-erecord", "-10" });
                    erecord.Show(new[] { "-ERECORD", "-10" });
                    erecord.Show(new[] { "-erecord", "-0" });

                    string log = Log(() => Assert.False(erecord.Run()));

                    Assert.Equal(2, log.Split(new[] { "Argument is outside of range!" }, StringSplitOptions.None).Length - 1);
                    Assert.DoesNotContain("Erecord.Erecord", log);
                }
            }
            finally
            {
                Clear(Registry.LocalMachine, Popups, "eRecordEnablePopups");
                Clear(Registry.CurrentUser, @"Software\PRIRETIA\ACE\Erecord", "HideErecordMessage_1", "HideErecordMessage_9");
            }
        }

        [Fact]
        public void With_popups_not_enabled_no_request_is_looked_at()
        {
            Erecord erecord = new Erecord(new[] { "-erecord", "-12" }, new AutoResetEvent(false));

            string log = Log(() => Assert.False(erecord.Run()));

            Assert.DoesNotContain("Argument is outside of range!", log);
        }

        /// <summary>
        /// Removes the values, and the key when nothing else is left in it.
        /// </summary>
        private static void Clear(RegistryKey root, string key, params string[] values)
        {
            using (RegistryKey k = root.OpenSubKey(key, true))
            {
                Array.ForEach(values, value => k.DeleteValue(value, false));
                if (k.ValueCount == 0 && k.SubKeyCount == 0)
                {
                    root.DeleteSubKey(key, false);
                }
            }
        }

        /// <summary>
        /// What the action adds to ACE.log.
        /// </summary>
        private static string Log(Action action)
        {
            string log = Services.LocalAppDataPath + "ACE.log";
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            action();
            using (FileStream file = new FileStream(log, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                file.Seek(before, SeekOrigin.Begin);
                return new StreamReader(file).ReadToEnd();
            }
        }

        /// <summary>
        /// The Runtime component, with no castes, in this process, run by the shell as CLI.EXE runs it.
        /// </summary>
        private sealed class InProcessRuntime : IDisposable
        {
            private readonly Shell shell = new Client();
            private readonly Thread thread;

            internal InProcessRuntime()
            {
                string file = Path.Combine(Services.LocalAppDataPath, "Runtime.xml");
                File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                    "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/></component></ace>");
                XManifestation manifest = new XManifestation();
                Assert.True(manifest.Read(file));
                XComponent runtime = (XComponent)manifest.Components.Find("Runtime");
                Assert.True((bool)Call("Initialize", runtime.Name, runtime, new ArrayList()));
                thread = new Thread(() => Call("Run", new string[0], "Runtime"));
                thread.Start();
                Assert.True(SpinWait.SpinUntil(() => Services.ConnectToObject("ProfileManager") != null, 60000));
            }

            private object Call(string method, params object[] arguments)
            {
                return typeof(Shell).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, arguments);
            }

            public void Dispose()
            {
                (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
                Assert.True(thread.Join(30000));
                Services.UnPublishObject("Component.Runtime");
            }
        }
    }
}
