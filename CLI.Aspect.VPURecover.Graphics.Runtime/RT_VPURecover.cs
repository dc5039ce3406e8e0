/*
 * Exposes the VPU recovery settings of one graphics adapter as a runtime aspect with two features,
 * EnableSubmission and DisableSmartSave. Check decides whether the aspect is needed and, if so,
 * constructs it. Make then lays out the request buffer aL, DoRefresh asks the driver to fill it,
 * and Parse copies the results into the shared SVPURecover state S. Clients work on copies from
 * DoGet and send edits back through DoPut. DoApply writes changed Requested values to the driver
 * through SetProperties, which then refreshes so that Current reflects what the driver reports. A
 * null driver skips every driver call, but the state is still built and reset to fixed fallback
 * values.
 */
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Runtime
{
    using VELVIVEX.AEM.Actions.CCAA.Shared;
    using VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Private;
    using VELVIVEX.DEM.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.DEM.Graphics.I0601;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.Collections.Generic;

    #region RT_VPURecover private class
    /// <summary>
    /// One instance exists per adapter; instances that find a cousin aspect share that cousin's
    /// SVPURecover state instead of building their own.
    /// </summary>
    internal sealed class RT_VPURecover : RT_GraphicsAspect, IVPURecoverAspect
    {
        #region Object private constants
        /// <summary>
        /// Must equal both the number of features SVPURecover reports, which Check verifies, and
        /// the number of slots Make and Parse fill by index (0 is EnableSubmission, 1 is
        /// DisableSmartSave).
        /// </summary>
        private const Int32 nFeatures = 2;
        private const String Invalid = "Invalid DriverSettings propertyValue: ";
        #endregion Object private constants

        #region Object private static readonly fields
        /// <summary>
        /// Passed to the base constructor, so every RT_VPURecover instance uses this one static
        /// lock object.
        /// </summary>
        private static readonly Object MyAspectLock = new Object();
        #endregion Object private static readonly fields

        #region Object private fields
        /// <summary>
        /// One-element request and response buffer reused for every driver read. Make fills in the
        /// names, iDEMDriverSettings.Get fills in the values, and Parse reads them back out by
        /// position.
        /// </summary>
        private DEM.Graphics.AspectSetting[] aL = new DEM.Graphics.AspectSetting[1];

        /// <summary>
        /// These six handles are assigned through out parameters of the SVPURecover constructor, so
        /// a SetValue on any of them updates the state held in S.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityEnableSubmission;
        private readonly Secured<Usability, Value_Usability> UsabilityDisableSmartSave;
        private readonly Secured<DE, Value_DE> EnableSubmission_Current;
        private readonly Secured<DE, Value_DE> EnableSubmission_Default;
        private readonly Secured<ED, Value_ED> DisableSmartSave_Current;
        private readonly Secured<ED, Value_ED> DisableSmartSave_Default;

        /// <summary>
        /// Both driver interfaces stay null when the adapter uses a null driver; every use of them
        /// is guarded by NullDriver.
        /// </summary>
        private IDEMDriverSettings_0601 iDEMDriverSettings;
        private IDEMVPURecoverInfo_0601 iDEMVPURecoverInfo;

        private readonly SVPURecover S;
        #endregion Object private fields

        #region Constructor
        /// <summary>
        /// Private so that instances come only from Check. cousinAspect tells the caller whether
        /// the state was shared from an existing aspect, which means it must not be refreshed and
        /// reset again.
        /// </summary>
        private RT_VPURecover(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter,
                              IGraphicsCaste iGraphicsCaste,
                              IDEMDriverSettings_0601 iDEMDriverSettings, IDEMVPURecoverInfo_0601 iDEMVPURecoverInfo,
                              Boolean nd,
                              out Boolean cousinAspect)
            : base(SVPURecover.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            this.iDEMDriverSettings = iDEMDriverSettings;
            this.iDEMVPURecoverInfo = iDEMVPURecoverInfo;
            NullDriver = nd;

            // Set before S is built because its value is passed into the SVPURecover constructor.
            ProfileControlling_ = ProfileControllingOptions.Default;

            // The cousin lookup and the construction of S happen under the same lock, so no other
            // holder of LockCCAA can run between them.
            lock (this.LockCCAA)
            {
                RT_VPURecover cousin = base.GetCousinAspect() as RT_VPURecover;
                if (cousin == null)
                {
                    cousinAspect = false;

                    // With no cousin, fresh state is created and seeded with usability taken from
                    // the adapter. The aspect is looked up by its own name, and each feature's
                    // access is looked up by aspect name plus feature name.
                    S = new SVPURecover(this,
                                        out this.Usability, out this.HasChanges, out this.HasUpdated,
                                        ProfileControlling_,
                                        nd,
                                        out EnableSubmission_Current, out EnableSubmission_Default,
                                        out DisableSmartSave_Current, out DisableSmartSave_Default,
                                        out UsabilityEnableSubmission, out UsabilityDisableSmartSave);

                    Usability usability = new Usability(true);

                    usability.Supported = IGraphicsAdapter.Supported(SVPURecover.AspectName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SVPURecover.AspectName);
                    Usability.SetValue(usability);

                    usability.Supported = IGraphicsAdapter.Supported(VPUEnableSubmissionBox_Feature.MyName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SVPURecover.AspectName, VPUEnableSubmissionBox_Feature.MyName);
                    UsabilityEnableSubmission.SetValue(usability);

                    usability.Supported = IGraphicsAdapter.Supported(DisableSmartSave_Feature.MyName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SVPURecover.AspectName, DisableSmartSave_Feature.MyName);
                    UsabilityDisableSmartSave.SetValue(usability);
                }
                else
                {
                    cousinAspect = true;

                    // With a cousin, cousin.S is passed in, and no usability is set here because
                    // the cousin already holds it.
                    S = new SVPURecover(this,
                                        out this.Usability, out this.HasChanges, out this.HasUpdated,
                                        ProfileControlling_,
                                        out EnableSubmission_Current, out EnableSubmission_Default,
                                        out DisableSmartSave_Current, out DisableSmartSave_Default,
                                        out UsabilityEnableSubmission, out UsabilityDisableSmartSave, cousin.S);
                }
            }
            // The constructor cannot finish without S, since every later method reads it.
            if (S == null)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SVPURecover instance");
            }
        }
        #endregion Constructor

        #region Check class startup/shutdown
        /// <summary>
        /// Returns CheckType_Unknown when no instance is needed and CheckType_Success once one is
        /// created and added to the adapter's aspect list; the destroy list is not used.
        /// </summary>
        public static CheckType Check(HAdapter adapter, String aspectFilter,
                                      List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType checkType = CheckType.CheckType_Unknown;

            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter as GraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            // With a null driver, no driver interfaces are fetched, and the aspect is always
            // created.
            Boolean nd = CheckForNullDriver(adapter, SVPURecover.AspectName);

            IDEMDriverSettings_0601 iDEMDriverSettings = null;
            IDEMVPURecoverInfo_0601 iDEMVPURecoverInfo = null;
            if (!nd)
            {
                iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                if (iDEMDriverSettings == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_iDEMDriverSettings");
                }
                iDEMVPURecoverInfo = G.GetIDEMI(typeof(IDEMVPURecoverInfo_0601).ToString()) as IDEMVPURecoverInfo_0601;
                if (iDEMVPURecoverInfo == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_iDEMVPURecoverInfo");
                }
            }

            // An instance is made when the driver is null, when any non-empty aspect filter is
            // given, or when the adapter both reports the aspect as available and finds it.
            Boolean workToDo = false;

            if (nd)
            {
                workToDo = true;
            }
            else if (!aspectFilter.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase))
            {
                workToDo = true;
            }
            else if (iGraphicsAdapter.Available(SVPURecover.AspectName))
            {
                if (iGraphicsAdapter.Find(SVPURecover.AspectName))
                {
                    workToDo = true;
                }
            }

            if (workToDo)
            {
                Boolean cousinAspect;
                RT_VPURecover rt_VPURecover = new RT_VPURecover(adapter, iGraphicsAdapter, iGraphicsCaste,
                                                                iDEMDriverSettings, iDEMVPURecoverInfo,
                                                                nd,
                                                                out cousinAspect);
                // Protects the index-based layout in Make and Parse: for example, if SVPURecover
                // held 3 features, this throws before Make could leave one of them out.
                Int32 eS = rt_VPURecover.S.Features.Length;
                if (nFeatures != eS)
                {
                    LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + eS + " instead");
                }
                // Make must run before any DoRefresh, because the driver Get needs the names that
                // Make puts into aL.
                rt_VPURecover.Make();

                adapter.AspectList.Add(rt_VPURecover);
                checkType = CheckType.CheckType_Success;

                if (!cousinAspect)
                {
                    // Only the aspect that owns fresh state reads the driver. The dirty flags are
                    // then cleared so that this first load is not reported as a client change.
                    rt_VPURecover.DoRefresh();
                    rt_VPURecover.HasChanges.Dirty = false;
                    rt_VPURecover.HasUpdated.Dirty = false;
                }

                // Runs for both new and cousin aspects, so each one publishes a snapshot in
                // SAspect.
                rt_VPURecover.DoPreNotify();
            }
            return checkType;
        }

        public static void Cleanup()
        {
        }
        #endregion Check class startup/shutdown

        #region Object destructors
        /// <summary>
        /// Drops the request buffer and the settings interface when the aspect is destroyed.
        /// </summary>
        protected override void DoDestroy()
        {
            aL = null;
            iDEMDriverSettings = null;
        }
        #endregion Object destructors

        #region Action_ methods.
        /// <summary>
        /// Both hotkeys follow the same Get, change, Put and Apply sequence, so the change passes
        /// through DoPut and the component-wide apply rather than writing S directly.
        /// </summary>
        [HotKeyAction("Enable VPU Recover")]
        public void Action_EnableVPURecover(Object source, EventArgs eventArgs)
        {
            SVPURecover svpurecover = Get() as SVPURecover;
            // Setting DisableSmartSave to Disable is how this hotkey turns recovery on; the opposite
            // hotkey sets Enable. EnableSubmission is left untouched.
            svpurecover.DisableSmartSave.Control.Requested = ED.Disable;
            Put(svpurecover);
            IRTComponent.Apply();
        }

        [HotKeyAction("Disable VPU Recover")]
        public void Action_DisableVPURecover(Object source, EventArgs eventArgs)
        {
            SVPURecover svpurecover = Get() as SVPURecover;
            svpurecover.DisableSmartSave.Control.Requested = ED.Enable;
            Put(svpurecover);
            IRTComponent.Apply();
        }
        #endregion Action_ methods.

        #region Overridables
        /// <summary>
        /// Throws away pending edits: any feature whose Requested differs from Current is set back
        /// to Current. Features with nothing pending are left alone.
        /// </summary>
        protected override void DoCancel()
        {
            if (S.EnableSubmission.Control.UnApplied())
            {
                S.EnableSubmission.Control.Requested = S.EnableSubmission.Control.Current;
            }
            if (S.DisableSmartSave.Control.UnApplied())
            {
                S.DisableSmartSave.Control.Requested = S.DisableSmartSave.Control.Current;
            }
        }

        /// <summary>
        /// Pending edits are cancelled first, so a reset starts from the driver state. Then each
        /// feature that someone can access and that is not at its default is requested back to its
        /// Default, and the changes are applied only if something changed.
        /// </summary>
        protected override void DoFactory()
        {
            DoCancel();

            Usability usability = S.EnableSubmission.Usability;
            if (usability.Accessible != Privilege.Nobody)
            {
                if (!S.EnableSubmission.AtDefault())
                {
                    S.EnableSubmission.Control.Requested = S.EnableSubmission.Control.Default;
                }
            }
            if (S.DisableSmartSave.Usability.Accessible != Privilege.Nobody)
            {
                if (!S.DisableSmartSave.AtDefault())
                {
                    S.DisableSmartSave.Control.Requested = S.DisableSmartSave.Control.Default;
                }
            }
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Apply always writes the Requested values; the Current branch in SetProperties is used
        /// only when TypeSettings.Current is passed.
        /// </summary>
        protected override void DoApply()
        {
            SetProperties(TypeSettings.Temporary);
        }

        /// <summary>
        /// With a null driver, nRet stays 0, so Parse still runs and resets the values to its
        /// fallbacks.
        /// </summary>
        protected override void DoRefresh()
        {
            int nRet = 0;

            if (!NullDriver)
            {
                nRet = iDEMDriverSettings.Get(Adapter.SAdapter.Index, aL);
            }
            if (nRet != 0)
            {
                LogMessages.LogError("iDEMDriverSettings.Get failed: " + nRet);
            }
            else
            {
                // Parse runs only after a successful Get; on failure the previous values in S are
                // kept.
                Parse();
            }

            // Runs after every refresh so that Requested follows the freshly read Current for any
            // feature that had no edit pending.
            DoCancel();
        }

        /// <summary>
        /// Copies only the client's Requested values into the shared state; Current, Default and
        /// usability from the client are ignored. A client object that is not an SVPURecover
        /// throws.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SVPURecover sClient = clientSAspect as SVPURecover;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SVPURecover");
            }
            if (S.DisableSmartSave.Control.Requested != sClient.DisableSmartSave.Control.Requested)
            {
                S.DisableSmartSave.Control.Requested = sClient.DisableSmartSave.Control.Requested;
            }
            if (S.EnableSubmission.Control.Requested != sClient.EnableSubmission.Control.Requested)
            {
                S.EnableSubmission.Control.Requested = sClient.EnableSubmission.Control.Requested;
            }
        }

        /// <summary>
        /// Hands out a copy so that callers can edit it without touching S until they call Put.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SVPURecover(S);
        }

        /// <summary>
        /// Unlike DoGet, returns the live shared state itself.
        /// </summary>
        protected sealed override SCCAA DoRealGet()
        {
            return S;
        }

        /// <summary>
        /// NoteChange is called on S before the snapshot is taken, so the snapshot published in
        /// SAspect follows it.
        /// </summary>
        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SAspect;
        }
        #endregion Overridables

        #region Service provider methods
        /// <summary>
        /// Returns true only when the driver call returns 0; the ref arguments are passed straight
        /// to the driver, and the driver's values come back through them. With an adapter being
        /// destroyed or a null driver, it returns false without calling anything, and exceptions
        /// are logged and also give false.
        /// </summary>
        public Boolean GetDriverDumpData(ref Boolean needReboot, ref String filePath, ref Int32 DEMAdapterIndex)
        {
            Boolean gDD = false;

            if (!(Adapter as IRTAdapter).Destroying)
            {
                try
                {
                    if (!NullDriver)
                    {
                        Int32 nRet = iDEMVPURecoverInfo.GetDriverDumpData(ref needReboot, ref filePath, ref DEMAdapterIndex);
                        if (nRet == 0)
                        {
                            gDD = true;
                        }
                        else
                        {
                            LogMessages.LogError("iDEMVPURecoverInfo.GetDriverDumpData failed: " + nRet);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            return gDD;
        }
        #endregion Service provider methods

        #region Helpers
        /// <summary>
        /// Each feature is written only if it has an unapplied change, and each uses its own driver
        /// call. When anything is written, a refresh follows so that Current is read back from the
        /// driver.
        /// </summary>
        private void SetProperties(TypeSettings typeSettings)
        {
            Boolean workToDo = false;

            if (S.EnableSubmission.Control.UnApplied())
            {
                DEM.Graphics.AspectSetting[] iDEMSetL = new DEM.Graphics.AspectSetting[1];
                iDEMSetL[0].Name = SVPURecover.AspectName;
                DEM.Graphics.FeatureSetting[] iDEMFeatureSettings = new DEM.Graphics.FeatureSetting[1];
                iDEMSetL[0].FeatureList = iDEMFeatureSettings;

                // EnableSubmission is written as a single-property batch, with the value as the
                // decimal text of the enum's integer; for example, an integer value of 1 is sent
                // as "1".
                DEM.Graphics.AspectSetting[] iDEMSet2L = new DEM.Graphics.AspectSetting[1];
                iDEMSet2L[0].Name = SVPURecover.AspectName;
                iDEMSet2L[0].FeatureList = new DEM.Graphics.FeatureSetting[1];
                iDEMSet2L[0].FeatureList[0].PropertyList = new DEM.Graphics.PropertySetting[1];
                iDEMSet2L[0].FeatureList[0].PropertyList[0].WriteRead = new PropertyEntity();
                iDEMSet2L[0].FeatureList[0].PropertyList[0].WriteRead.PropertyName = VPUEnableSubmissionBox_Feature.MyName;
                iDEMSet2L[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = ((Int32)((typeSettings == TypeSettings.Current) ? S.EnableSubmission.Control.Current :
                                                                                                                                          S.EnableSubmission.Control.Requested)).ToString();
                if (!NullDriver)
                {
                    iDEMDriverSettings.Set(Adapter.SAdapter.Index, iDEMSet2L);
                }
                // The batch's references are dropped once the Set call returns.
                iDEMSet2L[0].FeatureList[0].PropertyList = null;
                iDEMSet2L[0].FeatureList = null;
                iDEMSet2L = null;

                workToDo = true;
            }
            if (S.DisableSmartSave.Control.UnApplied())
            {
                // DisableSmartSave is written by name as an integer, not through a batch.
                Int32 feature = (Int32)((typeSettings == TypeSettings.Current) ? S.DisableSmartSave.Control.Current : S.DisableSmartSave.Control.Requested);
                if (!NullDriver)
                {
                    iDEMDriverSettings.Set(Adapter.SAdapter.Index, DisableSmartSave_Feature.MyName, feature);
                }
                // A later mode switch is requested whenever DisableSmartSave has an unapplied
                // change, even with a null driver.
                IGraphicsAdapter.RequestModeSwitchLater();

                workToDo = true;
            }
            if (workToDo)
            {
                // Reads the driver back, then ends in DoCancel, which aligns Requested with the
                // new Current for each feature.
                DoRefresh();
            }
        }

        /// <summary>
        /// Builds the request layout once. Each Make_ helper fills its own slot, and a slot left
        /// without a PropertyList means that helper did not run.
        /// </summary>
        private void Make()
        {
            aL[0].Name = SVPURecover.AspectName;
            DEM.Graphics.FeatureSetting[] iDEMFeatureSettings = new DEM.Graphics.FeatureSetting[nFeatures];
            aL[0].FeatureList = iDEMFeatureSettings;

            Make_EnableSubmission(S, out iDEMFeatureSettings[0]);
            Make_DisableSmartSave(S, out iDEMFeatureSettings[1]);

            for (Int32 i = 0; i < nFeatures; i++)
            {
                if (iDEMFeatureSettings[i].PropertyList == null)
                {
                    LogMessages.ReportErrorAndThrowException("Coding error: not processing all " + nFeatures + " features - stopped at " + i);
                }
            }
        }

        /// <summary>
        /// The slot order here must match Make: slot 0 holds EnableSubmission and slot 1 holds
        /// DisableSmartSave.
        /// </summary>
        private void Parse()
        {
            aL[0].Name = SVPURecover.AspectName;
            DEM.Graphics.FeatureSetting[] iDEMFeatureSettings = aL[0].FeatureList;

            Parse_EnableSubmission(S, iDEMFeatureSettings[0]);
            Parse_DisableSmartSave(S, iDEMFeatureSettings[1]);

            // If neither feature is visible to anyone, the whole aspect is made inaccessible;
            // otherwise its accessibility is left as it is.
            if (!(UsabilityEnableSubmission.Value.Value.VisibleToAnyone || UsabilityDisableSmartSave.Value.Value.VisibleToAnyone))
            {
                Usability usability = Usability.Value.Value;
                usability.Accessible = Privilege.Nobody;
                Usability.SetValue(usability);
            }
        }

        /// <summary>
        /// Asks for three properties, in the order Parse_EnableSubmission reads them: the read-only
        /// "_NA" flag, the writable value, and the read-only "_DEF" default.
        /// </summary>
        private void Make_EnableSubmission(SVPURecover s, out DEM.Graphics.FeatureSetting f)
        {
            DEM.Graphics.PropertySetting[] propertySettingList = new DEM.Graphics.PropertySetting[3];

            propertySettingList[0].ReadOnly.PropertyName = VPUEnableSubmissionBox_Feature.MyName + "_NA";
            propertySettingList[1].WriteRead.PropertyName = VPUEnableSubmissionBox_Feature.MyName;
            propertySettingList[2].ReadOnly.PropertyName = VPUEnableSubmissionBox_Feature.MyName + "_DEF";

            f.Name = s.EnableSubmission.InstanceName;
            f.PropertyList = propertySettingList;
        }

        /// <summary>
        /// Turns the three driver strings into Current, Default and a Supported flag; Available and
        /// Accessible carry over from the existing usability.
        /// </summary>
        private void Parse_EnableSubmission(SVPURecover s, FeatureSetting f)
        {
            Boolean supported = true;

            // Both values are reset first. A null driver, a missing property or a parse failure
            // then leaves them at Disable rather than at a stale value.
            EnableSubmission_Current.SetValue(DE.Disable);
            EnableSubmission_Default.SetValue(DE.Disable);

            if (!NullDriver)
            {
                try
                {
                    DEM.Graphics.PropertySetting[] propertySettingList = f.PropertyList;

                    // The feature counts as unsupported when "_NA" is "1" or is accepted by
                    // Services.TRUE. A null or empty "_NA" leaves it supported.
                    String s0 = propertySettingList[0].ReadOnly.PropertyValue;
                    if (s0 != null)
                    {
                        if (s0.Length > 0)
                        {
                            if (s0.Equals("1") || Services.TRUE(s0))
                            {
                                supported = false;
                            }
                        }
                    }
                    if (propertySettingList[1].WriteRead.PropertyValue != null)
                    {
                        // Client is set to Disable before parsing. If Int32.Parse throws,
                        // Client holds Disable, Current is not updated, and the catch below
                        // logs the error.
                        s.EnableSubmission.Control.Client = DE.Disable;
                        s.EnableSubmission.Control.Client = (DE)Int32.Parse(propertySettingList[1].WriteRead.PropertyValue);
                        EnableSubmission_Current.SetValue(s.EnableSubmission.Control.Client);
                    }
                    // A missing "_DEF" value leaves Default at the Disable set above, while
                    // Current can still be updated.
                    if (propertySettingList[2].ReadOnly.PropertyValue != null)
                    {
                        s.EnableSubmission.Control.Client = DE.Disable;
                        s.EnableSubmission.Control.Client = (DE)Int32.Parse(propertySettingList[2].ReadOnly.PropertyValue);
                        EnableSubmission_Default.SetValue(s.EnableSubmission.Control.Client);
                    }

                    // Only Supported comes from the driver; Available and Accessible are copied so
                    // that this refresh does not change them.
                    Usability u = new Usability(true);
                    u.Supported = supported;
                    u.Available = UsabilityEnableSubmission.Value.Value.Available;
                    u.Accessible = UsabilityEnableSubmission.Value.Value.Accessible;
                    UsabilityEnableSubmission.SetValue(u);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Only the "_NA" flag goes through the batch, because Parse_DisableSmartSave reads the
        /// value and its default with separate named Get calls.
        /// </summary>
        private void Make_DisableSmartSave(SVPURecover s, out DEM.Graphics.FeatureSetting f)
        {
            DEM.Graphics.PropertySetting[] propertySettingList = new DEM.Graphics.PropertySetting[1];

            propertySettingList[0].ReadOnly.PropertyName = s.DisableSmartSave.InstanceName + "_NA";

            f.Name = s.DisableSmartSave.InstanceName;
            f.PropertyList = propertySettingList;
        }

        /// <summary>
        /// Follows the same pattern as Parse_EnableSubmission, but it reads integers through the
        /// driver instead of parsing strings.
        /// </summary>
        private void Parse_DisableSmartSave(SVPURecover s, FeatureSetting f)
        {
            Boolean supported = true;

            // Without a driver, or when a read fails, both values fall back to Enable (the
            // driver's default).
            DisableSmartSave_Current.SetValue(ED.Enable);
            DisableSmartSave_Default.SetValue(ED.Enable);

            if (!NullDriver)
            {
                try
                {
                    DEM.Graphics.PropertySetting[] propertySettingList = f.PropertyList;

                    // The "_NA" check is the same as the one for EnableSubmission: "1" or a value
                    // accepted by Services.TRUE marks the feature unsupported.
                    String s0 = propertySettingList[0].ReadOnly.PropertyValue;
                    if (s0 != null)
                    {
                        if (s0.Length > 0)
                        {
                            if (s0.Equals("1") || Services.TRUE(s0))
                            {
                                supported = false;
                            }
                        }
                    }

                    Int32 nRet = 0;
                    Int32 value = 0;

                    // Read by name, separately from the batch in aL. A nonzero return leaves
                    // Current at Enable.
                    nRet = iDEMDriverSettings.Get(Adapter.SAdapter.Index, DisableSmartSave_Feature.MyName, ref value);
                    if (nRet == 0)
                    {
                        s.DisableSmartSave.Control.Client = ED.Enable;
                        s.DisableSmartSave.Control.Client = (ED)value;
                        DisableSmartSave_Current.SetValue(s.DisableSmartSave.Control.Client);
                    }

                    Int32 defaultValue = 0;
                    // The default is read under the feature name plus "_DEF". If that read fails,
                    // Default stays at Enable.
                    nRet = iDEMDriverSettings.Get(Adapter.SAdapter.Index, DisableSmartSave_Feature.MyName + "_DEF", ref defaultValue);
                    if (nRet == 0)
                    {
                        s.DisableSmartSave.Control.Client = ED.Enable;
                        s.DisableSmartSave.Control.Client = (ED)defaultValue;
                        DisableSmartSave_Default.SetValue(s.DisableSmartSave.Control.Client);
                    }

                    // Supported is replaced while Available and Accessible are kept. Any exception
                    // above is logged and skips this update, so the previous usability stays.
                    Usability u = new Usability(true);
                    u.Supported = supported;
                    u.Available = UsabilityDisableSmartSave.Value.Value.Available;
                    u.Accessible = UsabilityDisableSmartSave.Value.Value.Accessible;
                    UsabilityDisableSmartSave.SetValue(u);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }
        #endregion Helpers
    }
    #endregion RT_VPURecover private class
}
