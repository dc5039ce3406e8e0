[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Runtime.Tests")]

namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using System.Diagnostics;
    using System.IO;
    #endregion

    /// <summary>
    /// How a component reaches the objects that the program's other processes publish, and how it asks for a
    /// component to be started ("MOM": Start &lt;component&gt; [arguments], Restart).
    /// </summary>
    public static class Communications
    {
        public const string CLI_EXE = "CLI.EXE.exe";

        /// <summary>
        /// The object published as objectName in this process or another; null when none answers.
        /// </summary>
        public static object ConnectToObject(string objectName)
        {
            return Services.ConnectToObject(objectName);
        }

        public static void PublishObject(MarshalByRefObject obj, string objectName)
        {
            Services.PublishObject(obj, objectName);
        }

        public static void UnPublishObject(string objectName)
        {
            Services.UnPublishObject(objectName);
        }

        /// <summary>
        /// Starts CLI.EXE from the program's folder as a new process: "Start Dashboard -hideSplashScreen" runs
        /// the component Dashboard with the argument -hideSplashScreen, "Restart" runs this process's component
        /// again. False when the request is unknown or the process cannot be started.
        /// </summary>
        public static bool CallMOM(params string[] args)
        {
            ProcessStartInfo start = MOMStartInfo(args);
            if (start == null)
            {
                LogMessages.LogError("Unknown MOM request: " + (args == null ? "null" : string.Join(" ", args)));
                return false;
            }
            try
            {
                Process.Start(start).Dispose();
                return true;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "Starting " + start.FileName + " " + start.Arguments);
                return false;
            }
        }

        /// <summary>
        /// The command a MOM request runs; under Mono the exe is run by mono. Null for an unknown request.
        /// </summary>
        internal static ProcessStartInfo MOMStartInfo(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return null;
            }
            string[] cli;
            if (string.Equals(args[0], "Start", StringComparison.OrdinalIgnoreCase) && args.Length > 1)
            {
                cli = new string[args.Length - 1];
                Array.Copy(args, 1, cli, 0, cli.Length);
            }
            else if (string.Equals(args[0], "Restart", StringComparison.OrdinalIgnoreCase))
            {
                cli = new string[] { Services.Name };
            }
            else
            {
                return null;
            }
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(folder, CLI_EXE);
            string arguments = string.Join(" ", Array.ConvertAll(cli, Quote));
            ProcessStartInfo start = null == Type.GetType("Mono.Runtime")
                ? new ProcessStartInfo(exe, arguments)
                : new ProcessStartInfo("mono", Quote(exe) + " " + arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            return start;
        }

        private static string Quote(string argument)
        {
            return argument.Length > 0 && argument.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0
                ? argument
                : "\"" + argument.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Gives back the memory of the objects that are gone, after a large rebuild of the CCAA tree.
        /// </summary>
        public static void TrimGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
