/*
 * Keeps the runtime state of a dynamic-scheme platform for one adapter and carries out its
 * requests. RT_PowerXpress.Check builds it and calls Start. The constructor builds the shared
 * state S, whose Secured value holders come back as this class's fields. DoRefresh reads the
 * scheme and both application lists from the driver into those holders, and DoApply writes pending
 * requests and then refreshes. Every refresh ends in DoCancel, which sets each request back to its
 * current value.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of the PowerXpress aspect on a platform that runs the dynamic scheme (made by RT_PowerXpress.Check):
    /// the driver's application list, which assigns each application its GPU (ADL_PowerXpress_Applications_*), the
    /// application the user browsed for, which apply adds to that list, and the listed applications that run now on
    /// the high performance GPU. Both GPUs work, so the desktop is never switched (TransitGPU refuses).
    /// </summary>
    public sealed class RT_PowerXpressDynamic : RT_GraphicsAspect, IPowerXpressAspect
    {
        /// <summary>How many applications the list offers to show.</summary>
        private const int AllowedApplications = 50;

        /// <summary>
        /// One lock object shared by every instance of this class, handed to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly Secured<PXScheme, Value_PXScheme> PXScheme_Current, PXScheme_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityPXScheme, UsabilityApplications, UsabilityBrowsed, UsabilityRunning;
        private readonly Secured<PXApplicationList, Value_PXApplicationList> Applications_Current, Applications_Default, Browsed_Current, Browsed_Default, Running_Current;
        private readonly Secured<int, Value_int> AllowedApplications_Current;
        private readonly Secured<bool, Value_bool> HighPerformanceGPUActive, Collecting_Current, Collecting_Default;

        private readonly SPowerXpress_Dynamic S;

        internal RT_PowerXpressDynamic(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter)
            : base(SPowerXpress.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            lock (LockCCAA)
            {
                // On this aspect the dynamic scheme is always supported.
                Secured<bool, Value_bool> dynamicScheme = new Secured<bool, Value_bool>();
                dynamicScheme.SetValue(true);
                S = new SPowerXpress_Dynamic(this, dynamicScheme, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out PXScheme_Current, out PXScheme_Default, out UsabilityPXScheme,
                    out UsabilityApplications, out Applications_Current, out Applications_Default, out AllowedApplications_Current,
                    out UsabilityBrowsed, out Browsed_Current, out Browsed_Default,
                    out UsabilityRunning, out Running_Current, out HighPerformanceGPUActive, out Collecting_Current, out Collecting_Default);
                Usability supported = new Usability(true);
                // Every part of the state is usable from the start.
                foreach (Secured<Usability, Value_Usability> usability in new[] { Usability, UsabilityPXScheme, UsabilityApplications, UsabilityBrowsed, UsabilityRunning })
                {
                    usability.SetValue(supported);
                }
                // The current scheme and application lists stay unset until Start runs DoRefresh.
                AllowedApplications_Current.SetValue(AllowedApplications);
                // The default application list is empty, so DoFactory asks for a list with no
                // entries.
                Applications_Default.SetValue(new PXApplicationList(new List<PXApplication>()));
                // The browsed list is empty in both current and default, and nothing in this class
                // sets it otherwise. So when DoCancel runs at the end of each refresh, the browsed
                // request goes back to empty, and a browsed application is added only once.
                Browsed_Current.SetValue(new PXApplicationList(new List<PXApplication>()));
                Browsed_Default.SetValue(new PXApplicationList(new List<PXApplication>()));
                Collecting_Current.SetValue(true);
                Collecting_Default.SetValue(true);
            }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Reads the aspect's first state, which then counts as no change.
        /// </summary>
        internal void Start()
        {
            // DoPreNotify comes after the flags are cleared, so the state it publishes as SAspect
            // is the unchanged start.
            DoRefresh();
            HasChanges.Dirty = false;
            HasUpdated.Dirty = false;
            DoPreNotify();
        }

        /// <summary>
        /// Both GPUs work in the dynamic scheme; there is no desktop to switch.
        /// </summary>
        public void TransitGPU(GpuAssignment target)
        {
            LogMessages.ReportErrorAndThrowException("TransitGPU: the dynamic scheme switches no GPU");
        }

        private static PXApplicationList FromADL(ADLPXApplication[] applications)
        {
            // Copies each driver entry field by field, keeping the driver's order; ToADL below is
            // the reverse mapping.
            return new PXApplicationList(new List<PXApplication>(Array.ConvertAll(applications, a => new PXApplication { ApplicationName = a.strName, ApplicationPath = a.strPath, Version = a.strVersion, GPUConfig = a.iGPU })));
        }

        private static ADLPXApplication ToADL(PXApplication application)
        {
            return new ADLPXApplication { strName = application.ApplicationName, strPath = application.ApplicationPath, strVersion = application.Version, iGPU = application.GPUConfig };
        }

        #region Overridables

        /// <summary>
        /// Reads the scheme, the application list and the applications that run on the high performance GPU.
        /// </summary>
        protected override void DoRefresh()
        {
            int index = Adapter.SAdapter.Index;
            int range = 0, current = 0, defaultScheme = 0;
            ADLPXApplication[] applications = null, running = null;
            // Each value is taken only when its driver call returns ADL_OK; on failure, the
            // previous value stays.
            if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_Scheme_Get(index, ref range, ref current, ref defaultScheme))
            {
                PXScheme_Current.SetValue(RT_PowerXpress.FromADLScheme(current));
                PXScheme_Default.SetValue(RT_PowerXpress.FromADLScheme(defaultScheme));
            }
            if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_Applications_Get(index, ref applications))
            {
                Applications_Current.SetValue(FromADL(applications));
            }
            if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_RunningApplications_Get(index, ref running))
            {
                Running_Current.SetValue(FromADL(running));
                // The high performance GPU counts as active when any listed application runs on
                // it: three running entries give true, and none gives false.
                HighPerformanceGPUActive.SetValue(0 < running.Length);
            }
            // DoCancel sets every request to the value just read, which also empties the browsed
            // request.
            DoCancel();
        }

        /// <summary>
        /// Writes a changed scheme and a changed application list, the browsed application added to it (or replacing
        /// the entry of the same program), then reads them back.
        /// </summary>
        protected override void DoApply()
        {
            int index = Adapter.SAdapter.Index;
            // A scheme write the driver refuses is logged, not thrown, and the DoRefresh at the
            // end reads back the scheme the driver kept.
            if (S.PXSchemeFeature.PXScheme.UnApplied()
                && ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerXpress_Scheme_Set(index, PXScheme.Fixed == S.PXSchemeFeature.PXScheme.Requested ? ADL.ADL.ADL_PX_SCHEME_FIXED : ADL.ADL.ADL_PX_SCHEME_DYNAMIC))
            {
                LogMessages.LogError("ADL_PowerXpress_Scheme_Set " + S.PXSchemeFeature.PXScheme.Requested + " failed");
            }
            List<PXApplication> browsed = S.PXBrowsedApplicationListFeature.Control.Requested.PXApplicationsList;
            // The list is written when it has a pending change or when anything was browsed, even
            // if the requested list equals the current one.
            if (S.PXApplicationListFeature.Control.UnApplied() || 0 < browsed.Count)
            {
                // Works on a copy, so the requested list itself is not changed by the merge.
                List<PXApplication> applications = new List<PXApplication>(S.PXApplicationListFeature.Control.Requested.PXApplicationsList);
                foreach (PXApplication application in browsed)
                {
                    // An entry with the same name and path, ignoring case, is removed, and the
                    // browsed entry goes to the end. For example, a list A, B with a browsed entry
                    // carrying A's name and path in other letter case becomes B, then the browsed
                    // A.
                    applications.RemoveAll(a => string.Equals(a.ApplicationName, application.ApplicationName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(a.ApplicationPath, application.ApplicationPath, StringComparison.OrdinalIgnoreCase));
                    applications.Add(application);
                }
                // The merged list replaces the driver's whole list. A refusal is logged, and the
                // refresh then reads back what the driver kept.
                if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerXpress_Applications_Set(index, applications.ConvertAll(ToADL).ToArray()))
                {
                    LogMessages.LogError("ADL_PowerXpress_Applications_Set failed");
                }
            }
            DoRefresh();
        }

        protected override void DoCancel()
        {
            // Every request goes back to its current value, dropping pending changes; this also
            // runs at the end of each refresh.
            S.PXSchemeFeature.PXScheme.Requested = S.PXSchemeFeature.PXScheme.Current;
            S.PXApplicationListFeature.Control.Requested = S.PXApplicationListFeature.Control.Current;
            S.PXBrowsedApplicationListFeature.Control.Requested = S.PXBrowsedApplicationListFeature.Control.Current;
            S.RunningPXApplicationListFeature.CanStartCollectingAppList.Requested = S.RunningPXApplicationListFeature.CanStartCollectingAppList.Current;
        }

        protected override void DoFactory()
        {
            // Only the scheme and the application list return to their defaults, the list to an
            // empty one; after DoCancel the browsed request is already empty. When MadeChanges
            // reports no difference, nothing is written.
            DoCancel();
            S.PXSchemeFeature.PXScheme.Requested = S.PXSchemeFeature.PXScheme.Default;
            S.PXApplicationListFeature.Control.Requested = S.PXApplicationListFeature.Control.Default;
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Takes the client's requested scheme, application list and browsed application.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            // A value that is not an SPowerXpress_Dynamic throws before anything is taken, so a
            // fixed-scheme client cannot put a request here.
            SPowerXpress_Dynamic sClient = sCCAA as SPowerXpress_Dynamic;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SPowerXpress_Dynamic");
            }
            S.PXSchemeFeature.PXScheme.Requested = sClient.PXSchemeFeature.PXScheme.Requested;
            S.PXApplicationListFeature.Control.Requested = sClient.PXApplicationListFeature.Control.Requested;
            S.PXBrowsedApplicationListFeature.Control.Requested = sClient.PXBrowsedApplicationListFeature.Control.Requested;
        }

        /// <summary>
        /// Clients receive a new SPowerXpress_Dynamic built from S.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SPowerXpress_Dynamic(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SPowerXpress_Dynamic;
        }

        protected override void DoDestroy()
        {
        }

        #endregion
    }
}
