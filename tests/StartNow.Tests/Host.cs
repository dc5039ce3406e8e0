using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.Tests;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// What the tests share: a data folder of their own, the settings they write (removed again), the
    /// program's S-objects built through their constructors, and the start of CLI.EXE that CallMOM makes.
    /// </summary>
    internal static class Host
    {
        internal static readonly string DataHome = Path.Combine(Path.GetTempPath(), "StartNow.Tests." + Guid.NewGuid().ToString("N"));
        internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        internal const string ACE = @"Software\PRIRETIA\ACE";

        static Host()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Directory.SetCurrentDirectory(Bin);
            Wpf.Install();
        }

        /// <summary>
        /// Runs the static constructor before a test touches the program's view models.
        /// </summary>
        internal static void Ready()
        {
        }

        /// <summary>
        /// Builds a T with its fullest public constructor: the named arguments are given, the rest are null
        /// or zero; every out (and ref) argument the constructor hands back is in outs by its name.
        /// </summary>
        internal static T Make<T>(out Dictionary<string, object> outs, params object[] named)
        {
            ConstructorInfo ctor = typeof(T).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            ParameterInfo[] parameters = ctor.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                int at = Array.IndexOf(named, parameters[i].Name);
                if (at >= 0 && at % 2 == 0)
                {
                    args[i] = named[at + 1];
                }
                else if (!parameters[i].ParameterType.IsByRef && parameters[i].ParameterType.IsValueType)
                {
                    args[i] = Activator.CreateInstance(parameters[i].ParameterType);
                }
            }
            T made = (T)ctor.Invoke(args);
            outs = new Dictionary<string, object>();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].ParameterType.IsByRef)
                {
                    outs[parameters[i].Name] = args[i];
                }
            }
            return made;
        }

        /// <summary>
        /// Sets a Secured value the runtime would set.
        /// </summary>
        internal static void Set(object secured, object value)
        {
            secured.GetType().GetMethod("SetValue").Invoke(secured, new[] { value });
        }

        /// <summary>
        /// Every usability the constructor handed back (also those kept per feature): supported and visible to everyone.
        /// </summary>
        internal static void Usable(Dictionary<string, object> outs)
        {
            foreach (object value in outs.Values)
            {
                System.Collections.IDictionary perFeature = value as System.Collections.IDictionary;
                foreach (object secured in perFeature == null ? new[] { value } : perFeature.Values.Cast<object>())
                {
                    if (secured != null && secured.GetType().IsGenericType && secured.GetType().GetGenericArguments()[0] == typeof(Usability))
                    {
                        Set(secured, new Usability(true));
                    }
                }
            }
        }

        internal static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        internal static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        internal static string ReadUser(string key, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(ACE + @"\" + key))
            {
                return k == null ? null : k.GetValue(name) as string;
            }
        }

        internal static void DeleteUser(string key, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(ACE + @"\" + key, true))
            {
                if (k != null)
                {
                    k.DeleteValue(name, false);
                }
            }
        }

        /// <summary>
        /// The arguments of each "CLI.EXE.exe ..." that the action starts (as Communications.CallMOM starts it,
        /// a child of this process), waiting for the expected number; each such start is ended at once, by its id.
        /// </summary>
        internal static List<string[]> Starts(int expected, Action action)
        {
            HashSet<int> seen = new HashSet<int>(Children().Keys);
            List<string[]> starts = new List<string[]>();
            bool done = false;
            Thread watch = new Thread(() =>
            {
                for (int i = 0; i < 600 && (!Volatile.Read(ref done) || starts.Count < expected); i++)
                {
                    foreach (KeyValuePair<int, string[]> child in Children())
                    {
                        int exe = Array.FindIndex(child.Value, a => a.EndsWith(Communications.CLI_EXE));
                        // a child shows this program's command line until it has executed CLI.EXE
                        if (exe >= 0 && seen.Add(child.Key))
                        {
                            lock (starts) starts.Add(child.Value.Skip(exe + 1).ToArray());
                            try { Process.GetProcessById(child.Key).Kill(); } catch (Exception) { }
                        }
                    }
                    Thread.Sleep(5);
                }
            });
            watch.Start();
            try
            {
                action();
            }
            finally
            {
                Volatile.Write(ref done, true);
                watch.Join();
            }
            return starts;
        }

        /// <summary>
        /// Runs a job whose last step closes the StartNow window (StartNowMainViewModelController.Close). Close
        /// names WPF 4.5's Dispatcher.Invoke(Action), which Mono's WindowsBase lacks, so under Mono the job
        /// stops there with MissingMethodException, after what it did before; on .NET it goes on.
        /// </summary>
        internal static void ThenClose(Action job)
        {
            try
            {
                job();
            }
            catch (MissingMethodException e)
            {
                if (Type.GetType("Mono.Runtime") == null || !e.Message.Contains("Dispatcher.Invoke(System.Action)"))
                {
                    throw;
                }
            }
        }

        private static Dictionary<int, string[]> Children()
        {
            Dictionary<int, string[]> children = new Dictionary<int, string[]>();
            foreach (string task in Directory.GetDirectories("/proc/self/task"))
            {
                try
                {
                    foreach (string pid in File.ReadAllText(task + "/children").Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string cmdline = File.ReadAllText("/proc/" + pid + "/cmdline");
                        if (cmdline.Length > 0)
                        {
                            children[int.Parse(pid)] = cmdline.TrimEnd('\0').Split('\0');
                        }
                    }
                }
                catch (Exception) { }
            }
            return children;
        }
    }

    /// <summary>
    /// A stand-in, in this test process only, for the CLI objects the page controllers talk to: records each
    /// call, answers from what the test gave it, keeps the handlers added to its events.
    /// </summary>
    internal sealed class Double : RealProxy
    {
        internal readonly List<string> Calls = new List<string>();
        internal readonly List<object> Put = new List<object>();
        internal readonly Dictionary<string, Delegate> Events = new Dictionary<string, Delegate>();
        private readonly Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();

        internal Double(Type type) : base(type)
        {
        }

        internal static Double Of<T>()
        {
            return new Double(typeof(T));
        }

        internal Double On(string method, Func<object[], object> answer)
        {
            answers[method] = answer;
            return this;
        }

        internal T As<T>()
        {
            return (T)GetTransparentProxy();
        }

        internal int Count(string method)
        {
            lock (Calls) return Calls.Count(c => c == method);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            object[] args = call.Args;
            lock (Calls)
            {
                Calls.Add(method.Name);
                if (method.Name == "Put") { Put.Add(args[0]); }
            }
            object result = null;
            Func<object[], object> answer;
            if (method.Name.StartsWith("add_") || method.Name.StartsWith("remove_"))
            {
                string name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                Delegate handlers;
                Events.TryGetValue(name, out handlers);
                Events[name] = method.Name.StartsWith("add_") ? Delegate.Combine(handlers, (Delegate)args[0]) : Delegate.Remove(handlers, (Delegate)args[0]);
            }
            else if (answers.TryGetValue(method.Name, out answer))
            {
                result = answer(args);
            }
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
            {
                result = Activator.CreateInstance(method.ReturnType);
            }
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
