/*
 * Drives a client component through the shell's internal Initialize and Run, by way of Host, and
 * checks how its castes are made and torn down. ClientProbe and ProbeCaste only record what they
 * were given and which teardown calls came, and ClientProbe.Last hands the test the instance the
 * shell creates. RefusedCaste returns false from Initialize, showing that such a caste keeps no
 * RefCaste, and that the component's Initialize is false when its only caste refuses and true when
 * another caste accepts.
 */
using System;
using System.Threading;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.CLI.Component.ClientProbe
{
    /// <summary>
    /// A client component in the form of the newest components; it notes what it was given and what happened.
    /// </summary>
    public sealed class ClientProbe : ClientNonUIComponent
    {
        public static object Locker = new object();
        /// <summary>
        /// Set by every constructor, so after Host.Initialize it holds the component the shell
        /// created from the name ClientProbe.
        /// </summary>
        public static ClientProbe Last;
        public string[] Given;
        public bool Published, CleanedUp;

        public ClientProbe(string[] args, AutoResetEvent cccContext)
            : base("ClientProbe", args, Locker, cccContext)
        {
            Given = args;
            Last = this;
        }

        protected override bool DerivedRun()
        {
            // True only while this instance is published under Component.ClientProbe, which the
            // first test expects during Run.
            Published = Services.ConnectToObject("Component.ClientProbe") == this;
            // The first test expects Host.Run to report true although this returns false.
            return false;
        }

        public override void Cleanup() { CleanedUp = true; }
        public override void PleaseExit() { }
        public override void Show(string[] args) { }
        public override void ShowMinimize() { }
        public override void ShowNormal() { }
    }
}

namespace VELVIVEX.Client.Tests
{
    /// <summary>
    /// A caste of a client component; it notes its component and its teardown.
    /// </summary>
    public sealed class ProbeCaste : ClientCaste
    {
        public bool Destroyed, CleanedUp;

        public ProbeCaste(HComponent hComponent)
            : base("ProbeCaste", hComponent, new object())
        {
        }

        public override bool Initialize() { return true; }
        public override void Cleanup() { CleanedUp = true; }
        public override void Destroy_Client() { Destroyed = true; }
    }

    /// <summary>
    /// A caste that finds nothing to show.
    /// </summary>
    public sealed class RefusedCaste : ClientCaste
    {
        public RefusedCaste(HComponent hComponent)
            : base("RefusedCaste", hComponent, new object())
        {
        }

        public override bool Initialize() { return false; }
        public override void Cleanup() { }
        public override void Destroy_Client() { }
    }

    public class ComponentTests
    {
        public ComponentTests()
        {
            // Reading DataHome runs Host's static setup first.
            Assert.NotNull(Host.DataHome);
        }

        [Fact]
        public void The_shell_creates_a_component_from_its_arguments_and_runs_it_with_its_castes()
        {
            // The manifest points ClientProbe and ProbeCaste at this test assembly.
            XComponent xc = Host.Component("ClientProbe", Host.Caste("ProbeCaste"));
            Shell shell = new VELVIVEX.CLI.EXE.Client();

            // The options after the component name reach the constructor as its args, in the same
            // order, as asserted below.
            Assert.True(Host.Initialize(shell, "ClientProbe", xc, "ProfileName=Gaming", "-hide"));
            CLI.Component.ClientProbe.ClientProbe probe = CLI.Component.ClientProbe.ClientProbe.Last;
            Assert.Equal(new[] { "ProfileName=Gaming", "-hide" }, probe.Given);
            // Initialize made the caste, kept it as the manifest entry's RefCaste and gave it the
            // probe as its component.
            ProbeCaste caste = Assert.IsType<ProbeCaste>(xc.Castes.Find("ProbeCaste").RefCaste);
            Assert.Same(probe, caste.Component);

            Assert.True(Host.Run(shell, "ClientProbe"));
            Assert.True(probe.Published);
            // Run ends with the caste destroyed and cleaned up, the component cleaned up, and
            // RefCaste cleared.
            Assert.True(caste.Destroyed && caste.CleanedUp && probe.CleanedUp);
            Assert.Null(xc.Castes.Find("ProbeCaste").RefCaste);
        }

        [Fact]
        public void A_caste_that_does_not_initialize_is_left_out()
        {
            // Built directly, without the shell, so Initialize can be called with the castes of
            // other manifests.
            CLI.Component.ClientProbe.ClientProbe probe = new CLI.Component.ClientProbe.ClientProbe(new string[0], new AutoResetEvent(false));

            XComponent refused = Host.Component("Refused", Host.Caste("RefusedCaste"));
            // With only the refusing caste, Initialize is false and no RefCaste is kept.
            Assert.False(probe.Initialize(refused.Castes));
            Assert.Null(refused.Castes.Find("RefusedCaste").RefCaste);

            XComponent both = Host.Component("Both", Host.Caste("RefusedCaste") + Host.Caste("ProbeCaste"));
            // One accepting caste makes Initialize true, while the refusing one still gets no
            // RefCaste.
            Assert.True(probe.Initialize(both.Castes));
            Assert.Null(both.Castes.Find("RefusedCaste").RefCaste);
            Assert.IsType<ProbeCaste>(both.Castes.Find("ProbeCaste").RefCaste);
        }
    }
}
