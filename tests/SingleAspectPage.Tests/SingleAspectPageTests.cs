using System;
using System.Threading;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using Xunit;

namespace VELVIVEX.SingleAspectPage.Tests
{
    /// <summary>
    /// The Demo aspect's page shown alone, against the Runtime in another process.
    /// </summary>
    public class SingleAspectPageTests : IClassFixture<RuntimeProcess>
    {
        private readonly RuntimeProcess runtime;

        public SingleAspectPageTests(RuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        [Fact]
        public void OK_applies_the_changes_of_the_page_through_the_Runtime()
        {
            int waitTime = runtime.Demo.waitTimeFeature.Control.Current == 12 ? 13 : 12;

            Assert.Null(PageDriver.RunInOwnDomain("OkButton_", waitTime, true));

            SDemoAspect demo = runtime.Demo;
            Assert.Equal(1, demo.screenSaverFeature.Control.Current);
            Assert.Equal(waitTime, demo.waitTimeFeature.Control.Current);
            Assert.True(demo.passwordFeature.Control.Current);
            Assert.False(demo.UnApplied());
        }

        [Fact]
        public void OK_on_the_Displays_Manager_page_leaves_the_keep_question_to_put_the_earlier_desktop_back()
        {
            int before = runtime.DesktopWidth;
            Assert.NotEqual(1280, before);

            Assert.Null(PageDriver.RunDisplaysManagerInOwnDomain("1280 x 1024"));

            Assert.Equal(1280, runtime.DesktopWidth);
            // the window has closed; the keep question it started (Reverting -displaysmanager) can still restore
            Assert.True(runtime.Graphics.IsRestoreAvailable());
            // and its countdown (15 s) answers No
            for (int i = 0; i < 400 && runtime.DesktopWidth != before; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(before, runtime.DesktopWidth);
        }

        [Fact]
        public void Cancel_leaves_the_Runtime_as_it_was()
        {
            SDemoAspect before = runtime.Demo;

            Assert.Null(PageDriver.RunInOwnDomain("CancelButton_", before.waitTimeFeature.Control.Current + 3, !before.passwordFeature.Control.Current));

            SDemoAspect after = runtime.Demo;
            Assert.Equal(before.waitTimeFeature.Control.Current, after.waitTimeFeature.Control.Current);
            Assert.Equal(before.passwordFeature.Control.Current, after.passwordFeature.Control.Current);
            Assert.Equal(before.screenSaverFeature.Control.Current, after.screenSaverFeature.Control.Current);
            Assert.False(after.UnApplied());
        }

        [Fact]
        public void Every_control_of_the_colour_and_SmartGart_pages_scrolls_into_the_window()
        {
            // the pages are taller than the window's page area: the hue slider and the retest button lie at their feet
            Assert.Empty(PageDriver.OutOfReachInOwnDomain("ADV: Monitor Properties -> Color CLARITY(tm) (root.sub.leaf)", "trackBarHue", "trackBarTemperature"));
            Assert.Empty(PageDriver.OutOfReachInOwnDomain("ADV: SmartGart (root)", "trackBarAGPSpeed", "buttonRetestAll"));
        }
    }

    /// <summary>
    /// The Displays Manager page shown alone over a card with a desktop per adapter.
    /// </summary>
    public class DisplaysManagerPageTests : IClassFixture<CousinsRuntimeProcess>
    {
        private readonly CousinsRuntimeProcess runtime;

        public DisplaysManagerPageTests(CousinsRuntimeProcess runtime)
        {
            this.runtime = runtime;
        }

        [Fact]
        public void The_second_desktop_turned_off_and_on_again_shows_its_settings_when_its_display_is_clicked_on_the_map()
        {
            Assert.NotEqual(runtime.Width(0), runtime.Width(1));

            string area = PageDriver.ShowSecondDesktopInOwnDomain();

            Assert.NotNull(area);
            Assert.StartsWith(runtime.Width(1) + " x", area);
        }
    }

    /// <summary>
    /// The Very Large Desktop page shown alone over a card of two GPUs, which the page (in this process) sees too.
    /// </summary>
    public class VeryLargeDesktopPageTests : IClassFixture<TwoGPUsRuntimeProcess>, IDisposable
    {
        public VeryLargeDesktopPageTests(TwoGPUsRuntimeProcess runtime)
        {
            Environment.SetEnvironmentVariable("SIMULATED_GPUS", "2");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SIMULATED_GPUS", null);
        }

        [Fact]
        public void A_grid_without_a_second_participant_is_refused_and_the_page_shows_it_without_an_error()
        {
            int logged = RuntimeProcess.Log.Length;

            Assert.Null(PageDriver.RefusedVeryLargeDesktopInOwnDomain("1x2"));

            // (the notice of the request, one participant in a 1x2 grid, reaches the page after the card's refusal)
            Assert.DoesNotContain("DivideByZeroException", RuntimeProcess.Log.Substring(logged));
        }
    }

    /// <summary>
    /// The component video formats page shown alone over a card with a smart dongle, which the page (in this process)
    /// sees too.
    /// </summary>
    public class ComponentVideoPageTests : IClassFixture<ComponentVideoRuntimeProcess>, IDisposable
    {
        public ComponentVideoPageTests(ComponentVideoRuntimeProcess runtime)
        {
            Environment.SetEnvironmentVariable("SIMULATED_CV", "smart+clone");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SIMULATED_CV", null);
        }

        [Fact]
        public void The_formats_page_closes_its_window_without_an_error()
        {
            int logged = RuntimeProcess.Log.Length;

            Assert.Null(PageDriver.OpenAndCloseInOwnDomain("ADV: Component Video -> Formats (root.sub.leaf)", "chbUseCustomSettings"));

            Assert.DoesNotContain("ObjectDisposedException", RuntimeProcess.Log.Substring(logged));
        }
    }
}
