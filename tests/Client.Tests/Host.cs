/*
 * Builds one-component manifests in the tests' data folder and calls the shell's internal methods
 * by reflection. Component writes and reads back an XML manifest whose castes come as markup from
 * Caste; Initialize and Run then hand a Shell the component name, its XComponent and the options,
 * and Call unwraps the exception reflection wraps.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.Client.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own (log, manifest, published objects), the manifest
    /// reader, and the shell's Initialize and Run, which CLI.EXE keeps internal.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// A new name for each run, a GUID in N form, so runs do not share a log or manifests.
        /// </summary>
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "Client.Tests." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs on the first use of Host, which is why the test classes read DataHome in their
        /// constructors: the environment is set before any component code runs.
        /// </summary>
        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// castes is markup inserted as it stands, empty for none; file names the component's
        /// assembly, this one by default, or for example CLI.Component.Load for the Load component.
        /// </summary>
        internal static XComponent Component(string name, string castes, string file = "Client.Tests")
        {
            string manifestFile = Path.Combine(DataHome, name + ".xml");
            File.WriteAllText(manifestFile, "<ace version=\"1\"><component name=\"" + name + "\" company=\"PRIRETIA\" multiInstance=\"false\">" +
                "<location file=\"" + file + "\" ext=\"dll\"/>" + castes + "</component></ace>");
            XManifestation manifest = new XManifestation();
            if (!manifest.Read(manifestFile))
            {
                // An unreadable manifest throws with its path rather than returning null.
                throw new InvalidDataException(manifestFile);
            }
            return manifest.Components.Find(name) as XComponent;
        }

        internal static string Caste(string name)
        {
            return "<caste name=\"" + name + "\" company=\"PRIRETIA\" filter=\"\"><location file=\"Client.Tests\" ext=\"dll\"/></caste>";
        }

        internal static bool Initialize(Shell shell, string name, XComponent xc, params string[] options)
        {
            // The options become the argument list, e.g. ProfileName=Gaming and -hide.
            return (bool)Call(shell, "Initialize", name, xc, new ArrayList(options));
        }

        internal static bool Run(Shell shell, string name)
        {
            // Run takes an empty argument array ahead of the name.
            return (bool)Call(shell, "Run", new string[0], name);
        }

        private static object Call(Shell shell, string method, params object[] arguments)
        {
            try
            {
                // Invoke wraps what the method throws in TargetInvocationException; rethrowing the
                // inner one lets tests assert its real type and message.
                return typeof(Shell).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
