using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;

using VELVIVEX.Localization.Foundation.Private.Fuel;

namespace VELVIVEX.CLI.Caste.Fuel.Runtime
{
    /// <summary>
    /// Run-time Fuel Adapter implementation.
    /// </summary>
    internal sealed class RT_FuelAdapter : RTAdapter, IFuelAdapter
    {
        #region Data members

        #region Lock

        /// <summary>
        /// Synchronization lock.
        /// </summary>
        private static readonly object MyAdapterLock = new object();

        #endregion Lock

        #region Adapter, Aspect, and Addin level objects

        /// <summary>
        /// State-full object used to pass state info between run time and client side.
        /// </summary>
        private readonly SFuelAdapter S;
        private readonly Secured<Int32, Value_int> DisplayIndex;

        #region Part of SCCA architecture

        private readonly Secured<Boolean, Value_bool> Active_;
        internal readonly Secured<Boolean, Value_bool> Present_;
        private readonly Secured<Usability, Value_Usability> UsabilityFuelAdapter;

        #endregion Part of SCCA architecture

        private Secured<ServicesListStruct, Value_ServicesListStruct> CurrentStopServices_;
        private Secured<ServicesListStruct, Value_ServicesListStruct> CurrentStartServices_;

        private Secured<ServicesListStruct, Value_ServicesListStruct> DefaultStopServices_;
        private Secured<ServicesListStruct, Value_ServicesListStruct> DefaultStartServices_;

        #endregion Adapter, Aspect, and Addin level objects

        #endregion Data members

        #region Adapter, Aspect, and Addin level properties
    
        #region Part of SCCA architecture
        public Boolean Active
        {
            get
            {
                return Active_.Value.Value;
            }
            set
            {
                Active_.SetValue(value);
                // Set the transmission object to reflect the change.
                SAdapter = new SFuelAdapter(S);
            }
        }

        #endregion Part of SCCA architecture
        #endregion Adapter, Aspect, and Addin level properties

        #region Construction
        /// <summary>
        /// Constructor that sets various read only members.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="udid"></param>
        /// <param name="index"></param>
        /// <param name="hCaste"></param>
        /// <param name="isNulldriver"></param>
        public RT_FuelAdapter(String name, String udid, Int32 index, HCaste hCaste, Boolean isNulldriver )
            : base(udid, hCaste, MyAdapterLock)
        {
            NullDriver = isNulldriver;
            // Control the profile
            ProfileControlling_ = ProfileControllingOptions.None;


            // Construction happens under the base lock, which the constructor passes in as a
            // static object. Every instance of this adapter therefore shares one lock.
            lock (LockCCAA)
            {
                // Create the read/write subject object.
                S = new SFuelAdapter(name, udid, index, NullDriver, out DisplayIndex, out Active_, out Present_, this, out HasChanges, out HasUpdated, ProfileControlling_, out UsabilityFuelAdapter, out CurrentStopServices_, out DefaultStopServices_, out CurrentStartServices_, out DefaultStartServices_);
                


                // If creation fails, the error is reported and an exception is thrown before any
                // of the out-assigned Secured members are used.
                if (S == null)
                {
                    LogMessages.ReportErrorAndThrowException("Constructor failed to create an SFuelAdapter instance");
                }

                // Set the runtime property to reflect the state of the instance.
                Active_.SetValue(true);
                Present_.SetValue(true);
                UsabilityFuelAdapter.SetValue(new Usability(true));
                S.FriendlyName = Common.FriendlyAdapterName;

            }
        }

        #endregion Construction

        #region Class abstract methods

        /// <summary>
        /// The application needs to know when initialization is complete.
        /// </summary>
        public Boolean Initialize()
        {
            Boolean success = true;
            #region Prefill and clean
            // Share state information with client
            DoRefresh();
            // Make transmission object and Active_ consistent in the context of client.
            DoCancel();
            // Reset the read/write state to represent the initial read only value
            HasChanges.Dirty = false;
            HasUpdated.Dirty = false;
            // A copy is published so the client sees the cleaned state rather than the live
            // runtime object.
            SAdapter = new SFuelAdapter(S);
            #endregion Prefill and clean
            return success;
        }
        #endregion Class abstract methods

        #region Internal overridables

        /// <summary>
        /// Called when aggregate is being destroyed
        /// </summary>
        public sealed override void Cleanup()
        {
            base.Cleanup();
        }

        /// <summary>
        /// Called when aggregate is being destroyed
        /// </summary>
        public override void Destroy()
        {
        }

        #endregion Internal overridables

        #region Internal RTs
        private void InternalCancel()
        {
            #region Cancel
            // Cancel drops any pending request by resetting Requested to the Current lists for
            // both stop and start services. Refresh and the factory path reuse this same step.
            S.Services_.StopServices.Requested = S.Services_.StopServices.Current;
            S.Services_.StartServices.Requested = S.Services_.StartServices.Current;
            #endregion // Cancel
        }

        /// <summary>
        /// Restore default state for this aggregate.
        /// </summary>
        protected override void DoCancel()
        {
            InternalCancel();

            // Restore default state for all the aspects too.
            foreach (HAspect aspect in AspectList)
            {
                // The cast assumes every entry in AspectList is an RTAspect. Any other HAspect
                // would throw InvalidCastException here.
                RTAspect inner = (RTAspect)aspect;
                // This inner aspect object is called directly within this assembly.
                // These method of the corresponding RTAspect-derived type should be leveraged really.
                inner.Cancel();
            }
        }

        private void InternalFactory()
        {
            // The factory path sets Requested to the default lists and then applies them.
            // Apply sends requests only for lists that differ from the current state.
            S.Services_.StopServices.Requested = DefaultStopServices_.Value.Value;
            S.Services_.StartServices.Requested = DefaultStartServices_.Value.Value;

            InternalApply();
        }

        /// <summary>
        /// The factory method will restore default state for this aggregate.
        /// </summary>
        protected override void DoFactory()
        {
            InternalFactory();

            // Restore default state for all the aspects too.
            foreach (HAspect aspect in AspectList)
            {
                RTAspect inner = (RTAspect)aspect;
                // This inner aspect object is called directly within this assembly.
                // These method of the corresponding RTAspect-derived type should be leveraged really.
                inner.Factory();
            }
        }

        private void InternalApply()
        {
            // Active_ means that this adapter is present and validated on the client side and that it has not been removed
            if (Active && !NullDriver)
            {
                // Stop requests are queued before start requests, so a service named in both lists
                // is first stopped (if running) and then started only if the start pass sees it
                // stopped. Nothing is sent when Active is false or the adapter was built as a null
                // driver, but the refresh below still runs.
                if (S.Services_.StopServices.UnApplied()) StopServices(S.Services_.StopServices.Requested.Services);
                if (S.Services_.StartServices.UnApplied()) StartServices(S.Services_.StartServices.Requested.Services);
            }
            // Refresh copies Current into Requested for both lists, so once an apply finishes the
            // requested state matches the reported state and UnApplied should no longer hold.
            InternalRefresh();
        }


        protected override void DoApply()
        {
            InternalApply();

            foreach (HAspect aspect in AspectList)
            {
                RTAspect inner = (RTAspect)aspect;
                inner.Apply();
            }
        }

        private void InternalRefresh()
        {
            InternalCancel();
        }

        protected override void DoRefresh()
        {
            InternalRefresh();

            foreach (HAspect aspect in AspectList)
            {
                RTAspect inner = (RTAspect)aspect;
                inner.Refresh();
            }
        }
        protected override void DoRefresh(string[] aspectNames)
        {
            // The names passed in are ignored, and every aspect is refreshed.
            DoRefresh();
        }

        protected override void PreNotify()
        {
            S.NoteChange();
            // The object sent with a notification is a fresh copy of S, not the live runtime
            // object returned by DoRealGet.
            SAdapter = DoGet() as SAdapter;
        }
        protected override void PostNotify()
        {
        }

        protected override void DoPut(SCCAA clientSAdapter)
        {
            SFuelAdapter cAdapter = clientSAdapter as SFuelAdapter;
            if (cAdapter != null)
            {
                // Only the requested lists are taken from the client. Current values and the
                // Active flag on the runtime object are left alone, and the assignment happens
                // only when the lists differ.
                if (!S.Services_.StopServices.Requested.Equals(cAdapter.Services_.StopServices.Requested))
                    S.Services_.StopServices.Requested = cAdapter.Services_.StopServices.Requested;
                if (!S.Services_.StartServices.Requested.Equals(cAdapter.Services_.StartServices.Requested))
                {
                    S.Services_.StartServices.Requested = cAdapter.Services_.StartServices.Requested; 
                }
            }
            else
                LogMessages.ReportNullArgumentAndThrowException("clientSAdapter as SFuelAdapter");
        }

        protected override SCCAA DoGet()
        {
            return new SFuelAdapter(S);
        }
        /// <summary>
        /// Tells whether the named aspect is supported.
        /// </summary>
        public override Boolean Supports(String aspectName)
        {
                // Every aspect name is reported as supported, including null and empty names.
                return true;
        }
        /// <summary>
        /// Gets the real transmission object.
        /// </summary>
        protected override SCCAA DoRealGet()
        {
            return S;
        }

        #endregion Internal RTs
        #region My Functions

        /// <summary>
        /// Starts the specified Services
        /// </summary>
        /// <param name="servicesToStart">Services to start</param>
        internal static void StartServices(List<string> servicesToStart)
        {
            try
            {
                // The interface can come back null. In that case the error is logged and no
                // requests are queued.
                IServices1 services = FuelEngine.GetFuelInterface<IServices1>();
                if (services != null)
                {
                    var supportedServices = services.GetSupportedServices();
                    //the Dictionary removes possibility of non-unique service names
                    Dictionary<string, ServiceInfo> serviceDict = new Dictionary<string, ServiceInfo>();
                    foreach (var supportedService in supportedServices)
                    {
                        // Names are lowercased before lookup, so matching is case-insensitive.
                        // When two supported services differ only by case, the first one listed
                        // wins and the later ones are ignored.
                        if (!serviceDict.ContainsKey(supportedService.Name.ToLower()))
                            serviceDict[supportedService.Name.ToLower()] = supportedService;
                    }

                    foreach (string serviceName in servicesToStart)
                    {
                        ServiceInfo serviceInfo;
                        // Requested names the engine does not report are skipped without any log
                        // entry. A null entry in the requested list would throw here and end the
                        // loop early.
                        if (serviceDict.TryGetValue(serviceName.ToLower(), out serviceInfo))
                        {
                            // A service that is already started is skipped. The request is queued
                            // under the engine's own spelling of the name, not the requested
                            // spelling.
                            if (!serviceInfo.Started)
                                services.QueueStartServiceRequest(serviceInfo.Name);
                        }
                    }
                }
                else
                    LogMessages.LogError("Failed to get services interface");
            }
            catch (Exception exception)
            {
                // Any failure is logged and swallowed, so one bad call does not stop the apply.
                // Requests queued before the exception have still been sent.
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Stops the specified Services
        /// </summary>
        /// <param name="servicesToStop">Services to stop</param>
        internal static void StopServices(List<string> servicesToStop)
        {
            try
            {
                IServices1 services = FuelEngine.GetFuelInterface<IServices1>();
                if (services != null)
                {
                    var supportedServices = services.GetSupportedServices();
                    //the Dictionary removes possibility of non-unique service names
                    Dictionary<string, ServiceInfo> serviceDict = new Dictionary<string, ServiceInfo>();
                    foreach (var supportedService in supportedServices)
                    {
                        if (!serviceDict.ContainsKey(supportedService.Name.ToLower()))
                            serviceDict[supportedService.Name.ToLower()] = supportedService;
                    }

                    foreach (string serviceName in servicesToStop)
                    {
                        ServiceInfo serviceInfo;
                        if (serviceDict.TryGetValue(serviceName.ToLower(), out serviceInfo))
                        {
                            // A stop request is queued only for a service reported as started.
                            // Names that are unknown or already stopped are ignored.
                            if (serviceInfo.Started)
                                services.QueueStopServiceRequest(serviceInfo.Name);
                        }
                    }
                }
                else
                    LogMessages.LogError("Failed to get services interface");
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }

        }

        #endregion // My functions
    }
}
