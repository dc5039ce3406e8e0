using System;
using System.Collections.Generic;
using System.Xml;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Runtime
{
    /// <summary>
    /// Per-adapter runtime for the workstation configuration aspect. It mirrors driver settings and
    /// the XML profile file into current/default pairs, takes user requests through DoPut, writes
    /// them back in DoApply and records whether the change needs a reboot.
    /// </summary>
    sealed class RT_WorkstationConfig : RT_GraphicsAspect
    {
        /// <summary>
        /// Static, so every adapter's instance shares one lock; it is handed to the base class and
        /// used there as LockCCAA.
        /// </summary>
        static readonly private object MyAspectLock = new object();

        /// <summary>
        /// Must equal the number of Make_* calls in Make and the indices 0..3 used by Parse; Check
        /// rejects the instance if s.Features.Length differs.
        /// </summary>
        const int nFeatures = 4;

        // This member is protected using MyAspectLock.
        private readonly NotifyCCAA workstationNotifyAdapterValueUpdated;

        // This member is protected using MyAspectLock.
        private bool firstAdapterUpdatedRefresh;

        // This member is protected using MyAspectLock.
        private SGraphicsAdapter sMyAdapter;

        private IDEMDriverSettings_0601 iDEMDriverSettings;    // provide a Driver Setting pages
        private IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo;         // provide a PRIRETIAAdapterInfo request
        private IDEMWorkstationSettings_0601 iDEMWorkstationSettings; // provide a Workstation Settings

        // Copies of these members are protected using MyAspectLock.
        private readonly Secured<DESTEREO, Value_DESTEREO> QuadBufferStereo_Current;
        private readonly Secured<DESTEREO, Value_DESTEREO> QuadBufferStereo_Default;
        private readonly Secured<DE, Value_DE> DualScreenMode_Current;
        private readonly Secured<DE, Value_DE> DualScreenMode_Default;
        private readonly Secured<WorkStationProfile, Value_WorkStationProfile> WorkstationProfiles_Current;
        private readonly Secured<WorkStationProfile, Value_WorkStationProfile> WorkstationProfiles_Default;
        private readonly Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> WorkstationProfileEntry_Current;
        private readonly Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> WorkstationProfileEntry_Default;
        /// <summary>
        /// Driver masks of capability bits whose change needs a reboot; DoApply ANDs them with the
        /// XOR of current and requested capabilities.
        /// </summary>
        private readonly Secured<int, Value_int> nReboot;
        private readonly Secured<int, Value_int> nRebootEx;
        /// <summary>
        /// Only set to true inside this class, never reset; once any reboot-worthy change is
        /// applied it stays true for the life of the instance.
        /// </summary>
        private readonly Secured<bool, Value_bool> RebootRequired;
        private readonly Secured<bool, Value_bool> isStereoConnectionBlueline;
        private readonly Secured<Usability, Value_Usability> UsabilityQuadBufferStereo;
        private readonly Secured<Usability, Value_Usability> UsabilityDualScreenMode;
        private readonly Secured<Usability, Value_Usability> UsabilityListWorkstationProfile;
        private readonly Secured<Usability, Value_Usability> UsabilityEntryWorkstationProfile;

        // This member is touched during construction and only read thereafter - no lock.
        private readonly SWorkstationConfig s;
        /// <summary>
        /// Raw stereo type from the driver. 0 means no stereo, 4 selects the connector bits (sync
        /// or auto) and any other nonzero value selects the blueline bit. Parse_QuadBufferStereo
        /// sets it and DoApply reads it.
        /// </summary>
        private int StereoSupportType;

        //Indicate the processing asic family
        private string AsicSupported = "";

        //Display Setting Index for current adapter
        private AspectSetting[] aL = new AspectSetting[1];

        //store the PRIRETIAAdapterInfo information
        private PRIRETIAAdapterInfoDataStruct PriretiaAdapterInfo;

        //Indicate current profile version 
        private string ProfileVersion;

        /// <summary>
        /// Reads the reboot masks from the driver before taking the lock, so no driver call is made
        /// while LockCCAA is held. A cousin instance shares the cousin's secured values and reboot
        /// flag instead of building fresh ones.
        /// </summary>
        private RT_WorkstationConfig(
            HAdapter adapter,
            IGraphicsAdapter iGraphicsAdapter,
            IGraphicsCaste iGraphicsCaste,
            IDEMDriverSettings_0601 iDEMDriverSettings,
            IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo,
            IDEMWorkstationSettings_0601 iDEMWorkstationSettings,
            bool nd,
            out bool cousinAspect)
            : base(SWorkstationConfig.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            cousinAspect = false;
            this.iDEMDriverSettings = iDEMDriverSettings;
            this.iDEMATIAdapterInfo = iDEMATIAdapterInfo;
            this.iDEMWorkstationSettings = iDEMWorkstationSettings;
            NullDriver = nd;

            // get PRIRETIAAdapterInfo
            PriretiaAdapterInfo = new PRIRETIAAdapterInfoDataStruct();

            int nStatusFmid = 0;
            int nStatusEx = 0;

            if (!NullDriver)
            {
                // The family ID filled in here later picks the ASIC section of the profile XML.
                iDEMATIAdapterInfo.GetPRIRETIAAdapterInfo(adapter.SAdapter.Index, ref PriretiaAdapterInfo);

                // set ReBoot Flag
                iDEMDriverSettings.Get(adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_REBOOTFLAGS, ref nStatusFmid);
                // Both masks stay 0 when the driver is null or the read fails, so no capability
                // change then forces a reboot.
                iDEMDriverSettings.Get(adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_REBOOTFLAGSEX, ref nStatusEx);
            }

            // There is activity in this aspect protected by MyAspectLock this block.
            lock (LockCCAA)
            {
                sMyAdapter = adapter.SAdapter as SGraphicsAdapter;

                // The first ValueUpdated notification after subscribing is swallowed.
                // NotifyeeValueUpdated clears this flag instead of refreshing, because Check
                // already refreshes on its own.
                firstAdapterUpdatedRefresh = true;

                workstationNotifyAdapterValueUpdated = this.NotifyeeValueUpdated;
                // Keeps the delegate in a field so DoDestroy can unsubscribe with the same
                // instance.
                this.IGraphicsAdapter.ValueUpdated += workstationNotifyAdapterValueUpdated;

                RT_WorkstationConfig rt = this.GetCousinAspect() as RT_WorkstationConfig;
                if (null != rt)
                {
                    cousinAspect = true;
                    s = new SWorkstationConfig(this,
                                                out Usability,
                                                out isStereoConnectionBlueline,
                                                out HasChanges,
                                                out HasUpdated,
                                                ProfileControlling_,
                                                out QuadBufferStereo_Current,
                                                out QuadBufferStereo_Default,
                                                out DualScreenMode_Current,
                                                out DualScreenMode_Default,
                                                out WorkstationProfiles_Current,
                                                out WorkstationProfiles_Default,
                                                out WorkstationProfileEntry_Current,
                                                out WorkstationProfileEntry_Default,
                                                out UsabilityQuadBufferStereo,
                                                out UsabilityDualScreenMode,
                                                out UsabilityListWorkstationProfile,
                                                out UsabilityEntryWorkstationProfile,
                                                out nReboot,
                                                out nRebootEx,
                                                rt.s);
                    // Shares the cousin's flag object, so a reboot requested through either
                    // instance shows in both.
                    RebootRequired = rt.RebootRequired;
                }
                else
                {
                    cousinAspect = false;
                    s = new SWorkstationConfig(this,
                                                out Usability,
                                                out isStereoConnectionBlueline,
                                                out HasChanges,
                                                out HasUpdated,
                                                ProfileControlling_,
                                                out QuadBufferStereo_Current,
                                                out QuadBufferStereo_Default,
                                                out DualScreenMode_Current,
                                                out DualScreenMode_Default,
                                                out WorkstationProfiles_Current,
                                                out WorkstationProfiles_Default,
                                                out WorkstationProfileEntry_Current,
                                                out WorkstationProfileEntry_Default,
                                                out UsabilityQuadBufferStereo,
                                                out UsabilityDualScreenMode,
                                                out UsabilityListWorkstationProfile,
                                                out UsabilityEntryWorkstationProfile,
                                                out nReboot,
                                                out nRebootEx,
                                                NullDriver);

                    // Only the non-cousin path seeds the masks, since the cousin path received
                    // them from rt.s.
                    this.nReboot.SetValue(nStatusFmid);
                    this.nRebootEx.SetValue(nStatusEx);
                    RebootRequired = new Secured<bool, Value_bool>();
                    RebootRequired.SetValue(false);

                    //Workstation Config
                    Usability u = new Usability(true);
                    u.Supported = this.IGraphicsAdapter.Supported(SWorkstationConfig.AspectName);
                    u.Accessible = this.IGraphicsAdapter.Accessible(SWorkstationConfig.AspectName);
                    // u is a value reused below; each SetValue stores its state before the next
                    // feature overwrites Supported and Accessible.
                    Usability.SetValue(u);

                    //QuadBufferStereo Usability
                    u.Supported = this.IGraphicsAdapter.Supported(VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.QuadBufferStereo_Feature.MyName);
                    u.Accessible = this.IGraphicsAdapter.Accessible(SWorkstationConfig.AspectName, VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.QuadBufferStereo_Feature.MyName);
                    UsabilityQuadBufferStereo.SetValue(u);

                    //ListBox
                    u.Supported = this.IGraphicsAdapter.Supported(VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationProfileList_Feature.MyName);
                    u.Accessible = this.IGraphicsAdapter.Accessible(SWorkstationConfig.AspectName, VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationProfileList_Feature.MyName);
                    UsabilityListWorkstationProfile.SetValue(u);

                    //ListBox
                    u.Supported = this.IGraphicsAdapter.Supported(VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationActiveProfileEntry_Feature.MyName);
                    u.Accessible = this.IGraphicsAdapter.Accessible(SWorkstationConfig.AspectName, VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationActiveProfileEntry_Feature.MyName);
                    UsabilityEntryWorkstationProfile.SetValue(u);
                }
            }

            /*
             * If creator (this is DEM) is a Cousin Aspect, then don't re-do stuff that has already been initialized
             * incorrectly. If you EverChange then you'll lose the properly initialized HasUpdatedValue and then your refresh
             * will be skipped incorrectly during the PreNotify refresh.
             */
        }

        /// <summary>
        /// Factory entry point. It builds, registers and first-refreshes the runtime for one
        /// adapter, and returns silently whenever a required interface is missing. All exceptions
        /// are logged, not rethrown.
        /// </summary>
        public static void Check(
            HAdapter adapter,
            string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            try
            {
                if (null == adapter)
                {
                    return; // Nothing to do here.
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (null == iGraphicsAdapter)
                {
                    return; // Nothing to do here.
                }
                if( null == adapter.Caste )
                {
                    return; // Nothing to do here.
                }
                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                if (null == iGraphicsCaste)
                {
                    return; // Nothing to do here.
                }

                bool nullDriver = CheckForNullDriver(adapter, SWorkstationConfig.AspectName);

                IDEMDriverSettings_0601 iDEMDriverSettings = null;
                IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo = null;
                IDEMWorkstationSettings_0601 iDEMWorkstationSettings = null;

                // With a null driver the three driver interfaces stay null; every later use of
                // them is guarded by NullDriver.
                if (false == nullDriver)
                {
                    iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (null == iDEMDriverSettings)
                    {
                        return; // Nothing to do here.
                    }
                    iDEMATIAdapterInfo = G.GetIDEMI(typeof(IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601;
                    if (null == iDEMATIAdapterInfo)
                    {
                        return; // Nothing to do here.
                    }
                    iDEMWorkstationSettings = G.GetIDEMI(typeof(IDEMWorkstationSettings_0601).ToString()) as IDEMWorkstationSettings_0601;
                    if (null == iDEMWorkstationSettings)
                    {
                        return; // Nothing to do here.
                    }
                }

                bool useAdapter = false;

                // The instance is created for a null driver or any non-empty filter. Otherwise the
                // adapter must report the aspect both available and found.
                if (nullDriver)
                {
                    useAdapter = true;
                }
                else if (false == aspectFilter.Equals(String.Empty,
                                                    StringComparison.InvariantCultureIgnoreCase))
                {
                    useAdapter = true;
                }
                else if (iGraphicsAdapter.Available(SWorkstationConfig.AspectName) &&
                            iGraphicsAdapter.Find(SWorkstationConfig.AspectName))
                {
                    useAdapter = true;
                }

                if (useAdapter && null != adapter.AspectList)
                {
                    // Create an instance of the runtime, fill in its initial values and register it.
                    // Let the adapter worry about whether this aspect is supported or not.
                    bool useCousin;
                    RT_WorkstationConfig rt = new RT_WorkstationConfig
                                            (adapter,
                                            iGraphicsAdapter,
                                            iGraphicsCaste,
                                            iDEMDriverSettings,
                                            iDEMATIAdapterInfo,
                                            iDEMWorkstationSettings,
                                            nullDriver,
                                            out useCousin);


                    // I know how many features I have. So are there more?
                    int testfeature = rt.s.Features.Length;
                    // A mismatch would make Make and Parse index past or short of the feature
                    // array, so the instance is dropped unregistered.
                    if (nFeatures != testfeature)
                    {
                        LogMessages.LogError("Expecting " + nFeatures + " features, but got " + testfeature + " instead");
                        return;
                    }

                    // Make must run before DoRefresh, because Parse reads aL[0].FeatureList built
                    // here.
                    rt.Make();
                    adapter.AspectList.Add(rt);

                    if (!useCousin)
                    {
                        // A new adapter was found and it is accessible.
                        // If it is to be owned by a cousin, then we don't want to do this refresh will make a mess of
                        // access information and will double post events.
                        // We're also doing this refresh before we've been added to the component's notification list - so no events either.
                        rt.DoRefresh();

                        // But no notifications were sent during the refresh...and no changes were made either.
                        // So force HasChanges.Dirty = true so that this Aspect will be counted in the notification forced by CreateRTC.
                        rt.HasChanges.Dirty = true;
                        // Both flags are forced dirty because the refresh itself made no changes,
                        // and otherwise this aspect would be left out of the notification.
                        rt.HasUpdated.Dirty = true;
                        rt.ChangeAndNotify();
                    }
                    else
                    {
                        /*
                     * Cousin handling is complex. Cousin Aspect means you own another Aspect and have made an entry in the DEMConfig Subscribers
                     * assigning ownership.
                     * 
                     * The Cousin is your first class citizen - beware as he may add a new status, option or requirement that must be tracked.
                     * The Cousin strives to do this only during the construction phase, so that you don't have to dynamically make room in your arrays of Usability info.
                     * 
                     * The Cousin is typically instantiated a bit later than you.
                     * 
                     * The cousin has been told to share his HasUpdated flag with you. In case you're constructed early - before he's even added to the client
                     * aspect runtime list, you should insinuate yourself onto his list. If he manages to remain in the client list after your construction
                     * then there should be no need for a refresh.
                     */

                        rt.PreNotify();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Nothing static to release.
        /// </summary>
        public static void Cleanup()
        {
        }

        protected override bool DoIsRebootRequire()
        {
            // Reports the shared flag, which DoApply sets.
            return RebootRequired.Value.Value;
        }

        /// <summary>
        /// Re-reads all driver settings into aL and the secured values, then drops pending requests
        /// via DoCancel. When the Get fails, Parse is skipped and the previous values remain.
        /// </summary>
        protected override void DoRefresh()
        {
            if (!NullDriver)
            {
                int err = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, aL);
                if (err != 0)
                {
                    LogMessages.LogError("iDEMDriverSettings.Get failed with status " + err);
                }
                else
                {
                    Parse();
                }
            }
            else
            {
                Parse();
            }

            // The base cancel is called, not this class's DoCancel, so requests are reset by the
            // base logic after new current values arrive.
            DoCancel();
        }

        protected override void DoDestroy()
        {
            // Remove all references to things that would prevent proper GC.
            // Putting these lines here is trivial. Leak free coding is charging ahead.
            this.aL = null;
            // Must unsubscribe with the stored delegate; a fresh method-group delegate would not
            // remove this subscription.
            this.IGraphicsAdapter.ValueUpdated -= workstationNotifyAdapterValueUpdated;
            // Re-arms the skip-first-notification behaviour if the instance is reused.
            this.firstAdapterUpdatedRefresh = true;
            this.iDEMDriverSettings = null;
            this.iDEMATIAdapterInfo = null;
            this.iDEMWorkstationSettings = null;
        }

        #region ObserveEvent Implementation
        // I'm listening to Adapter changes.
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Only SAdapter payloads replace the cached adapter; other payloads still fall through
            // to the refresh check below using the old sMyAdapter.
            SAdapter of = newSCCAA as SAdapter;

            if (null != of)
            {
                // There is activity in this aspect protected by MyAspectLock this block.
                lock (LockCCAA)
                {
                    sMyAdapter = of as SGraphicsAdapter;
                }
            }

            // firstAdapterUpdatedRefresh is read and written here outside LockCCAA.
            if (!firstAdapterUpdatedRefresh)
            {
                bool doRefresh = false;
                // In the two mirrored mannerisms several adapters report the change, so only the
                // first controller's adapter triggers a refresh, avoiding repeated refresh and
                // notify.
                if (Mannerism.PatriciaMirrored == sMyAdapter.DisplaysManagerInfo.Mapping.Control.Current.Manner ||
                    Mannerism.PatriciaMirroredAndSplit == sMyAdapter.DisplaysManagerInfo.Mapping.Control.Current.Manner)
                {
                    // When newSCCAA is not an SAdapter, of is null here.
                    if (sMyAdapter.DisplaysManagerInfo.FirstControllerDEMAdapterIndex == of.Index)
                    {
                        doRefresh = true;
                    }
                }
                else
                {
                    doRefresh = true;
                }
                if (true == doRefresh)
                {
                    DoRefresh();

                    // but no changes were made during the refresh
                    // ...and no notifications were sent either
                    // so force HasChanges.Dirty = true so that change will be counted in the notification forced by CreateRTC
                    this.HasChanges.Dirty = true;
                    // As in Check, both flags are forced dirty so the refreshed values are counted
                    // in the notification.
                    this.HasUpdated.Dirty = true;
                    base.ChangeAndNotify();
                }
            }
            else
            {
                firstAdapterUpdatedRefresh = false;
            }
        }
        #endregion

        /// <summary>
        /// Fills current and default values from aL. fL index order must match Make: 0 stereo, 1
        /// profile list, 2 active profile, 3 dual screen. The list must be parsed before the active
        /// profile so the selected index can be looked up afterwards.
        /// </summary>
        private void Parse()
        {
            if (!this.NullDriver)
            {
                // This is a second driver read when called from DoRefresh; its status is ignored.
                this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, aL);
            }

            if (null == this.s)
            {
                LogMessages.LogError("sAspect is not an SWorkstationConfig");
                return;
            }

            //Begin to parse the data from driver settings interface

            this.aL[0].Name = SWorkstationConfig.AspectName;

            FeatureSetting[] fL = this.aL[0].FeatureList;

            //Process QuadBufferStereo 
            Parse_QuadBufferStereo(s, fL[0]);

            //Process List Work Station profile
            Parse_WorkstationProfileListBox(s, fL[1]);

            // Process Work Station Profile
            Parse_WorkstationActiveProfileComboBox(s, fL[2]);

            //Process Dual Screen SND
            Parse_DualScreenMode(s, fL[3]);

            // 0 is also the result when no profile name matches, so an unknown active profile
            // selects the first list entry.
            int nSelectedIndex = 0;

            // Example: list [Default, CAD, DCC] with active name "CAD" gives index 1. Defaults and
            // currents are searched separately because they come from different files.
            for (int nIndex = 0; nIndex < s.WorkstationProfiles.Control.Default.ProfileList.Count; nIndex++)
            {
                VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY entry = s.WorkstationProfiles.Control.Default.ProfileList[nIndex];
                if (entry.Name == s.WorkstationProfileEntry.Control.Default.ActiveProfile.Name)
                {
                    nSelectedIndex = nIndex;
                    break;
                }
            }

            Value_WorkStationProfile curWorkstationProfiles = WorkstationProfiles_Default.Value;
            VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationProfile curWorkstationProfiles_Value = curWorkstationProfiles.Value;
            curWorkstationProfiles_Value.CurrentSelectedIndex = nSelectedIndex;
            // Copies are edited and stored back through SetValue; changing the fetched value alone
            // does not update the secured member.
            WorkstationProfiles_Default.SetValue(curWorkstationProfiles_Value);

            Value_WorkStationActiveProfile newWorkstationProfileEntry = WorkstationProfileEntry_Default.Value;
            VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.WorkStationActiveProfile newWorkstationProfileEntry_Value = newWorkstationProfileEntry.Value;
            newWorkstationProfileEntry_Value.CurrentSelectedIndex = nSelectedIndex;
            WorkstationProfileEntry_Default.SetValue(newWorkstationProfileEntry_Value);

            nSelectedIndex = 0;

            for (int nIndex = 0; nIndex < s.WorkstationProfiles.Control.Current.ProfileList.Count; nIndex++)
            {
                VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY entry = s.WorkstationProfiles.Control.Current.ProfileList[nIndex];
                if (entry.Name == s.WorkstationProfileEntry.Control.Current.ActiveProfile.Name)
                {
                    nSelectedIndex = nIndex;
                    break;
                }
            }

            curWorkstationProfiles = WorkstationProfiles_Current.Value;
            curWorkstationProfiles_Value = curWorkstationProfiles.Value;
            curWorkstationProfiles_Value.CurrentSelectedIndex = nSelectedIndex;
            WorkstationProfiles_Current.SetValue(curWorkstationProfiles_Value);

            newWorkstationProfileEntry = WorkstationProfileEntry_Current.Value;
            newWorkstationProfileEntry_Value = newWorkstationProfileEntry.Value;
            newWorkstationProfileEntry_Value.CurrentSelectedIndex = nSelectedIndex;
            WorkstationProfileEntry_Current.SetValue(newWorkstationProfileEntry_Value);
        }

        /// <summary>
        /// A "1" or true read-only property marks the feature unsupported. The stereo type and
        /// capability bits then pick the default and current modes. Both start at NOSTEREO, so a
        /// null driver or an exception leaves NOSTEREO.
        /// </summary>
        private void Parse_QuadBufferStereo(SWorkstationConfig s, FeatureSetting f)
        {

            Usability u = new Usability();
            u.Available = true;

            PropertySetting[] pL;
            String propertyValue;
            int status;
            int nCapsEnhancements;

            //Get quad buffer stereo usability & modifiable
            u.Supported = UsabilityQuadBufferStereo.Value.Value.Supported;
            u.Accessible = UsabilityQuadBufferStereo.Value.Value.Accessible;

            QuadBufferStereo_Current.SetValue(DESTEREO.NOSTEREO);
            QuadBufferStereo_Default.SetValue(DESTEREO.NOSTEREO);

            if (!this.NullDriver)
            {
                try
                {
                    pL = f.PropertyList;

                    propertyValue = pL[0].ReadOnly.PropertyValue;
                    if (propertyValue != null && propertyValue.Length > 0)
                    {
                        // Read-only property "1" or true means not available, so Supported is
                        // cleared.
                        if (propertyValue.Equals("1") || Services.TRUE(propertyValue))
                        {
                            u.Supported = false;
                        }
                    }

                    nCapsEnhancements = 0;

                    /*
                     * 1. Query driver's capability
                     */
                    status = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, "VisualEnhancements_Capabilities_DEF", ref nCapsEnhancements);

                    StereoSupportType = 0;

                    ModeInfo modeInfo = sMyAdapter.DisplaysManagerInfo.Mode.Control.Current;
                    MapInfo mappingInfo = sMyAdapter.DisplaysManagerInfo.Mapping.Control.Current;
                    iDEMWorkstationSettings.GetStereoSupport(this.Adapter.SAdapter.Index, ref StereoSupportType);

                    //Rotated desktops, single split mode and batman modes do not support stereo
                    if (modeInfo.Orientation != Angle.Angle0 ||
                        Mannerism.SplitSingle == mappingInfo.Manner ||
                        Mannerism.BatmanMirroredAndSplit == mappingInfo.Manner ||
                        Mannerism.BatmanPanned == mappingInfo.Manner ||
                        Mannerism.BatmanPannedAndMirrored == mappingInfo.Manner)
                    {
                        u.Available = false;
                    }
                    else
                    {
                        u.Available = true;
                    }

                    // Type 0 forces unsupported and unavailable regardless of the orientation and
                    // mannerism result above.
                    if (0 == StereoSupportType)
                    {
                        u.Available = false;
                        u.Supported = false;
                        this.isStereoConnectionBlueline.SetValue(false);
                    }
                    else if (4 == StereoSupportType)
                    {
                        isStereoConnectionBlueline.SetValue(false);

                        // Sync wins over auto when both bits are set. For example, caps 5 (1|4)
                        // yields STEREOSYCN.
                        if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC) == CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC)
                        {
                            //Stereo via Connector - Stereo Sync
                            QuadBufferStereo_Default.SetValue(DESTEREO.STEREOSYCN);
                        }
                        else if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO) == CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO)
                        {
                            //Stereo via Connector - Auto
                            QuadBufferStereo_Default.SetValue(DESTEREO.STEREOAUTO);
                        }
                        else
                        {
                            QuadBufferStereo_Default.SetValue(DESTEREO.NOSTEREO);
                        }
                    }
                    else
                    {
                        isStereoConnectionBlueline.SetValue(true);
                        if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE) == CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE)
                        {
                            //Stereo via Blueline
                            QuadBufferStereo_Default.SetValue(DESTEREO.BLUELINE);
                        }
                        else
                        {
                            QuadBufferStereo_Default.SetValue(DESTEREO.NOSTEREO);
                        }
                    }

                    /*
                     * 2. Query configured value
                     */
                    status = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, ref nCapsEnhancements);
                    if (status != 0)
                    {
                        // On a read failure the active-profile entry is reset, not the stereo
                        // value; QuadBufferStereo_Current keeps NOSTEREO from above.
                        WorkstationProfileEntry_Current.SetValue(s.WorkstationProfileEntry.Control.Default);
                    }
                    else
                    {
                        if (4 == StereoSupportType)
                        {
                            if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC) == CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC)
                            {
                                //Stereo via Connector - Stereo Sync
                                QuadBufferStereo_Current.SetValue(DESTEREO.STEREOSYCN);
                            }
                            else if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO) == CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO)
                            {
                                //Stereo via Connector - Auto
                                QuadBufferStereo_Current.SetValue(DESTEREO.STEREOAUTO);
                            }
                            else
                            {
                                QuadBufferStereo_Current.SetValue(DESTEREO.NOSTEREO);
                            }
                        }
                        else
                        {
                            if ((nCapsEnhancements & CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE) == CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE)
                            {
                                QuadBufferStereo_Current.SetValue(DESTEREO.BLUELINE);
                            }
                            else
                            {
                                QuadBufferStereo_Current.SetValue(DESTEREO.NOSTEREO);
                            }
                        }
                    }

                    // Only reached without an exception; on failure the usability stays as it was.
                    this.UsabilityQuadBufferStereo.SetValue(u);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Defaults to SpannedMode when bit 16 is in the _DEF capabilities, else CloneMode; current
        /// follows the configured key. The mannerisms listed make the feature unavailable.
        /// </summary>
        private void Parse_DualScreenMode(SWorkstationConfig s, FeatureSetting f)
        {
            Usability u = new Usability();

            if (!this.NullDriver)
            {
                try
                {
                    PropertySetting[] pL;
                    int nCapsEnhancements;
                    int status;

                    pL = f.PropertyList;
                    if (pL[0].ReadOnly.PropertyValue != null)
                    {
                        // Unlike stereo, only "1" disables it, and Supported is otherwise set true
                        // rather than inherited.
                        u.Supported = pL[0].ReadOnly.PropertyValue.Equals("1") ? false : true;
                    }
                    nCapsEnhancements = 0;
                    status = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, "VisualEnhancements_Capabilities_DEF", ref nCapsEnhancements);

                    MapInfo mappingInfo = sMyAdapter.DisplaysManagerInfo.Mapping.Control.Current;

                    if (Mannerism.SplitSingle == mappingInfo.Manner ||
                        Mannerism.BatmanPannedAndMirrored == mappingInfo.Manner ||
                        Mannerism.BatmanMirroredAndSplit == mappingInfo.Manner ||
                        Mannerism.SameSource == mappingInfo.Manner ||
                        Mannerism.SameSourceMirrored == mappingInfo.Manner ||
                        Mannerism.Split == mappingInfo.Manner ||
                        Mannerism.NotAssigned == mappingInfo.Manner ||
                        Mannerism.BatmanPanned == mappingInfo.Manner)
                    {
                        u.Available = false;
                    }
                    else
                    {
                        u.Available = true;
                    }

                    if ((nCapsEnhancements & CAPS_ENHANCE_ENABLE_SEF_MODE) == CAPS_ENHANCE_ENABLE_SEF_MODE)
                    {
                        this.DualScreenMode_Default.SetValue(DE.SpannedMode);
                    }
                    else
                    {
                        this.DualScreenMode_Default.SetValue(DE.CloneMode);
                    }


                    //Query configured value
                    status = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, ref nCapsEnhancements);
                    if (status != 0)
                    {
                        // On a read failure the current value mirrors the default, so DoApply sees
                        // no change.
                        this.DualScreenMode_Current.SetValue(this.DualScreenMode_Default.Value.Value);
                    }
                    else
                    {
                        if ((nCapsEnhancements & CAPS_ENHANCE_ENABLE_SEF_MODE) == CAPS_ENHANCE_ENABLE_SEF_MODE)
                        {
                            this.DualScreenMode_Current.SetValue(DE.SpannedMode);
                        }
                        else
                        {
                            this.DualScreenMode_Current.SetValue(DE.CloneMode);
                        }
                    }

                    this.UsabilityDualScreenMode.SetValue(u);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Loads the default profile list from the system directory and the current one from the
        /// user's local app data path. ReadWorkstationProfile copies the system file into place
        /// when the user file is missing or its version differs.
        /// </summary>
        private void Parse_WorkstationProfileListBox(SWorkstationConfig s, FeatureSetting f)
        {
            if (!this.NullDriver)
            {
                bool changed = false;
                try
                {
                    PropertySetting[] pL;
                    pL = f.PropertyList;

                    if (pL[0].ReadOnly.PropertyValue != null)
                    {
                        // Property "1" means the list is unsupported; a null value leaves it
                        // unsupported (false).
                        changed = pL[0].ReadOnly.PropertyValue.Equals("1") ? false : true;
                    }

                    String profileFilename = Services.LocalAppDataPath;

                    WorkstationProfiles_Default.SetValue(
                        ReadWorkstationProfile(
                            SystemFolder + "\\" + WORKSTATIONCONFIG_FILENAME_PROFILE));

                    WorkstationProfiles_Current.SetValue(
                        ReadWorkstationProfile(
                            profileFilename + "\\" + WORKSTATIONCONFIG_FILENAME_PROFILE));

                    Usability usbl = new Usability();
                    usbl.Supported = changed;
                    usbl.Accessible = UsabilityListWorkstationProfile.Value.Value.Accessible;
                    usbl.Available = UsabilityListWorkstationProfile.Value.Value.Available;
                    UsabilityListWorkstationProfile.SetValue(usbl);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// The default name comes from the CurrentProfile_DEF read-only property (pL[2]) and the
        /// current name from the writable CurrentProfile property (pL[1]). The capabilities come
        /// from the matching driver keys.
        /// </summary>
        private void Parse_WorkstationActiveProfileComboBox(SWorkstationConfig s, FeatureSetting f)
        {
            bool changed = false;

            if (!this.NullDriver)
            {
                try
                {
                    PropertySetting[] pL;

                    pL = f.PropertyList;

                    if (pL[0].ReadOnly.PropertyValue != null)
                    {
                        changed = pL[0].ReadOnly.PropertyValue.Equals("1") ? false : true;
                    }

                    int nCapabilities = 0;
                    int nCapabilitiesEx = 0;
                    int status1 = 0;
                    int status2 = 0;

                    // Failures here are ignored, leaving 0 in the default capabilities.
                    status1 = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIES + "_DEF", ref nCapabilities);
                    status2 = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX + "_DEF", ref nCapabilitiesEx);

                    WorkStationActiveProfile activeProfile = new WorkStationActiveProfile(WorkstationProfileEntry_Default.Value.Value);
                    activeProfile.ActiveProfile.Name = pL[2].ReadOnly.PropertyValue;
                    activeProfile.ActiveProfile.Capabilities = nCapabilities;
                    activeProfile.ActiveProfile.CapabilitiesEx = nCapabilitiesEx;
                    WorkstationProfileEntry_Default.SetValue(activeProfile);

                    status1 = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIES, ref nCapabilities);
                    status2 = this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX, ref nCapabilitiesEx);

                    // If either current capability read fails, the whole current entry falls back
                    // to the control's default.
                    if (status1 != 0 || status2 != 0)
                    {
                        WorkstationProfileEntry_Current.SetValue(s.WorkstationProfileEntry.Control.Default);
                    }
                    else
                    {
                        WorkStationActiveProfile activeProfile1 = new WorkStationActiveProfile(WorkstationProfileEntry_Current.Value.Value);
                        activeProfile1.ActiveProfile.Name = pL[1].WriteRead.PropertyValue;
                        activeProfile1.ActiveProfile.Capabilities = nCapabilities;
                        activeProfile1.ActiveProfile.CapabilitiesEx = nCapabilitiesEx;
                        WorkstationProfileEntry_Current.SetValue(activeProfile1);
                    }

                    Usability usbl = new Usability();
                    usbl.Supported = changed;
                    usbl.Accessible = UsabilityEntryWorkstationProfile.Value.Value.Accessible;
                    usbl.Available = UsabilityEntryWorkstationProfile.Value.Value.Available;

                    UsabilityEntryWorkstationProfile.SetValue(usbl);
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Builds aL[0] with four features, each with a property list, which the driver Get/Set
        /// fills and reads. Throws if any feature was left unbuilt, so the caller's catch logs it
        /// and the instance is not registered.
        /// </summary>
        private void Make()
        {
            // Create an underlying Driver Settings to which to write
            // the data that comes from our s (which is a shell for the writes).

            // Say what aspect instance we're creating an update for.
            this.aL[0].Name = SWorkstationConfig.AspectName;

            // Our job is to start building data structures as we descend the table.

            // I will make an array to hold the four features.
            FeatureSetting[] fL = new FeatureSetting[nFeatures];

            // This function creates space for the array and assigns it to the aspect index.
            this.aL[0].FeatureList = fL;

            // Now get the right one to provide data set specifics.
            // The data structure is too limiting to provide a GetKey() return value
            // so we must pass the array in and let the composer dynamically add array
            // elements - possible only if the late element type is the known base type.

            // ORDER MATTERS
            // order reflects driver priority so that a second iteration
            // through the resulting data structure, as in a Set()
            // always terminates when a change has been made.
            // It is critical that the results of a conditional feature
            // that lets its description dictates to its lessers NOT be
            // be visited twice.

            // We want to see the greater features last so that we can trust their
            // needs over mere seving the lesser feature directly.

            Make_QuadBufferStereo(s, out fL[0]);
            // Must stay at index 1 and stereo at 0; Parse reads fL by these fixed positions.
            Make_WorkstationProfileList(s, out fL[1]);
            // Index 2 with three properties; DoApply writes the chosen name into PropertyList[1].
            Make_WorkstationActiveProfile(s, out fL[2]);
            Make_DualScreenMode(s, out fL[3]);

            // all features should have been generated
            for (int ii = 0; ii < nFeatures; ii++)
            {
                // FeatureSetting is a struct; an unfilled slot keeps a null PropertyList.
                if (fL[ii].PropertyList == null)
                {
                    // didn't get anything
                    String msg = "Coding error: not processing all " + nFeatures + " features - stopped at " + ii;
                    LogMessages.LogError(msg);

                    // Thrown so the failure reaches Check's catch; adapter.AspectList.Add is then
                    // skipped.
                    throw new Exception(msg); // must force in order to notify DEM. sigh.
                }
            }
        }

        /// <summary>
        /// One read-only "_NA" property; Parse treats a value of "1" as not supported.
        /// </summary>
        private void Make_QuadBufferStereo(SWorkstationConfig s, out FeatureSetting f)
        {
            PropertySetting[] pL = new PropertySetting[1]; // this feature never has any WriteRead properties

            // read only
            pL[0].ReadOnly.PropertyName = s.QuadBufferStereo.InstanceName + "_NA";

            // done
            f.Name = s.QuadBufferStereo.InstanceName;
            f.PropertyList = pL;
        }

        private void Make_DualScreenMode(SWorkstationConfig s, out FeatureSetting f)
        {
            PropertySetting[] pL = new PropertySetting[1]; // this feature never has any WriteRead properties

            // read only
            pL[0].ReadOnly.PropertyName = s.DualScreenMode.InstanceName + "_NA";

            // done
            f.Name = s.DualScreenMode.InstanceName;
            f.PropertyList = pL;
        }

        private void Make_WorkstationProfileList(SWorkstationConfig s, out FeatureSetting f)
        {
            PropertySetting[] pL = new PropertySetting[1]; // this feature never has any WriteRead properties

            // read only
            pL[0].ReadOnly.PropertyName = s.WorkstationProfiles.InstanceName + "_NA";

            // done
            f.Name = s.WorkstationProfiles.InstanceName;
            f.PropertyList = pL;
        }

        /// <summary>
        /// pL[1] is the only writable property in aL; pL[2] supplies the default profile name to
        /// Parse.
        /// </summary>
        private void Make_WorkstationActiveProfile(SWorkstationConfig s, out FeatureSetting f)
        {
            //Begin to compose data for driver settings interface by the information that from user's operation
            PropertySetting[] pL = new PropertySetting[3];

            // read only
            pL[0].ReadOnly.PropertyName = s.WorkstationProfileEntry.InstanceName + "_NA";

            // read and write
            pL[1].WriteRead.PropertyName = WORKSTATIONCONFIG_REGKEY_CURRENTPROFILE;

            // extra read value
            pL[2].ReadOnly.PropertyName = WORKSTATIONCONFIG_REGKEY_CURRENTPROFILE + "_DEF";

            // done
            f.Name = s.WorkstationProfileEntry.InstanceName;
            f.PropertyList = pL;
        }

        #region BaseRuntime Abstract Implementation

        //Cancel the changed value but not apply
        protected override void DoCancel()
        {
            if( s.QuadBufferStereo.Control.Requested != this.QuadBufferStereo_Current.Value.Value )
            {
                s.QuadBufferStereo.Control.Requested = this.QuadBufferStereo_Current.Value.Value;           
            }

            if (s.DualScreenMode.Control.Requested != DualScreenMode_Current.Value.Value)
            {
                s.DualScreenMode.Control.Requested = DualScreenMode_Current.Value.Value;
            }

            if (!s.WorkstationProfiles.Control.Requested.Equals(WorkstationProfiles_Current.Value.Value))
            {
                s.WorkstationProfiles.Control.Requested = WorkstationProfiles_Current.Value.Value;
            }
            
            if( !s.WorkstationProfileEntry.Control.Requested.Equals( WorkstationProfileEntry_Current.Value.Value ) )
            {
                s.WorkstationProfileEntry.Control.Requested = WorkstationProfileEntry_Current.Value.Value;
            }
        }

        //Apply the changed value
        protected override void DoApply()
        {
            bool changed_Stereo = false;
            bool changed_DualScreen = false;
            bool changed_CurrentProfile = false;
            bool changed = false;

            try
            {
                if (s.QuadBufferStereo.Control.Current != s.QuadBufferStereo.Control.Requested)
                {
                    RebootRequired.SetValue(true);
                    changed_Stereo = true;
                }
                if (s.DualScreenMode.Control.Current != s.DualScreenMode.Control.Requested)
                {
                    RebootRequired.SetValue(true);
                    changed_DualScreen = true;
                }

                if (!s.WorkstationProfiles.Control.Current.Equals(s.WorkstationProfiles.Control.Requested))
                {
                    changed_CurrentProfile = true;
                    changed = true;
                }

                if ( !s.WorkstationProfileEntry.Control.Current.Equals(s.WorkstationProfileEntry.Control.Requested))
                {
                    uint nCapabilities = (uint)s.WorkstationProfileEntry.Control.Current.ActiveProfile.Capabilities;
                    uint nCapRequested = (uint)s.WorkstationProfileEntry.Control.Requested.ActiveProfile.Capabilities;

                    uint nCapEx = (uint)s.WorkstationProfileEntry.Control.Current.ActiveProfile.CapabilitiesEx;
                    uint nCapExRequested = (uint)s.WorkstationProfileEntry.Control.Requested.ActiveProfile.CapabilitiesEx;

                    //Check if Reboot required
                    if ((((int)(nCapabilities ^ (uint)nCapRequested) & nReboot.Value.Value) != 0) ||
                        (((int)(nCapEx ^ (uint)nCapExRequested) & nRebootEx.Value.Value) != 0))
                    {
                        this.RebootRequired.SetValue(true);
                    }

                    changed = true;
                }

                String strWorkstationProfilesPath;

                // The list is saved to the user's file before the driver writes; a failed save is
                // logged inside WriteWorkstationProfile and does not stop the rest.
                if (changed_CurrentProfile)
                {
                    // store workstation profiles file to the user's local app data folder for next time
                    strWorkstationProfilesPath = Services.LocalAppDataPath;
                    WriteWorkstationProfile(
                        strWorkstationProfilesPath + "\\" + WORKSTATIONCONFIG_FILENAME_PROFILE,
                        s.WorkstationProfiles.Control.Requested);
                }

                if (changed)
                {
                    // Also set when only the list changed, so the current name is rewritten with
                    // the list's capability values.
                    this.aL[0].FeatureList[2].PropertyList[1].WriteRead.PropertyValue = s.WorkstationProfileEntry.Control.Requested.ActiveProfile.Name;

                    if (!this.NullDriver)
                    {
                        this.iDEMDriverSettings.Set(this.Adapter.SAdapter.Index, aL);
                    }

                    // CurrentSelectedIndex must be inside the requested list; an index outside it
                    // throws, skipping the capability and visual-enhancement writes below.
                    VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY entry = s.WorkstationProfiles.Control.Requested.ProfileList[s.WorkstationProfileEntry.Control.Requested.CurrentSelectedIndex];

                    if (!this.NullDriver)
                    {
                        this.iDEMDriverSettings.Set(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIES, entry.Capabilities);
                        this.iDEMDriverSettings.Set(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX, entry.CapabilitiesEx);
                    }
                }

                int nCapsEnhancements;

                if (changed_Stereo)
                {
                    // Starts from the driver's stored bits, so only the stereo bits are changed
                    // and other flags such as bit 16 are kept.
                    nCapsEnhancements = 0;

                    if (!this.NullDriver)
                    {
                        //Get former setting
                        this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, ref nCapsEnhancements);
                    }

                    if (s.QuadBufferStereo.Control.Requested != DESTEREO.NOSTEREO)
                    {
                        if (4 == StereoSupportType)
                        {
                            if (s.QuadBufferStereo.Control.Requested == DESTEREO.STEREOSYCN)
                            {
                                //User click "Stereo via Connector - Stereo Sync"
                                nCapsEnhancements = nCapsEnhancements | CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC;
                                // Sync and auto are mutually exclusive, so setting one clears the
                                // other.
                                nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO;    //Remove previous setting
                            }
                            else
                            {
                                //User click "Stereo via Connector - Auto"
                                nCapsEnhancements = nCapsEnhancements | CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO;
                                nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC; //Remove previous setting
                            }
                        }
                        else
                        {
                            //User click "Stereo via Blueline"
                            nCapsEnhancements = nCapsEnhancements | CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE;
                        }
                    }
                    else
                    {
                        if (4 == StereoSupportType)
                        {
                            nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC;
                            nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO;
                        }
                        else
                        {
                            nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE;
                        }
                    }

                    if (!this.NullDriver)
                    {
                        this.iDEMDriverSettings.Set(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, nCapsEnhancements);
                    }
                }

                if (changed_DualScreen)
                {
                    // Re-read after the stereo write so that write is not overwritten by stale
                    // bits.
                    nCapsEnhancements = 0;

                    if (!this.NullDriver)
                    {
                        //Get former setting
                        this.iDEMDriverSettings.Get(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, ref nCapsEnhancements);
                    }

                    if (s.DualScreenMode.Control.Requested == DE.SpannedMode)
                    {
                        //User click "EnableLargeDesktop"
                        nCapsEnhancements = nCapsEnhancements | CAPS_ENHANCE_ENABLE_SEF_MODE;
                    }
                    else
                    {
                        //User click "DisableLargeDesktop"
                        nCapsEnhancements = nCapsEnhancements & ~CAPS_ENHANCE_ENABLE_SEF_MODE;
                    }

                    if (!this.NullDriver)
                    {
                        this.iDEMDriverSettings.Set(this.Adapter.SAdapter.Index, WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT, nCapsEnhancements);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // The refresh reloads currents from the driver and files so the new values become the
            // baseline.
            if (changed_Stereo ||
                changed_DualScreen ||
                changed ||
                changed_CurrentProfile)
            {
                DoRefresh();
            }
        }

        /// <summary>
        /// Sets every request to its default, applying only when the base reports changes, through
        /// the base apply.
        /// </summary>
        protected override void DoFactory()
        {
            // Clears pending requests first so the default is compared against current values.
            DoCancel();

            if (!s.QuadBufferStereo.AtDefault())
            {
                s.QuadBufferStereo.Control.Requested = s.QuadBufferStereo.Control.Default;
            }

            if (!s.DualScreenMode.AtDefault())
            {
                s.DualScreenMode.Control.Requested = s.DualScreenMode.Control.Default;
            }

            if( !s.WorkstationProfileEntry.AtDefault())
            {
                s.WorkstationProfileEntry.Control.Requested = s.WorkstationProfileEntry.Control.Default;
            }

            if( !s.WorkstationProfiles.AtDefault() )
            {
                s.WorkstationProfiles.Control.Requested = s.WorkstationProfiles.Control.Default;
            }

            // Apply if changed
            if (base.MadeChanges)
            {
                DoApply();
            }
        }
        #endregion

        #region Method to read/write workstation profiles file
        // Read workstation profiles file
        private WorkStationProfile ReadWorkstationProfile(string fileName)
        {
            WorkStationProfile workStationProfile = new WorkStationProfile();

            try
            {
                // Matched against SUPPORTEDASIC Id values; an Id of "ALL" matches any family.
                String strFMID = PriretiaAdapterInfo.FamilyID.ToString();

                //copy atifglpf.xml from system path to user's local app data path
                String fileNameInSystemPath = SystemFolder + "\\" + WORKSTATIONCONFIG_FILENAME_PROFILE;

                if (!System.IO.File.Exists(fileName))
                {
                    //if atifglpf.xml doesn't exist in user's local app data path
                    //copy atifglpf.xml to user's local app data path
                    if (System.IO.File.Exists(fileNameInSystemPath))
                    {
                        // Overwrite is allowed; when fileName is the system path itself this
                        // branch cannot be reached because the file exists.
                        System.IO.File.Copy(fileNameInSystemPath, fileName, true);
                    }
                    else
                    {
                        throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " in the system path is missing!");
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);

                // The first child must be the root element; a leading XML declaration would make
                // this check fail and throw.
                XmlNode rootNode = xmlDoc.ChildNodes[0];

                if (!rootNode.Name.Equals("FIREGLPROFILE"))
                {
                    throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " is wrong!");
                }

                XmlAttribute nodeAttr = (XmlAttribute)rootNode.Attributes.GetNamedItem("Version");
                // ProfileVersion starts null, so the first user file read is always refreshed from
                // the system copy. The document loaded above is still the old one for this call.
                if (nodeAttr == null || nodeAttr.Value != ProfileVersion)
                {
                    if (fileNameInSystemPath == fileName)
                    {
                        //it is updated in ReadWorkstationProfile method if current user file is the same as system file
                        ProfileVersion = nodeAttr.Value;
                    }
                    else
                    {
                        if (System.IO.File.Exists(fileNameInSystemPath))
                        {
                            System.IO.File.Copy(fileNameInSystemPath, fileName, true);
                        }
                        else
                        {
                            throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " in the system path is missing!");
                        }
                    }
                }

                foreach (XmlNode asicNode in rootNode.ChildNodes)
                {
                    // Cleared for each ASIC node, so only a matched node's PROFILES are read.
                    AsicSupported = "";
                    foreach (XmlNode node in asicNode.ChildNodes)
                    {
                        if (node.Name.Equals("SUPPORTEDASIC"))
                        {
                            XmlNodeList xmlSupportedAsicNodes = node.ChildNodes;
                            foreach (XmlNode xmlSupportedAsicChild in xmlSupportedAsicNodes)
                            {
                                //get attribute from node
                                nodeAttr = (XmlAttribute)xmlSupportedAsicChild.Attributes.GetNamedItem("Id");
                                if (null != nodeAttr)
                                {
                                    if (AllAsicId == nodeAttr.Value || (nodeAttr.Value == strFMID))
                                    {
                                        nodeAttr = (XmlAttribute)asicNode.Attributes.GetNamedItem("Name");
                                        if (null == nodeAttr)
                                        {
                                            break;
                                        }

                                        //get asic id
                                        AsicSupported = nodeAttr.Value;
                                        break;  // break of  all asic id.
                                    }
                                }
                            }
                        }

                        if (AsicSupported.Length > 0)
                        {
                            if (node.Name.Equals("PROFILES"))
                            {
                                // -1 is passed to the WorkStationProfile constructor; an unmatched
                                // file keeps the empty default instead.
                                workStationProfile = new WorkStationProfile(-1);
                                XmlNodeList xmlNodeList = node.ChildNodes;

                                foreach (XmlNode xmlNode in xmlNodeList)
                                {
                                    //get attribute from node
                                    XmlAttribute attrProfileName = (XmlAttribute)xmlNode.Attributes.GetNamedItem("Name");
                                    XmlAttribute attrCapabilities = (XmlAttribute)xmlNode.Attributes.GetNamedItem(WORKSTATIONCONFIG_REGKEY_CAPABILITIES);
                                    XmlAttribute attrCapabilitiesEx = (XmlAttribute)xmlNode.Attributes.GetNamedItem(WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX);
                                    // Each profile needs Name and both capability attributes as
                                    // hex without a 0x prefix; a missing one throws and discards
                                    // the whole list.
                                    VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY entry = new VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY(
                                        attrProfileName.Value,
                                        int.Parse(attrCapabilities.Value, System.Globalization.NumberStyles.AllowHexSpecifier),
                                        int.Parse(attrCapabilitiesEx.Value, System.Globalization.NumberStyles.AllowHexSpecifier));
                                    workStationProfile.ProfileList.Add(entry);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            //Reset supported ASIC to null
            AsicSupported = "";

            return workStationProfile;
        }


        //Write workstation profiles file 
        private bool WriteWorkstationProfile(string fileName, WorkStationProfile lstProfile)
        {
            try
            {
                String strFMID = PriretiaAdapterInfo.FamilyID.ToString();

                //copy atifglpf.xml from system path to user's local app data path
                String fileNameInSystemPath = SystemFolder + "\\" + WORKSTATIONCONFIG_FILENAME_PROFILE;

                if (!System.IO.File.Exists(fileName))
                {
                    //if atifglpf.xml doesn't exist in user's local app data path
                    //copy atifglpf.xml to user's local app data path
                    if (System.IO.File.Exists(fileNameInSystemPath))
                    {
                        System.IO.File.Copy(fileNameInSystemPath, fileName, true);
                    }
                    else
                    {
                        throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " in the system path is missing!");
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);

                XmlNode rootNode = xmlDoc.ChildNodes[0];

                if (!rootNode.Name.Equals("FIREGLPROFILE"))
                {
                    throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " is wrong!");
                }

                XmlAttribute nodeAttr = (XmlAttribute)rootNode.Attributes.GetNamedItem("Version");
                if (nodeAttr == null || nodeAttr.Value != ProfileVersion)
                {
                    if (fileNameInSystemPath == fileName)
                    {
                        //it is updated in ReadWorkstationProfile method if current user file is the same as system file
                        ProfileVersion = nodeAttr.Value;
                    }
                    else
                    {
                        if (System.IO.File.Exists(fileNameInSystemPath))
                        {
                            System.IO.File.Copy(fileNameInSystemPath, fileName, true);
                        }
                        else
                        {
                            throw new Exception(WORKSTATIONCONFIG_FILENAME_PROFILE + " in the system path is missing!");
                        }
                    }
                }

                bool bFind = false;
                // Cleared here because the field may hold a stale match.
                AsicSupported = "";

                foreach (XmlNode asicNode in rootNode.ChildNodes)
                {
                    // Stops after the first matched PROFILES section, unlike the reader.
                    if (bFind)
                    {
                        break;
                    }

                    //find profile data of asic family for current card
                    foreach (XmlNode node in asicNode.ChildNodes)
                    {
                        if (node.Name.Equals("SUPPORTEDASIC"))
                        {
                            XmlNodeList xmlSupportedAsicNodes = node.ChildNodes;
                            foreach (XmlNode xmlSupportedAsicChild in xmlSupportedAsicNodes)
                            {
                                //get attribute from node
                                nodeAttr = (XmlAttribute)xmlSupportedAsicChild.Attributes.GetNamedItem("Id");
                                if (null != nodeAttr)
                                {
                                    if (AllAsicId == nodeAttr.Value || (nodeAttr.Value == strFMID))
                                    {
                                        nodeAttr = (XmlAttribute)asicNode.Attributes.GetNamedItem("Name");
                                        if (null == nodeAttr)
                                        {
                                            break;
                                        }

                                        //get asic id
                                        AsicSupported = nodeAttr.Value;
                                        break;  // break of  all asic id.
                                    }
                                }
                            }
                        }

                        if (AsicSupported.Length > 0)
                        {
                            if (node.Name.Equals("PROFILES"))
                            {
                                int nCount = 0;
                                XmlNodeList xmlNodeList = node.ChildNodes;

                                foreach (XmlNode xmlNode in xmlNodeList)
                                {
                                    //get attribute from node
                                    XmlAttribute attrProfileName = (XmlAttribute)xmlNode.Attributes.GetNamedItem("Name");
                                    XmlAttribute attrCapabilities = (XmlAttribute)xmlNode.Attributes.GetNamedItem(WORKSTATIONCONFIG_REGKEY_CAPABILITIES);
                                    XmlAttribute attrCapabilitiesEx = (XmlAttribute)xmlNode.Attributes.GetNamedItem(WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX);

                                    //write value to XML tree
                                    VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared.PROFILEENTRY entry = lstProfile.ProfileList[nCount++];

                                    attrProfileName.Value = entry.Name;
                                    // Written as lowercase hex without prefix, matching the
                                    // AllowHexSpecifier parse on read.
                                    attrCapabilities.Value = entry.Capabilities.ToString("x");
                                    attrCapabilitiesEx.Value = entry.CapabilitiesEx.ToString("x");
                                }

                                bFind = true;
                            }
                        }
                    }
                }
                xmlDoc.Save(fileName);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return true;
        }
        #endregion


        /*
         * If you have Sub Aspects with which you wish to share sAspects, then you must arrange for the GetSAspect to
         * to respond to requests for a sub aspect and keep track of all of the subsidiary sAspects, each with its own data
         * structure of Featurees with each Feature's array of Feature Properties. This function must use the Index to support
         * lookups of Aspects and Features.
         * 
         * The subsidiary sAspects must have their own IObserveEvent interfaces and the RTAspect must listen to those and repost as
         * appropriate.
         * 
         * Don't forget that the RTAspect's work product - an SAspect or family of SAspects - must only be made available
         * in response to an IClientAspect IGetSAspect. That is, the sAspect may not be available at the RTAspect level until
         * the RT has Composed certain information so that the IGetSAspect functions have real data with which to work.
         */
        #region SAspect Get/Put Functions
        protected override void DoPreNotify()
        {
            // Publishes a copy so clients never hold the live s.
            s.NoteChange();
            this.SAspect = new SWorkstationConfig(s);
        }

        /// <summary>
        /// Copies only the requested values from the client object; a non-SWorkstationConfig
        /// argument is ignored.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SWorkstationConfig sNew = clientSAspect as SWorkstationConfig;

            if (null != sNew)
            {
                if (s.QuadBufferStereo.Control.Requested != sNew.QuadBufferStereo.Control.Requested)
                {
                    s.QuadBufferStereo.Control.Requested = sNew.QuadBufferStereo.Control.Requested;
                }

                if( s.DualScreenMode.Control.Requested != sNew.DualScreenMode.Control.Requested )
                {
                    s.DualScreenMode.Control.Requested = sNew.DualScreenMode.Control.Requested;
                }

                if( !s.WorkstationProfileEntry.Control.Requested.Equals( sNew.WorkstationProfileEntry.Control.Requested ) )
                {
                    s.WorkstationProfileEntry.Control.Requested = sNew.WorkstationProfileEntry.Control.Requested;
                }

                if( !s.WorkstationProfiles.Control.Requested.Equals( sNew.WorkstationProfiles.Control.Requested ) )
                {
                    // Cloned so later edits by the client to its object do not change the stored
                    // request.
                    WorkStationProfile clone = new WorkStationProfile( sNew.WorkstationProfiles.Control.Requested );
                    s.WorkstationProfiles.Control.Requested = clone;
                }
            }
        }

        protected override SCCAA DoGet()
        {
            return new SWorkstationConfig(s);
        }

        /// <summary>
        /// Returns the live instance, not a copy; callers share its state.
        /// </summary>
        protected sealed override SCCAA DoRealGet()
        {
            return s;
        }
        #endregion

        public const String WORKSTATIONCONFIG_FILENAME_PROFILE = "atifglpf.xml";

        /// <summary>Where the driver installs the profiles file: the system folder, or, as Mono names none, the program's.</summary>
        private static String SystemFolder
        {
            get { return string.IsNullOrEmpty(Environment.SystemDirectory) ? AppDomain.CurrentDomain.BaseDirectory : Environment.SystemDirectory; }
        }
        public const String WORKSTATIONCONFIG_REGKEY_CURRENTPROFILE = "CurrentProfile";
        public const String WORKSTATIONCONFIG_REGKEY_CAPABILITIES = "Capabilities";
        public const String WORKSTATIONCONFIG_REGKEY_CAPABILITIESEX = "CapabilitiesEx";
        public const String WORKSTATIONCONFIG_REGKEY_VISUALENHANCEMENT = "VisualEnhancements_Capabilities";
        public const String WORKSTATIONCONFIG_REGKEY_REBOOTFLAGS = "RebootFlags";
        public const String WORKSTATIONCONFIG_REGKEY_REBOOTFLAGSEX = "RebootFlagsEx";

        /// <summary>
        /// Bit masks within the VisualEnhancements_Capabilities value. 1, 4 and 2 are the stereo
        /// choices; 16 selects spanned dual-screen mode.
        /// </summary>
        public const int CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_STEREO_SYNC = 1;
        public const int CAPS_ENHANCEMENT_STEREO_VIA_CONNECTOR_AUTO = 4;
        public const int CAPS_ENHANCEMENT_STEREO_VIA_BLUELINE = 2;
        public const int CAPS_ENHANCE_ENABLE_SEF_MODE = 16;
        public const String WORKSTATIONCONFIG_XMLTAG_FIREGL = "atifglpf.xml";

        private const String Invalid = "Invalid DriverSettings propertyValue: ";
        private const String DefaultProfileName = "Default";
        private const String AllAsicId = "ALL";
    }
}
