/*
 * Decides whether to attach an aspect with five toggle features to a platform adapter, and keeps
 * those features in step with the CPUOverDrive aspect of the Fuel caste and the OverDrive5 aspects
 * of the Graphics caste. Check validates the adapter, finds the two peer aspects, and only then
 * builds an instance, registers it and pushes a first notification. Client changes arrive in
 * DoPut, which copies each changed request into S and forwards it to the peer aspects, re-putting
 * them. DoApply commits pending requests into the Secured Current handles, and DoRefresh, DoCancel
 * and DoFactory roll requests back to current, client or default values.
 */
namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Runtime
{
    using VELVIVEX.CLI.Caste.Platform.Shared;
    using VELVIVEX.CLI.Caste.Fuel.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using System;
    using System.Collections.Generic;
    using LOG = VELVIVEX.LOG.Foundation.LogMessages;

    using S = Shared.SBrateVan;

    /// <summary>
    /// RT_BrateVan Class
    /// </summary>
    sealed class RT_BrateVan : RTAspect
    {
        /// <summary>
        /// Expected length of S.Features; Check throws through LOG when a new instance reports a
        /// different count.
        /// </summary>
        private static readonly int nFeatures = 5;

        /// <summary>
        /// Secured handles filled by the SBrateVan constructor through out parameters: one
        /// usability per feature plus Current/Default pairs; DoApply writes committed values
        /// through the Current handles.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<Usability, Value_Usability> UsabilityBrateVanEnableAOD;
        private readonly Secured<bool, Value_bool> BrateVanEnableAOD_Current;
        private readonly Secured<bool, Value_bool> BrateVanEnableAOD_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityBrateVanEnableCOD;
        private readonly Secured<bool, Value_bool> CODControl_Current;
        private readonly Secured<bool, Value_bool> CODControl_Default;
        private readonly Secured<bool, Value_bool> CODIsEnabled_Current;
        private readonly Secured<bool, Value_bool> CODIsEnabled_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityBrateVanEnableGOD;
        private readonly Secured<bool, Value_bool> BrateVanEnableGOD_Current;
        private readonly Secured<bool, Value_bool> BrateVanEnableGOD_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityBrateVanConfigCOD;
        private readonly Secured<bool, Value_bool> BrateVanConfigCOD_Current;
        private readonly Secured<bool, Value_bool> BrateVanConfigCOD_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityBrateVanConfigGOD;
        private readonly Secured<bool, Value_bool> BrateVanConfigGOD_Current;
        private readonly Secured<bool, Value_bool> BrateVanConfigGOD_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityRestoreFactory;
        private readonly Secured<bool, Value_bool> RestoreFactory_Current;
        private readonly Secured<bool, Value_bool> RestoreFactory_Default;

        /// <summary>
        /// CPUOverDrive aspect of Fuel adapter 0; looked up again on each DoPut while the Fuel
        /// caste exists, so it can be null.
        /// </summary>
        private SCPUOverDrive SCPUOverdrive_;
        /// <summary>
        /// OverDrive5 aspects of the active graphics adapters, rebuilt by DoPut only when the
        /// Graphics caste is found; otherwise the previous list stays.
        /// </summary>
        private List<SOverDrive5> SOverDrive5List_ = new List<SOverDrive5>();
        /// <summary>
        /// Set by DoPut when an AOD or COD request changed, and read at its end to decide whether
        /// the CPUOverDrive aspect must be re-put; cleared only when the Fuel caste is found.
        /// </summary>
        private bool bNeedSyncCOD;

        /// <summary>
        /// Static, so every instance hands the same lock object to the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        /// <summary>
        /// Saved the client setting initialized when object is created.  
        /// Any references to the client should be done with S
        /// </summary>
        private readonly S S;

        /// <summary>
        /// Component of the adapter's caste, used to reach the Fuel and Graphics castes by name.
        /// </summary>
        private readonly IComponent IComponent_;

        /// <summary>
        /// Constructor (one instance per adapter)
        /// </summary>
        /// <param name="adapter">Used as parent-adapter</param>
        /// <param name="iPlatformAdapter">For Compatible the adapter is capable of having this aspect attached</param>
        /// <param name="nullDriver">If the null driver</param>
        private RT_BrateVan(HAdapter adapter, IPlatformAdapter iPlatformAdapter, IPlatformCaste iPlatformCaste, bool nullDriver)
            : base(S.AspectName, adapter, MyAspectLock, SPlatformCaste.CasteName)
        {
            NullDriver = nullDriver;
            ProfileControlling_ = ProfileControllingOptions.Custom_MawsNone_NoFile;

            // Must come before the lock block, since both peer lookups below go through
            // IComponent_.
            IComponent_ = base.Adapter.Caste.Component as IComponent;

            // S and every Secured handle are created and initialised under the base lock, so no
            // other locked path sees a partly built state.
            lock (LockCCAA)
            {
                // S owns the values; this call hands back the writable handles for them, including
                // HasChanges and HasUpdated for the base class.
                S = new S(this, out UsabilityAspect, out HasChanges, out HasUpdated, ProfileControlling_, nullDriver, out BrateVanEnableAOD_Current, out BrateVanEnableAOD_Default, out CODControl_Current, out CODControl_Default,
                          out CODIsEnabled_Current, out CODIsEnabled_Default, out BrateVanEnableGOD_Current, out BrateVanEnableGOD_Default, out BrateVanConfigCOD_Current, out BrateVanConfigCOD_Default, out BrateVanConfigGOD_Current, out BrateVanConfigGOD_Default,
                          out RestoreFactory_Current, out RestoreFactory_Default,
                          out UsabilityBrateVanEnableAOD, out UsabilityBrateVanEnableCOD, out UsabilityBrateVanEnableGOD, out UsabilityBrateVanConfigCOD, out UsabilityBrateVanConfigGOD, out UsabilityRestoreFactory);

                // Any failure here (missing caste, no adapter 0, aspect missing or of another type
                // giving a null reference) lands in the catch, which leaves COD reported as off.
                try
                {
                    ICaste iFuelCaste = this.IComponent_.GetSCaste("Fuel").ICaste;

                    SAspect tmpSAspect = iFuelCaste.GetSAdapter(0).IAdapter.GetSAspect("CPUOverDrive");
                    SCPUOverDrive tmpSCPUOverdrive = tmpSAspect as SCPUOverDrive;

                    // The starting COD IsEnabled value is taken from the CPUOverDrive aspect's
                    // current state.
                    CODIsEnabled_Current.SetValue(tmpSCPUOverdrive.EnableCOD.IsEnabled.Current);
                }
                catch
                {
                    CODIsEnabled_Current.SetValue(false);
                }

                // GOD starts from the OverClock Want value of the first graphics adapter exposing
                // "OverDrive5"; on any exception the handle keeps the value given by the SBrateVan
                // constructor.
                try
                {
                    ICaste iGraphicsCaste = this.IComponent_.GetSCaste("Graphics").ICaste;

                    int iGraphicsAdapterCount = iGraphicsCaste.GetNumberOfAdapters();

                    for (int i = 0; i < iGraphicsAdapterCount; i++)
                    {
                        SAdapter tmpGraphicsAdapter = iGraphicsCaste.GetSAdapter(i);
                        if ( tmpGraphicsAdapter != null )
                        {
                            SAspect tmpGraphicsSAspect = tmpGraphicsAdapter.IAdapter.GetSAspect("OverDrive5");
                            if ( tmpGraphicsSAspect != null )
                            {
                                SOverDrive5 tmpSOverDrive5 = tmpGraphicsSAspect as SOverDrive5;
                                BrateVanEnableGOD_Current.SetValue(tmpSOverDrive5.OverclockEnabled.Want.Current);
                                // Only the first matching adapter is read; later adapters do not
                                // change the starting value.
                                break;
                            }
                        }
                    }
                }
                catch
                {
                }

                // Two templates: both accessible to Everyone, differing only in Supported.
                Usability usabilityValid = new Usability(true);
                usabilityValid.Supported = true;
                usabilityValid.Accessible = Privilege.Everyone;

                Usability usabilityInvalid = new Usability(true);
                usabilityInvalid.Supported = false;
                usabilityInvalid.Accessible = Privilege.Everyone;

                if (null == S)
                {
                    UsabilityAspect.SetValue(usabilityInvalid);
                    UsabilityBrateVanEnableAOD.SetValue(usabilityInvalid);
                    UsabilityBrateVanEnableCOD.SetValue(usabilityInvalid);
                    UsabilityBrateVanEnableGOD.SetValue(usabilityInvalid);
                    UsabilityBrateVanConfigCOD.SetValue(usabilityInvalid);
                    UsabilityBrateVanConfigGOD.SetValue(usabilityInvalid);
                    UsabilityRestoreFactory.SetValue(usabilityInvalid);

                    LOG.ReportErrorAndThrowException("Constructor failed to create an SBrateVan instance");
                }
                else
                {
                    // All seven usabilities, the aspect's and the six features', are marked
                    // supported together.
                    UsabilityAspect.SetValue(usabilityValid);
                    UsabilityBrateVanEnableAOD.SetValue(usabilityValid);
                    UsabilityBrateVanEnableCOD.SetValue(usabilityValid);
                    UsabilityBrateVanEnableGOD.SetValue(usabilityValid);
                    UsabilityBrateVanConfigCOD.SetValue(usabilityValid);
                    UsabilityBrateVanConfigGOD.SetValue(usabilityValid);
                    UsabilityRestoreFactory.SetValue(usabilityValid);
                }
            }
        }

        /// <summary>
        /// Returns the CheckType if object instantiated.
        /// </summary>
        /// <param name="adapter">Adapter in which this aspect may reside.</param>
        /// <param name="aspectFilter">Aspects to be excluded from the test.</param>
        /// <param name="hAspectCreateList">List of aspects created previously.</param>
        /// <param name="hAspectDestroyList">List of aspects destroyed previously.</param>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Never reassigned, so every path through Check returns CheckType_Unknown; its work
            // lies in creating and registering the instance.
            CheckType rt = CheckType.CheckType_Unknown;

            try
            {
                // Each guard below logs and returns early, in order: null adapter, adapter that
                // isn't IPlatformAdapter, null caste, caste that isn't IPlatformCaste.
                if ( null == adapter )
                {
                    LOG.LogError("adapter equals to null.");
                    return rt;
                }

                IPlatformAdapter iPlatformAdapter = adapter as IPlatformAdapter;

                if (null == iPlatformAdapter)
                {
                    LOG.LogError("adapter typecast as PlatformAdapter equals to null.");
                    return rt;
                }

                if (null == adapter.Caste)
                {
                    LOG.LogError("adapter.caste equals to null.");
                    return rt;
                }

                IPlatformCaste iPlatformCaste = adapter.Caste as IPlatformCaste;

                if (null == iPlatformCaste)
                {
                    LOG.LogError("adapter.caste typecast to IPlatformCaste equals to null.");
                    return rt;
                }

                // Check for null feature instances
                bool nullDriver = CheckForNullDriver(adapter, S.AspectName);

                // Must end true for an instance to be created below; any one branch sets it: a
                // null driver, a non-empty aspectFilter, or adapter access other than Nobody. A
                // null aspectFilter throws here and is caught by the outer catch.
                bool issueCondition = false;

                // Check for any issue conditions that might inhibit this aspect

                if (nullDriver)
                {
                    issueCondition = true;
                }
                else if (!(aspectFilter.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase) || aspectFilter.Equals("", StringComparison.InvariantCultureIgnoreCase)))
                {
                    issueCondition = true;
                }
                else if (iPlatformAdapter.Accessible(S.AspectName) != Privilege.Nobody)
                {
                    // Depending on specific adapter implementation, this query may involve the extra adapter access (ex. PCIe access)
                    issueCondition = true;
                }

                // Each peer lookup sits in its own try, so a missing Fuel caste still lets the
                // Graphics lookup run, and the reverse.
                IComponent IComponent_ = adapter.Caste.Component as IComponent;

                IFuelCaste IFuelCaste_ = null;
                SCPUOverDrive SCPUOverdrive_ = null;
                SOverDrive5 SOverDrive5_ = null;

                try
                {
                    SCaste ISCaste_ = IComponent_.GetSCaste("Fuel");

                    if (null == ISCaste_)
                    {
                        LOG.LogError("RT_BrateVan: Fuel caste is not available.");
                    }
                    else
                    {
                        ICaste casteFuel = ISCaste_.ICaste;

                        IFuelCaste_ = casteFuel as IFuelCaste;

                        // Only Fuel adapter 0 is asked for CPUOverDrive; IFuelCaste_ stays set
                        // even if this lookup throws, which matters for the authorisation check.
                        SAspect tmpSAspect = casteFuel.GetSAdapter(0).IAdapter.GetSAspect("CPUOverDrive");

                        SCPUOverdrive_ = tmpSAspect as SCPUOverDrive;
                    }
                }
                catch
                {
                    LOG.LogError("RT_BrateVan: CPUOverDrive aspect is not available.");
                }

                try
                {
                    SCaste ISCaste_ = IComponent_.GetSCaste("Graphics");

                    if (null == ISCaste_)
                    {
                        LOG.LogError("RT_BrateVan: Graphics caste is not available.");
                    }
                    else
                    {
                        ICaste iGraphicsCaste = ISCaste_.ICaste;
                        SAdapter[] sGraphicsAdapters = iGraphicsCaste.GetSAdapters();
                        int i;

                        // Stops at the first active adapter exposing the aspect; inactive adapters
                        // and adapters without it are skipped.
                        for (i = 0; i < sGraphicsAdapters.Length; i++)
                        {
                            if( sGraphicsAdapters[i].Active )
                            {
                                SAspect tmpSAspect = iGraphicsCaste.GetSAdapter(i).IAdapter.GetSAspect("Overdrive5");

                                if (null == tmpSAspect)
                                    continue;

                                SOverDrive5_ = tmpSAspect as SOverDrive5;
                                break;
                            }
                        }

                        // i equals the length only when the loop ended without a break, that is,
                        // no active adapter gave a non-null aspect.
                        if( i == sGraphicsAdapters.Length )
                        {
                            LOG.LogError("RT_BrateVan: No active graphics adapter is available.");
                        }
                    }
                }
                catch
                {
                    LOG.LogError("RT_BrateVan: Overdrive5 aspect is not available.");
                }

                // With neither peer aspect there is nothing to drive, so no instance is made; one
                // peer alone is enough.
                if ((null == SCPUOverdrive_) && (null == SOverDrive5_))
                {
                    return rt;
                }

                // An unauthorised user blocks creation only when the Fuel caste was found; without
                // it this check is skipped.
                if ((null != IFuelCaste_) && (!IFuelCaste_.IsUserAuthorized))
                {
                    return rt;
                }

                if (issueCondition && (null != adapter.AspectList))
                {
                    RT_BrateVan BrateVan = new RT_BrateVan(adapter, iPlatformAdapter, iPlatformCaste, nullDriver);

                    // Ensure that declared # of features matches actual # of features found (at least for now ...)
                    int nOut = BrateVan.S.Features.Length;

                    // Thrown through LOG after the instance was built but before it is added to
                    // the adapter; the outer catch logs it.
                    if (nFeatures != nOut)
                    {
                        LOG.ReportErrorAndThrowException(
                            "Expecting " + nFeatures.ToString() + " features, but got " + nOut.ToString() + " instead");
                    }

                    // Set on the SBrateVan type, not on the new instance, and only when both peer
                    // aspects were found.
                    if( ( null != SCPUOverdrive_ ) && ( null != SOverDrive5_ ) )
                    {
                        S.ShowControlPage = true;
                    }

                    // Order: register, refresh to drop pending requests, mark both dirty flags,
                    // then notify so clients receive the first state.
                    adapter.AspectList.Add(BrateVan);
                    BrateVan.DoRefresh();

                    BrateVan.HasChanges.Dirty = true;
                    BrateVan.HasUpdated.Dirty = true;

                    BrateVan.ChangeAndNotify();
                }
            }
            catch (Exception ex)
            {
                LOG.Exception(ex);
            }

            // Exceptions from the constructor or the feature count check are logged above and end
            // here too.
            return rt;
        }

        /// <summary>
        /// Nothing to clean up for this aspect.
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Do nothing for this aspect now.
        /// </summary>
        public override void Destroy()
        {
        }


        /// <summary>
        /// DoCancel
        /// </summary>
        protected override void DoCancel()
        {
            // Each feature still holding an unapplied request is rolled back to its current value;
            // the ConfigCOD and ConfigGOD features are not touched here.
            if (S.BrateVanEnableAOD.Control.UnApplied())
            {
                S.BrateVanEnableAOD.Control.Requested = S.BrateVanEnableAOD.Control.Current;
            }

            if ( S.BrateVanEnableCOD.Control.UnApplied() )
            {
                S.BrateVanEnableCOD.Control.Requested = S.BrateVanEnableCOD.Control.Current;
            }

            if (S.BrateVanEnableCOD.IsEnabled.UnApplied())
            {
                S.BrateVanEnableCOD.IsEnabled.Requested = S.BrateVanEnableCOD.IsEnabled.Current;
            }

            if (S.BrateVanEnableGOD.Control.UnApplied())
            {
                S.BrateVanEnableGOD.Control.Requested = S.BrateVanEnableGOD.Control.Current;
            }

            // RestoreFactory rolls back to the Client value rather than Current.
            if ( S.RestoreFactory.Control.UnApplied() )
            {
                S.RestoreFactory.Control.Requested = S.RestoreFactory.Control.Client;
            }
        }

        /// <summary>
        /// DoFactory
        /// </summary>
        protected override void DoFactory()
        {
            // Clears pending requests first, so only defaults remain queued below.
            DoCancel();
            // IsEnabled is reset unconditionally, while the three Control values below are reset
            // only when their feature is not already at its default.
            S.BrateVanEnableCOD.IsEnabled.Requested = S.BrateVanEnableCOD.IsEnabled.Default;

            if (false == S.BrateVanEnableAOD.AtDefault())
            {
                S.BrateVanEnableAOD.Control.Requested = S.BrateVanEnableAOD.Control.Default;
            }

            if (false == S.BrateVanEnableCOD.AtDefault())
            {
                S.BrateVanEnableCOD.Control.Requested = S.BrateVanEnableCOD.Control.Default;
            }

            if (false == S.BrateVanEnableGOD.AtDefault())
            {
                S.BrateVanEnableGOD.Control.Requested = S.BrateVanEnableGOD.Control.Default;
            }

            // RestoreFactory gets its default request unconditionally as well.
            S.RestoreFactory.Control.Requested = S.RestoreFactory.Control.Default;

            // MadeChanges is the base class's flag; with nothing changed, no apply or refresh
            // happens.
            if ( MadeChanges )
            {
                DoApply();
            }
        }

        /// <summary>
        /// DoApply
        /// </summary>
        protected override void DoApply()
        {
            // Only features with an unapplied request are written; for example, with AOD requested
            // true and current false, the Current handle becomes true and the others stay as they
            // are.
            if (S.BrateVanEnableAOD.Control.UnApplied())
            {
                BrateVanEnableAOD_Current.SetValue(S.BrateVanEnableAOD.Control.Requested);
            }

            if ( S.BrateVanEnableCOD.Control.UnApplied() )
            {
                CODControl_Current.SetValue(S.BrateVanEnableCOD.Control.Requested);
            }

            if (S.BrateVanEnableCOD.IsEnabled.UnApplied())
            {
                CODIsEnabled_Current.SetValue(S.BrateVanEnableCOD.IsEnabled.Requested);
            }

            if (S.BrateVanEnableGOD.Control.UnApplied())
            {
                BrateVanEnableGOD_Current.SetValue(S.BrateVanEnableGOD.Control.Requested);
            }

            if ( S.RestoreFactory.Control.UnApplied() )
            {
                RestoreFactory_Current.SetValue( S.RestoreFactory.Control.Requested );
            }

            // Refresh runs DoCancel, which clears any remaining unapplied request, RestoreFactory
            // back to its Client value.
            DoRefresh();
        }

        /// <summary>
        /// DoRefresh
        /// </summary>
        protected override void DoRefresh()
        {
            // Refresh here holds no outside read; it only drops unapplied requests.
            DoCancel();
        }

        /// <summary>
        /// PreNotify
        /// </summary>
        protected override void PreNotify()
        {
            // Lets S record the change before a separate SBrateVan object is built for
            // notification.
            S.NoteChange();

            // The notified SAspect is a fresh object from DoGet, not the live S.
            SAspect = DoGet() as SAspect;
        }

        /// <summary>
        /// PostNotify
        /// </summary>
        protected override void PostNotify()
        {
        }

        /// <summary>
        /// DoPut
        /// </summary>
        /// <param name="clientSAspect">SAspect to be Put()</param>
        protected override void DoPut(SCCAA clientSAspect)
        {
            // A null clientS throws through LOG before any peer lookup or state change.
            S clientS = clientSAspect as S;

            if (null == clientS)
            {
                LOG.ReportNullArgumentAndThrowException("clientSAspect as SBrateVan");
            }

            // The peer aspects are fetched again on each put, so a CPUOverDrive aspect created
            // after this instance is still reached.
            SCaste sCPUOverdriveCaste = IComponent_.GetSCaste( "Fuel" );
            if( null != sCPUOverdriveCaste )
            {
                ICaste iFuelCaste = sCPUOverdriveCaste.ICaste;
                SAspect tmpSAspect = iFuelCaste.GetSAdapter(0).IAdapter.GetSAspect("CPUOverDrive");
                SCPUOverdrive_ = tmpSAspect as SCPUOverDrive;
                bNeedSyncCOD = false;
            }

            SCaste sGraphicsCaste = IComponent_.GetSCaste("Graphics");
            if ( null != sGraphicsCaste )
            {
                ICaste iGraphicsCaste = sGraphicsCaste.ICaste;
                SAdapter[] sGraphicsAdapters = iGraphicsCaste.GetSAdapters();

                // The list is rebuilt from scratch so adapters that turned inactive are dropped.
                SOverDrive5List_.Clear();

                for ( int index = 0; index < sGraphicsAdapters.Length; index++)
                {
                    if( sGraphicsAdapters[index].Active )
                    {
                        SAspect tmpSAspect = iGraphicsCaste.GetSAdapter(index).IAdapter.GetSAspect("Overdrive5");

                        if (null == tmpSAspect)
                            continue;

                        SOverDrive5List_.Add( tmpSAspect as SOverDrive5 );
                    }
                }
            }

            // The AOD block runs first because it can change clientS's COD IsEnabled request; the
            // IsEnabled comparison below then sees it and forwards it in the same call.
            if (S.BrateVanEnableAOD.Control.Requested != clientS.BrateVanEnableAOD.Control.Requested)
            {
                S.BrateVanEnableAOD.Control.Requested = clientS.BrateVanEnableAOD.Control.Requested;

                if ( S.BrateVanEnableAOD.Control.Requested )
                {

                    // Turning AOD on asks for COD IsEnabled only when the CPU aspect reports at
                    // least one overdriven setting; for a count of 0 the request is left as the
                    // client sent it.
                    if ((null != SCPUOverdrive_) && (SCPUOverdrive_.OverdriveSettings.CountOfOverdrivedSettings.Current > 0))
                    {
                        clientS.BrateVanEnableCOD.IsEnabled.Requested = true;
                    }

                    if (null != SCPUOverdrive_)
                        SCPUOverdrive_.DisableOD.Want.Requested = false;
                }
                else
                {
                    // Turning AOD off always forces the COD IsEnabled request off, whether or not
                    // the CPU aspect exists.
                    clientS.BrateVanEnableCOD.IsEnabled.Requested = false;
                    if (null != SCPUOverdrive_)
                        SCPUOverdrive_.DisableOD.Want.Requested = true;
                }

                // Sync up control to all device overdrive5s
                for (int index = 0; index < SOverDrive5List_.Count; index++)
                {
                    // Each OverDrive5 aspect is put one at a time, with Unlocked matching the new
                    // AOD request.
                    SOverDrive5List_[index].Unlocked.Want.Requested = clientS.BrateVanEnableAOD.Control.Requested;
                    SOverDrive5List_[index].IAspect.Put(SOverDrive5List_[index]);
                }

                // Sync is needed even if the CPU aspect is null; the final block checks both.
                bNeedSyncCOD = true;
            }

            // Every COD change is mirrored into the CPUOverDrive aspect's requests, which are only
            // sent by the put at the end.
            if (S.BrateVanEnableCOD.Control.Requested != clientS.BrateVanEnableCOD.Control.Requested )
            {
                S.BrateVanEnableCOD.Control.Requested = clientS.BrateVanEnableCOD.Control.Requested;
                if (null != SCPUOverdrive_)
                    SCPUOverdrive_.EnableCOD.Control.Requested = clientS.BrateVanEnableCOD.Control.Requested;
                bNeedSyncCOD = true;
            }

            // For example, a client turning AOD on while the CPU aspect has 2 overdriven settings
            // arrives here with IsEnabled true, so S and the CPU aspect both request true.
            if ( S.BrateVanEnableCOD.IsEnabled.Requested != clientS.BrateVanEnableCOD.IsEnabled.Requested )
            {
                S.BrateVanEnableCOD.IsEnabled.Requested = clientS.BrateVanEnableCOD.IsEnabled.Requested;
                if (null != SCPUOverdrive_)
                    SCPUOverdrive_.EnableCOD.IsEnabled.Requested = clientS.BrateVanEnableCOD.IsEnabled.Requested;
                bNeedSyncCOD = true;
            }

            // GOD changes go only to the OverDrive5 aspects; they do not set bNeedSyncCOD.
            if (S.BrateVanEnableGOD.Control.Requested != clientS.BrateVanEnableGOD.Control.Requested)
            {
                S.BrateVanEnableGOD.Control.Requested = clientS.BrateVanEnableGOD.Control.Requested;

                // Sync up control to all device overdrive5s
                for (int index = 0; index < SOverDrive5List_.Count; index++)
                {
                    SOverDrive5List_[index].OverclockEnabled.Want.Requested = clientS.BrateVanEnableGOD.Control.Requested;
                    SOverDrive5List_[index].IAspect.Put(SOverDrive5List_[index]);
                }
            }

            if (S.RestoreFactory.Control.Requested != clientS.RestoreFactory.Control.Requested)
            {
                // Ignore RestoreFactory
                S.RestoreFactory.Control.Requested = clientS.RestoreFactory.Control.Requested;
            }

            // To avoid infinite loop
            if (clientS.ForSynchronization)
            {
                // All requests are already copied into S at this point; only the outgoing put to
                // the CPU aspect is skipped.
                S.ForSynchronization = false;

                // Remember not call DoRefresh() here, or ACC will show HasUpdated meeting dirtyFlags
                return;
            }

            // Update and synchronize CPUOverdrive to Fuel Component 
            if ((null != SCPUOverdrive_) && (bNeedSyncCOD))
            {
                // The outgoing aspect is marked with the same ForSynchronization flag this method
                // checks on incoming puts, before it is put.
                SCPUOverdrive_.ForSynchronization = true;
                SCPUOverdrive_.IAspect.Put(SCPUOverdrive_);
            }
        }

        /// <summary>
        /// DoGet
        /// </summary>
        /// <returns>SCCAA</returns>
        protected override SCCAA DoGet()
        {
            // Returns a separate SBrateVan object built from S, so callers don't get the live
            // instance.
            return new S(S);
        }

        /// <summary>
        /// DoRealGet
        /// </summary>
        /// <returns>S</returns>
        protected sealed override SCCAA DoRealGet()
        {
            // Returns the live S itself, the object that DoPut, DoCancel and DoFactory change.
            return S;
        }
    }
}
