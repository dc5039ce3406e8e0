using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.SingleAspectPage.Tests
{
    /// <summary>
    /// The Runtime in a process of its own, started as a user starts it (CLI.EXE Runtime) once the manifest is
    /// registered; it publishes into the tests' data folder and keeps the user settings it writes (the screen saver
    /// of the Demo aspect among them) in a home folder of its own.
    /// </summary>
    public class RuntimeProcess : IDisposable
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "SingleAspectPage.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public RuntimeProcess() : this(null)
        {
        }

        /// <param name="variable">a SIMULATED_ setting of the card that the Runtime starts with (1)</param>
        protected RuntimeProcess(string variable) : this(variable, "1")
        {
        }

        /// <param name="variable">a SIMULATED_ setting of the card that the Runtime starts with</param>
        /// <param name="value">its value</param>
        protected RuntimeProcess(string variable, string value)
        {
            Directory.CreateDirectory(Path.Combine(DataHome, "home"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            // an earlier Runtime's addresses are not this one's
            if (Directory.Exists(Services.LocalAppDataPath + "Objects"))
            {
                Directory.Delete(Services.LocalAppDataPath + "Objects", true);
            }
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            using (Process register = Process.Start(new ProcessStartInfo("csharp", "manifest/register.csx") { WorkingDirectory = Path.GetFullPath(Path.Combine(bin, "..")), UseShellExecute = false }))
            {
                register.WaitForExit();
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "CLI.EXE.exe Runtime") { WorkingDirectory = bin, UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = Path.Combine(DataHome, "home");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (variable != null)
            {
                start.EnvironmentVariables[variable] = value;
            }
            process = Process.Start(start);
            for (int i = 0; i < 600 && !File.Exists(Path.Combine(Services.LocalAppDataPath + "Objects", "ProfileManager")); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The Demo aspect's state as the Runtime holds it on the first graphics adapter.
        /// </summary>
        internal SDemoAspect Demo
        {
            get
            {
                IComponent runtime = Services.ConnectToObject("Runtime") as IComponent;
                return runtime.GetSCaste("Graphics").ICaste.GetSAdapter(0).IAdapter.GetSAspect("DemoAspect") as SDemoAspect;
            }
        }

        /// <summary>What the Runtime and the pages have logged so far.</summary>
        internal static string Log
        {
            get { return File.ReadAllText(Path.Combine(DataHome, "PRIRETIA", "ACE", "ACE.log")); }
        }

        /// <summary>The graphics caste as the Runtime holds it.</summary>
        internal ICaste Graphics
        {
            get { return (Services.ConnectToObject("Runtime") as IComponent).GetSCaste("Graphics").ICaste; }
        }

        /// <summary>The width of the first adapter's desktop as the Runtime reads it from the card.</summary>
        internal int DesktopWidth
        {
            get { return Width(0); }
        }

        /// <summary>The width of an adapter's desktop as the Runtime reads it from the card.</summary>
        internal int Width(int adapter)
        {
            return ((SGraphicsAdapter)Graphics.GetSAdapter(adapter)).DisplaysManagerInfo.Mode.Control.Current.XRes;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>The Runtime over a card of two GPUs (SIMULATED_GPUS=2).</summary>
    public sealed class TwoGPUsRuntimeProcess : RuntimeProcess
    {
        public TwoGPUsRuntimeProcess() : base("SIMULATED_GPUS", "2")
        {
        }
    }

    /// <summary>The Runtime over a card with a smart North American component video dongle cloning the flat panel's desktop (SIMULATED_CV=smart+clone).</summary>
    public sealed class ComponentVideoRuntimeProcess : RuntimeProcess
    {
        public ComponentVideoRuntimeProcess() : base("SIMULATED_CV", "smart+clone")
        {
        }
    }

    /// <summary>The Runtime over a card that shows each desktop on an adapter of its own (SIMULATED_COUSINS).</summary>
    public sealed class CousinsRuntimeProcess : RuntimeProcess
    {
        public CousinsRuntimeProcess() : base("SIMULATED_COUSINS")
        {
        }
    }
}
