using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Xunit.Sdk;

// Every test assembly compiles this file (Directory.Build.targets).
[assembly: VELVIVEX.Tests.SavedRegistry]

namespace VELVIVEX.Tests
{
    /// <summary>
    /// Ends the test domain only once Mono has saved the registry keys written in it. Mono saves a written key 3 s later, on a
    /// timer; a save falling due while xunit unloaded the domain had the timer thread aborted in the middle of sorting its
    /// timers (ThreadAbortException in Timer+TimerComparer.Compare, reported as unhandled), and the unload never returned.
    /// xunit makes the attribute before the first test, and its type's constructor hooks the domain's unload.
    /// </summary>
    internal sealed class SavedRegistryAttribute : BeforeAfterTestAttribute
    {
        static SavedRegistryAttribute()
        {
            AppDomain.CurrentDomain.DomainUnload += delegate
            {
                for (int i = 0; i < 600 && RegistrySaveDue(); i++) { Thread.Sleep(100); }
            };
        }

        private static bool RegistrySaveDue()
        {
            Type scheduler = typeof(Timer).GetNestedType("Scheduler", BindingFlags.NonPublic);
            object timers = scheduler.GetProperty("Instance").GetValue(null);
            FieldInfo callback = typeof(Timer).GetField("callback", BindingFlags.Instance | BindingFlags.NonPublic);
            lock (timers)
            {
                foreach (Timer timer in (List<Timer>)scheduler.GetField("list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timers))
                {
                    if ("DirtyTimeout" == ((TimerCallback)callback.GetValue(timer)).Method.Name) { return true; }
                }
            }
            return false;
        }
    }
}
