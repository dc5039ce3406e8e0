/*
 * Runs A4 smart sleep as a caste with one adapter that holds requests to stop and start services
 * and hands them to the Fuel engine. The caste's constructor asks the engine whether a driver
 * exists, and Initialize builds the adapter with that same flag, so both skip engine calls
 * together. Each object keeps a live state S. DoGet hands out a copy of it, DoRealGet the live
 * one, and PreNotify republishes a copy after S notes a change. On the adapter, DoPut takes a
 * client's requests and DoApply sends the unapplied ones to the engine; every path then resets the
 * requests to the lists in effect.
 */
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Fuel.Runtime
{
    /// <summary>
    /// The runtime A4 caste: A4 smart sleep, which the platform's power engine (Fuel) runs, as one adapter carrying
    /// the A4 aspect; like the Fuel adapter, the adapter passes requests to stop and start services to the engine.
    /// The user may use it while the engine answers.
    /// </summary>
    internal sealed class RT_A4Caste : RT_EngineCaste, IA4Caste
    {
        /// <summary>
        /// One lock shared by every instance of this caste and given to the base constructor.
        /// </summary>
        private static readonly object MyCasteLock = new object();
        private readonly Secured<Usability, Value_Usability> UsabilityA4Caste;
        private readonly SA4Caste S;

        public RT_A4Caste(HComponent comp)
            : base(SA4Caste.CasteName, comp, MyCasteLock)
        {
            lock (LockCCAA)
            {
                // When the engine offers no IA4_1 interface, the caste runs without a driver. The
                // same flag reaches the adapter in Initialize, and its DoApply then makes no
                // engine calls.
                NullDriver = !IsUserAuthorized;
                // The constructor fills the out parameters: the change and update flags and the
                // usability value set just below.
                S = new SA4Caste(this, comp as IComponent, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver, out UsabilityA4Caste);
                // The caste is marked usable whether or not a driver exists.
                UsabilityA4Caste.SetValue(new Usability(true));
            }
        }

        public bool IsUserAuthorized
        {
            // This asks the engine on each read, while NullDriver keeps the answer read once at
            // construction.
            get { return FuelEngine.GetFuelInterface<IA4_1>() != null; }
        }

        public override bool Initialize()
        {
            RT_A4Adapter adapter = new RT_A4Adapter(this, NullDriver);
            // The caste's single adapter joins AdapterList here, not in the constructor.
            AdapterList.Add(adapter);
            // Setup leaves both flags clear.
            HasChanges.Dirty = false;
            HasUpdated.Dirty = false;
            // SCaste starts as a new SA4Caste built from S, as DoGet builds it.
            SCaste = new SA4Caste(S);
            return true;
        }

        protected override void PreNotify()
        {
            // S notes the change before the copy is taken, so the published copy follows it.
            S.NoteChange();
            SCaste = DoGet() as SA4Caste;
        }

        /// <summary>
        /// The caste has nothing a client can change.
        /// </summary>
        protected override void DoPut(SCCAA clientSCaste)
        {
            // Only the type is checked, and nothing of the client's object is kept. A wrong type
            // goes to LogMessages.ReportNullArgumentAndThrowException.
            if (!(clientSCaste is SA4Caste))
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSCaste as SA4Caste");
            }
        }

        protected override SCCAA DoGet()
        {
            // A new SA4Caste built from S. DoRealGet, by contrast, returns S itself.
            return new SA4Caste(S);
        }

        protected override SCCAA DoRealGet()
        {
            return S;
        }
    }

    /// <summary>
    /// The A4 caste's one adapter: a request to stop or start services goes to the engine when applied (as the Fuel
    /// adapter's does), and the request then returns to the lists in effect.
    /// </summary>
    internal sealed class RT_A4Adapter : RTAdapter, IAdapter
    {
        /// <summary>
        /// One lock shared by every adapter instance and given to the base constructor.
        /// </summary>
        private static readonly object MyAdapterLock = new object();
        private readonly SA4Adapter S;

        public RT_A4Adapter(HCaste hCaste, bool nullDriver)
            : base(SA4Adapter.A4_ADAPTER_UDID, hCaste, MyAdapterLock)
        {
            // This is set before S is built because it is passed on to SA4Adapter.
            NullDriver = nullDriver;
            Secured<int, Value_int> displayIndex;
            Secured<bool, Value_bool> active, present;
            Secured<Usability, Value_Usability> usability;
            Secured<ServicesListStruct, Value_ServicesListStruct> stopCurrent, stopDefault, startCurrent, startDefault;
            lock (LockCCAA)
            {
                // Display index 0 goes to SA4Adapter. The out parameters return the secured values
                // set next and the four service lists.
                S = new SA4Adapter(SA4Adapter.A4_ADAPTER_NAME, SA4Adapter.A4_ADAPTER_UDID, 0, NullDriver, out displayIndex, out active, out present, this,
                    out HasChanges, out HasUpdated, ProfileControlling_, out usability, out stopCurrent, out stopDefault, out startCurrent, out startDefault);
                // The adapter reports itself active, present and usable, with or without a driver.
                active.SetValue(true);
                present.SetValue(true);
                usability.SetValue(new Usability(true));
                // Requests start equal to the lists in effect, so nothing is pending until a
                // client puts a request.
                CancelServices();
                HasChanges.Dirty = false;
                HasUpdated.Dirty = false;
                // SAdapter starts as a new SA4Adapter built from S, as DoGet builds it.
                SAdapter = new SA4Adapter(S);
            }
        }

        public override void Cleanup()
        {
        }

        public override void Destroy()
        {
        }

        private void CancelServices()
        {
            // Copies each list in effect into its request. Cancel, factory, refresh and apply all
            // end here, so no request stays pending after any of them.
            S.Services_.StopServices.Requested = S.Services_.StopServices.Current;
            S.Services_.StartServices.Requested = S.Services_.StartServices.Current;
        }

        protected override void DoCancel()
        {
            CancelServices();
            // Aspects are cancelled after the adapter's own requests.
            foreach (RTAspect aspect in AspectList) { aspect.Cancel(); }
        }

        protected override void DoFactory()
        {
            // A factory reset first cancels, then resets each aspect; the service lists themselves
            // only drop their pending requests.
            DoCancel();
            foreach (RTAspect aspect in AspectList) { aspect.Factory(); }
        }

        protected override void DoApply()
        {
            // Without a driver the requests are never sent and are simply discarded below.
            if (!NullDriver)
            {
                // Each list is sent only while UnApplied reports it pending, and stop requests go
                // before start requests.
                if (S.Services_.StopServices.UnApplied()) { RT_FuelAdapter.StopServices(S.Services_.StopServices.Requested.Services); }
                if (S.Services_.StartServices.UnApplied()) { RT_FuelAdapter.StartServices(S.Services_.StartServices.Requested.Services); }
            }
            // The requests fall back to the lists in effect whether or not they were sent.
            CancelServices();
            foreach (RTAspect aspect in AspectList) { aspect.Apply(); }
        }

        protected override void DoRefresh()
        {
            CancelServices();
            foreach (RTAspect aspect in AspectList) { aspect.Refresh(); }
        }

        protected override void DoRefresh(string[] aspectNames)
        {
            // The names are ignored, and every aspect is refreshed.
            DoRefresh();
        }

        protected override void PreNotify()
        {
            S.NoteChange();
            // Publishes a fresh copy after S notes the change, as the caste does.
            SAdapter = DoGet() as SAdapter;
        }

        protected override void PostNotify()
        {
        }

        protected override void DoPut(SCCAA clientSAdapter)
        {
            // Only the two requested lists are taken from the client; its lists in effect and its
            // other values are ignored.
            SA4Adapter client = clientSAdapter as SA4Adapter;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAdapter as SA4Adapter");
            }
            S.Services_.StopServices.Requested = client.Services_.StopServices.Requested;
            S.Services_.StartServices.Requested = client.Services_.StartServices.Requested;
        }

        protected override SCCAA DoGet()
        {
            return new SA4Adapter(S);
        }

        protected override SCCAA DoRealGet()
        {
            return S;
        }

        public override bool Supports(string aspectName)
        {
            // Every aspect name is accepted.
            return true;
        }
    }
}
