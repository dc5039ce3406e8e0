/*
 * Drives the desktop manager, grid, multiple desktop, desktop and settings aspects through a
 * shared HydraVisionRuntime. Each test takes an aspect's state with Get, sets Requested values on
 * its feature controls and hands it to Apply, then checks the Current values and the registry
 * values that Value reads. Hotkey tests Bind a key, Press it and poll with WaitFor, because the
 * effect appears only some time after the call returns. Wizard tests make the wizard UI once per
 * process with Wizard. They then build forms and steps through nonpublic constructors and move
 * through them with ShowStep and HideStep. All tests share one runtime, so tests that change
 * settings restore them in finally blocks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.HydraVision.Wizard;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using Xunit;
using static VELVIVEX.HydraVision.Tests.HydraVisionRuntime;

namespace VELVIVEX.HydraVision.Tests
{
    /// <summary>
    /// The HydraVision jobs through the Runtime's aspects over the engine stand-in, as the pages and the wizard put
    /// and apply them, and through their hotkeys.
    /// </summary>
    public class HydraVisionTests : IClassFixture<HydraVisionRuntime>
    {
        /// <summary>
        /// One HydraVisionRuntime serves every test in the class through IClassFixture, so settings
        /// one test applies stay in place for the next.
        /// </summary>
        private readonly HydraVisionRuntime runtime;

        public HydraVisionTests(HydraVisionRuntime runtime)
        {
            this.runtime = runtime;
        }

        /// <summary>
        /// Turns the desktop manager on and returns its state as read back after Apply. The grid
        /// and multiple desktop setups call this first, so the desktop manager is on before their
        /// own apply.
        /// </summary>
        private SDeskMan DeskManOn()
        {
            SDeskMan deskMan = runtime.Get<SDeskMan>(SDeskMan.AspectName);
            deskMan.EnableDMFeature.Control.Requested = true;
            return runtime.Apply(deskMan);
        }

        /// <summary>
        /// Turns the desktop manager on, then turns on multiple desktops and sets their count in
        /// one Apply. For example, count 3 requests three desktops.
        /// </summary>
        private SMDProp MultipleDesktopsOn(int count)
        {
            DeskManOn();
            SMDProp mdProp = runtime.Get<SMDProp>(SMDProp.AspectName);
            mdProp.EnableMDFeature.Control.Requested = true;
            mdProp.DeskCountFeature.Control.Requested = count;
            return runtime.Apply(mdProp);
        }

        [Fact]
        public void The_desktop_manager_runs_its_engine_when_on_and_its_window_and_dialog_choices_reach_the_registry_and_read_back()
        {
            SDeskMan deskMan = DeskManOn();
            Assert.True(deskMan.EnableDMFeature.Control.Current);
            // A non-null Window for the engine's class name is the sign that the engine runs.
            Assert.NotNull(Window(SDeskMan.DMClassName));

            deskMan.SingleWindowModeFeature.Control.Requested = true;
            deskMan.MaximizeButtonControlFeature.Control.Requested = 1;
            deskMan.DialogMonitorNumberFeature.Control.Requested = 1;
            deskMan.DialogPositionControlFeature.Control.Requested = 4;
            deskMan = runtime.Apply(deskMan);
            // Values sit at the root of the aspect's key (empty subpath) and compare as boxed
            // ints, so a switched-on boolean is expected as 1. SingleWindowMode true gives 1, next
            // to the three numbers requested above, in the same order as the names.
            Assert.Equal(new object[] { 1, 1, 1, 4 }, new[] { "SingleWindowMode", "MaximizeButtonControl", "DialogMonitorNumber", "DialogPositionControl" }.Select(v => Value("", v)));
            Assert.True(deskMan.SingleWindowModeFeature.Control.Current);
            Assert.Equal(4, deskMan.DialogPositionControlFeature.Control.Current);
            // Right after Apply, UnApplied is expected to report nothing pending.
            Assert.False(deskMan.UnApplied());

            // off: the engine is asked to close, and its window is gone
            deskMan.EnableDMFeature.Control.Requested = false;
            deskMan = runtime.Apply(deskMan);
            Assert.False(deskMan.EnableDMFeature.Control.Current);
            Assert.Null(Window(SDeskMan.DMClassName));
        }

        [Fact]
        public void The_preserve_application_position_hotkey_turns_the_setting_over()
        {
            // The current value is recorded so the test passes from either starting state, because
            // the hotkey flips the setting.
            bool before = runtime.Get<SDeskMan>(SDeskMan.AspectName).PreserveAPSFeature.Control.Current;
            Bind(SSettings.HK_EnablePreserveAPS, Keys.F5);
            Press(Keys.F5);
            Assert.True(WaitFor(() => runtime.Get<SDeskMan>(SDeskMan.AspectName).PreserveAPSFeature.Control.Current != before));
            // PositionMemory holds the new setting: a start of true flips to false and is stored
            // as 0, and a start of false is stored as 1.
            Assert.Equal(before ? 0 : 1, Value("", "PositionMemory"));
        }

        [Fact]
        public void The_grid_shows_its_window_when_on_and_takes_a_preset_layout_but_refuses_one_past_the_last()
        {
            DeskManOn();
            SHydraGrid grid = runtime.Get<SHydraGrid>(SHydraGrid.AspectName);
            grid.EnableGridFeature.Control.Requested = true;
            grid.ShowGridFeature.Control.Requested = true;
            grid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_4PANE;
            grid = runtime.Apply(grid);
            Assert.True(grid.EnableGridFeature.Control.Current);
            Assert.NotNull(Window(SHydraGrid.GridTitleGUID));
            // Under the HydraGrid subkey, Enabled and ShowWhileMoving (the ShowGrid feature) read
            // 1, and PresetLayout reads the 8 the 4-pane layout maps to.
            Assert.Equal(new object[] { 1, 1, 8 }, new[] { "Enabled", "ShowWhileMoving", "PresetLayout" }.Select(v => Value(@"\HydraGrid", v)));
            Assert.Equal(8, grid.PresetLayoutFeature.Control.Current);

            // LAYOUT_NUMBER is asked for without any Apply; the check is on Requested itself,
            // which is expected to keep 8 instead of taking the out-of-range value.
            grid.PresetLayoutFeature.Control.Requested = (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_NUMBER;
            Assert.Equal(8, grid.PresetLayoutFeature.Control.Requested);
        }

        [Fact]
        public void Multiple_desktops_open_the_engine_viewport_and_their_count_and_options_read_back()
        {
            SMDProp mdProp = MultipleDesktopsOn(4);
            mdProp.MousewheelFeature.Control.Requested = true;
            mdProp = runtime.Apply(mdProp);
            Assert.True(mdProp.EnableMDFeature.Control.Current);
            Assert.NotNull(Window(SMDProp.MDClassName));
            Assert.Equal(new object[] { 1, 4, 1 }, new[] { "Enabled", "DeskCount", "MouseWheel" }.Select(v => Value(@"\MultiDesk", v)));
            Assert.Equal(4, mdProp.DeskCountFeature.Control.Current);
            Assert.True(mdProp.MousewheelFeature.Control.Current);
        }

        [Fact]
        public void A_desktop_takes_its_name_and_state_and_the_desktop_hotkeys_switch_over_the_inactive_one()
        {
            MultipleDesktopsOn(3);
            // the desktops as the MultiDesk page lists them when it is shown
            for (int i = 1; i <= 3; i++)
            {
                // CreateSubKey opens the key if it exists, so a repeated run overwrites Desktop1
                // to Desktop3 instead of failing.
                using (RegistryKey desktop = Registry.CurrentUser.CreateSubKey(HKCUHydraVision + @"\MultiDesk\Desktop" + i))
                {
                    desktop.SetValue("Name", "Desktop " + i);
                    desktop.SetValue("State", 0);
                }
            }
            using (RegistryKey current = Registry.CurrentUser.CreateSubKey(HKCUHydraVision + @"\MultiDesk\Current"))
            {
                // Active starts at 0 before the test chooses a desktop.
                current.SetValue("Active", 0);
            }
            SMultiDesk multiDesk = runtime.Get<SMultiDesk>(SMultiDesk.AspectName);
            ((IMultiDesk)multiDesk.IAspect).SetActiveDesktop(2);
            multiDesk = runtime.Get<SMultiDesk>(SMultiDesk.AspectName);
            Assert.Equal("Desktop 2", multiDesk.NameFeature.Control.Current);

            multiDesk.NameFeature.Control.Requested = "Mail";
            multiDesk.StateFeature.Control.Requested = SMultiDesk.DESKTOP_INACTIVE;
            multiDesk = runtime.Apply(multiDesk);
            // The applied name and state land under the Desktop2 subkey, with DESKTOP_INACTIVE
            // stored as 1.
            Assert.Equal(new object[] { "Mail", 1 }, new[] { "Name", "State" }.Select(v => Value(@"\MultiDesk\Desktop2", v)));
            Assert.Equal("Mail", multiDesk.NameFeature.Control.Current);

            Bind(SMultiDesk.HK_NextDesktop, Keys.F6);
            Bind(SMultiDesk.HK_PreviousDesktop, Keys.F7);
            Bind(SMultiDesk.HK_SwitchToDesktop1, Keys.F8);
            Press(Keys.F6);
            // Active is expected to move between 0 and 2, passing over the desktop set inactive
            // above. Switch-to-desktop-1 (F8) is expected to give 0.
            Assert.True(WaitFor(() => 2.Equals(Value(@"\MultiDesk\Current", "Active"))));
            Press(Keys.F7);
            Assert.True(WaitFor(() => 0.Equals(Value(@"\MultiDesk\Current", "Active"))));
            Press(Keys.F6);
            Assert.True(WaitFor(() => 2.Equals(Value(@"\MultiDesk\Current", "Active"))));
            Press(Keys.F8);
            Assert.True(WaitFor(() => 0.Equals(Value(@"\MultiDesk\Current", "Active"))));
        }

        [Fact]
        public void The_settings_keys_reach_the_registry_and_read_back_and_no_single_large_surface_is_noted()
        {
            SSettings settings = runtime.Get<SSettings>(SSettings.AspectName);
            settings.KeyAttachToGridFeature.Control.Requested = (int)SSettings.KeyAccelerators.KEY_CTRL_ALT;
            settings.KeyMaxToMainFeature.Control.Requested = (int)SSettings.KeyAccelerators.KEY_SHIFT;
            settings = runtime.Apply(settings);
            // By this assertion KEY_CTRL_ALT is stored as 5 and KEY_SHIFT as 4, both at the root
            // of the key.
            Assert.Equal(new object[] { 5, 4 }, new[] { "KeyAttachToGrid", "KeyMaxToMain" }.Select(v => Value("", v)));
            Assert.Equal(5, settings.KeyAttachToGridFeature.Control.Current);
            Assert.False(settings.UnApplied());

            ((ISettings)settings.IAspect).CheckForSLS();
            // After CheckForSLS, the root value SLSActive is expected to read 0.
            Assert.Equal(0, Value("", "SLSActive"));
        }

        [Fact]
        public void The_wizard_grid_step_puts_a_chosen_layout_and_applies_it_when_it_moves_on()
        {
            // The step forms reach the wizard UI, so it has to exist before GridForm is built.
            Wizard();
            SHydraGrid grid = runtime.Get<SHydraGrid>(SHydraGrid.AspectName);
            Assembly wizard = typeof(WZ_HV).Assembly;
            StringHolder strings = new StringHolder();
            Control form = (Control)Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.HydraVision.Wizard.GridForm"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, strings }, null);
            // Populate loads the grid state into the form's buttons. Clicking btnGrid2SquareTop
            // then chooses that layout; Single fails unless exactly one such button exists.
            form.GetType().GetMethod("Populate", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SHydraGrid), typeof(bool) }, null)
                .Invoke(form, new object[] { grid, true });
            form.Controls.Find("btnGrid2SquareTop", true).OfType<Button>().Single().PerformClick();

            IStep step = (IStep)Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.HydraVision.Wizard.WZ_StepHVGrid"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { strings, grid }, null);
            // A true second argument leaves the step as Next does, which puts and applies the
            // chosen layout. The runtime then reads LAYOUT_2SQUARETOP, stored as 4.
            step.HideStep(null, true);
            Assert.Equal((int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_2SQUARETOP, runtime.Get<SHydraGrid>(SHydraGrid.AspectName).PresetLayoutFeature.Control.Current);
            Assert.Equal(4, Value(@"\HydraGrid", "PresetLayout"));
        }

        [Fact]
        public void The_desktop_manager_started_before_the_Runtime_stays_up_through_its_first_apply()
        {
            // The Id of the engine started before the runtime must equal the Id after startup; a
            // null EngineAfterStart makes the nullable comparison fail.
            Assert.Equal<int?>(runtime.EngineStartedFirst.Id, runtime.EngineAfterStart?.Id);
        }

        [Fact]
        public void The_wizard_task_run_again_shows_the_values_as_they_are_and_keeps_the_pages_of_the_other_steps_hidden()
        {
            Wizard();
            // the wizard's HydraVision aspect as WZ_HV.Check makes it, with the three aspects' state as the wizard read it
            // (its copy: the wizard runs in a process of its own)
            WZ_HV aspect = (WZ_HV)FormatterServices.GetUninitializedObject(typeof(WZ_HV));
            SDeskMan deskMan = new SDeskMan(runtime.Get<SDeskMan>(SDeskMan.AspectName));
            SMDProp mdProp = new SMDProp(runtime.Get<SMDProp>(SMDProp.AspectName));
            foreach (SAspect state in new SAspect[] { new SHydraGrid(runtime.Get<SHydraGrid>(SHydraGrid.AspectName)), deskMan, mdProp })
            {
                // Each state goes into the one nonpublic instance field whose type matches it
                // exactly. Single throws if no field, or more than one, has that type.
                typeof(WZ_HV).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(f => f.FieldType == state.GetType()).SetValue(aspect, state);
            }
            aspect.Initialize_Client(new Panel());
            // The aspect is expected to offer exactly one easy task.
            ITask task = aspect.EasyTasks.Single();
            // Both values are the opposite of the current ones, so the changes show whatever the
            // starting state is.
            bool preserve = !deskMan.PreserveAPSFeature.Control.Current, mouseWheel = !mdProp.MousewheelFeature.Control.Current;
            try
            {
                // the first run: on its last step the dialog step's values and the others change (as its pages or
                // another client change them), and the task is told
                IStep step = Run(task, 5);
                SDeskMan changed = runtime.Get<SDeskMan>(SDeskMan.AspectName);
                changed.PreserveAPSFeature.Control.Requested = preserve;
                changed.DialogPositionControlFeature.Control.Requested = 4;
                changed.DialogMonitorNumberFeature.Control.Requested = 1;
                runtime.Apply(changed);
                SMDProp changedMD = runtime.Get<SMDProp>(SMDProp.AspectName);
                changedMD.MousewheelFeature.Control.Requested = mouseWheel;
                runtime.Apply(changedMD);
                Type taskHV = typeof(WZ_HV).Assembly.GetType("VELVIVEX.CLI.Aspect.HydraVision.Wizard.TaskHV");
                FieldInfo toldDesk = taskHV.GetField("sOldDesk", BindingFlags.Instance | BindingFlags.NonPublic), toldMD = taskHV.GetField("sOldMD", BindingFlags.Instance | BindingFlags.NonPublic);
                // The task's nonpublic sOldDesk and sOldMD fields hold what it was told. They are
                // polled until both carry the dialog position 4 and the new mouse wheel value.
                Assert.True(WaitFor(() => ((SDeskMan)toldDesk.GetValue(task)).DialogPositionControlFeature.Control.Requested == 4
                    && ((SMDProp)toldMD.GetValue(task)).MousewheelFeature.Control.Requested == mouseWheel));
                step.HideStep(task, true);
                // DiscontinueTask ends the first run; Run calls PrepareTask again for the second.
                task.DiscontinueTask();

                // the second run, on the position memory step: its page shows the value as it is, and a change
                // told to the task refreshes that page alone
                step = Run(task, 2);
                // Page reads the static form field of the step class named here.
                Control page = Page("WZ_StepPreserveAppPosSize");
                CheckBox positionMemory = page.Controls.Find("chkPreserveAppPostSize", true).OfType<CheckBox>().Single();
                Assert.Equal(preserve, positionMemory.Checked);
                FieldInfo shown = page.GetType().GetField("sDesk", BindingFlags.Instance | BindingFlags.NonPublic);
                object before = shown.GetValue(page);
                // OnClick is invoked through reflection as a user's click, which flips Checked to
                // the opposite of preserve and puts the change.
                positionMemory.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(positionMemory, new object[] { EventArgs.Empty });
                // The != is a reference comparison on object, so the wait ends only once the page
                // holds a new sDesk object.
                Assert.True(WaitFor(() => shown.GetValue(page) != before));
                Assert.False(Page("WZ_StepHVWndMaxBehavior").Visible);
                Assert.False(Page("WZ_StepHVDialogControl").Visible);

                // Next applies the position memory alone
                step.HideStep(task, true);
                // The click flipped the value, so with preserve true the box ends unchecked and
                // PositionMemory is stored as 0. The dialog values 4 and 1 from the first run stay
                // unchanged.
                Assert.Equal(new object[] { preserve ? 0 : 1, 4, 1 }, new[] { "PositionMemory", "DialogPositionControl", "DialogMonitorNumber" }.Select(v => Value("", v)));

                // Three NextStep hops go from the second step to the fifth. ShowStep shows it
                // without showing or hiding the steps in between.
                step = step.NextStep.NextStep.NextStep;
                step.ShowStep(task);
                Assert.Equal(mouseWheel, Page("WZ_StepHVMultiDesk").Controls.Find("chkMouseWheel", true).OfType<CheckBox>().Single().Checked);
                task.DiscontinueTask();
            }
            finally
            {
                // The runtime is shared with later tests, so the values captured at the start are
                // applied again whether the test passed or failed.
                WZ_HV.Cleanup_WZ();
                SDeskMan back = runtime.Get<SDeskMan>(SDeskMan.AspectName);
                back.PreserveAPSFeature.Control.Requested = deskMan.PreserveAPSFeature.Control.Current;
                back.DialogPositionControlFeature.Control.Requested = deskMan.DialogPositionControlFeature.Control.Current;
                back.DialogMonitorNumberFeature.Control.Requested = deskMan.DialogMonitorNumberFeature.Control.Current;
                runtime.Apply(back);
                SMDProp backMD = runtime.Get<SMDProp>(SMDProp.AspectName);
                backMD.MousewheelFeature.Control.Requested = mdProp.MousewheelFeature.Control.Current;
                runtime.Apply(backMD);
            }
        }

        [Fact]
        public void A_dialog_monitor_stored_past_the_last_display_leaves_the_wizard_page_saving_the_users_choice()
        {
            Wizard();
            SDeskMan deskMan = runtime.Get<SDeskMan>(SDeskMan.AspectName);
            // The requested value is recorded so that the finally block can put it back.
            bool enabled = deskMan.DialogPositionEnabledFeature.Control.Requested;
            deskMan.DialogPositionEnabledFeature.Control.Requested = false;
            // Put alone, without Apply, sets the requested state the page starts from.
            deskMan.IAspect.Put(deskMan);
            // the page's copy, stored while another display was attached: the monitor number is past the last display now
            SDeskMan shown = new SDeskMan(runtime.Get<SDeskMan>(SDeskMan.AspectName));
            // AllScreens.Length as the monitor number; with one display attached this is 1.
            shown.DialogMonitorNumberFeature.Control.Requested = Screen.AllScreens.Length;
            // The using block disposes the page after the finally below has restored the setting.
            using (DialogControlForm page = new DialogControlForm(null, new StringHolder()))
            {
                try
                {
                    typeof(DialogControlForm).GetMethod("Populate", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SDeskMan), typeof(bool) }, null)
                        .Invoke(page, new object[] { shown, true });

                    // the user turns repositioning on: the page puts it
                    CheckBox reposition = page.Controls.Find("chkEnableReposition", true).OfType<CheckBox>().Single();
                    reposition.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reposition, new object[] { EventArgs.Empty });
                    // Checked must turn true even though the stored monitor number is out of
                    // range. The Put then shows as a true Requested value in the runtime.
                    Assert.True(reposition.Checked);
                    Assert.True(WaitFor(() => runtime.Get<SDeskMan>(SDeskMan.AspectName).DialogPositionEnabledFeature.Control.Requested));
                }
                finally
                {
                    SDeskMan back = runtime.Get<SDeskMan>(SDeskMan.AspectName);
                    back.DialogPositionEnabledFeature.Control.Requested = enabled;
                    // Restores the requested value with Put alone, as it was set.
                    back.IAspect.Put(back);
                }
            }
        }

        /// <summary>The wizard's UI, which the step pages reach (a process has one).</summary>
        private void Wizard()
        {
            // WZUI.Runtime stays null until a WZUI is made, so only the first call in a process
            // builds one and later calls reuse it.
            if (WZUI.Runtime == null)
            {
                new WZUI(runtime.Component, "Wizard").SetIWZForm(new WizardWindow());
            }
        }

        /// <summary>Starts the task and shows its steps up to the given one, moving on from each as Next does.</summary>
        private static IStep Run(ITask task, int steps)
        {
            // PrepareTask runs before the first step is shown, on every run, which also lets a
            // discontinued task start again.
            task.PrepareTask();
            IStep step = task.FirstStep;
            step.ShowStep(task);
            // steps counts the shown steps including the first. For 2, the first is shown and
            // hidden with true, and the second is shown and returned; 1 returns the first without
            // hiding it.
            for (int i = 1; i < steps; i++)
            {
                step.HideStep(task, true);
                step = step.NextStep;
                step.ShowStep(task);
            }
            return step;
        }

        /// <summary>The page of a step of the wizard's HydraVision task (each step class keeps one).</summary>
        private static Control Page(string step)
        {
            // Reads the static nonpublic form field of the step class, so there is one page per
            // step class rather than per step object.
            return (Control)typeof(WZ_HV).Assembly.GetType("VELVIVEX.CLI.Aspect.HydraVision.Wizard." + step).GetField("form", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>The wizard window the step forms reach through WZUI.</summary>
        private sealed class WizardWindow : Form, IWZForm
        {
            /// <summary>
            /// Every IWZForm member but Form does nothing. Run ignores the worker threads it is
            /// handed, so no work a step passes to it is ever carried out here.
            /// </summary>
            Form IForm.Form { get { return this; } }
            public void StartOver() { }
            public void UpdateTask() { }
            public void UpdateStep() { }
            public void AddToolTip(Control control_, string tip_) { }
            public void ReSkinPictureBox(PictureBox pictureBox_) { }
            public void FixUnicodeTextOnControl(Control control_) { }
            public void Run(WorkerThread run_, WorkerThread cleanUp_) { }
        }
    }
}
