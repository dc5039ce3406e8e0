using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DisplaysManager.Tests
{
    /// <summary>
    /// The Displays Manager wizard's jobs through its own code and the Graphics caste of a Runtime in this process,
    /// over the simulated card showing one desktop (the flat panel; the wizard's display settings and rotation tasks
    /// are offered only then).
    /// </summary>
    public class DisplaysManagerWizardTests : IDisposable
    {
        private readonly InProcessRuntime runtime;

        public DisplaysManagerWizardTests()
        {
            lock (Device.Sync)
            {
                Device.FindDisplay(1).Mapped = false;
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes.Last().Copy();
                Device.FindDisplay(0).Orientation = 0;
            }
            runtime = new InProcessRuntime();
        }

        public void Dispose()
        {
            runtime.Dispose();
            // the rotation test leaves the flat panel turned, and the display settings lists then offer portrait sizes
            lock (Device.Sync) { Device.FindDisplay(1).Mapped = true; Device.FindDisplay(0).Orientation = 0; }
        }

        private SGraphicsAdapter Adapter
        {
            get { return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0) as SGraphicsAdapter; }
        }

        private static MethodInfo ModesGeneration(string name)
        {
            return Assembly.Load("CLI.Aspect.DisplaysManager.Graphics.Wizard").GetType("VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.ModesGeneration")
                .GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        }

        /// <summary>The display settings step: the resolution the user picks in its list, as the step puts and applies it.</summary>
        private void Apply(Func<ModeInfo, ModeInfo> change)
        {
            SGraphicsAdapter adapter = Adapter;
            ModeInfo mode = adapter.DisplaysManagerInfo.Mode.Control.Requested;
            adapter.DisplaysManagerInfo.Mode.Control.Requested = change(mode);
            adapter.IAdapter.Put(adapter, false, VELVIVEX.CLI.Foundation.PutType.Client);
            runtime.Component.Apply(VELVIVEX.CLI.Foundation.ApplyType.Restorable);
        }

        [Fact]
        public void The_resolution_picked_in_the_display_settings_list_reaches_the_card_and_reads_back()
        {
            ModeInfo current = Adapter.DisplaysManagerInfo.Mode.Control.Current;
            string text = (string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, false });
            Apply(mode =>
            {
                object[] args = { text, mode.XRes, mode.YRes, false };
                ModesGeneration("ResolutionFromString").Invoke(null, args);
                mode.XRes = (int)args[1];
                mode.YRes = (int)args[2];
                return mode;
            });

            lock (Device.Sync) { Assert.Equal("1024x768", Device.FindDisplay(0).Current.Width + "x" + Device.FindDisplay(0).Current.Height); }
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.Mode.Control.Current.XRes == 1024));
            Assert.Equal(768, Adapter.DisplaysManagerInfo.Mode.Control.Current.YRes);
            Assert.NotEqual(1024, current.XRes);
        }

        [Fact]
        public void A_portrait_desktop_lists_its_resolutions_turned_and_reads_them_back_the_right_way_round()
        {
            string text = (string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, true });
            object[] args = { text, 0, 0, true };
            ModesGeneration("ResolutionFromString").Invoke(null, args);
            Assert.Equal(new object[] { 1024, 768 }, new[] { args[1], args[2] });
            Assert.NotEqual((string)ModesGeneration("BuildResolutionStrings").Invoke(null, new object[] { 1024, 768, 4, 4, false }), text);

            // a text that is no resolution changes neither
            args = new object[] { "", 800, 600, false };
            ModesGeneration("ResolutionFromString").Invoke(null, args);
            Assert.Equal(new object[] { 800, 600 }, new[] { args[1], args[2] });
        }

        [Fact]
        public void Portrait_chosen_in_the_rotation_step_turns_the_desktop_on_the_card()
        {
            Apply(mode => { mode.Orientation = Angle.Degrees90; return mode; });

            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(0).Orientation == 90; } }));
            Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.Mode.Control.Current.Orientation == Angle.RotateRight));
        }

        [Fact]
        public void The_easy_setup_counts_the_connected_displays_whether_they_show_a_desktop_or_not()
        {
            DisplaysManagerInfo info = Adapter.DisplaysManagerInfo;
            // the flat panel shows the desktop; the CRT monitor and the TV are plugged in but off
            Assert.Equal(new[] { 0, 1, 2 }, info.GetAllMappedAndOffConnectedDisplays());
            Assert.Empty(info.GetMappedAndUnconnectedDisplays());

            lock (Device.Sync) { Device.FindDisplay(2).Connected = false; }
            try
            {
                runtime.Component.Detect();
                Assert.True(Host.WaitFor(() => Adapter.DisplaysManagerInfo.GetAllMappedAndOffConnectedDisplays().Length == 2));
            }
            finally
            {
                lock (Device.Sync) { Device.FindDisplay(2).Connected = true; }
            }
        }
    }

    /// <summary>
    /// The wizard's tasks run through its own steps and forms over the Runtime in this process: the wizard aspect made
    /// on the first adapter (beside the other wizard aspects given), each step shown on a panel, the user's choice
    /// made on its form, and the step left forward, which applies and answers Yes when it asks to keep the change.
    /// </summary>
    public class DisplaysManagerWizardStepTests : IDisposable
    {
        private readonly Panel panel = new Panel();
        private readonly List<object[]> saved = new List<object[]>();
        private InProcessRuntime runtime;
        private IWZAspect aspect;
        private ITask current;

        /// <summary>The Runtime over the card as arranged.</summary>
        private void Start(Action arrange, params HAspect[] others)
        {
            lock (Device.Sync)
            {
                Device.Displays.ForEach(d => saved.Add(new object[] { d.Mapped, d.Target, d.X, d.Y, d.Current.Copy() }));
                arrange();
            }
            runtime = new InProcessRuntime();
            typeof(WZUI).GetField("Runtime_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, runtime.Component);
            typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new Fake<IWZForm>().On("Run", a => { ((WorkerThread)a[0])(); return null; }).On("get_Form", a => new Form()).Object);
            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => caste).On("get_InstanceName", a => SGraphicsCaste.CasteName).Object;
            HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).On("get_Caste", a => hCaste)
                .On("get_AspectList", a => new List<HAspect>(others)).Object;
            aspect = (IWZAspect)Activator.CreateInstance(Assembly.Load("CLI.Aspect.DisplaysManager.Graphics.Wizard")
                .GetType("VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard.WZ_DisplaysManager"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { adapter, caste }, null);
            aspect.Initialize_Client(panel);
        }

        public void Dispose()
        {
            // the steps' forms are the process's, as the Wizard leaves them at its end
            aspect.GetType().GetMethod("Cleanup_WZ").Invoke(null, null);
            runtime.Dispose();
            lock (Device.Sync)
            {
                Device.Cousins = false;
                Device.Displays.RemoveRange(saved.Count, Device.Displays.Count - saved.Count);
                for (int i = 0; i < saved.Count; i++)
                {
                    SimulatedDevice.Display display = Device.Displays[i];
                    display.Mapped = (bool)saved[i][0];
                    display.Target = (int)saved[i][1];
                    display.X = (int)saved[i][2];
                    display.Y = (int)saved[i][3];
                    display.Current = (Mode)saved[i][4];
                }
            }
        }

        /// <summary>A task of the wizard started and its first step shown, as the Wizard does.</summary>
        private ITask Task(string name)
        {
            if (current != null) current.DiscontinueTask();
            ITask task = current = aspect.QuickTasks.Concat(aspect.EasyTasks).First(t => t.InstanceName == name);
            task.PrepareTask();
            task.FirstStep.ShowStep(task);
            return task;
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true).First();
        }

        /// <summary>The keep-or-revert dialog's countdown as Forward last saw it.</summary>
        private static string keepCountdown;

        /// <summary>Leaves the step forward, answering Yes when the keep-or-revert dialog shows.</summary>
        private static void Forward(ITask task, IStep step)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Revert_DisplaysManager" && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    keepCountdown = dialog.Controls.Find("lbTimerMessage", true)[0].Text;
                    ((Button)dialog.Controls.Find("btnYes", true)[0]).PerformClick();
                }
            };
            timer.Start();
            step.HideStep(task, true);
            timer.Dispose();
        }

        private void Pick(string list, string resolution)
        {
            ComboBox resolutions = Find<ComboBox>(list);
            resolutions.SelectedIndex = resolutions.Items.Cast<string>().ToList().FindIndex(i => i.Replace(" ", "") == resolution);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(resolutions, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void The_desktop_configuration_shows_both_desktops_whole_in_its_arrangement()
        {
            // a desktop per adapter, the flat panel's at 1680x1050 and the CRT's at 640x480: the arrangement scrolls
            Start(() =>
            {
                Device.Cousins = true;
                Device.Settings.Remove("PrimaryController");
                Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes.Last().Copy();
                Device.FindDisplay(1).Mapped = true;
                Device.FindDisplay(1).Current = Device.FindDisplay(1).Modes[0].Copy();
            });
            Task("DisplaysManager Desktop Configuration");
            Control arrangement = panel.Controls.Find("vScrollBarDeskArr", true).Single().Parent.Controls.Cast<Control>().Single(c => c.GetType().Name == "DesktopArrangementCtrl");
            Control[] desktops = arrangement.Controls.Cast<Control>().Where(c => c.GetType().Name == "UIDisplayNode").ToArray();
            Assert.Equal(2, desktops.Length);
            Assert.All(desktops, d => Assert.True(arrangement.ClientRectangle.Contains(d.Bounds), d.Bounds + " outside " + arrangement.ClientRectangle));
        }

        [Fact]
        public void The_display_settings_show_no_clone_label_and_the_keep_question_counts_its_seconds()
        {
            Start(() => Device.FindDisplay(1).Mapped = false);
            ITask task = Task("DisplaysManager Displays Settings");
            Assert.False(Find<Label>("lblstrClone").Visible);
            Pick("cbResolution1", "1024x768");
            keepCountdown = null;
            Forward(task, task.FirstStep);
            Assert.Matches(@"^lbTimerMessage\.Text 1\d$", keepCountdown);
        }

        [Fact]
        public void The_resolution_picked_for_a_duplicated_desktop_reaches_both_displays_and_the_task_shows_it_again()
        {
            // a desktop per adapter, the flat panel's first at 1024x768, a size the CRT has too
            Start(() => { Device.Cousins = true; Device.Settings.Remove("PrimaryController"); Device.FindDisplay(0).Current = Device.FindDisplay(0).Modes[1].Copy(); });
            ITask task = Task("DisplaysManager DesktopMode Selection");
            Find<RadioButton>("rbClone").Checked = true;
            Forward(task, task.FirstStep);
            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.FindDisplay(1).Mapped && Device.FindDisplay(1).Target == Device.FindDisplay(0).Target; } }));

            task = Task("DisplaysManager Displays Settings");
            // the list holds the sizes both displays show (the CRT lacks 1680x1050), placed on the step at its first show
            ComboBox sizes = Find<ComboBox>("cbResolution1");
            Assert.DoesNotContain("1680x1050", sizes.Items.Cast<string>().Select(i => i.Replace(" ", "")));
            Assert.True(sizes.Left >= 0);
            Pick("cbResolution1", "800x600");
            Forward(task, task.FirstStep);

            lock (Device.Sync) { Assert.Equal(new[] { 800, 800 }, new[] { Device.FindDisplay(0).Current.Width, Device.FindDisplay(1).Current.Width }); }
            task = Task("DisplaysManager Displays Settings");
            Assert.Equal("800x600", ((string)Find<ComboBox>("cbResolution1").SelectedItem).Replace(" ", ""));
            // each display named once, as the duplicated desktop's main display and its duplicate
            Assert.Equal(new[] { "lblstrMain.Text Digital Flat Panel", "lblstrDuplicate.Text CRT Monitor" },
                new[] { Find<Label>("lblDisplay1").Text, Find<Label>("lblDisplay2").Text });
        }

        [Fact]
        public void The_easy_setup_with_no_second_display_bridges_to_the_TV_content_viewing_and_then_sets_the_TV_alone()
        {
            List<string> calls = new List<string>();
            IStep viewing = new Fake<IStep>().On("ShowStep", a => { calls.Add("show"); return null; }).Object;
            ITask tvTask = new Fake<ITask>().On("get_InstanceName", a => "ContentViewing QuickTask").On("get_FirstStep", a => viewing).Object;
            IWZAspect tv = new Fake<IWZAspect>().On("get_InstanceName", a => "DeviceTV2").On("get_ExportedTasks", a => new[] { tvTask }).Object;
            // the TV shows the one desktop, the flat panel and the CRT plugged in but off
            Start(() => { SimulatedDevice.Display t = Device.FindDisplay(2); t.Mapped = true; t.Target = 0; t.X = 0; Device.FindDisplay(0).Mapped = Device.FindDisplay(1).Mapped = false; }, tv);
            ITask task = Task("DisplaysManager Easy Setup");
            RadioButton none = Find<RadioButton>("rbNone");
            Assert.True(none.Parent.ClientRectangle.Contains(none.Bounds));
            // the user takes a second display and then none
            none.Parent.Controls.OfType<RadioButton>().First(r => r.Enabled && r != none).PerformClick();
            none.PerformClick();
            Forward(task, task.FirstStep);

            IStep bridge = task.FirstStep.NextStep;
            bridge.PrepareStep();
            bridge.ShowStep(task);
            Assert.Equal(new[] { "show" }, calls);
            bridge.HideStep(task, true);
            IStep settings = bridge.NextStep;
            Assert.Equal("DisplaySettings", settings.InstanceName);
            settings.ShowStep(task);
            Assert.Equal("lblstrDesktop.Text: TV", Find<Label>("lblDisplay1").Text);
            Assert.False(Find<Label>("lblDisplay2").Visible);
        }

        [Fact]
        public void The_easy_setup_with_the_component_video_output_alone_makes_it_the_one_desktop_and_bridges_to_its_settings()
        {
            List<string> calls = new List<string>();
            IStep formats = new Fake<IStep>().On("ShowStep", a => { calls.Add("show"); return null; }).Object;
            ITask cvTask = new Fake<ITask>().On("get_InstanceName", a => "CV Settings EasyTask").On("get_FirstStep", a => formats).Object;
            IWZAspect cv = new Fake<IWZAspect>().On("get_InstanceName", a => "DeviceCV2").On("get_ExportedTasks", a => new[] { cvTask }).Object;
            // the dongle clones the flat panel's desktop (SIMULATED_CV=smart+clone), the CRT shows the other one
            SimulatedDevice.Display output = new SimulatedDevice.Display(3, "Component Video", "SIM", DisplayKind.ComponentVideo);
            output.Modes.AddRange(Device.CvModes(0x5B, false));
            output.Current = output.Modes[0].Copy();
            output.Mapped = true;
            Start(() => Device.Displays.Add(output), cv);
            ITask task = Task("DisplaysManager Easy Setup");
            panel.Controls.Find("rbCV", true).OfType<RadioButton>().First(r => r.Parent.Name == "panelMainDisplays").PerformClick();
            Find<RadioButton>("rbNone").PerformClick();
            Forward(task, task.FirstStep);

            Assert.True(Host.WaitFor(() => { lock (Device.Sync) { return Device.Displays.FindAll(d => d.Mapped).SequenceEqual(new[] { output }); } }));
            // the caste's next update reaches the task (GraphicsCasteValueChanges), which reads the displays again
            SGraphicsCaste caste = (SGraphicsCaste)runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            task.GetType().GetMethod("RefreshData", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SGraphicsCaste) }, null).Invoke(task, new object[] { caste });
            IStep bridge = task.FirstStep.NextStep;
            bridge.PrepareStep();
            bridge.ShowStep(task);
            Assert.Equal(new[] { "show" }, calls);
        }
    }
}
