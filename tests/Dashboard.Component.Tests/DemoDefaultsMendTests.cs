using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using Xunit;

namespace VELVIVEX.Dashboard.Component.Tests
{
    /// <summary>
    /// Defaults of the Demo aspect's page (DB_DemoAspectForm.SetDefaults) as the Dashboard asks for them.
    /// </summary>
    [Collection("Dashboard")]
    public class DemoDefaultsMendTests
    {
        private readonly DashboardFixture fixture;

        public DemoDefaultsMendTests(DashboardFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Defaults_of_the_shown_screen_saver_page_request_the_default_screen_saver()
        {
            IDBTreeNodeLeaf leaf = fixture.Dashboard.Tree.FindLeaf("ScreenSaver", true);
            // The area shows the clicked page (the Dashboard's window holds one); its model is WPF's, so none is made.
            DBAspectAreaVMController area = new DBAspectAreaVMController(fixture.Dashboard.Controller, null);
            fixture.OnUI(() => ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Tag = leaf }));
            // (the page fills from the aspect's first notice, which comes on another thread: the user sees its list before Defaults)
            Control page = (Control)leaf.IDBControl.GetType().GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ComboBox list = (ComboBox)page.Controls.Find("cbScreenSaverList", true)[0];
            Assert.True(Host.WaitFor(() => list.Items.Count > 0));
            SDemoAspect demo = (SDemoAspect)leaf.IDBTreePages[0].IDBAspect.SAspect.IAspect.Get();
            try
            {
                fixture.OnUI(() => leaf.IDBControl.SetDefaults(leaf));

                demo = (SDemoAspect)demo.IAspect.Get();
                Assert.Equal(demo.screenSaverFeature.Control.Default, demo.screenSaverFeature.Control.Requested);
            }
            finally
            {
                demo = (SDemoAspect)demo.IAspect.Get();
                demo.screenSaverFeature.Control.Requested = demo.screenSaverFeature.Control.Current;
                demo.waitTimeFeature.Control.Requested = demo.waitTimeFeature.Control.Current;
                demo.passwordFeature.Control.Requested = demo.passwordFeature.Control.Current;
                demo.IAspect.Put(demo);
                fixture.OnUI(() => ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Tag = fixture.Dashboard.Tree }));
                fixture.OnUI(() => area.Destroy());
            }
        }
    }
}
