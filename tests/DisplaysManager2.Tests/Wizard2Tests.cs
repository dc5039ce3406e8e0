/*
 * Runs the Displays Manager 2 wizard tasks end to end: it loads the wizard aspect by reflection
 * over faked caste and adapter handles, starts its client on a panel, shows steps, sets controls
 * and leaves steps as a user would, then checks the simulated device. Aspect must come before any
 * step is shown, because it writes the WZUI statics the wizard reads: the runtime, and a fake form
 * that runs an apply synchronously. Forward leaves a step while a WinForms timer watches for the
 * keep-or-revert dialog and answers Yes. Control lookups (Find, All, Pick) search the panel, so
 * they see only the step most recently shown there. Other wizard aspects are faked and passed to
 * Aspect when a task hands over to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;
using Desktops = VELVIVEX.DisplaysManager2.Tests.DesktopMappingTests.Desktops;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager 2 wizard's tasks over the Runtime in this process and the simulated card with an adapter per
    /// desktop: the wizard aspect made on the first adapter and its client started on a panel as the Wizard does; each
    /// step shown there, the user's choice made on its form, and the step left forward, which applies through the
    /// wizard's runtime and answers Yes when it asks to keep the change.
    /// </summary>
    public class Wizard2Tests
    {
        /// <summary>
        /// Namespace prefix of the aspect type loaded from the wizard assembly; Aspect appends
        /// "WZ_DisplaysManager2" to it.
        /// </summary>
        private const string Wizard = "VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard.";
        /// <summary>
        /// Host for the wizard client's controls; xUnit makes a new instance per test, so each test
        /// starts with an empty panel.
        /// </summary>
        private readonly Panel panel = new Panel();

        /// <summary>The wizard aspect on the Runtime's first adapter, beside the other wizard aspects given.</summary>
        private IWZAspect Aspect(Desktops desktops, params HAspect[] others)
        {
            // the wizard's runtime and its form, which runs a step's apply on the calling thread (as a WZUI holds them;
            // a process has one client UI, which the pages' tests beside these make)
            typeof(WZUI).GetField("Runtime_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, desktops.Runtime.Component);
            // The fake form's Run calls the WorkerThread it is given at once, so an apply finishes
            // before the step's HideStep returns; get_Form returns a new Form on each call.
            typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new Fake<IWZForm>().On("Run", a => { ((WorkerThread)a[0])(); return null; }).On("get_Form", a => new Form()).Object);
            SCaste caste = desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            // Faked caste handle that returns the Runtime's real Graphics caste and its name.
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => caste).On("get_InstanceName", a => SGraphicsCaste.CasteName).Object;
            // Faked adapter handle over the caste's adapter 0; AspectList returns a new list of
            // the given other aspects on each call, which is how a task finds MMVideo or
            // DeviceCV2.
            HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).On("get_Caste", a => hCaste)
                .On("get_AspectList", a => new List<HAspect>(others)).Object;
            // The aspect type's constructor is non-public, so it is created by reflection with the
            // adapter and caste handles.
            IWZAspect aspect = (IWZAspect)Activator.CreateInstance(Assembly.LoadFrom("CLI.Aspect.DisplaysManager2.Graphics.Wizard.dll").GetType(Wizard + "WZ_DisplaysManager2"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { adapter, caste }, null);
            // Starts the client on the panel so that the steps place their forms and controls
            // there.
            aspect.Initialize_Client(panel);
            return aspect;
        }

        private static ITask Task(IWZAspect aspect, string name)
        {
            // Quick tasks are searched before easy tasks; First throws InvalidOperationException
            // when no task has the name.
            return aspect.QuickTasks.Concat(aspect.EasyTasks).First(t => t.InstanceName == name);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches the whole panel tree; First throws when nothing has the name, and the cast
            // throws when the control is of another type.
            return (T)panel.Controls.Find(name, true).First();
        }

        private static void Raise(Control control, string method)
        {
            // Calls a control's protected On* handler with EventArgs.Empty, as if the event had
            // fired; for an unknown name GetMethod returns null and the Invoke then throws.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Leaves the step forward, answering Yes when the keep-or-revert dialog shows.</summary>
        private static void Forward(IStep step, ITask task)
        {
            // A WinForms timer ticks on the UI thread's message loop, so it fires only while
            // HideStep pumps messages, for example while the dialog is shown modally.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The dialog is matched by its type name and must be visible, so a form that has
                // been created but not yet shown is passed over.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Revert_DisplaysManager" && f.Visible);
                if (dialog != null)
                {
                    // Stopped before the click so that a later tick cannot click a second time.
                    timer.Stop();
                    ((Button)dialog.Controls.Find("btnYes", true)[0]).PerformClick();
                }
            };
            timer.Start();
            step.HideStep(task, true);
            // Disposing also stops the timer when no dialog ever appeared, such as on a step that
            // applies without asking.
            timer.Dispose();
        }

        /// <summary>
        /// Unmaps the CRT to leave one desktop, and sets the panel to orientation 0 so the rotation
        /// test starts from landscape.
        /// </summary>
        private static void OneDesktop()
        {
            Device.FindDisplay(1).Mapped = false;
            Device.FindDisplay(0).Orientation = 0;
        }

        [Fact]
        public void The_display_settings_task_sets_the_resolution_picked_and_shows_it_when_run_again()
        {
            using (Desktops desktops = new Desktops(OneDesktop))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Displays Settings");
                task.FirstStep.ShowStep(task);
                ComboBox resolutions = Find<ComboBox>("cbResolution1");
                // Items are compared with spaces removed; when 1024x768 is absent FindIndex gives
                // -1, which clears the selection.
                resolutions.SelectedIndex = resolutions.Items.Cast<string>().ToList().FindIndex(i => i.Replace(" ", "") == "1024x768");
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is called directly, as a user's pick would do.
                Raise(resolutions, "OnSelectionChangeCommitted");
                Forward(task.FirstStep, task);

                lock (Device.Sync) { Assert.Equal(new[] { 1024, 768 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(0).Current.Height }); }
                // A new aspect and task read the device again, so the selection shown comes from
                // the applied mode and not from the earlier form.
                task = Task(Aspect(desktops), "DisplaysManager Displays Settings");
                task.FirstStep.ShowStep(task);
                Assert.Equal("1024x768", ((string)Find<ComboBox>("cbResolution1").SelectedItem).Replace(" ", ""));
            }
        }

        [Fact]
        public void The_display_settings_task_offers_the_second_desktop_only_sizes_its_CRT_has()
        {
            // The CRT starts in its first mode, so the second desktop's sizes depend on it.
            using (Desktops desktops = new Desktops(() => Device.FindDisplay(1).Current = Device.FindDisplay(1).Modes[0].Copy()))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Displays Settings");
                task.FirstStep.ShowStep(task);
                List<string> sizes;
                // The CRT's modes as "WxH" strings, taken under Device.Sync to match the combo
                // items.
                lock (Device.Sync) { sizes = Device.FindDisplay(1).Modes.Select(m => m.Width + "x" + m.Height).ToList(); }
                // Every offered size must be one of the CRT's modes; an empty combo passes.
                Assert.All(Find<ComboBox>("cbResolution2").Items.Cast<string>(), size => Assert.Contains(size.Replace(" ", ""), sizes));
            }
        }

        [Fact]
        public void The_rotation_task_turns_the_desktop_to_portrait_and_shows_it_when_run_again()
        {
            using (Desktops desktops = new Desktops(OneDesktop))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Desktop Rotation");
                task.FirstStep.ShowStep(task);
                Find<RadioButton>("rbPortrait1").Checked = true;
                Forward(task.FirstStep, task);

                // Either portrait angle counts, since the test asserts only that the desktop was
                // turned.
                lock (Device.Sync) { Assert.Contains(Device.FindDisplay(0).Orientation, new[] { 90, 270 }); }
                task = Task(Aspect(desktops), "DisplaysManager Desktop Rotation");
                task.FirstStep.ShowStep(task);
                bool portrait = Find<RadioButton>("rbPortrait1").Checked;
                // Orientation is reset before the assert, so it is restored to 0 even when the
                // assert fails.
                lock (Device.Sync) { Device.FindDisplay(0).Orientation = 0; }
                Assert.True(portrait);
            }
        }

        [Fact]
        public void The_desktop_mode_task_turns_the_extended_desktop_into_a_single_one()
        {
            // the first desktop primary (the primary one is never switched off)
            using (Desktops desktops = new Desktops(() => Device.Settings.Remove("PrimaryController")))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager DesktopMode Selection");
                task.FirstStep.ShowStep(task);
                // With the default setup the task must open on the extended mode.
                Assert.True(Find<RadioButton>("rbExtend").Checked);
                RadioButton single = Find<RadioButton>("rbSingle");
                single.Checked = true;
                // Setting Checked does not raise Click, so OnClick is raised for the step to take
                // the choice.
                Raise(single, "OnClick");
                Forward(task.FirstStep, task);

                Assert.True(Host.WaitFor(() => DesktopMappingTests.Shown().SequenceEqual(new[] { 0, -1, -1 })));
            }
        }

        [Fact]
        public void The_desktop_mode_task_duplicates_the_first_desktop_on_the_CRT_and_shows_it_when_run_again()
        {
            // the desktops at a size both displays have, the first one primary
            using (Desktops desktops = new Desktops(() => { Device.Settings.Remove("PrimaryController"); Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy(); }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager DesktopMode Selection");
                task.FirstStep.ShowStep(task);
                RadioButton clone = Find<RadioButton>("rbClone");
                clone.Checked = true;
                Raise(clone, "OnClick");
                Forward(task.FirstStep, task);

                Assert.True(Host.WaitFor(() => DesktopMappingTests.Shown().SequenceEqual(new[] { 0, 0, -1 })));
                task = Task(Aspect(desktops), "DisplaysManager DesktopMode Selection");
                task.FirstStep.ShowStep(task);
                Assert.True(Find<RadioButton>("rbClone").Checked);
            }
        }

        [Fact]
        public void The_desktop_configuration_task_puts_the_second_desktop_where_it_is_dragged()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Desktop Configuration");
                task.FirstStep.ShowStep(task);
                // The step's form is the panel's first control; its SurfacesArranger lies deeper
                // and is found with All.
                Control form = panel.Controls[0];
                // The first SurfacesArranger in the form's tree, depth first.
                SurfacesArranger arranger = All(form).OfType<SurfacesArranger>().First();
                // The surface of the second adapter, which is the desktop to move.
                Surface second = arranger.Controls.OfType<Surface>().First(s => s.Adapter.Index == 1);
                int width;
                lock (Device.Sync) { width = Device.FindDisplay(1).Current.Width; }
                // dropped to the left of the first desktop
                form.GetType().GetMethod("OnSurfacePositionChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form,
                    new object[] { arranger, new SurfaceMovedEventArgs(second, second.Location, second.Location, new System.Drawing.Point(-width, 0)) });
                Forward(task.FirstStep, task);

                // Only the order is checked: the CRT's desktop must end up left of the panel's.
                lock (Device.Sync) { Assert.True(Device.FindDisplay(1).X < Device.FindDisplay(0).X); }
            }
        }

        [Fact]
        public void The_easy_setup_detects_the_connected_displays_and_goes_on_to_the_desktop_mode()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Easy Setup");
                task.FirstStep.ShowStep(task);
                // The texts of every control in the panel, joined with "|" so the display keys can
                // be searched in one string.
                string shown = string.Join("|", All(panel).Select(c => c.Text));
                // the flat panel and the CRT show the desktops, the TV is plugged in but off
                Assert.Contains("lblStrDFP", shown);
                Assert.Contains("lblStrCRT", shown);
                // Leaves detection forward without Forward; the next assert checks the wizard
                // routes on to DesktopModeSelection.
                task.FirstStep.HideStep(task, true);
                Assert.Equal("DesktopModeSelection", task.FirstStep.NextStep.InstanceName);
            }
        }

        [Fact]
        public void The_detection_step_shown_again_while_the_wizard_applies_keeps_listing_the_displays()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Easy Setup");
                task.FirstStep.ShowStep(task);
                // the Graphics caste's change during the apply shows the step again while the wizard's form is disabled (WizardForm.Run)
                Form busy = new Form { Enabled = false };
                typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Fake<IWZForm>().On("get_Form", a => busy).Object);
                task.FirstStep.ShowStep(task);
                // The second ShowStep must still list the CRT, not leave the step empty.
                Assert.Contains("lblStrCRT", string.Join("|", All(panel).Select(c => c.Text)));
            }
        }

        [Fact]
        public void The_easy_setup_sets_the_resolution_picked_for_the_first_of_two_desktops()
        {
            using (Desktops desktops = new Desktops(() => Device.Settings.Remove("PrimaryController")))
            {
                // detection (the displays as they are), desktop mode (extended), then the display settings
                ITask task = Task(Aspect(desktops), "DisplaysManager Easy Setup");
                // Detection and desktop mode are left forward as they are; the third step is the
                // display settings.
                IStep step = task.FirstStep;
                step.ShowStep(task);
                Forward(step, task);
                step = step.NextStep;
                step.ShowStep(task);
                Forward(step, task);
                step = step.NextStep;
                step.ShowStep(task);
                ComboBox resolutions = Find<ComboBox>("cbResolution1");
                resolutions.SelectedIndex = resolutions.Items.Cast<string>().ToList().FindIndex(i => i.Replace(" ", "") == "1024x768");
                Raise(resolutions, "OnSelectionChangeCommitted");
                Forward(step, task);

                // The first desktop's display, the panel, must be 1024 by 768 after the last
                // step's apply.
                lock (Device.Sync) { Assert.Equal(new[] { 1024, 768 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(0).Current.Height }); }
            }
        }

        [Fact]
        public void The_video_mode_bridge_runs_the_video_task_between_the_desktop_mode_and_the_display_settings()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                // Records the faked video task's calls in order, to check how the bridge drives
                // it.
                List<string> calls = new List<string>();
                IStep videoStep = new Fake<IStep>().On("ShowStep", a => { calls.Add("show"); return null; }).On("HideStep", a => { calls.Add("hide"); return null; })
                    .On("get_Title", a => "video").Object;
                ITask video = new Fake<ITask>().On("get_InstanceName", a => "Video Adjustments").On("get_FirstStep", a => videoStep)
                    .On("PrepareTask", a => { calls.Add("prepare"); return null; }).On("DiscontinueTask", a => { calls.Add("discontinue"); return null; }).Object;
                // A fake MMVideo aspect exporting the "Video Adjustments" task, passed to Aspect
                // so the wizard finds it among the adapter's aspects.
                IWZAspect mmVideo = new Fake<IWZAspect>().On("get_InstanceName", a => "MMVideo").On("get_ExportedTasks", a => new[] { video }).Object;
                ITask task = Task(Aspect(desktops, mmVideo), "DisplaysManager Easy Setup");
                IStep modeStep = task.FirstStep.NextStep;
                modeStep.ShowStep(task);
                CheckBox videoMode = Find<CheckBox>("cbVideoMode");
                // With MMVideo present the desktop-mode step must show the video-mode box.
                Assert.True(videoMode.Visible);
                videoMode.Checked = true;
                // leaving the step routes the wizard on, whichever way (forward it would apply the desktop mode first)
                modeStep.HideStep(task, false);

                IStep bridge = modeStep.NextStep;
                Assert.Equal("Bridge_VideoMode", bridge.InstanceName);
                // The bridge is prepared and shown as the wizard would; the recorded calls show it
                // prepares and shows the video task.
                bridge.PrepareStep();
                bridge.ShowStep(task);
                Assert.Equal("video", bridge.Title);
                bridge.HideStep(task, true);
                // Prepare, show, hide, discontinue: the bridge runs the video task through once
                // and ends it when left.
                Assert.Equal(new[] { "prepare", "show", "hide", "discontinue" }, calls);
                // After the video task the bridge leads on to the display settings.
                Assert.Equal("DisplaySettings", bridge.NextStep.InstanceName);
            }
        }

        [Fact]
        public void The_easy_setup_makes_the_component_video_output_picked_as_main_display_the_one_desktop_and_runs_its_settings_task()
        {
            SimulatedDevice.Display flatPanel = Device.FindDisplay(0);
            // The panel's mode count before setup, so the finally block can remove the modes the
            // component video start adds.
            int flatPanelModes = flatPanel.Modes.Count;
            try
            {
                // one adapter (as the Runtime starts by default), the dongle plugged in cloning the flat panel's desktop at a size both show
                using (Desktops desktops = new Desktops(() =>
                {
                    // The card gets one adapter, SIMULATED_CV is set, and the component video
                    // output is started through the device's non-public method.
                    Device.Cousins = false;
                    Environment.SetEnvironmentVariable("SIMULATED_CV", "smart+clone");
                    typeof(Device).GetMethod("StartComponentVideo", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                    // Both the panel and the new output, the last display, run at 1280x720 so the
                    // clone is at a size both show.
                    flatPanel.Current = new Mode(1280, 720, 32, 60);
                    Device.Displays.Last().Current = new Mode(1280, 720, 32, 60);
                }))
                {
                    List<string> calls = new List<string>();
                    IStep cvStep = new Fake<IStep>().On("ShowStep", a => { calls.Add("show"); return null; }).On("HideStep", a => { calls.Add("hide"); return null; }).Object;
                    ITask cvSettings = new Fake<ITask>().On("get_InstanceName", a => "CV Settings EasyTask").On("get_FirstStep", a => cvStep)
                        .On("PrepareTask", a => { calls.Add("prepare"); return null; }).On("DiscontinueTask", a => { calls.Add("discontinue"); return null; }).Object;
                    // A fake DeviceCV2 aspect exporting the "CV Settings EasyTask" task the bridge
                    // is expected to run.
                    IWZAspect deviceCV = new Fake<IWZAspect>().On("get_InstanceName", a => "DeviceCV2").On("get_ExportedTasks", a => new[] { cvSettings }).Object;
                    ITask task = Task(Aspect(desktops, deviceCV), "DisplaysManager Easy Setup");
                    IStep detection = task.FirstStep;
                    detection.ShowStep(task);
                    // the output as main display (the form takes a click after its first one), None as second
                    Pick("panelMainDisplays", "lblStrCV");
                    Forward(detection, task);

                    // Waits until the component video output is the only mapped display.
                    Assert.True(Host.WaitFor(() => Device.Displays.Where(d => d.Mapped).Select(d => d.Kind).SequenceEqual(new[] { DisplayKind.ComponentVideo })));
                    // the context applied the change at once (nothing was left to keep): the Graphics caste's notice of it, as the wizard's caste hands it on
                    SCaste caste = desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
                    // Hands the caste's current adapters to the task's change handler, as the
                    // Graphics caste's notice would; this sets the bridge up to run the CV
                    // settings task.
                    task.GetType().GetMethod("GraphicsCasteValueChanges", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(task, new object[] { caste, caste.ICaste.GetSAdapters() });
                    IStep bridge = detection.NextStep;
                    bridge.PrepareStep();
                    bridge.ShowStep(task);
                    bridge.HideStep(task, true);
                    // The bridge must prepare, show, hide and discontinue the CV settings task, in
                    // that order.
                    Assert.Equal(new[] { "prepare", "show", "hide", "discontinue" }, calls);
                }
            }
            finally
            {
                // Removes the component video displays and the added panel modes under
                // Device.Sync, so later tests see the device as before.
                lock (Device.Sync)
                {
                    Device.Displays.RemoveAll(d => d.Kind == DisplayKind.ComponentVideo);
                    flatPanel.Modes.RemoveRange(flatPanelModes, flatPanel.Modes.Count - flatPanelModes);
                }
                // Setting the variable to null removes it from the process environment.
                Environment.SetEnvironmentVariable("SIMULATED_CV", null);
            }
        }

        [Fact]
        public void The_easy_setup_makes_the_TV_picked_as_main_display_the_one_desktop_and_shows_it_in_the_display_settings()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Easy Setup");
                IStep detection = task.FirstStep;
                detection.ShowStep(task);
                Pick("panelMainDisplays", "lblStrTV");
                Forward(detection, task);

                // The TV alone shows desktop 0; the panel and CRT are off.
                Assert.Equal(new[] { -1, -1, 0 }, DesktopMappingTests.Shown());
                // shown before the Graphics caste's change notice reaches the wizard
                detection.NextStep.ShowStep(task);
                Assert.EndsWith("TV", Find<Label>("lblDisplay1").Text);
            }
        }

        [Fact]
        public void The_easy_setup_with_the_CRT_as_main_display_goes_on_to_the_desktop_modes_and_gone_back_makes_the_TV_picked_then_the_one_desktop()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                ITask task = Task(Aspect(desktops), "DisplaysManager Easy Setup");
                IStep detection = task.FirstStep;
                detection.ShowStep(task);
                // CRT as main and flat panel as second; the comment below gives the outcome.
                Pick("panelMainDisplays", "lblStrCRT");
                Pick("panelSecondDisplays", "lblStrDFP");
                Forward(detection, task);
                // (the card refuses the CRT on both desktops, then the second desktop goes off: the flat panel shows the first)
                detection.NextStep.ShowStep(task);
                // The desktop-mode step shows the extended choice after that apply.
                Assert.True(Find<RadioButton>("rbExtend").Visible);
                // Back
                detection.NextStep.HideStep(task, false);
                // Back on detection, the TV is picked as main and applied, which must leave it as
                // the one desktop.
                detection.ShowStep(task);
                Pick("panelMainDisplays", "lblStrTV");
                Forward(detection, task);

                Assert.Equal(new[] { -1, -1, 0 }, DesktopMappingTests.Shown());
                detection.NextStep.ShowStep(task);
                Assert.EndsWith("TV", Find<Label>("lblDisplay1").Text);
            }
        }

        /// <summary>Picks the display in the detection step's column (the form takes a click after its first one).</summary>
        private void Pick(string column, string display)
        {
            // The first radio button in the column whose Text starts with the display key; First
            // throws when none matches.
            RadioButton button = Find<Panel>(column).Controls.OfType<RadioButton>().First(r => r.Text.StartsWith(display));
            button.Checked = true;
            Raise(button, "OnClick");
            Raise(button, "OnClick");
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Yields depth first, each child before its own descendants, so First finds the
            // outermost match.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
