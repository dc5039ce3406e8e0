/*
 * Checks that a window component built with no reachable Runtime gives up with an
 * ApplicationException after at least four seconds. WindowProbe stands for such a component; its
 * Steps record the order of its overridden calls, which RuntimeClientTests reads once a Runtime is
 * up.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using Xunit;

namespace VELVIVEX.Client.Tests
{
    /// <summary>
    /// A client component with a window, in the form of the newest ones; it notes the steps of its run.
    /// </summary>
    public sealed class WindowProbe : ClientUIComponent
    {
        public WindowProbe(string[] args)
            : base("WindowProbe", args, new object(), new AutoResetEvent(false))
        {
        }

        public readonly List<string> Steps = new List<string>();

        protected override void ShowClient(string[] args) { }
        protected override void HideClient() { }
        protected override void DerivedPleaseExit() { }
        protected override void DerivedDetection() { Steps.Add("DerivedDetection"); }
        /// <summary>
        /// Create_UI must set control, since Destroy_UI disposes it.
        /// </summary>
        protected override void Create_UI() { Steps.Add("Create_UI"); control = new Form(); }
        protected override void Destroy_UI() { Steps.Add("Destroy_UI"); control.Dispose(); }
        protected override void DerivedRun() { Steps.Add("DerivedRun"); }
        protected override void PreRun() { }
    }

    /// <summary>
    /// Sharing the Runtime collection keeps this test from running alongside RuntimeClientTests,
    /// whose Runtime process would let the constructor connect.
    /// </summary>
    [Collection("Runtime")]
    public class ClientUITests
    {
        public ClientUITests()
        {
            // Reading DataHome runs Host's static setup before any component is built.
            Assert.NotNull(Host.DataHome);
        }

        [Fact]
        public void A_window_component_without_a_Runtime_reports_that_it_cannot_connect()
        {
            DateTime start = DateTime.Now;
            ApplicationException e = Assert.Throws<ApplicationException>(() => new WindowProbe(new string[0]));

            Assert.Equal("Cannot connect to Runtime", e.Message);
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(4));
        }
    }
}
