using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Fuel.Runtime
{
    /// <summary>
    /// The runtime Fuel caste: the machine's power management engine (Fuel) as one adapter, RT_FuelAdapter, which
    /// carries the Fuel aspects. The caste has no settings of its own; the user may use it while the engine answers.
    /// </summary>
    internal sealed class RT_FuelCaste : RT_EngineCaste, IFuelCaste
    {
        private static readonly object MyCasteLock = new object();
        private readonly Secured<Usability, Value_Usability> UsabilityFuelCaste;
        private readonly SFuelCaste S;

        public RT_FuelCaste(HComponent comp)
            : base(SFuelCaste.CasteName, comp, MyCasteLock)
        {
            lock (LockCCAA)
            {
                NullDriver = !IsUserAuthorized;
                S = new SFuelCaste(this, comp as IComponent, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver, out UsabilityFuelCaste);
                UsabilityFuelCaste.SetValue(new Usability(true));
            }
        }

        /// <summary>
        /// Whether the Fuel engine answers this user.
        /// </summary>
        public bool IsUserAuthorized
        {
            get { return FuelEngine.GetFuelInterface<IServices1>() != null; }
        }

        /// <summary>
        /// Adds the one Fuel adapter; false when it can't start.
        /// </summary>
        public override bool Initialize()
        {
            bool ret = false;
            RT_FuelAdapter adapter = new RT_FuelAdapter("Fuel", "FuelAdapterUDID", 0, this, NullDriver);
            if (adapter.Initialize())
            {
                AdapterList.Add(adapter);
                ret = true;
            }
            else
            {
                LogMessages.LogError("RT_FuelCaste : Could not initialize adapter 0 named " + adapter.InstanceName);
            }
            HasChanges.Dirty = false;
            HasUpdated.Dirty = false;
            SCaste = new SFuelCaste(S);
            return ret;
        }

        protected override void PreNotify()
        {
            S.NoteChange();
            SCaste = DoGet() as SFuelCaste;
        }

        /// <summary>
        /// The caste has nothing a client can change.
        /// </summary>
        protected override void DoPut(SCCAA clientSCaste)
        {
            if (!(clientSCaste is SFuelCaste))
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSCaste as SFuelCaste");
            }
        }

        protected override SCCAA DoGet()
        {
            return new SFuelCaste(S);
        }

        protected override SCCAA DoRealGet()
        {
            return S;
        }
    }

    /// <summary>
    /// Base of the castes over the platform's power engine (Fuel, A4): each holds its adapters, and passes a cancel,
    /// factory reset, apply or refresh on to them.
    /// </summary>
    internal abstract class RT_EngineCaste : RTCaste
    {
        protected RT_EngineCaste(string name, HComponent comp, object casteLock)
            : base(name, comp, casteLock)
        {
        }

        public override void Cleanup()
        {
        }

        protected override void DoCancel()
        {
            foreach (RTAdapter adapter in AdapterList) { adapter.Cancel(); }
        }

        protected override void DoFactory()
        {
            foreach (RTAdapter adapter in AdapterList) { adapter.Factory(); }
        }

        protected override void DoApply()
        {
            foreach (RTAdapter adapter in AdapterList) { adapter.Apply(); }
        }

        protected override void DoRefresh()
        {
            foreach (RTAdapter adapter in AdapterList) { adapter.Refresh(); }
        }

        protected override void DoRefresh(string[] adapterNames, string[] aspectNames)
        {
            DoRefresh();
        }

        protected override void PostNotify()
        {
        }
    }
}
