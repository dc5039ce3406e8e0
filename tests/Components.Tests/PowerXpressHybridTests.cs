/*
 * Tests PowerXpressHybridForm built with a null first argument. The boolean picks the title: true
 * gives the lblPowerXpress key and false the hybrid one, each asserted as the key text itself.
 * Clicking the accept button must leave the form either disposed or hidden.
 */
using VELVIVEX.CLI.Component.PowerXpressHybrid;
using Xunit;

namespace VELVIVEX.Components.Tests
{
    public class PowerXpressHybridTests
    {
        [Fact]
        public void TheWindowShowsTheModeTheGraphicsCasteReports()
        {
            using (PowerXpressHybridForm px = new PowerXpressHybridForm(null, true))
            {
                Assert.Equal("lblPowerXpress.Text", px.Text);
            }
            using (PowerXpressHybridForm hybrid = new PowerXpressHybridForm(null, false))
            {
                Assert.Equal("lblPowerXpressHybrid.Text", hybrid.Text);
            }
        }

        [Fact]
        public void OKClosesTheWindow()
        {
            using (PowerXpressHybridForm form = new PowerXpressHybridForm(null, true))
            {
                form.Show();
                ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                Assert.True(form.IsDisposed || !form.Visible);
            }
        }
    }
}
