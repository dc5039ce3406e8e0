using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using Xunit;

namespace VELVIVEX.ComponentVideo.Tests
{
    /// <summary>
    /// The component video wizard's tasks over the Runtime in this process, the dongle cloning the flat panel's
    /// desktop: each step is shown on a panel as the wizard shows it, the user's choice made on its form, and the
    /// step left forward (Finish or Next), which applies through the wizard's runtime and asks to keep a new mode.
    /// </summary>
    public partial class WizardTests : IClassFixture<CVRuntime>
    {
        private static readonly Assembly Wizard = Assembly.LoadFrom("CLI.Aspect.DeviceCV2.Graphics.Wizard.dll");
        private readonly CVRuntime cv;
        private readonly Panel panel = new Panel();
        private readonly IWZAspect aspect;

        public WizardTests(CVRuntime cv)
        {
            this.cv = cv;
            // the wizard's runtime and its form, which runs a step's apply on the calling thread (one for the process)
            if (WZUI.Runtime == null)
            {
                new WZUI(cv.Runtime.Component, "WZUI").SetIWZForm(new Fake<IWZForm>().On("Run", a => { ((WorkerThread)a[0])(); return null; }).Object);
            }
            ICaste caste = cv.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste;
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => cv.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName)).Object;
            // the wizard's adapter holds its own copy of the Runtime's, which a step's click changes and puts
            SAdapter own = null;
            HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => own ?? (own = caste.GetSAdapter(0))).On("get_Caste", a => hCaste).Object;
            aspect = new Fake<IWZAspect>().On("get_SAspect", a => cv.CV).On("get_PlugInPanel", a => panel).On("get_Adapter", a => adapter).Object;
        }

        private ITask Task(string name)
        {
            object strings = Activator.CreateInstance(Wizard.GetType("VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard.StringHolder"), true);
            return (ITask)Activator.CreateInstance(Wizard.GetType("VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard." + name),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { aspect, strings }, null);
        }

        /// <summary>The named control (of the form or control of that class, where more have one of that name).</summary>
        private T Find<T>(string name, string owner = null) where T : Control
        {
            return (T)panel.Controls.Find(name, true).First(c => owner == null || c.Parent.GetType().Name == owner);
        }

        /// <summary>Yes in the keep-or-revert dialog, once it shows.</summary>
        private static Timer AnswerYes()
        {
            return Answer("btnYes");
        }

        /// <summary>The named button of the keep-or-revert dialog, once it shows.</summary>
        private static Timer Answer(string button)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Revert_DisplaysManager" && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        private static bool Shows(int width, int height, int refreshRate)
        {
            Mode mode = CVRuntime.Output.Current;
            return mode.Width == width && mode.Height == height && mode.RefreshRate == refreshRate;
        }

        [Fact]
        public void The_content_viewing_task_shows_video_in_the_television_s_own_format_and_reads_it_back()
        {
            // the dongle's own formats (the user's may name one the panel can't show)
            SDeviceCV2 state = cv.CV;
            state.UseCustomSettings.Control.Requested = false;
            cv.Apply(state);
            ITask task = Task("WZ_DeviceCV2TaskQ_ContentViewing");
            task.FirstStep.ShowStep(task);
            Find<RadioButton>("rbVideo").Checked = true;
            using (AnswerYes())
            {
                task.FirstStep.HideStep(task, true);
            }

            Assert.True(Shows(720, 480, 30) || Shows(1280, 720, 60) || Shows(1920, 1080, 30));
            Mode flatPanel = Device.FindDisplay(0).Current;
            Assert.True(Shows(flatPanel.Width, flatPanel.Height, flatPanel.RefreshRate));
            task.FirstStep.ShowStep(task);
            Assert.True(Find<RadioButton>("rbVideo").Checked);
            Assert.True(Find<Label>("lblCurrentSetting").Visible);
        }

        [Fact]
        public void The_formats_step_applies_the_user_s_own_HDTV_formats_without_asking_to_keep_them()
        {
            ITask task = Task("WZ_DeviceCV2TaskE_CVSettings");
            task.FirstStep.ShowStep(task);
            Find<RadioButton>("rbCustomSetting").Checked = true;
            CheckedListBox formats = Find<CheckedListBox>("clbCustomSettings", "WZ_DeviceCV2SelectControlSmartNA");
            int item = formats.Items.IndexOf("1080i30");
            bool on = !formats.GetItemChecked(item);
            formats.SetItemChecked(item, on);
            task.FirstStep.HideStep(task, true);

            Assert.True(cv.CV.UseCustomSettings.Control.Current);
            Assert.Equal(on, cv.CV.FormatSettings.CustomSettings.Current.F_1080i30);
            Assert.Equal(on, CVRuntime.Output.Modes.Exists(m => m.Height == 1080 && m.RefreshRate == 30));
        }

        [Fact]
        public void The_display_settings_step_sets_the_desktop_to_a_format_the_television_takes()
        {
            ITask task = Task("WZ_DeviceCV2TaskE_CVSettings");
            IStep step = (IStep)task.GetType().GetField("step3", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(task);
            step.ShowStep(task);
            ComboBox modes = Find<ComboBox>("cbCVModes");
            // a format of the list that both displays of the desktop show, other than the current one
            Mode wanted = null;
            modes.SelectedIndex = modes.Items.Cast<string>().ToList().FindIndex(item =>
            {
                Match m = Regex.Match(item, @"\( (\d+) x (\d+) @ (\d\d)");
                wanted = new Mode(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), 32, int.Parse(m.Groups[3].Value));
                return !Shows(wanted.Width, wanted.Height, wanted.RefreshRate) && new[] { CVRuntime.Output, Device.FindDisplay(0) }.All(d =>
                    d.Modes.Exists(x => x.Width == wanted.Width && x.Height == wanted.Height && x.RefreshRate == wanted.RefreshRate));
            });
            modes.GetType().GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(modes, new object[] { EventArgs.Empty });
            using (AnswerYes())
            {
                step.HideStep(task, true);
            }

            Assert.True(Shows(wanted.Width, wanted.Height, wanted.RefreshRate));
        }
    }
}
