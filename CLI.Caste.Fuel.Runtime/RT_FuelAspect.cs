using System;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Fuel.Runtime
{
    /// <summary>
    /// Base of the runtime aspects that the Fuel engine drives (on the Fuel caste's adapter, and A4 on the A4 caste's):
    /// it puts a new aspect on its adapter with its first reading, takes a client's requested values, drops
    /// unapplied requests, requests the defaults, and publishes a copy of its state. A derived aspect reads the
    /// engine in DoRefresh (then calls DoCancel) and writes what was changed in DoApply.
    /// </summary>
    public abstract class RT_FuelAspect : RTAspect
    {
        protected RT_FuelAspect(string name, HAdapter adapter, object aspectLock, string casteName)
            : base(name, adapter, aspectLock, casteName)
        {
        }

        /// <summary>The aspect's live state.</summary>
        protected abstract SAspect State { get; }

        /// <summary>
        /// The Fuel engine's interface of that kind for an aspect on this adapter, or null when the engine has none.
        /// </summary>
        protected static T Engine<T>(HAdapter adapter) where T : class
        {
            if (adapter == null || adapter.AspectList == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            return FuelEngine.GetFuelInterface<T>();
        }

        /// <summary>
        /// Puts a new aspect on its adapter with its first reading, published as unchanged.
        /// </summary>
        protected static CheckType Place(HAdapter adapter, RT_FuelAspect aspect)
        {
            adapter.AspectList.Add(aspect);
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            aspect.PreNotify();
            return CheckType.CheckType_Success;
        }

        protected override void DoCancel()
        {
            foreach (Feature feature in State.Features)
            {
                foreach (IWriteable writeable in feature.Writeables)
                {
                    if (writeable.UnApplied()) { writeable.SetRequestedValue(writeable.GetCurrentValue()); }
                }
            }
        }

        protected override void DoFactory()
        {
            DoCancel();
            foreach (Feature feature in State.Features)
            {
                foreach (IWriteable writeable in feature.Writeables)
                {
                    writeable.SetRequestedValue(writeable.GetDefaultValue());
                }
            }
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Takes the requested values of a client's copy of the state (features and properties in the same order).
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SAspect client = clientSAspect as SAspect;
            if (client == null || client.GetType() != State.GetType())
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as " + State.GetType().Name);
            }
            for (int i = 0; i < State.Features.Length; i++)
            {
                for (int j = 0; j < State.Features[i].Writeables.Length; j++)
                {
                    State.Features[i].Writeables[j].SetRequestedValue(client.Features[i].Writeables[j].GetRequestedValue());
                }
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

        public override void Destroy()
        {
        }
    }
}
