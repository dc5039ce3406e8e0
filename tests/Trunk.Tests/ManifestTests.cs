/*
 * Tests the manifest reader and its use by the real executable. Read writes the XML to a temporary
 * file, parses it with XManifestation.Read, deletes the file, and returns the manifest with the
 * success flag in read; ShellTests reuses it. The parsing tests cover components, castes and
 * aspects with their locations, helper libraries and generations. They also cover the stop at a
 * missing required attribute and the refusal of a root other than ace. One test runs CLI.EXE.exe
 * under mono many times against a fresh data folder, then reads that folder's ACE.log to confirm
 * that every start found the merged manifest.
 */
using System;
using System.Diagnostics;
using System.IO;
using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.Trunk.Tests
{
    public class ManifestTests
    {
        /// <summary>
        /// Internal so that ShellTests can build an XComponent from XML. The file is deleted as
        /// soon as Read returns, so the manifest must already hold everything it read.
        /// </summary>
        internal static XManifestation Read(string xml, out bool read)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            XManifestation manifest = new XManifestation();
            read = manifest.Read(file);
            File.Delete(file);
            return manifest;
        }

        [Fact]
        public void Reads_components_castes_aspects_and_their_locations()
        {
            bool read;
            XManifestation manifest = Read(
                "<ace version=\"2\">" +
                "<component name=\"Dashboard\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Dashboard\" ext=\"dll\"/>" +
                "<caste name=\"DB_GraphicsCaste\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Dashboard\" ext=\"dll\"/>" +
                "<aspect name=\"DisplaysManager\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Aspect.DisplaysManager.Graphics.Dashboard\" ext=\"dll\"/>" +
                "<location file=\"Common\" ext=\"dll\" helper=\"true\"/>" +
                "<generation version=\"5\"/>" +
                "</aspect></caste>" +
                "<caste name=\"RT_GraphicsCaste\" company=\"PRIRETIA\" filter=\"\">" +
                "<location file=\"CLI.Caste.Graphics.Runtime\" ext=\"dll\"/>" +
                "</caste></component></ace>", out read);

            Assert.True(read);
            // The root's version="2" becomes MajorVersion 2.
            Assert.Equal(2, manifest.MajorVersion);
            // "dashboard" in lower case finds the component named "Dashboard", so the lookup
            // ignores case.
            XComponent dashboard = manifest.Components.Find("dashboard") as XComponent;
            Assert.Equal("CLI.Component.Dashboard", dashboard.Location.File);
            Assert.Equal(2, dashboard.Castes.Count);
            // castes sort in the order the program loads them: the runtime caste first
            Assert.Equal("RT_GraphicsCaste", dashboard.Castes.Get(0).Name);
            // Find goes by name, whatever the sort order of the castes.
            XCasteBase caste = dashboard.Castes.Find("DB_GraphicsCaste");
            Assert.Equal("CLI.Caste.Graphics.Dashboard", caste.Location.File);
            XAspect aspect = caste.Aspects.Find("DisplaysManager");
            Assert.Equal("CLI.Aspect.DisplaysManager.Graphics.Dashboard", aspect.Location.File);
            // A location marked helper="true" goes to HelperLibraries rather than Location, so the
            // aspect's Location stays the first, non-helper file.
            Assert.Equal("Common", Assert.Single(aspect.HelperLibraries).File);
            // Each generation element adds its version number to Generations.
            Assert.Equal(new[] { 5 }, aspect.Generations);
        }

        [Fact]
        public void A_missing_required_attribute_stops_the_read()
        {
            bool read;
            // Wizard lacks the company attribute. Components before it are kept, and reading stops
            // there, so Help after it is lost as well.
            XManifestation manifest = Read(
                "<ace version=\"1\">" +
                "<component name=\"Reverting\" company=\"PRIRETIA\" multiInstance=\"false\"><location file=\"CLI.Component.Reverting\" ext=\"dll\"/></component>" +
                "<component name=\"Wizard\" multiInstance=\"false\"><location file=\"CLI.Component.Wizard\" ext=\"dll\"/></component>" +
                "<component name=\"Help\" company=\"PRIRETIA\" multiInstance=\"false\"><location file=\"CLI.Component.Help\" ext=\"dll\"/></component>" +
                "</ace>", out read);

            Assert.NotNull(manifest.Components.Find("Reverting"));
            Assert.Null(manifest.Components.Find("Wizard"));
            Assert.Null(manifest.Components.Find("Help"));
        }

        /// <summary>Starts "CLI.EXE &lt;component&gt;" from bin/ with the data folder given, as a user starts it.</summary>
        private static Process Start(string component, string dataHome)
        {
            // Runs the executable under mono from the test's bin folder. UseShellExecute must be
            // false for .NET to pass EnvironmentVariables to the child process.
            ProcessStartInfo start = new ProcessStartInfo("mono", "CLI.EXE.exe " + component) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false };
            // XDG_DATA_HOME points the started process's local data folder at dataHome, which is
            // where the log is read from below.
            start.EnvironmentVariables["XDG_DATA_HOME"] = dataHome;
            // MONO_IOMAP=all makes Mono match file paths regardless of case and of backslash
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        [Fact]
        public void Components_started_together_each_read_the_manifest_the_packages_merge_into()
        {
            // Format "N" gives 32 hex digits with no hyphens, so each run gets a folder of its
            // own.
            string dataHome = Path.Combine(Path.GetTempPath(), "Trunk.Tests." + Guid.NewGuid().ToString("N"));
            // Runs manifest/register.csx with the csharp interpreter from the folder above bin.
            // Its exit code is not checked.
            using (Process register = Process.Start(new ProcessStartInfo("csharp", "manifest/register.csx") { WorkingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")), UseShellExecute = false }))
            {
                register.WaitForExit();
            }
            // the user's first start, then two at a time (as the keep dialogs of two pages start after one OK)
            using (Process first = Start("Nobody", dataHome))
            {
                // Each process gets up to two minutes (120000 ms) to exit.
                Assert.True(first.WaitForExit(120000));
            }
            // Thirty pairs of concurrent starts after the first, 61 starts in all, give two
            // processes many chances to read the manifest at the same time.
            for (int pair = 0; pair < 30; pair++)
            {
                using (Process one = Start("Nobody", dataHome))
                using (Process other = Start("Nobody", dataHome))
                {
                    Assert.True(one.WaitForExit(120000));
                    Assert.True(other.WaitForExit(120000));
                }
            }

            // the starts found the manifest and looked the name up in it
            string log = File.ReadAllText(Path.Combine(dataHome, "PRIRETIA", "ACE", "ACE.log"));
            // Nobody is not in the manifest. So the lookup message, together with the absence of a
            // read failure, proves the starts parsed the manifest.
            Assert.DoesNotContain("The manifest could not be read", log);
            Assert.Contains("No component Nobody in the manifest", log);
            // The folder is removed only when every assert above passed.
            Directory.Delete(dataHome, true);
        }

        [Fact]
        public void A_root_that_is_not_ace_is_refused()
        {
            bool read;
            // The root is named manifest instead of ace, so Read reports false.
            Read("<manifest version=\"1\"/>", out read);
            Assert.False(read);
        }
    }
}
