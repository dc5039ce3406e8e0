using System;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.ComponentVideo.Tests
{
    /// <summary>
    /// The content viewing task's desktop choice, as the user makes it.
    /// </summary>
    public partial class WizardTests : IDisposable
    {
        /// <summary>
        /// The wizard's end after each test: its steps drop the one form each keeps, so the next test's step shows a
        /// form of its own on that test's panel.
        /// </summary>
        public void Dispose()
        {
            Wizard.GetType("VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard.WZ_DeviceCV2").GetMethod("Cleanup_WZ").Invoke(null, null);
        }

        /// <summary>The desktop in 720p (among the formats chosen), whose optimized size is 1152x648.</summary>
        private void ShowIn720p()
        {
            SDeviceCV2 state = cv.CV;
            FormatsInfo formats = new FormatsInfo(state.FormatSettings.CustomSettings.Current);
            formats.F_720p60 = true;
            state.FormatSettings.CustomSettings.Requested = formats;
            state.UseCustomSettings.Control.Requested = true;
            cv.Apply(state);
            // (put until the card shows it: the adapter's update after the formats' apply may drop a request put before it,
            // as for the aspect in CVRuntime.Apply)
            Assert.True(Host.WaitFor(() =>
            {
                SGraphicsAdapter adapter = (SGraphicsAdapter)cv.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
                ModeInfo mode = adapter.DisplaysManagerInfo.Mode.Control.Requested;
                mode.XRes = 1280;
                mode.YRes = 720;
                mode.RefreshRate = 60;
                adapter.DisplaysManagerInfo.Mode.Control.Requested = mode;
                adapter.IAdapter.Put(adapter);
                cv.Runtime.Component.Apply();
                return Shows(1280, 720, 60);
            }));
        }

        [Fact]
        public void The_content_viewing_task_shows_the_desktop_in_the_optimized_size_of_the_television_s_format()
        {
            ShowIn720p();
            ITask task = Task("WZ_DeviceCV2TaskQ_ContentViewing");
            task.FirstStep.ShowStep(task);
            Find<RadioButton>("rbDesktop").Checked = true;
            using (AnswerYes())
            {
                task.FirstStep.HideStep(task, true);
            }

            Assert.True(Shows(1152, 648, 60));
            Mode flatPanel = Device.FindDisplay(0).Current;
            Assert.True(Shows(flatPanel.Width, flatPanel.Height, flatPanel.RefreshRate));
            task.FirstStep.ShowStep(task);
            Assert.True(Find<RadioButton>("rbDesktop").Checked);
            Assert.True(Find<Label>("lblCurrentSetting").Visible);
        }

        [Fact]
        public void The_content_viewing_task_asks_to_keep_the_mode_at_each_Finish_that_changes_it()
        {
            ShowIn720p();
            ITask task = Task("WZ_DeviceCV2TaskQ_ContentViewing");
            foreach (string choice in new[] { "rbDesktop", "rbVideo" })
            {
                task.FirstStep.ShowStep(task);
                Find<RadioButton>(choice).Checked = true;
                using (Timer yes = AnswerYes())
                {
                    task.FirstStep.HideStep(task, true);
                    // the timer stops once it has answered the keep dialog
                    Assert.False(yes.Enabled);
                }
            }

            Assert.True(Shows(1280, 720, 60));
        }

        [Fact]
        public void After_No_the_content_viewing_step_marks_the_mode_the_card_runs_and_the_refused_one_applies_again()
        {
            ShowIn720p();
            // the rollback's update of the adapter reaches the aspect on another thread, where it reads the card again and,
            // while it holds its state, tells the Runtime's listeners: this one, then the step's, which counts the notices
            // of its apply. A user chooses again after that: the notice, then the aspect's state (Get waits for it)
            System.Threading.Thread test = System.Threading.Thread.CurrentThread;
            int rollback = 0;
            bool told = false;
            NotifyComponent notice = state =>
            {
                if (System.Threading.Thread.CurrentThread == test) { if (0 == rollback && OperationType.Revert == state.OperationType) { rollback = state.OperationID; } }
                else if (0 != rollback && state.OperationID >= rollback) { told = true; }
            };
            cv.Runtime.Component.ComponentUpdated += notice;
            ITask task = Task("WZ_DeviceCV2TaskQ_ContentViewing");
            task.FirstStep.ShowStep(task);
            Find<RadioButton>("rbDesktop").Checked = true;
            using (Answer("btnNo"))
            {
                task.FirstStep.HideStep(task, true);
            }

            Assert.True(Shows(1280, 720, 60));
            Assert.True(Host.WaitFor(() => told));
            cv.CV.IAspect.Get();
            cv.Runtime.Component.ComponentUpdated -= notice;
            // (the wizard shows the step again)
            task.FirstStep.ShowStep(task);
            Assert.True(Find<RadioButton>("rbVideo").Checked);
            Find<RadioButton>("rbDesktop").Checked = true;
            using (Timer yes = AnswerYes())
            {
                task.FirstStep.HideStep(task, true);
                Assert.False(yes.Enabled);
            }

            Assert.True(Shows(1152, 648, 60));
        }
    }
}
