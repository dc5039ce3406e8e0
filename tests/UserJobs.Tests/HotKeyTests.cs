/*
 * RT_HotKeyProbe is a runtime aspect that InProcessRuntime loads from this assembly. Its static
 * Check adds one probe to each adapter it is given. Its Probe method, marked as a hotkey action,
 * answers a filter query from the static Applies or signals the static Ran. HotKeyTests find that
 * action through the AEM event manager, bind a key to it and press the key. A second test uses
 * RT_HotKeyManager directly to check that recreating an enabled hotkey moves it to the new key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Component.Runtime.HotKeyManager;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;
using aem = VELVIVEX.AEM.Foundation;

namespace VELVIVEX.UserJobs.Tests
{
    /// <summary>
    /// A runtime aspect of the tests' manifest with one filtered hotkey action of the newer form.
    /// </summary>
    public sealed class RT_HotKeyProbe : NamedMBRO, HAspect
    {
        /// <summary>
        /// Static, so it is shared with the Dashboard tests. An AutoResetEvent releases one wait
        /// per Set and then resets itself.
        /// </summary>
        public static readonly AutoResetEvent Ran = new AutoResetEvent(false);
        /// <summary>
        /// Read on every filter query to decide whether the action is ignored.
        /// </summary>
        public static bool Applies;
        private readonly HAdapter adapter_;

        private RT_HotKeyProbe(HAdapter adapter) : base("HotKeyProbe")
        {
            adapter_ = adapter;
        }

        /// <summary>
        /// Always reports success after adding a probe to the adapter's AspectList; the create and
        /// destroy lists are left untouched.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> create, List<HAspect> destroy)
        {
            adapter.AspectList.Add(new RT_HotKeyProbe(adapter));
            return CheckType.CheckType_Success;
        }

        public static void Cleanup() { }

        /// <summary>
        /// The display name "Probe" is what the tests search the action lists for.
        /// </summary>
        [HotKeyAction("Probe", true, true)]
        public void Probe(object source, EventArgs eventArgs)
        {
            ActionFilterringEventArgs filter = eventArgs as ActionFilterringEventArgs;
            // The same method first receives an ActionFilterringEventArgs query. It answers by
            // setting Ignored from Applies and returns without running. Only a later call with
            // other arguments signals Ran.
            if (filter != null) { filter.Ignored = !Applies; return; }
            Ran.Set();
        }

        public HAdapter Adapter { get { return adapter_; } }
        public SAspect SAspect { get; set; }
        public void Destroy() { }
    }

    public class HotKeyTests
    {
        [Fact]
        public void A_newer_hotkey_action_of_a_loaded_aspect_runs_when_its_bound_key_is_typed_unless_its_filter_ignores_it()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_HotKeyProbe", "UserJobs.Tests"))
            {
                // The probe's action belongs to adapter 0 of the Graphics caste.
                SAdapter adapter = runtime.Component.GetSCaste("Graphics").ICaste.GetSAdapter(0);
                IEventManager events = Services.ConnectToObject("AEM") as IEventManager;
                AspectActionDescriptor action = events.GetSinkActions(AspectActionDescriptor.AspectSinkName).OfType<AspectActionDescriptor>()
                    .Single(a => a.DisplayName == "Probe");
                // The action names its caste, its adapter as InstanceName.UDID and its aspect by
                // the base name "HotKeyProbe".
                Assert.Equal(new[] { "Graphics", adapter.InstanceName + "." + adapter.UDID, "HotKeyProbe" },
                    new[] { action.CasteName, action.AdapterName, action.AspectName });

                HotKeyEventDescriptor key = new HotKeyEventDescriptor(Keys.F7, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
                // Firing for the key is started before the action is bound to it.
                events.StartFiringEvent(key, VisibilityLevel.Basic);
                events.Bind(action, key);

                // With Applies false the press is still taken, but the filter stops the action, so
                // Ran stays unset for 500 ms.
                RT_HotKeyProbe.Applies = false;
                Assert.True(KeySource.Press(Keys.F7 | Keys.Control | Keys.Alt));
                Assert.False(RT_HotKeyProbe.Ran.WaitOne(500));
                RT_HotKeyProbe.Applies = true;
                Assert.True(KeySource.Press(Keys.F7 | Keys.Control | Keys.Alt));
                Assert.True(RT_HotKeyProbe.Ran.WaitOne(5000));
            }
        }

        [Fact]
        public void An_enabled_hotkey_rebound_to_another_key_is_taken_on_the_new_key_only()
        {
            // A runtime with no aspects is enough, since the test uses the hotkey manager
            // directly.
            using (InProcessRuntime runtime = new InProcessRuntime())
            {
                RT_HotKeyManager hotKeys = Services.ConnectToObject("HotKeyManager") as RT_HotKeyManager;
                aem.HotKeyActionHandler handler = delegate { };
                // The hotkey is created with false and enabled separately, after which
                // Ctrl+Shift+F11 must be taken.
                Assert.True(hotKeys.CreateHotKey(new aem.HotKeyActionCaste("Graphics", "Rebound", Keys.F11,
                    aem.HotKeyConstants.HotKeyModifiers.Ctrl | aem.HotKeyConstants.HotKeyModifiers.Shift, handler), false));
                hotKeys.SetHotKeyState("Rebound", true);
                Assert.True(KeySource.Press(Keys.F11 | Keys.Control | Keys.Shift));

                // A second CreateHotKey for the same name, this time with true, moves the hotkey:
                // F11 is no longer taken and F12 is.
                Assert.True(hotKeys.CreateHotKey(new aem.HotKeyActionCaste("Graphics", "Rebound", Keys.F12,
                    aem.HotKeyConstants.HotKeyModifiers.Ctrl | aem.HotKeyConstants.HotKeyModifiers.Shift, handler), true));
                Assert.False(KeySource.Press(Keys.F11 | Keys.Control | Keys.Shift));
                Assert.True(KeySource.Press(Keys.F12 | Keys.Control | Keys.Shift));
                // Disabled at the end, so the key does not stay registered after the test.
                hotKeys.SetHotKeyState("Rebound", false);
            }
        }
    }
}
