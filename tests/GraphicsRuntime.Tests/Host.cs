/*
 * Sets up what the Runtime tests share: a fresh data folder per run, the binaries folder as
 * working directory, and helpers to build and print modes and to poll for a condition.
 * InProcessRuntime writes a manifest into that folder and runs the Runtime through the shell's
 * non-public Initialize and Run on its own thread. RuntimeProcess registers the manifest and
 * starts CLI.EXE in a child process pointed at the same folder. The assembly attributes run
 * collections one at a time, in the order ByName gives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("VELVIVEX.GraphicsRuntime.Tests.ByName", "GraphicsRuntime.Tests")]

namespace VELVIVEX.GraphicsRuntime.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, manifest, published objects, profiles), the
    /// shell that CLI.EXE runs a component in, and the modes the tests set.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// A new folder name per run, GraphicsRuntime.Tests. followed by 32 hex digits, so separate
        /// runs do not share logs, published objects or profiles.
        /// </summary>
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "GraphicsRuntime.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs before the first use of any Host member. Both runtime classes make that use before
        /// starting a Runtime, so the folder, XDG_DATA_HOME and working directory are already in
        /// place.
        /// </summary>
        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
        }

        internal static ModeInfo Mode(int width, int height, int refreshRate)
        {
            ModeInfo mode = new ModeInfo();
            mode.Initialize();
            mode.XRes = width;
            mode.YRes = height;
            // Colour depth is fixed and Size leaves it out, so modes are compared by width, height
            // and refresh rate only.
            mode.ColourDepth = Bpp.High;
            mode.RefreshRate = refreshRate;
            return mode;
        }

        internal static string Size(ModeInfo mode)
        {
            // For example Mode(1280, 1024, 60) prints as 1280x1024@60.
            return mode.XRes + "x" + mode.YRes + "@" + mode.RefreshRate;
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            // Up to 600 checks 100 ms apart, about a minute; returns true at the first success and
            // false once the time runs out.
            for (int i = 0; i < 600; i++)
            {
                if (condition()) { return true; }
                Thread.Sleep(100);
            }
            return false;
        }

        internal static string ObjectFile(string objectName)
        {
            // LocalAppDataPath is joined to Objects by plain concatenation, so it must end with a
            // separator.
            return Path.Combine(Services.LocalAppDataPath + "Objects", objectName);
        }
    }

    /// <summary>
    /// The tests with a Runtime in this process run before those with one in another: a client's connection
    /// to the other process keeps the names it reached (Runtime, Component.Runtime) taken in this one.
    /// </summary>
    public sealed class ByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            // Ordinal order of display names, so 1 Runtime in this process sorts before 2 Runtime
            // in another process.
            return testCollections.OrderBy(collection => collection.DisplayName, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// The Runtime with the Graphics caste of manifest/Core.xml, in this process, run by the shell as CLI.EXE
    /// runs it, on a thread of its own.
    /// </summary>
    internal sealed class InProcessRuntime : IDisposable
    {
        private readonly Shell shell = new VELVIVEX.CLI.EXE.Client();
        private readonly Thread thread;

        internal InProcessRuntime(params string[] castes)
        {
            // Each caste name becomes one caste element: RT_PlatformCaste loads the Platform
            // runtime library and any other name the Graphics one, so with no names the component
            // has no castes.
            string entry = "";
            foreach (string caste in castes)
            {
                entry += "<caste name=\"" + caste + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"" +
                    (caste == "RT_PlatformCaste" ? "CLI.Caste.Platform.Runtime" : "CLI.Caste.Graphics.Runtime") + "\" ext=\"dll\"/></caste>";
            }
            string file = Path.Combine(Host.DataHome, "Runtime.xml");
            // Overwritten for each InProcessRuntime, so a manifest never carries castes over from
            // an earlier test.
            File.WriteAllText(file, "<ace version=\"1\"><component name=\"Runtime\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"CLI.Component.Runtime\" ext=\"dll\"/>" + entry + "</component></ace>");
            XManifestation manifest = new XManifestation();
            Assert.True(manifest.Read(file));
            XComponent component = manifest.Components.Find("Runtime") as XComponent;
            // Initialize and Run are not public, so they are called by reflection, with the
            // component's name, its manifest entry and an empty list.
            Assert.True((bool)typeof(Shell).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(shell, new object[] { component.Name, component, new ArrayList() }));
            thread = new Thread(() => typeof(Shell).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, new object[] { new string[0], "Runtime" }));
            thread.Start();
            // The constructor returns only once ProfileManager can be reached, taken as the sign
            // the Runtime has started.
            Assert.True(Host.WaitFor(() => Services.ConnectToObject("ProfileManager") != null));
        }

        internal InProcessRuntime() : this("RT_GraphicsCaste_2")
        {
        }

        internal IComponent Component
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        internal ICaste Caste
        {
            get { return Component.GetSCaste(SGraphicsCaste.CasteName).ICaste; }
        }

        internal SGraphicsAdapter Adapter
        {
            get { return (SGraphicsAdapter)Caste.GetSAdapter(0); }
        }

        public void Dispose()
        {
            (Services.ConnectToObject("Component.Runtime") as HComponent).PleaseExit();
            // Waits up to 30 seconds for Run to end after the exit request, failing the test
            // otherwise.
            Assert.True(thread.Join(30000));
            Services.UnPublishObject("Component.Runtime");
        }
    }

    /// <summary>
    /// The Runtime started as a user starts it (CLI.EXE Runtime, once the manifest is registered with the
    /// project's own step), in a process of its own.
    /// </summary>
    public sealed class RuntimeProcess : IDisposable
    {
        private readonly Process process;

        public RuntimeProcess()
        {
            // Runs the project's register script from the folder above Bin and waits for it to end
            // before the Runtime starts.
            ProcessStartInfo register = new ProcessStartInfo("csharp", "manifest/register.csx");
            register.WorkingDirectory = Path.GetFullPath(Path.Combine(Host.Bin, ".."));
            register.UseShellExecute = false;
            using (Process run = Process.Start(register))
            {
                run.WaitForExit();
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "CLI.EXE.exe Runtime");
            start.WorkingDirectory = Host.Bin;
            start.UseShellExecute = false;
            // The child uses the same data folder as this process, where ObjectFile looks for the
            // objects it publishes.
            start.EnvironmentVariables["XDG_DATA_HOME"] = Host.DataHome;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(start);
            // Waits for the child to write the ProfileManager object file.
            Host.WaitFor(() => File.Exists(Host.ObjectFile("ProfileManager")));
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        public void Dispose()
        {
            HComponent component = Services.ConnectToObject("Component.Runtime") as HComponent;
            // Asks the Runtime to exit only when it can still be reached, then kills the process
            // if it has not ended within 30 seconds.
            if (component != null)
            {
                component.PleaseExit();
            }
            if (!process.WaitForExit(30000))
            {
                process.Kill();
            }
        }
    }
}
