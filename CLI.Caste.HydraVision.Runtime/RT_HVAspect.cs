using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.HydraVision.Runtime
{
    /// <summary>
    /// What the HydraVision aspects that keep their values in the registry for HydraVision's engine share: an
    /// unapplied request goes back to the current value, a factory reset requests each default, a client gets a
    /// copy of the state, and an engine window is waited for after the engine was told to open or close it.
    /// </summary>
    public abstract class RT_HVAspect : RTAspect
    {
        private static readonly int LoadUnloadTimeOut = 15;

        protected RT_HVAspect(string name, HAdapter adapter, object lockCCAA)
            : base(name, adapter, lockCCAA, SHVCaste.CasteName)
        {
        }

        /// <summary>The aspect's own state, which DoGet copies.</summary>
        protected abstract SAspect State { get; }

        /// <summary>Adds the aspect to its adapter with the state read from the registry, and tells the clients.</summary>
        protected static CheckType Add(HAdapter adapter, RT_HVAspect aspect)
        {
            adapter.AspectList.Add(aspect);
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = true;
            aspect.HasUpdated.Dirty = true;
            aspect.ChangeAndNotify();
            return CheckType.CheckType_Success;
        }

        public override void Destroy()
        {
        }

        protected override void DoCancel()
        {
            foreach (Feature feature in State.Features)
            {
                foreach (IWriteable control in feature.Writeables)
                {
                    if (control.UnApplied()) { control.SetRequestedValue(control.GetCurrentValue()); }
                }
            }
        }

        protected override void DoFactory()
        {
            DoCancel();
            foreach (Feature feature in State.Features)
            {
                foreach (IWriteable control in feature.Writeables)
                {
                    if (!control.AtDefault()) { control.SetRequestedValue(control.GetDefaultValue()); }
                }
            }
            if (MadeChanges)
            {
                DoApply();
            }
        }

        protected override void PreNotify()
        {
            State.NoteChange();
            SAspect = DoGet() as SAspect;
        }

        protected override void PostNotify()
        {
        }

        protected override SCCAA DoRealGet()
        {
            return State;
        }

        protected static int Value(RegistryKey key, string name, int fallback)
        {
            object value = key == null ? null : key.GetValue(name);
            return value is int ? (int)value : fallback;
        }

        /// <summary>Waits, as long as the desktop manager takes to start or stop, until the window is there or gone as wanted.</summary>
        protected static void WaitForWindow(string className, string title, bool wanted)
        {
            DateTime start = DateTime.Now;
            while (wanted != (User32APIs.FindWindow(className, title) != IntPtr.Zero) && DateTime.Now - start < TimeSpan.FromSeconds(LoadUnloadTimeOut))
            {
                Thread.Sleep(100);
            }
        }
    }
}
