/*
 * Runs the Runtime as a separate mono process for client tests and stops it again. The constructor
 * first runs the manifest registration script with csharp in the folder above the test binaries.
 * It then launches CLI.EXE.exe Runtime and polls for the ProfileManager object file as its sign
 * that the Runtime is ready. Tests reach the running Runtime through Services.ConnectToObject to
 * read or apply PlatformFeature2. Dispose kills the process and deletes the object files it left,
 * so the next instance starts with none.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.Client.Tests
{
    /// <summary>
    /// The Runtime in a process of its own, started as a user starts it (CLI.EXE Runtime) once the manifest is
    /// registered with the project's own step; it publishes into the tests' data folder.
    /// </summary>
    public sealed class RuntimeProcess : IDisposable
    {
        internal const string Feature = "Platform/DisplaysManager/PlatformFeature2/PlatformFeature2_Control";
        private readonly Process process;

        public RuntimeProcess()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Run waits for the script to exit, so registration is complete before the Runtime
            // starts; its exit code is not checked here.
            Run("csharp", "manifest/register.csx", Path.GetFullPath(Path.Combine(bin, "..")));
            process = Start("CLI.EXE.exe Runtime");
            // Polls at most 600 times 100 ms, about 60 seconds; on timeout the constructor returns
            // anyway and does not throw.
            for (int i = 0; i < 600 && !File.Exists(ObjectFile("ProfileManager")); i++)
            {
                Thread.Sleep(100);
            }
        }

        internal IComponent Runtime
        {
            get { return Services.ConnectToObject("Runtime") as IComponent; }
        }

        /// <summary>
        /// The value the Runtime holds for the Platform caste's PlatformFeature2 on its first adapter.
        /// </summary>
        internal bool PlatformFeature2
        {
            // Reads the Requested value of the first adapter's control, not its Current value, so
            // a request shows here before it is applied.
            get { return ((SPlatformAdapter)Runtime.GetSCaste("Platform").ICaste.GetSAdapter(0)).PlatformFeature2.Control.Requested; }
            // bool.ToString gives "True" or "False", which is sent as text under the Feature path.
            set { Runtime.Apply(new Dictionary<string, object> { { Feature, value.ToString() } }); }
        }

        internal static Process Start(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments);
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            // Run sets the same XDG_DATA_HOME, so the registration script, the Runtime and the
            // tests all share one data home.
            start.EnvironmentVariables["XDG_DATA_HOME"] = Host.DataHome;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        internal static int Run(string program, string arguments, string folder)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Host.DataHome;
            using (Process run = Process.Start(start))
            {
                run.WaitForExit();
                return run.ExitCode;
            }
        }

        private static string ObjectFile(string objectName)
        {
            // "Objects" is appended straight onto LocalAppDataPath as a string, and only then is
            // the object name combined onto it.
            return Path.Combine(Services.LocalAppDataPath + "Objects", objectName);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            // File.Delete does not throw for a missing file in an existing folder, so names the
            // Runtime never published are simply passed over.
            foreach (string objectName in new[] { "Runtime", "ProfileManager", "HotKeyManager", "AEM", "Component.Runtime" })
            {
                File.Delete(ObjectFile(objectName));
            }
        }
    }
}
