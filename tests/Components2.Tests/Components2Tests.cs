/*
 * Tests for the single-task wizard and the Eeu request queue. The wizard tests reach private
 * members by reflection: first its argument parser, then its task selection page, which is built
 * over fake castes, adapters, aspects and tasks on a form whose constructor never runs. Each page
 * test hands TaskPage a one-slot array, which receives the form so the test can read the form's
 * current step and task afterwards. The Eeu tests check which requests its queue accepts, and that
 * a message already marked dismissed in the settings is consumed without showing anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Eeu;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Tests;
using Xunit;

namespace VELVIVEX.Components2.Tests
{
    /// <summary>
    /// Each test builds its own form and page, so tests share no state beyond the environment
    /// variable set in the static constructor.
    /// </summary>
    public class SingleTaskWizardTests
    {
        /// <summary>
        /// Runs once, before the first use of this class, so each run gets a new folder named by a
        /// fresh Guid; the folder is not deleted afterwards.
        /// </summary>
        static SingleTaskWizardTests()
        {
            // The "N" format gives 32 hex digits with no hyphens, so the folder name is one plain
            // path segment.
            string home = Path.Combine(Path.GetTempPath(), "Components2.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        /// <summary>
        /// Returns the parser's bool result followed by its three out values, in the order the
        /// tests read as caste, adapter and aspect.
        /// </summary>
        private static object[] Process(params string[] args)
        {
            MethodInfo process = typeof(VELVIVEX.CLI.Component.SingleTaskWizard.SingleTaskWizard).GetMethod("ProcessArguments", BindingFlags.Static | BindingFlags.NonPublic);
            // Invoke writes out parameters back into this array, so slots 1 to 3 start as null and
            // are read only after the call.
            object[] call = new object[] { args, null, null, null };
            bool found = (bool)process.Invoke(null, call);
            return new object[] { found, call[1], call[2], call[3] };
        }

        [Fact]
        public void Task_selection_arguments_pick_caste_adapter_and_aspect_by_key_with_the_value_after_the_first_equals()
        {
            // Traced: " CasteName=Graphics " is trimmed to give "Graphics", and
            // "AspectName=MMVideo=x" keeps everything after the first '=', giving "MMVideo=x".
            Assert.Equal(new object[] { true, "Graphics", "1", "MMVideo=x" },
                Process(" CasteName=Graphics ", "AdapterName=1", "AspectName=MMVideo=x"));
            // An empty value still counts as found.
            Assert.Equal(new object[] { true, "", "", "" }, Process("AspectName="));
            // Without any '=', the key is not taken, and the out values come back as empty
            // strings, not null.
            Assert.Equal(new object[] { false, "", "", "" }, Process("AdapterName"));
            // A null argument array gives the same result as an unmatched one rather than
            // throwing.
            Assert.Equal(new object[] { false, "", "", "" }, Process(null));
        }

        [Fact]
        public void An_argument_with_several_keys_goes_to_the_first_checked_and_later_arguments_overwrite()
        {
            // CasteName is checked before AdapterName and AspectName
            Assert.Equal(new object[] { true, "a;AdapterName=b", "", "" }, Process("CasteName=a;AdapterName=b"));
            // The second AspectName replaces the first, so only "b" remains.
            Assert.Equal(new object[] { true, "", "", "b" }, Process("AspectName=a", "AspectName=b"));
        }

        [Fact]
        public void Each_caste_takes_the_aspect_slots_after_those_of_the_castes_before_it()
        {
            // three castes of one adapter each, with 2, 1 and 1 aspects: the task page holds them in four slots
            Assembly wizard = typeof(VELVIVEX.CLI.Component.SingleTaskWizard.SingleTaskWizard).Assembly;
            // The form and its item classes are nonpublic, so they are looked up by name and
            // constructed with NonPublic binding.
            Type formType = wizard.GetType("VELVIVEX.CLI.Component.SingleTaskWizard.WizardForm");
            Type casteType = formType.GetNestedType("CasteItem", BindingFlags.NonPublic);
            Type adapterType = formType.GetNestedType("AdapterItem", BindingFlags.NonPublic);
            // No constructor runs here, so only the fields set below hold values on this form.
            object form = FormatterServices.GetUninitializedObject(formType);
            // The form was never constructed, so its finalizer is suppressed and never runs over
            // the unset fields.
            GC.SuppressFinalize(form);
            string[][] castes = { new[] { "A1", "A2" }, new[] { "B1" }, new[] { "C1" } };
            Array tree = Array.CreateInstance(casteType, castes.Length);
            for (int i = 0; i < castes.Length; i++)
            {
                // The second constructor argument matches the number of adapter items added, as
                // TaskPage passes adapters.Length.
                object caste = Activator.CreateInstance(casteType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Fake<IWZCaste>().On("get_AdapterList", args => new List<HAdapter>()).On("get_SCaste", args => FormatterServices.GetUninitializedObject(typeof(SCaste))).Object, 1 }, null);
                object adapter = Activator.CreateInstance(adapterType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Fake<IWZAdapter>().Object, 1 }, null);
                foreach (string aspect in castes[i])
                {
                    ((List<IWZAspect>)adapterType.GetField("AspectItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adapter)).Add(new Fake<IWZAspect>().On("get_MenuText", args => aspect).On("get_MenuIcon", args => new Bitmap(1, 1)).Object);
                }
                ((IList)casteType.GetField("AdapterItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caste)).Add(adapter);
                // The castes stay in array order, and that order decides which slots each caste's
                // aspects take.
                tree.SetValue(caste, i);
            }
            // Tree_ holds every caste, while WZCasteItem points at the last one, C.
            formType.GetField("Tree_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, tree);
            formType.GetField("WZCasteItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, tree.GetValue(castes.Length - 1));

            Type pageType = wizard.GetType("VELVIVEX.CLI.Component.SingleTaskWizard.TaskSelectionPage");
            using (Control page = (Control)Activator.CreateInstance(pageType, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { form }, null))
            {
                // Index 0 is passed here, as TaskPage also does.
                pageType.GetMethod("BuildAspectTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { 0 });

                List<string> slots = new List<string>();
                // A slot can be null when it is empty, as in the last page test.
                foreach (object slot in (Array)pageType.GetField("AspectListOnPhyAdapter_", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page))
                {
                    // Null slots are kept as null entries, so any gap would show up in the
                    // comparison below.
                    slots.Add(slot == null ? null : ((IWZAspect)slot.GetType().GetField("Aspect").GetValue(slot)).MenuText);
                }
                // Caste A fills slots 0 and 1, B starts after A's two aspects at slot 2, and C
                // starts after 2 + 1 aspects at slot 3.
                Assert.Equal(new[] { "A1", "A2", "B1", "C1" }, slots);
            }
        }

        /// <summary>
        /// A task page on a caste of two adapters named "Card [1]" and "Card [2]", each with an aspect "Desktop" that holds the
        /// quick task "Quick" and the easy tasks given for it. The given step is the form's current step, and the easy tab
        /// shows the easy tasks with the first selected, as at the wizard's start.
        /// </summary>
        private static Control EasyTaskPage(object[] form, IStep step, ITask[] firstEasyTasks, ITask[] secondEasyTasks)
        {
            // Both aspects share this one quick task object, so neither adapter adds quick tasks
            // the other lacks.
            ITask quick = Task("Quick", null);
            return TaskPage(form, step, null, new[] { Aspect(1, "Desktop", new[] { quick }, firstEasyTasks) }, new[] { Aspect(2, "Desktop", new[] { quick }, secondEasyTasks) });
        }

        /// <summary>A task with the given title and first step, and a one-line description.</summary>
        private static ITask Task(string title, IStep firstStep)
        {
            // A null title is passed through unchanged, which one test relies on.
            return new Fake<ITask>().On("get_Title", args => title).On("get_MenuIcon", args => new Bitmap(1, 1)).On("get_Description", args => new[] { title + " description" })
                .On("get_FirstStep", args => firstStep).Object;
        }

        /// <summary>An aspect named menuText (its instance name too) on the adapter "Card [card]", with the given quick and easy tasks.</summary>
        private static IWZAspect Aspect(int card, string menuText, ITask[] quickTasks, ITask[] easyTasks)
        {
            // Only FriendlyName and Index are set on this uninitialized adapter. Index is
            // zero-based, so "Card [1]" has Index 0.
            SAdapter sAdapter = (SAdapter)FormatterServices.GetUninitializedObject(typeof(SAdapter));
            sAdapter.FriendlyName = "Card [" + card + "]";
            typeof(SAdapter).GetField("Index").SetValue(sAdapter, card - 1);
            HAdapter hAdapter = new Fake<HAdapter>().On("get_SAdapter", args => sAdapter).Object;
            // InstanceName returns the same text as MenuText, the name that SetForceShowView is
            // given below.
            return new Fake<IWZAspect>().On("get_MenuText", args => menuText).On("get_InstanceName", args => menuText).On("get_MenuIcon", args => new Bitmap(1, 1))
                .On("get_Adapter", args => hAdapter).On("get_QuickTasks", args => quickTasks).On("get_EasyTasks", args => easyTasks).Object;
        }

        /// <summary>
        /// A task page on one caste with an adapter for each aspect list given, the n-th named "Card [n]". With physical
        /// adapter numbers given, the caste is the graphics caste and the page shows physical adapter 0. The given step is
        /// the form's current step, and the trees are built and the first tab left is shown, as at the wizard's start.
        /// </summary>
        private static Control TaskPage(object[] form, IStep step, int[] physical, params IWZAspect[][] adapters)
        {
            Assembly wizard = typeof(VELVIVEX.CLI.Component.SingleTaskWizard.SingleTaskWizard).Assembly;
            Type formType = wizard.GetType("VELVIVEX.CLI.Component.SingleTaskWizard.WizardForm");
            Type casteType = formType.GetNestedType("CasteItem", BindingFlags.NonPublic);
            Type adapterType = formType.GetNestedType("AdapterItem", BindingFlags.NonPublic);
            // The form is stored in the caller's array so the test can read CurStep and CurTask
            // from it afterwards.
            form[0] = FormatterServices.GetUninitializedObject(formType);
            GC.SuppressFinalize(form[0]);
            SCaste sCaste = (SCaste)FormatterServices.GetUninitializedObject(typeof(SCaste));
            // With no physical numbers, the caste's name stays unset.
            if (physical != null)
            {
                // The caste name is written into the private _name field declared on NamedO.
                typeof(NamedO).GetField("_name", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sCaste, "Graphics");
                formType.GetField("PhyAdapterIdx", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form[0], new List<int>(physical));
            }
            // The caste is told it holds one adapter item per list in adapters.
            object caste = Activator.CreateInstance(casteType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Fake<IWZCaste>().On("get_AdapterList", args => new List<HAdapter>()).On("get_SCaste", args => sCaste).Object, adapters.Length }, null);
            for (int i = 0; i < adapters.Length; i++)
            {
                // This SAdapter belongs to the adapter item. It is separate from the one each
                // aspect reports, but it uses the same zero-based index.
                SAdapter card = (SAdapter)FormatterServices.GetUninitializedObject(typeof(SAdapter));
                typeof(SAdapter).GetField("Index").SetValue(card, i);
                object adapter = Activator.CreateInstance(adapterType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Fake<IWZAdapter>().On("get_SAdapter", args => card).Object, 1 }, null);
                ((List<IWZAspect>)adapterType.GetField("AspectItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adapter)).AddRange(adapters[i]);
                ((IList)casteType.GetField("AdapterItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caste)).Add(adapter);
            }
            // The page always sees a single caste, which is also the form's current caste.
            Array tree = Array.CreateInstance(casteType, 1);
            tree.SetValue(caste, 0);
            formType.GetField("Tree_", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form[0], tree);
            formType.GetField("WZCasteItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form[0], caste);
            // Passing true to Activator.CreateInstance allows the string holder's nonpublic
            // constructor.
            formType.GetField("StringHolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form[0], Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Component.SingleTaskWizard.StringHolder"), true));

            Type pageType = wizard.GetType("VELVIVEX.CLI.Component.SingleTaskWizard.TaskSelectionPage");
            Control page = (Control)Activator.CreateInstance(pageType, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { form[0] }, null);
            // Creates the page's window handle before the trees are filled and their nodes
            // selected.
            page.CreateControl();
            // The current step is set before the trees are built, so the tests can check whether
            // building or a selection hides or replaces it.
            formType.GetField("CurStep", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form[0], step);
            pageType.GetMethod("BuildAspectTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { 0 });
            // The easy task tree is built after the aspect tree, in the order TaskPage follows.
            pageType.GetMethod("BuildEasyTaskTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { 0 });
            // Leaves the first tab shown, as at the wizard's start.
            pageType.GetMethod("SetFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
            return page;
        }

        /// <summary>
        /// Type.GetField on the runtime type finds only fields declared by that type, not private
        /// fields of its base classes.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static object CurTask(object[] form)
        {
            // CurTask is a nonpublic property, not a field, so Field cannot read it.
            return form[0].GetType().GetProperty("CurTask", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form[0]);
        }

        [Fact]
        public void An_easy_task_is_found_by_its_plain_title_when_the_other_adapter_adds_only_quick_tasks()
        {
            // the titles get no adapter suffix, as no cousin has easy tasks
            object[] form = new object[1];
            ITask setup = Task("Desktop setup", new Fake<IStep>().Object);
            // The second adapter has no easy tasks, so the first one's task keeps its plain title.
            using (Control page = EasyTaskPage(form, new Fake<IStep>().Object, new[] { setup }, new ITask[0]))
            {
                Assert.Same(setup, CurTask(form));
            }
        }

        [Fact]
        public void Double_clicking_an_easy_task_without_a_first_step_leaves_the_step_on_screen_as_its_disabled_Go_button_does()
        {
            object[] form = new object[1];
            bool hidden = false;
            // The flag shows whether the page tried to hide the current step.
            IStep shown = new Fake<IStep>().On("HideStep", args => hidden = true).Object;
            ITask notice = Task("Notice", null);
            // Both adapters list the same easy task, so its node gets an adapter suffix; the test
            // then checks that the first card's node reads "Notice [1]".
            using (Control page = EasyTaskPage(form, shown, new[] { notice }, new[] { notice }))
            {
                TreeView easyTree = (TreeView)Field(page, "tvEasyTask");
                Assert.Equal("Notice [1]", easyTree.SelectedNode.Text);
                // Calling the protected OnDoubleClick raises the tree's DoubleClick event as a
                // user's double click would.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(easyTree, new object[] { EventArgs.Empty });

                Assert.False(hidden);
                // The form still holds the same step object, so no other step replaced it.
                Assert.Same(shown, Field(form[0], "CurStep"));
            }
        }

        [Fact]
        public void An_easy_task_whose_title_matches_no_node_leaves_Go_disabled_when_no_task_was_chosen_before()
        {
            // an untitled task's node reads "", which the lookup does not take for its null title
            object[] form = new object[1];
            // The task's title is null, while its node shows an empty string.
            using (Control page = EasyTaskPage(form, new Fake<IStep>().Object, new[] { Task(null, new Fake<IStep>().Object) }, new ITask[0]))
            {
                Assert.False(((Button)Field(page, "btnForEasyTaskGo")).Enabled);
                // No task was chosen before, so the form's current task stays null.
                Assert.Null(CurTask(form));
            }
        }

        /// <summary>The user picks the quick settings tab, which selects the first aspect and its first quick task.</summary>
        private static TreeView ShowQuickSettings(Control page)
        {
            ((TabControl)Field(page, "tabControl")).SelectedTab = (TabPage)Field(page, "tabPageQSettings");
            // The tab change selects the first aspect and its first quick task, and the tests read
            // the result from this tree.
            return (TreeView)Field(page, "tvQuickTask");
        }

        [Fact]
        public void A_quick_task_is_found_by_its_plain_title_when_the_other_adapter_adds_only_easy_tasks()
        {
            // the quick task nodes get no adapter suffix, as no cousin has quick tasks
            object[] form = new object[1];
            ITask play = Task("Play", new Fake<IStep>().Object);
            // The first adapter has quick and easy tasks, while the second has only easy ones.
            using (Control page = TaskPage(form, new Fake<IStep>().Object, null, new[] { Aspect(1, "Video", new[] { play }, new[] { Task("Tune", null) }) }, new[] { Aspect(2, "Wizards", new ITask[0], new[] { Task("Setup", null) }) }))
            {
                TreeView quickTree = ShowQuickSettings(page);
                Assert.Equal("Play", quickTree.SelectedNode.Text);

                Assert.Same(play, CurTask(form));
            }
        }

        [Fact]
        public void The_quick_task_listed_for_the_third_adapter_is_the_third_adapter_s_task()
        {
            object[] form = new object[1];
            ITask[] tune = { Task("Tune", null) };
            // Three separate task objects share the title "Play", so only the adapter suffix tells
            // their nodes apart.
            ITask[] plays = { Task("Play", new Fake<IStep>().Object), Task("Play", new Fake<IStep>().Object), Task("Play", new Fake<IStep>().Object) };
            using (Control page = TaskPage(form, new Fake<IStep>().Object, null, new[] { Aspect(1, "Video", new[] { plays[0] }, tune) }, new[] { Aspect(2, "Video", new[] { plays[1] }, tune) }, new[] { Aspect(3, "Video", new[] { plays[2] }, tune) }))
            {
                TreeView quickTree = ShowQuickSettings(page);
                // The third node is suffixed with the third card's number.
                Assert.Equal("Play [3]", quickTree.Nodes[2].Text);
                // Selecting the node must make the form's current task the third adapter's own
                // object, not one with the same title.
                quickTree.SelectedNode = quickTree.Nodes[2];

                Assert.Same(plays[2], CurTask(form));
            }
        }

        [Fact]
        public void An_aspect_forced_on_a_page_without_easy_tasks_shows_the_quick_settings_tab()
        {
            object[] form = new object[1];
            // Both aspects sit on one adapter with null easy lists, and the page still shows two
            // tabs.
            using (Control page = TaskPage(form, new Fake<IStep>().Object, null, new[] { Aspect(1, "Video", new[] { Task("Play", new Fake<IStep>().Object) }, null), Aspect(1, "InfoCentre", new[] { Task("Info", null) }, null) }))
            {
                TabControl tabs = (TabControl)Field(page, "tabControl");
                Assert.Equal(2, tabs.TabCount);
                // The aspect is named by the instance name given in Aspect, with -1 as the first
                // argument.
                page.GetType().GetMethod("SetForceShowView", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { -1, "Video" });

                Assert.Same(Field(page, "tabPageQSettings"), tabs.SelectedTab);
            }
        }

        [Fact]
        public void Selecting_an_aspect_only_the_second_adapter_of_the_shown_card_has_does_not_throw_while_another_card_has_more_aspects()
        {
            // cards 1 and 2 are one physical adapter; card 3, another, gives the page a second aspect slot that stays empty
            object[] form = new object[1];
            // Card 3 has two aspects, one more than each of the first two cards.
            IWZAspect[] other = { Aspect(3, "Colour", null, null), Aspect(3, "Video", null, null) };
            // Physical numbers 0, 0 and 1 place cards 1 and 2 on physical adapter 0, the one
            // shown, and card 3 on adapter 1.
            using (Control page = TaskPage(form, new Fake<IStep>().Object, new[] { 0, 0, 1 }, new[] { Aspect(1, "Colour", null, new[] { Task("Tune", null) }) }, new[] { Aspect(2, "Video", new[] { Task("Play", null) }, null) }, other))
            {
                ShowQuickSettings(page);

                // The selected aspect is card 2's "Video", and the quick settings tab stays
                // selected.
                Assert.Equal("Video", ((TreeView)Field(page, "tvAspect")).SelectedNode.Text);
                Assert.Same(Field(page, "tabPageQSettings"), ((TabControl)Field(page, "tabControl")).SelectedTab);
            }
        }
    }

    public class EeuTests
    {
        /// <summary>
        /// The key path passed to the settings calls below.
        /// </summary>
        private static readonly string[] EEU = { "EEU" };

        [Fact]
        public void A_request_is_queued_once_per_message_and_not_after_exit()
        {
            // "ace3" is known to this instance from the start.
            Eeu eeu = new Eeu(new[] { "ace3" }, new AutoResetEvent(false));
            // The upper-case form matches the known "ace3", so case is ignored when comparing.
            Assert.False(eeu.AddRequest(new[] { "ACE3" }));
            // An empty request is refused.
            Assert.False(eeu.AddRequest(new string[0]));
            // Both "ace23" requests are accepted, though they differ only in the second element.
            Assert.True(eeu.AddRequest(new[] { "ace23", "0", "1" }));
            Assert.True(eeu.AddRequest(new[] { "ace23", "1", "1" }));
            // After PleaseExit, even a new message is refused.
            eeu.PleaseExit();
            Assert.False(eeu.AddRequest(new[] { "ace11" }));
        }

        [Fact]
        public void A_dismissed_warning_is_consumed_without_a_window()
        {
            // A random six-hex-digit suffix keeps this message apart from any other stored under
            // the same key.
            string message = "acetest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Marks the message dismissed in the settings before the Eeu instance is created.
            VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(EEU, message, true);
            try
            {
                // It is given in upper case, so the dismissal is still matched regardless of case.
                Eeu eeu = new Eeu(new[] { message.ToUpperInvariant() }, new AutoResetEvent(false));
                // Run returns false for a message that is already dismissed.
                Assert.False(eeu.Run());
                // the handled message stays known to this instance
                Assert.False(eeu.AddRequest(new[] { message }));
            }
            finally
            {
                // Clears the dismissal even when an assertion fails, so the stored setting does
                // not outlast the test.
                VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(EEU, message, false);
            }
        }
    }
}
