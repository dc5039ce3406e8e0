/*
 * Drives the MMVideo wizard aspect's quick tasks against a Runtime hosted in this process, through
 * the same ShowStep and HideStep calls the Wizard makes, and checks what then reaches the
 * Runtime's video aspect. Aspect sets WZUI's static Runtime and form by reflection, wraps the
 * Runtime's first adapter in fake caste and adapter handles, builds WZ_MMVideo and puts its client
 * on the shared Panel, so each test calls it before showing a step. ShownWhole then finds a step's
 * form among the Panel's controls. Each test that applies a change puts back the video settings it
 * read first and applies again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Video.Tests
{
    /// <summary>
    /// The MMVideo wizard's tasks over the Runtime in this process: the wizard aspect made on the first adapter and its
    /// client started on a panel the size of the Wizard's step panel; a step shown there, the user's choice made on its
    /// form, and the step left with Finish, which applies through the wizard's runtime.
    /// </summary>
    public class MMVideoWizardTests
    {
        /// <summary>
        /// One panel for the whole class; Aspect puts each new aspect's client on it, and the tests
        /// find their controls under it by name.
        /// </summary>
        private static readonly Panel Panel = new Panel { Size = new Size(624, 310) };

        /// <summary>The wizard aspect on the Runtime's first adapter, its client on a panel the size of WizardForm's panelPlugIn.</summary>
        private static IWZAspect Aspect(InProcessRuntime runtime)
        {
            // WZUI reads the Runtime and the Wizard form from these private static fields, so they
            // are set by reflection because no Wizard is running; the form is a fake.
            typeof(WZUI).GetField("Runtime_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, runtime.Component);
            typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Fake<IWZForm>().Object);
            SCaste caste = runtime.Component.GetSCaste(SGraphicsCaste.CasteName);
            // The fakes answer only the members listed: the caste handle returns the Runtime's
            // Graphics caste and its caste name.
            HCaste hCaste = new Fake<HCaste>().On("get_SCaste", a => caste).On("get_InstanceName", a => SGraphicsCaste.CasteName).Object;
            // The adapter handle returns the Runtime's first adapter, the caste handle above and
            // an empty aspect list.
            HAdapter adapter = new Fake<HAdapter>().On("get_SAdapter", a => caste.ICaste.GetSAdapter(0)).On("get_Caste", a => hCaste)
                .On("get_AspectList", a => new List<HAspect>()).Object;
            // WZ_MMVideo's constructor is non-public, so it is built by reflection from the fake
            // adapter and the video settings the Runtime holds now.
            IWZAspect aspect = (IWZAspect)Activator.CreateInstance(typeof(WZ_MMVideo), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { adapter, MMVideoTests.Video(runtime) }, null);
            // The steps shown later lay their forms out on this client.
            aspect.Initialize_Client(Panel);
            return aspect;
        }

        /// <summary>The step's form, which every control of it shows in, inside the step.</summary>
        private static Control ShownWhole(string control)
        {
            // Takes the first control of that name anywhere under the Panel; an empty Find result
            // makes the [0] throw IndexOutOfRangeException, which means the step did not show the
            // control.
            Control form = Panel.Controls.Find(control, true)[0];
            // Climbs the parent chain to the Panel's direct child, which is the step's form.
            while (form.Parent != Panel)
            {
                form = form.Parent;
            }
            // The form must fit inside the Panel's client area, and each direct child must fit
            // inside the form; a failure names the child that is cut off.
            Assert.True(Panel.ClientRectangle.Contains(form.Bounds));
            foreach (Control shown in form.Controls)
            {
                Assert.True(form.ClientRectangle.Contains(shown.Bounds), shown.Name);
            }
            return form;
        }

        [Fact]
        public void The_video_adjustments_step_shows_its_presets_and_application_box_and_applies_the_preset_chosen()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                SMMVideo before = MMVideoTests.Video(runtime);
                // QuickTasks[0] is the video adjustments task, whose step holds the presets list
                // and the application check box.
                ITask task = Aspect(runtime).QuickTasks[0];
                task.FirstStep.ShowStep(task);

                // Fails if the preset box, or any control beside it on the form, is cut off.
                ShownWhole("cbListPresets");
                ((CheckBox)Panel.Controls.Find("chboxApplication", true)[0]).Checked = false;
                ((ComboBox)Panel.Controls.Find("cbListPresets", true)[0]).SelectedIndex = 2;
                // Passing true leaves the step as Finish does and applies the choices, so the
                // values are read back from the Runtime after it.
                task.FirstStep.HideStep(task, true);
                SMMVideo applied = MMVideoTests.Video(runtime);
                // These are read before the restore below, so the asserts check what Finish
                // applied.
                int preset = applied.mainSetFeature.mainSet.Current;
                bool applicationDecides = applied.overlayFeature.appDecide.Current;

                // (the video settings the other tests start from)
                applied.mainSetFeature.mainSet.Requested = before.mainSetFeature.mainSet.Current;
                applied.overlayFeature.appDecide.Requested = before.overlayFeature.appDecide.Current;
                applied.IAspect.Put(applied, false, PutType.Client);
                runtime.Component.Apply();
                // The asserts come after the restore, so a failing assert still leaves the
                // settings as they were found.
                Assert.Equal((int)MAINOVERLAYSET.MAIN_PRESET3, preset);
                Assert.False(applicationDecides);
            }
        }

        [Fact]
        public void The_video_adjustments_step_shown_again_keeps_the_driver_s_read_backs_blocked_a_whole_interval_from_that_show()
        {
            // (the user's block length, three seconds, read on each show)
            string[] setting = { "Wizard", SGraphicsCaste.CasteName, "MMVideo" };
            // This is written before the Runtime and the aspect are made, and the finally deletes
            // it so the other tests get the default length.
            Settings.WriteSetting(setting, "BlockEvent_DurationMS", "3000");
            try
            {
                using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
                {
                    IWZAspect aspect = Aspect(runtime);
                    // The aspect's private blocker and the Runtime aspect's static list of blocks
                    // on the driver's query events are both reached by reflection; the test asks
                    // whether the blocker is still in that list.
                    object blocker = typeof(WZ_MMVideo).GetField("blocker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aspect);
                    IList<IMBRO> blocks = (IList<IMBRO>)Type.GetType("VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime.RT_MMVideo, CLI.Aspect.MMVideo.Graphics.Runtime")
                        .GetField("blockingGDQueryVideoValuesEventList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                    ITask task = aspect.QuickTasks[0];
                    task.FirstStep.ShowStep(task);
                    // Passing false leaves the step without applying; this leaving starts a block
                    // of the 3000 ms set above.
                    task.FirstStep.HideStep(task, false);
                    // Trace: the first leave at about t=0 blocks until about t=3000. The second
                    // show at t≈2000 must extend the block to about t≈5000. At t≈3500, only the
                    // second show's block can keep the blocker in the list.
                    Thread.Sleep(2000);

                    task.FirstStep.ShowStep(task);
                    // (past the end of the block the first show's leaving started, short of the second show's)
                    Thread.Sleep(1500);
                    bool blocked = blocks.Contains((IMBRO)blocker);
                    task.FirstStep.HideStep(task, false);

                    Assert.True(blocked);
                }
            }
            finally
            {
                Settings.DeleteSetting(setting, "BlockEvent_DurationMS");
            }
        }

        [Fact]
        public void The_video_display_mode_step_shows_its_theater_mode_choices_and_applies_the_one_chosen()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                SMMVideo before = MMVideoTests.Video(runtime);
                // QuickTasks[1] is the display mode task, whose step holds cbCloneMode and the
                // rbResize and rbSource buttons.
                ITask task = Aspect(runtime).QuickTasks[1];
                task.FirstStep.ShowStep(task);

                ShownWhole("cbCloneMode");
                ComboBox clone = (ComboBox)Panel.Controls.Find("cbCloneMode", true)[0];
                // Moves to the next entry and wraps from the last entry to the first, so with more
                // than one entry the choice differs from the one shown. For example, with 4
                // entries, index 3 becomes 0.
                clone.SelectedIndex = (clone.SelectedIndex + 1) % clone.Items.Count;
                // The requested mode is read straight after the change and before Finish, and it
                // is what Finish must make Current.
                int chosen = MMVideoTests.Video(runtime).theaterFeature.displayMode.Requested;
                task.FirstStep.HideStep(task, true);
                SMMVideo applied = MMVideoTests.Video(runtime);
                int displayMode = applied.theaterFeature.displayMode.Current;

                // (the video settings the other tests start from)
                applied.theaterFeature.displayMode.Requested = before.theaterFeature.displayMode.Current;
                applied.IAspect.Put(applied, false, PutType.Client);
                runtime.Component.Apply();
                // This proves that a change was made, not a rewrite of the same value.
                Assert.NotEqual(before.theaterFeature.displayMode.Current, chosen);
                Assert.Equal(chosen, displayMode);
            }
        }

        [Fact]
        public void The_clone_mode_chosen_in_the_display_mode_step_stays_chosen_when_its_box_is_entered_again()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                SMMVideo before = MMVideoTests.Video(runtime);
                ITask task = Aspect(runtime).QuickTasks[1];
                task.FirstStep.ShowStep(task);

                ComboBox clone = (ComboBox)Panel.Controls.Find("cbCloneMode", true)[0];
                // (Fullscreen is the entry before Standard, the last)
                int fullscreen = clone.Items.Count - 2;
                clone.SelectedIndex = fullscreen;
                int chosen = MMVideoTests.Video(runtime).theaterFeature.displayMode.Requested;
                // OnEnter is protected, so it is invoked by reflection to raise Enter as focusing
                // the box would; the box must still show the chosen index afterwards.
                typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(clone, new object[] { EventArgs.Empty });
                int shown = clone.SelectedIndex;
                task.FirstStep.HideStep(task, true);
                SMMVideo applied = MMVideoTests.Video(runtime);
                int displayMode = applied.theaterFeature.displayMode.Current;

                // (the video settings the other tests start from)
                applied.theaterFeature.displayMode.Requested = before.theaterFeature.displayMode.Current;
                applied.IAspect.Put(applied, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(fullscreen, shown);
                Assert.Equal(chosen, displayMode);
            }
        }

        [Fact]
        public void The_video_display_mode_task_run_again_shows_the_scaling_the_runtime_holds_now()
        {
            using (InProcessRuntime runtime = new InProcessRuntime("RT_MMVideo", "CLI.Aspect.MMVideo.Graphics.Runtime"))
            {
                // The scaling held before the task runs; another client puts it back below.
                int before = MMVideoTests.Video(runtime).theaterFeature.theaterSettings.Current;
                ITask task = Aspect(runtime).QuickTasks[1];
                task.FirstStep.ShowStep(task);
                RadioButton resize = (RadioButton)Panel.Controls.Find("rbResize", true)[0];
                bool resizedBefore = resize.Checked;
                ((RadioButton)Panel.Controls.Find(resizedBefore ? "rbSource" : "rbResize", true)[0]).Checked = true;
                task.FirstStep.HideStep(task, true);

                // (the scaling put back by another client of the Runtime, as the Dashboard's video page does)
                SMMVideo other = MMVideoTests.Video(runtime);
                // The Runtime now holds the first show's scaling again, unlike what the step's
                // last Finish applied.
                other.theaterFeature.theaterSettings.Requested = before;
                other.IAspect.Put(other, false, PutType.Client);
                runtime.Component.Apply();
                // The second show must read the Runtime's current scaling, so rbResize must match
                // its state at the first show.
                task.FirstStep.ShowStep(task);
                bool shownResized = resize.Checked;
                // Left without applying, so the Runtime keeps the restored scaling.
                task.FirstStep.HideStep(task, false);
                Assert.Equal(resizedBefore, shownResized);
            }
        }
    }
}
