/*
 * xUnit tests for the wizard layer: step chains, caste and aspect construction checks, task lists,
 * cleanup on destroy, moving notices onto wizard windows, and a graphics adapter reached through
 * reflection. The static constructor points XDG_DATA_HOME at a fresh temp folder before any test
 * runs. The log that one test reads and the manifest that Aspects writes both land there. The
 * tests share static state (Cleaned, WZUI.IWZForm, CUI.IForm), so each test sets up or clears what
 * it asserts on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.Wizard.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Internal and static so that probe aspect types elsewhere in this assembly can record
        /// names during Destroy; it lives across tests, so it is cleared right before the Destroy
        /// it checks.
        /// </summary>
        internal static readonly List<string> Cleaned = new List<string>();
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each run gets its own folder.
        /// </summary>
        private static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Wizard.Tests." + Guid.NewGuid().ToString("N"));

        static WizardTests()
        {
            // the log and the manifest go to a folder of the tests' own
            Directory.CreateDirectory(DataHome);
            // Runs once, before the first test touches the class, so the variable is set before
            // any code under test reads it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        [Fact]
        public void A_task_leads_through_its_steps_both_ways_and_forward_only_while_each_step_allows()
        {
            Page first = new Page("First"), second = new Page("Second"), last = new Page("Last");
            first.Link(null, second);
            second.Link(first, last);
            last.Link(second, null);
            // Only the middle step is blocked, so the walk below can show that blocking affects
            // that one step alone.
            second.Block();

            IStep step = new Job(first).FirstStep;
            List<string> forward = new List<string>();
            // The walk follows NextStep regardless of availability and appends "!" where
            // NextStepIsAvailable is false; Last has a null next step yet is expected without "!".
            for (; step != null; step = step.NextStep) { forward.Add(step.InstanceName + (step.NextStepIsAvailable ? "" : "!")); }
            Assert.Equal(new[] { "First", "Second!", "Last" }, forward);
            // Checks the backward links: Last goes back to Second, then to First.
            Assert.Same(first, last.PrevStep.PrevStep);
            Assert.Null(first.PrevStep);
        }

        [Fact]
        public void A_wizard_caste_needs_a_wizard_component_and_a_wizard_aspect_a_wizard_adapter()
        {
            // A component that is not a wizard component is expected to fail with a
            // NullReferenceException whose message mentions iWZ.
            NullReferenceException e = Assert.Throws<NullReferenceException>(() => new ProbeCaste(new PlainComponent()));
            Assert.Contains("iWZ", e.Message);

            ProbeCaste caste = new ProbeCaste(new WizardComponent());
            Assert.Throws<ArgumentNullException>(() => new ProbeAspect(new PlainAdapter(caste)));
        }

        [Fact]
        public void A_wizard_aspect_starts_without_tasks_and_drops_them_again()
        {
            ProbeAspect aspect = new ProbeAspect(new ProbeAdapter(new ProbeCaste(new WizardComponent())));
            Assert.Empty(aspect.QuickTasks);
            // Both empty lists are expected to be the very same shared zeroTasks instance, not
            // just empty.
            Assert.Same(WZAspect.zeroTasks, aspect.EasyTasks);

            aspect.Give(new Job(null));
            Assert.Single(aspect.ExportedTasks);
            // After Drop, the lists return to the shared empty instance rather than an emptied
            // copy.
            aspect.Drop();
            Assert.Same(WZAspect.zeroTasks, aspect.QuickTasks);
            Assert.Same(WZAspect.zeroTasks, aspect.ExportedTasks);
        }

        [Fact]
        public void Destroying_a_wizard_caste_cleans_up_each_aspect_type_and_goes_past_one_that_cannot()
        {
            ProbeCaste caste = new ProbeCaste(new WizardComponent());
            ((HCaste)caste).Create(Aspects("FirstAspect", "MuteAspect", "LastAspect"));

            Cleaned.Clear();
            // MuteAspect sits between the other two, so the expected names show that Destroy
            // carries on past it, in manifest order.
            caste.Destroy();

            Assert.Equal(new[] { "First", "Last" }, Cleaned);
            Assert.Contains("The Aspect -->MuteAspect<-- needs to implement method Cleanup_WZ()", File.ReadAllText(LOG.Foundation.Services.LocalAppDataPath + "ACE.log"));
        }

        [Fact]
        public void The_wizard_caste_moves_its_notices_onto_each_new_wizard_window_once()
        {
            WZUI ui = new WZUI(null, "Wizard");
            WizardWindow first = new WizardWindow(), second = new WizardWindow();
            ProbeCaste caste = new ProbeCaste(new WizardComponent());

            ui.SetIWZForm(first);
            caste.Subscribe();
            // Subscribing twice on the same window must still add it only once to NewerForms.
            caste.Subscribe();
            ui.SetIWZForm(second);
            caste.Subscribe();
            Assert.Equal(new[] { first, second }, caste.NewerForms);
            Assert.Same(second, CUI.IForm);

            ui.Destroy();
            // Destroy is expected to clear the static window slot.
            Assert.Null(WZUI.IWZForm);
        }

        [Fact]
        public void The_graphics_wizard_adapter_keeps_its_aspect_names_through_an_update_that_is_not_newer()
        {
            // Passing true makes a missing type throw here rather than return null.
            Type type = typeof(VELVIVEX.CLI.Caste.Graphics.Wizard.WZ_GraphicsCaste).Assembly.GetType("VELVIVEX.CLI.Caste.Graphics.Wizard.WZ_GraphicsAdapter", true);
            // The constructor is non-public, so it is reached through the BindingFlags overload
            // with the arguments name, 0 and caste.
            ClientAdapter adapter = (ClientAdapter)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { "Graphics", 0, new ProbeCaste(new WizardComponent()) }, null);
            ProbeSAdapter state = new ProbeSAdapter("Colour");
            adapter.SAdapter = state;
            // Seeds the private name list from the same state, so the update below is not newer
            // than what the adapter holds.
            type.GetField("AllAspectsNamesList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(adapter, state.IAdapter.GetAspectsNames());

            type.GetMethod("ValueUpdatedPreProcessEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(adapter, new object[] { state });

            Assert.True(adapter.Supports("Colour"));
            Assert.False(adapter.Supports("Overdrive"));
        }

        /// <summary>
        /// The aspects of a caste as the manifest reader gives them, each a type of this assembly.
        /// </summary>
        private static XAspectsBase Aspects(params string[] names)
        {
            // Each call overwrites the same file in the test folder.
            string file = Path.Combine(DataHome, "Wizard.xml");
            string aspects = "";
            foreach (string name in names)
            {
                aspects += "<aspect name=\"" + name + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"Wizard.Tests\" ext=\"dll\"/></aspect>";
            }
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Wizard\" company=\"PRIRETIA\" multiInstance=\"false\"><location file=\"Wizard.Tests\" ext=\"dll\"/>" +
                "<caste name=\"Probe\" company=\"PRIRETIA\" filter=\"\"><location file=\"Wizard.Tests\" ext=\"dll\"/>" + aspects + "</caste></component></ace>");
            XManifestation manifest = new XManifestation();
            // A failed read stops the test here, before the lookups below.
            Assert.True(manifest.Read(file));
            return (manifest.Components.Find("Wizard") as XComponent).Castes.Find("Probe").Aspects;
        }
    }
}
