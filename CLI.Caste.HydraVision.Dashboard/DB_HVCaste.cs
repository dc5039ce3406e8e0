/*
 * Builds the dashboard side of a HydraVision caste. Initialize fetches the shared runtime caste by
 * this instance's name, walks its adapters by index, and wraps each SSampleAdapter that has a
 * non-blank name in a DB_SampleAdapter. Only adapters whose own Initialize succeeds go into
 * AdapterList. The localisation key is static: the first constructor creates it, later instances
 * reuse it, Initialize_Client registers it with the dashboard form, and Cleanup clears it.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Caste.HydraVision.Shared;

namespace VELVIVEX.CLI.Caste.HydraVision.Dashboard
{
    internal sealed class DB_HVCaste : DBCaste
    {
        /// <summary>
        /// Shared by all instances; null until the first construction and again after Cleanup.
        /// </summary>
        private static ILocalisationKey HydraVisionKey;
        #region Constructing
        //-----------------------------------------------------------------
        public DB_HVCaste(HComponent comp) : base(VELVIVEX.CLI.Caste.HydraVision.Shared.SHVCaste.CasteName, comp)
        //-----------------------------------------------------------------
        {
            // Only the first instance, or the first one after Cleanup, creates the key; every
            // later instance reuses it.
            if (null == HydraVisionKey)
            {   
                HydraVisionKey = Localisations.NewILocalisationKey(SHVCaste.CasteName);
            }
        }
        #endregion Constructing

        #region Management
        //-----------------------------------------------------------------
        public override bool Initialize()
        //-----------------------------------------------------------------
        {
            bool result = true;
            try
            {
                // If the runtime has no caste under this name, all adapter work is skipped and
                // Initialize still returns true.
                this.SCaste = _IDB.IRuntime.GetSCaste(this.InstanceName);
                if (null != this.SCaste)
                {
                    ICaste iCaste = this.SCaste.ICaste as ICaste;
                    if (null != iCaste)
                    {
                        // A count of zero or less is the only case that sets result to false.
                        int numAdapters = iCaste.GetNumberOfAdapters();
                        if (0 < numAdapters)
                        {
                            // An adapter that fails a check is logged and skipped, and the loop
                            // goes on, so one bad adapter does not fail the caste. For example,
                            // with three adapters where index 1 has no name, AdapterList ends with
                            // two entries, for indices 0 and 1's neighbours 0 and 2.
                            for (int index = 0; index < numAdapters; ++index)
                            {
                                SAdapter sa = iCaste.GetSAdapter(index);
                                if (null != sa)
                                {
                                    SSampleAdapter sSampleAdapter = sa as SSampleAdapter;                                    
                                    if (null != sSampleAdapter)
                                    {
                                        string adapterName = sa.InstanceName;
                                        if (null != adapterName && 0 < adapterName.Trim().Length)
                                        {   // Adapter has a name.  Add a Dashboard Adapter if it initializes.
                                            // The index is passed so the adapter's own Initialize
                                            // can fetch the same SAdapter from the caste again.
                                            DB_SampleAdapter dba = new DB_SampleAdapter(adapterName, index, this);
                                            if (dba.Initialize())
                                            {
                                                this.AdapterList.Add(dba as HAdapter);
                                            }
                                            else
                                            {
                                                LogMessages.LogError("Could not Initialize adapter " + index + " named " + adapterName + " in Caste " + this.InstanceName);
                                            }
                                        }
                                        else
                                        {
                                            LogMessages.LogError("Adapter " + index + " has no name in Caste " + this.InstanceName);
                                        }
                                    }
                                    else
                                    {
                                        LogMessages.LogError("Could not get SSampleAdpater for adapter " + index + " in Caste " + this.InstanceName);
                                    }
                                }
                                else
                                {
                                    LogMessages.LogError("Could not get SAdpater for adapter " + index + " in Caste " + this.InstanceName);
                                }
                            }
                        }
                        else
                        {
                            result = false;
                            LogMessages.LogError("No adapters for Runtime " + this.InstanceName);
                        }
                    }
                    else
                    {
                        LogMessages.ReportNullObjectAndThrowException("SCaste.ICaste");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, and result keeps its current value, so an
                // exception thrown before the count check still returns true.
                LogMessages.Exception(ex);
            }
            return result;
        }
        //-----------------------------------------------------------------
        public sealed override void Cleanup()
        //-----------------------------------------------------------------
        {
            // Clears the shared key, so the next instance constructed creates a new one.
            HydraVisionKey = null;
        }
        #endregion Management

        public override void Initialize_Client()
        {
            // Pairs the static key from the constructor with the HydraVision navigation title in
            // the dashboard form.
            DBUI.IDBForm.AddLocalisation(HydraVisionKey, Navigation.Sub_HydraVision_Title);
        }

        public override void Destroy_Client()
        {
            // Has no teardown of its own and only defers to the base class.
            base.Destroy_Client();
        }
    }
}
