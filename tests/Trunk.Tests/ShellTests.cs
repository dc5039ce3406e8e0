/*
 * Probe is a minimal component that stores its arguments and a ran flag as AppDomain data, which
 * ShellTests then read back. The shell test builds the component entry from XML that points at
 * Trunk.Tests, this test assembly. It then initialises a Client shell with startup options, checks
 * option lookup and runs the component. A second test builds an entry by hand for an assembly that
 * cannot be loaded and expects both Initialize and Run to fail.
 */
using System;
using System.Collections;
using System.IO;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.CLI.Component.Probe
{
    /// <summary>
    /// A component that the tests' manifest names; it tells the test domain what it was given and that it ran.
    /// </summary>
    public sealed class Probe : BComponents
    {
        public Probe(IShell iShell, string[] args)
            : base("Probe", iShell, args)
        {
            // The arguments are joined with single spaces, so { "-overdrive3", "0" } is stored as
            // "-overdrive3 0".
            AppDomain.CurrentDomain.SetData("Probe.Args", string.Join(" ", args));
        }

        public override bool Run()
        {
            // Setting the flag in the shared AppDomain lets the test see that Run was called on
            // this instance.
            AppDomain.CurrentDomain.SetData("Probe.Ran", true);
            return true;
        }

        public override void Cleanup()
        {
        }

        public override void PleaseExit()
        {
        }
    }
}

namespace VELVIVEX.Trunk.Tests
{
    public class ShellTests
    {
        [Fact]
        public void The_shell_loads_and_runs_the_component_that_the_manifest_names()
        {
            bool read;
            XComponent probe = ManifestTests.Read(
                "<ace version=\"1\"><component name=\"Probe\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"Trunk.Tests\" ext=\"dll\"/></component></ace>", out read).Components.Find("Probe") as XComponent;
            // The location file Trunk.Tests is relative, so the current directory is set to bin,
            // where the test assembly is.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Shell shell = new Client();

            Assert.True(shell.Initialize("Probe", probe, new ArrayList { "-overdrive3", "0" }));
            Assert.Equal("-overdrive3 0", AppDomain.CurrentDomain.GetData("Probe.Args"));
            // "-OverDrive3" matches the "-overdrive3" that was passed, so the lookup ignores case.
            // "-multivpu" was never passed.
            Assert.True(shell.IsStartupOption("-OverDrive3"));
            Assert.False(shell.IsStartupOption("-multivpu"));
            Assert.True(shell.Run(new string[0], "Probe"));
            Assert.Equal(true, AppDomain.CurrentDomain.GetData("Probe.Ran"));
        }

        [Fact]
        public void A_component_that_cannot_be_loaded_fails_the_initialisation()
        {
            // Built by hand without a manifest, naming a library that is not in bin.
            XComponent missing = new XComponent(new XCommon("Missing", "PRIRETIA", null, "false"));
            missing.Location = new XLocation("CLI.Component.Missing", "dll", false);
            Shell shell = new Client();

            Assert.False(shell.Initialize("Missing", missing, null));
            // Run also reports false once Initialize has failed.
            Assert.False(shell.Run(new string[0], "Missing"));
        }
    }
}
