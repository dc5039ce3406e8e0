/*
 * Exercises EventManager through its public calls: hotkey events raised by presses through
 * KeySource, refusal of a combination already held, Fire counting the bindings it ran, binding
 * notifications, and private events and actions that find the published manager. Each test makes
 * its actions with AddAction, whose delegate stores the EventsCollection it receives in ran, so
 * the asserts read from that list what reached an action. KeySource is static and shared by all
 * tests, so every hotkey a test registers is released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using global::AEM.Plugin.HotKeys.Shared;
using HotKeySource;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;

// The tests publish "AEM" and start a Runtime that publishes its own, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.AEM.Tests
{
    public class EventManagerTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with an empty manager
        /// and an empty ran.
        /// </summary>
        private readonly EventManager aem = new EventManager();
        private readonly List<EventsCollection> ran = new List<EventsCollection>();

        /// <summary>
        /// The sink is registered on every call, also where the test registered it already, so
        /// registering the same sink again is expected to pass.
        /// </summary>
        private ActionDescriptor AddAction(string name)
        {
            ActionDescriptor action = new ActionDescriptor("Test Actions", name);
            aem.RegisterSink(new SinkDescriptor("Test Actions"));
            aem.AddAction(action, VisibilityLevel.Advanced, new RemoteActionAdapter((s, e) => ran.Add((EventsCollection)e)));
            return action;
        }

        [Fact]
        public void A_pressed_hotkey_runs_the_action_bound_to_it()
        {
            aem.RegisterSource(new HotKeyEventSource(aem));
            HotKeyEventDescriptor ctrlAltH = new HotKeyEventDescriptor(Keys.H, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);
            aem.StartFiringEvent(ctrlAltH, VisibilityLevel.Advanced);
            aem.Bind(new BindingDescriptor(AddAction("Launch"), ctrlAltH, true));
            try
            {
                // Press returns true only when a registered hotkey took the press, and the bound
                // action is expected to have run by then, since ran is read right after.
                Assert.True(KeySource.Press(Keys.H | Keys.Control | Keys.Alt));

                HotkeyEvent press = Assert.IsType<HotkeyEvent>(Assert.Single(Assert.Single(ran).Events).EventArgs);
                Assert.Equal("Ctrl+Alt+H", press.Name);
                // Without Alt the combination differs, so nothing takes the press.
                Assert.False(KeySource.Press(Keys.H | Keys.Control));
            }
            finally
            {
                // Stopping in finally keeps a failed assertion from leaving Ctrl+Alt+H held for
                // the later tests.
                aem.StopFiringEvent(ctrlAltH);
            }
            // Once the event no longer fires, the same press is no longer taken.
            Assert.False(KeySource.Press(Keys.H | Keys.Control | Keys.Alt));
        }

        [Fact]
        public void A_key_combination_taken_elsewhere_is_refused_and_the_event_stays_unknown()
        {
            // Holds Ctrl+Alt+J directly through KeySource, as another program would, before the
            // manager asks for it.
            object taken = KeySource.Register(KeySource.MOD_CONTROL | KeySource.MOD_ALT, Keys.J, delegate { }, "another program");
            try
            {
                aem.RegisterSource(new HotKeyEventSource(aem));
                HotKeyEventDescriptor ctrlAltJ = new HotKeyEventDescriptor(Keys.J, HotKeyModifiers.Ctrl | HotKeyModifiers.Alt);

                // The refused registration throws and the event is not kept, so binding an action
                // to it fails as for any unknown event.
                Assert.Throws<InvalidOperationException>(() => aem.StartFiringEvent(ctrlAltJ, VisibilityLevel.Advanced));
                Assert.Null(aem.TryGetEvent(ctrlAltJ));
                Assert.Throws<ApplicationException>(() => aem.Bind(AddAction("Launch"), ctrlAltJ));
            }
            finally
            {
                KeySource.Unregister(taken);
            }
        }

        [Fact]
        public void Only_enabled_bindings_of_an_enabled_source_run_and_a_failing_action_does_not_stop_the_others()
        {
            GDEventDescriptor hotPlug = new GDEventDescriptor("HotPlug");
            aem.StartFiringEvent(hotPlug, VisibilityLevel.Private);
            aem.RegisterSink(new SinkDescriptor("Test Actions"));
            ActionDescriptor failing = new ActionDescriptor("Test Actions", "Failing");
            aem.AddAction(failing, VisibilityLevel.Private, new RemoteActionAdapter((s, e) => { throw new InvalidOperationException("failing"); }));
            aem.Bind(failing, hotPlug);
            aem.Bind(AddAction("Refresh"), hotPlug);
            aem.Bind(new BindingDescriptor(AddAction("Disabled"), hotPlug, false));

            // Fire counts every binding it ran, the throwing one included: Failing and Refresh
            // give 2, the disabled binding adds nothing, and only Refresh adds to ran.
            Assert.Equal(2, aem.Fire(hotPlug, new BaseAEMEvent("HotPlug")));
            Assert.Single(ran);

            // Disabling the only source the manager holds silences all of its bindings, so Fire
            // returns 0.
            Assert.Single(aem.GetSources()).Enabled = false;
            Assert.Equal(0, aem.Fire(hotPlug, new BaseAEMEvent("HotPlug")));
        }

        [Fact]
        public void Binding_changes_are_told_to_subscribers_and_a_removed_action_loses_its_bindings()
        {
            List<string> told = new List<string>();
            aem.OnBindingCreated += (s, e) => told.Add("created " + ((BindingDataChangedEventArgs)e).Binding.ActionName);
            aem.OnBindingStatusChanged += (s, e) => told.Add("changed " + ((BindingDataChangedEventArgs)e).Binding.Enabled);
            aem.OnBindingRemoved += (s, e) => told.Add("removed " + ((BindingDataChangedEventArgs)e).Binding.EventName);
            GDEventDescriptor gamma = new GDEventDescriptor("Gamma");
            aem.StartFiringEvent(gamma, VisibilityLevel.Private);
            ActionDescriptor action = AddAction("Refresh");

            // The first Bind tells created; binding again as enabled changes nothing and tells
            // nothing; binding as disabled tells changed False; removing the action drops its
            // binding and tells removed Gamma, which is the order asserted below.
            aem.Bind(action, gamma);
            aem.Bind(new BindingDescriptor(action, gamma, true));
            aem.Bind(new BindingDescriptor(action, gamma, false));
            aem.RemoveAction(action);

            Assert.Equal(new[] { "created Refresh", "changed False", "removed Gamma" }, told);
            Assert.Empty(aem.GetBoundActions(gamma));
            Assert.Null(aem.TryGetAction(action));
        }

        [Fact]
        public void An_action_needs_a_registered_sink()
        {
            // No sink named No Sink was registered, so adding the action throws.
            Assert.Throws<ApplicationException>(() =>
                aem.AddAction(new ActionDescriptor("No Sink", "Refresh"), VisibilityLevel.Basic, new RemoteActionAdapter((s, e) => { })));
        }

        [Fact]
        public void Private_events_fire_private_actions_of_the_published_event_manager_until_deleted()
        {
            // PrivateAction and PrivateEvent reach the manager through the name AEM, so it is
            // published before they are made.
            Services.PublishObject(aem, "AEM");
            GDEventDescriptor mvpu = new GDEventDescriptor("MVPU");
            List<EventArgs> first = new List<EventArgs>();
            PrivateAction action = new PrivateAction((s, e) => first.Add(e));
            PrivateEvent evt = new PrivateEvent(mvpu);
            action.Bind(evt);
            PrivateAction other = new PrivateAction((s, e) => { });
            PrivateEvent sameEvent = new PrivateEvent(mvpu);
            sameEvent.Bind(other);

            // Both PrivateEvents stand for the one event of mvpu, so Fire runs both bound actions
            // and gives 2, while first sees only its own call.
            Assert.Equal(2, aem.Fire(mvpu, new BaseAEMEvent("MVPU")));
            Assert.Single(first);

            action.Unbind(evt);
            action.Delete();
            evt.Delete();
            // The event outlives the deletion of one PrivateEvent while another still holds it,
            // and goes only when the last one is deleted.
            Assert.NotNull(aem.TryGetEvent(mvpu));

            sameEvent.Unbind(other);
            sameEvent.Delete();
            Assert.Null(aem.TryGetEvent(mvpu));
        }
    }
}
