/*
 * Loads a probe caste through the Runtime component as the shell does, then checks that its method
 * marked HotKeyAction is listed by the published HotKeyManager and runs only while its hotkey is
 * enabled. The manifest names the Runtime assembly and this test assembly, the shell's Initialize
 * creates the caste from it, and the caste signals a static event because the test never holds the
 * instance the Runtime makes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HotKeySource;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.CLI.Component.Runtime.HotKeyManager;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.AEM.Tests
{
    /// <summary>
    /// A caste of the tests' manifest with one hotkey action.
    /// </summary>
    public sealed class HotKeyProbeCaste : NamedMBRO, HCaste
    {
        /// <summary>
        /// Static because the Runtime creates the caste; the test waits on it with a timeout, and
        /// one wait consumes one signal.
        /// </summary>
        public static readonly AutoResetEvent Greeted = new AutoResetEvent(false);
        private readonly HComponent component_;

        public HotKeyProbeCaste(HComponent component) : base("HotKeyProbeCaste")
        {
            component_ = component;
        }

        [HotKeyAction("Say Hello")]
        public void SayHello()
        {
            Greeted.Set();
        }

        public HComponent Component { get { return component_; } }
        /// <summary>
        /// A new empty list on every read: the caste has no adapters.
        /// </summary>
        public List<HAdapter> AdapterList { get { return new List<HAdapter>(); } }
        public SCaste SCaste { get; set; }
        public bool Initialize() { return true; }
        public void Create(XAspectsBase aspectNodes) { }
        public void Cleanup() { }
        public int GetSAdapterCount() { return 0; }
        public void Destroy() { }
    }

    public class HotKeyActionTests
    {
        [Fact]
        public void A_hotkey_action_of_a_caste_the_runtime_loaded_runs_when_its_key_arrives()
        {
            bool read;
            XManifestation manifest = new XManifestation();
            string file = Path.GetTempFileName();
            File.WriteAllText(file,
                "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/>" +
                "<caste name=\"HotKeyProbeCaste\" company=\"PRIRETIA\" filter=\"\"><location file=\"AEM.Tests\" ext=\"dll\"/></caste>" +
                "</component></ace>");
            // Read takes in the manifest, so the temporary file is deleted right after and is not
            // used again.
            read = manifest.Read(file);
            File.Delete(file);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Assert.True(read);

            // Shell.Initialize is internal to CLI.EXE, whose Main calls it.
            object initialised = typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Client(),
                new object[] { "Runtime", manifest.Components.Find("Runtime") as XComponent, new ArrayList() });
            // Invoke returns the bool boxed, so it is compared as an object with true.
            Assert.Equal(true, initialised);
            RT_HotKeyManager hotKeys = Services.ConnectToObject("HotKeyManager") as RT_HotKeyManager;
            // The caste's action is listed under its name with its caste and starts disabled,
            // State false.
            HotKeyListItem registered = hotKeys.GetHotKeyByName("Say Hello");
            Assert.Equal("HotKeyProbeCaste", registered.CasteName);
            Assert.False(registered.State);

            // CreateHotKey gives the action Ctrl+Shift+F9, but while the action stays disabled the
            // press is not taken, as the next line expects.
            Assert.True(hotKeys.CreateHotKey(new HotKeyActionCaste("HotKeyProbeCaste", "Say Hello", Keys.F9,
                HotKeyConstants.HotKeyModifiers.Ctrl | HotKeyConstants.HotKeyModifiers.Shift, null), true));
            Assert.False(KeySource.Press(Keys.F9 | Keys.Control | Keys.Shift));
            // Enabling takes the combination: the press is now caught and SayHello signals Greeted
            // within five seconds.
            hotKeys.SetHotKeyState("Say Hello", true);

            Assert.True(KeySource.Press(Keys.F9 | Keys.Control | Keys.Shift));
            Assert.True(HotKeyProbeCaste.Greeted.WaitOne(5000));

            // Disabling releases the combination again, so the last press goes untaken and the key
            // is free for later tests.
            hotKeys.SetHotKeyState("Say Hello", false);
            Assert.False(KeySource.Press(Keys.F9 | Keys.Control | Keys.Shift));
        }
    }
}
