namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;
    using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// RT_TransCode - Runtime Aspect for Video Aspect
    /// </summary>
    internal sealed class RT_TransCode : RT_GraphicsAspect
    {
        /// <summary>
        /// Number of VideoTranscode features; used for self-validation.
        /// </summary>
        private static readonly int nFeatures = 1;

        /// <summary>
        /// Usable VideoTranscode.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> usabilityDragAndDrop;
        private readonly Secured<bool, Value_bool> DragAndDrop_C;
        private readonly Secured<bool, Value_bool> DragAndDrop_D;

        /// <summary>
        /// local copy of SPSR - no cloning
        /// </summary>
        private readonly STransCode s;

        private int adapterIndex;

        /// <summary>
        /// Core Graphics Caste
        /// </summary>
        private IGraphicsCaste iGraphicsCaste;

        /// <summary>
        /// Initializes a new instance of the <see cref="RT_TransCode"/> class.
        /// </summary>
        /// <param name="adapter">adapter that the new instance will attach to</param>
        /// <param name="iGA">iadapter supplies high level actions adapter, set error code <p>and may throw an exception</p></param>
        /// <param name="iGC">iCaste supplies high level actions for the caste, set error code <p>and may throw an exception</p></param>
        /// <param name="nd">were we configured with null driver</param>
        /// <param name="cousinAspect">Output to know if it is Cousin Aspect.</param>
        private RT_TransCode(HAdapter adapter, IGraphicsAdapter iGA, IGraphicsCaste iGC, bool nd, out bool cousinAspect)
            : base(STransCode.AspectName, adapter, new object(), SGraphicsCaste.CasteName, iGC, iGA, true, false)
        {
            cousinAspect = false;
            this.NullDriver = nd;

            this.ProfileControlling_ = ProfileControllingOptions.None;

            this.iGraphicsCaste = iGC;
            RT_TransCode rt_aspect;
            // The lookup and the choice between a fresh and a shared data object happen under the
            // aspect lock, so two adapters created together cannot both become the owner.
            lock (this.LockCCAA)
            {
                rt_aspect = this.FindCousinAspect(STransCode.AspectName, adapter, iGA, true) as RT_TransCode;
                if (rt_aspect == null)
                {
                    cousinAspect = false;
                    this.adapterIndex = adapter.SAdapter.Index;
                    this.s = new STransCode(
                                        this,
                                        out this.Usability,
                                        out this.HasChanges,
                                        out this.HasUpdated,
                                        this.ProfileControlling_,
                                        nd,
                                        out this.DragAndDrop_C,
                                        out this.DragAndDrop_D,
                                        out this.usabilityDragAndDrop);
                    // Starts the default as false until the first refresh reads the registry.
                    this.DragAndDrop_D.SetValue(false);
                    // Usability is computed right away so the owner reports support and access
                    // before any refresh.
                    this.UpdateUsablity();
                }
                else
                {
                    cousinAspect = true;
                    // A cousin on another active adapter already owns the settings. This instance
                    // reuses its adapter index and builds its data from the cousin's, and it
                    // neither refreshes nor resets its own flags.
                    this.adapterIndex = rt_aspect.adapterIndex;
                    this.s = new STransCode(
                                    this,
                                    out this.Usability,
                                    out this.HasChanges,
                                    out this.HasUpdated,
                                    this.ProfileControlling_,
                                    out this.DragAndDrop_C,
                                    out this.DragAndDrop_D,
                                    out this.usabilityDragAndDrop,
                                    rt_aspect.s);
                }
            }

            if (null == this.s)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SVPURecover instance");
            }
        }

        /// <summary>
        /// Reverts an unapplied drag and drop acceleration request to the current value.
        /// </summary>
        /// <seealso cref="VELVIVEX.CLI.Component.Runtime.Shared.Public.IAspectEntryPoints.Cancel"/>
        protected override void DoCancel()
        {
            if (s.DragAndDrop.DragAndDropAccelaration.UnApplied())
            {
                s.DragAndDrop.DragAndDropAccelaration.Requested = s.DragAndDrop.DragAndDropAccelaration.Current;
            }
        }

        /// <summary>
        /// DoFactory method for Get Command.
        /// </summary>
        protected override void DoFactory()
        {
            // With full access, reset to factory restores the default request only when the
            // current state differs from the default.
            if (s.DragAndDrop.Usability.Accessible == Privilege.Full && !s.DragAndDrop.AtDefault())
            {
                s.DragAndDrop.DragAndDropAccelaration.Requested = s.DragAndDrop.DragAndDropAccelaration.Default;
            }

            if (MadeChanges)
            {
                this.DoApply();
            }
        }

        /// <summary>
        /// DoApply method for Get Command.
        /// </summary>
        protected override void DoApply()
        {
            try
            {
                // Writes to the registry only when the request differs from the current value,
                // then rereads so Current matches what was stored.
                if (s.DragAndDrop.DragAndDropAccelaration.UnApplied())
                {
                    TranscodeUtils.SetAccelaration(s.DragAndDrop.DragAndDropAccelaration.Requested);
                    this.DoRefresh();
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
                this.DoCancel();
            }
        }

        /// <summary>
        /// DoRefresh method for Get Command.
        /// </summary>
        protected override void DoRefresh()
        {
            if (null != this.s)
            {
                bool dd_currValue = false;
                bool dd_defaultValue = false;

                // The read's success result is ignored. If the values are missing, both flags stay
                // false.
                TranscodeUtils.ReadDragAndDropSettings(out dd_currValue, out dd_defaultValue);
                this.DragAndDrop_C.SetValue(dd_currValue);
                this.DragAndDrop_D.SetValue(dd_defaultValue);

                this.UpdateUsablity();
                // A refresh also drops any pending request that differs from the newly read
                // current value.
                this.DoCancel();
            }
        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType ct = CheckType.CheckType_Unknown;

            if (null == adapter)
            {
                return ct;
            }

            IGraphicsAdapter iGA = adapter as IGraphicsAdapter;
            if (null == iGA)
            {
                return ct;
            }

            if (null == adapter.Caste)
            {
                return ct;
            }

            IGraphicsCaste iGC = adapter.Caste as IGraphicsCaste;
            if (null == iGC)
            {
                return ct;
            }

            bool nullDriver = CheckForNullDriver(adapter, STransCode.AspectName);

            bool newRT = false;
            // An instance is created for a null driver, for any non-empty aspect filter, or when
            // the adapter offers the aspect and the machine-wide registry value exists.
            if (nullDriver
                || !aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase)
                || (iGA.Available(STransCode.AspectName)
                    && TranscodeUtils.IsDragAndDropAvailable()))
            {
                newRT = true;
            }  

            // do not add to the list it, if it is Cousin aspect
            if (newRT && adapter.AspectList != null)
            {
                bool cousinAspect;
                RT_TransCode rt_transcode = new RT_TransCode(adapter, iGA, iGC, nullDriver, out cousinAspect);

                int foundFeatures = rt_transcode.s.Features.Length;
                // The data must expose exactly nFeatures features; any other count is reported and
                // throws.
                if (nFeatures != foundFeatures)
                {
                    LogMessages.ReportErrorAndThrowException(
                                    "Expecting " + nFeatures + " features, but got " + foundFeatures + " instead");
                }

                ct = CheckType.CheckType_Success;
                // Only the owning instance reads the registry and then clears its change flags, so
                // the initial read is not reported as a user change.
                if (!cousinAspect)
                {
                rt_transcode.DoRefresh();
                rt_transcode.HasChanges.Dirty = false;
                rt_transcode.HasUpdated.Dirty = false;
                }
                // Cousins still publish a snapshot so every adapter lists the aspect.
                rt_transcode.DoPreNotify();

                adapter.AspectList.Add(rt_transcode);
            }

            return ct;
        }

        /// <summary>
        /// Takes over the requested drag and drop acceleration from a client copy.
        /// </summary>
        /// <param name="clientSAspect">client copy of the aspect data</param>
        protected override void DoPut(SCCAA clientSAspect)
        {
            STransCode remoteTranscode = clientSAspect as STransCode;
            if (null != remoteTranscode)
            {
                // Only the requested value is taken from the client; Current and Default stay
                // under runtime control.
                if (s.DragAndDrop.DragAndDropAccelaration.Requested != remoteTranscode.DragAndDrop.DragAndDropAccelaration.Requested)
                {
                    s.DragAndDrop.DragAndDropAccelaration.Requested = remoteTranscode.DragAndDrop.DragAndDropAccelaration.Requested;
                }
            }
            else
            {
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not STransCode");
            }
        }

        /// <summary>
        /// Returns a copy of the aspect data.
        /// </summary>
        /// <returns>copy of the aspect data</returns>
        protected override SCCAA DoGet()
        {
            // Clients get a copy, so changing it does not touch the live data until Put.
            return new STransCode(this.s);
        }

        /// <summary>
        /// This is used to retrieve SCCAA Object data
        /// </summary>
        /// <returns>SCCAA Object data</returns>
        protected sealed override SCCAA DoRealGet()
        {
            return this.s;
        }

        /// <summary>
        /// Destroy method for Get Command.(Base class of unmanaged-based code)
        /// </summary>
        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Cleanup method 
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Do stuff in this method specifically for Get command
        /// </summary>
        protected override void DoPreNotify()
        {
            this.s.NoteChange();
            // The published snapshot is taken after NoteChange so it carries the latest state.
            this.SAspect = this.DoGet() as SAspect;
        }

        /// <summary>
        /// Update usability status.
        /// </summary>
        private void UpdateUsablity()
        {
            Usability usabilityUpdated = new Usability(true);

            if (!this.NullDriver)
            {
                // Per-feature support needs both the instance name to be supported and the
                // machine-wide registry value to be present.
                usabilityUpdated.Supported = IGraphicsAdapter.Supported(this.s.DragAndDrop.InstanceName) && TranscodeUtils.IsDragAndDropAvailable();
                usabilityUpdated.Accessible = IGraphicsAdapter.Accessible(STransCode.AspectName, this.s.DragAndDrop.InstanceName);

                this.usabilityDragAndDrop.SetValue(usabilityUpdated);

                // Overall support also requires the aspect itself and the adapter's video support;
                // the per-feature result alone is not enough.
                bool isDDUsageSupported = IGraphicsAdapter.Supported(STransCode.AspectName) ? this.usabilityDragAndDrop.Value.Value.Supported : false;
                usabilityUpdated.Supported = isDDUsageSupported;
                usabilityUpdated.Supported = usabilityUpdated.Supported & this.iGraphicsCaste.IsAdapterSupportsVideoAspect(this.adapterIndex);
                usabilityUpdated.Accessible = IGraphicsAdapter.Accessible(STransCode.AspectName);
                // A restricted privilege is lifted to Full when the feature is not visible to
                // PRIRETIA.
                if (usabilityUpdated.Accessible != Privilege.Full)
                {
                    Value_Usability DragAndDrop1 = this.usabilityDragAndDrop.Value;
                    if (!DragAndDrop1.Value.VisibleToPRIRETIA)
                    {
                        usabilityUpdated.Accessible = Privilege.Full;
                    }
                }

                this.Usability.SetValue(usabilityUpdated);
            }
            else
            {
                // With a null driver, the default Usability(true) is applied to the feature and,
                // if it reports supported, to the aspect as well.
                this.usabilityDragAndDrop.SetValue(usabilityUpdated);
                if (this.usabilityDragAndDrop.Value.Value.Supported)
                {
                    this.Usability.SetValue(usabilityUpdated);
                }
            }
        }

        /// <summary>
        /// Finds the cousin aspect
        /// </summary>
        /// <param name="name">aspect name</param>
        /// <param name="hAdapter">high adapter</param>
        /// <param name="iGraphicsAdapter">interface adapter</param>
        /// <param name="cousinable">whether to search cousin or not</param>
        /// <returns>reference to the cousin aspect</returns>
        protected override RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter, IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            RT_GraphicsAspect rt_aspect = null;
            if (cousinable)
            {
                List<HAdapter> adapterList = hAdapter.Caste.AdapterList;
                for (int loopIndex = 0; loopIndex < adapterList.Count; loopIndex++)
                {
                    RTAdapter rt_adapter = adapterList[loopIndex] as RTAdapter;
                    // Searches other active adapters only. The first one holding an aspect by this
                    // name becomes the cousin, so the adapter order decides which one is picked.
                    if (rt_adapter.SAdapter.Active == true && rt_adapter.SAdapter.Index != this.Adapter.SAdapter.Index)
                    {
                        RT_GraphicsAspect rtAspect = rt_adapter.GetRTAspect(name) as RT_GraphicsAspect;
                        if (rtAspect != null)
                        {
                            rt_aspect = rtAspect;
                            break;
                        }
                    }
                }
            }
            else
            {
                rt_aspect = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }

            return rt_aspect;
        }
    }
}
