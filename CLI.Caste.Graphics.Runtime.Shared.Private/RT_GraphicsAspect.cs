using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private
{
    /// <summary>
    /// Base of the runtime aspects of the Graphics caste: it holds the caste and adapter they work on, knows
    /// whether a client previews the aspect (then a put reaches the hardware before the apply), finds the same
    /// aspect on a cousin adapter (another adapter of the same card) to share its state, and tears the aspect
    /// down through DoDestroy. A derived aspect publishes its state in DoPreNotify.
    /// </summary>
    public abstract class RT_GraphicsAspect : RTAspect, IGraphicsAspect
    {
        private readonly IGraphicsCaste IGraphicsCaste_;
        private readonly IGraphicsAdapter IGraphicsAdapter_;
        private readonly List<IMBRO> Previewers_ = new List<IMBRO>();

        /// <summary>
        /// Whether the aspect declares the availability it starts with, and that availability.
        /// </summary>
        protected readonly bool AspectIsStartingWithUsabilityAvailableSet;
        protected readonly bool AspectIsStartingWithUsabilityAvailableTo;

        protected RT_GraphicsAspect(string name, HAdapter adapter, object aspectLock, string casteName, IGraphicsCaste iCaste,
            IGraphicsAdapter iGraphicsAdapter, bool aspectIsStartingWithUsabilityAvailableSet, bool aspectIsStartingWithUsabilityAvailableTo)
            : base(name, adapter, aspectLock, casteName)
        {
            if (iCaste == null) { LogMessages.ReportNullArgumentAndThrowException("iCaste"); }
            if (iGraphicsAdapter == null) { LogMessages.ReportNullArgumentAndThrowException("iGraphicsAdapter"); }
            IGraphicsCaste_ = iCaste;
            IGraphicsAdapter_ = iGraphicsAdapter;
            AspectIsStartingWithUsabilityAvailableSet = aspectIsStartingWithUsabilityAvailableSet;
            AspectIsStartingWithUsabilityAvailableTo = aspectIsStartingWithUsabilityAvailableTo;
        }

        protected IGraphicsCaste IGraphicsCaste
        {
            get { return IGraphicsCaste_; }
        }

        protected IGraphicsAdapter IGraphicsAdapter
        {
            get { return IGraphicsAdapter_; }
        }

        /// <summary>
        /// True while at least one client previews the aspect.
        /// </summary>
        protected bool Previewing
        {
            get { lock (Previewers_) { return 0 < Previewers_.Count; } }
        }

        #region IGraphicsAspect

        public void RegisterPreviewMode(IMBRO imbro)
        {
            if (imbro == null) { LogMessages.ReportNullArgumentAndThrowException("imbro"); }
            lock (Previewers_)
            {
                // Compared as references: Equals on another client's proxy is a remote call, which fails once that
                // client has gone.
                if (!Previewers_.Exists(p => ReferenceEquals(p, imbro))) { Previewers_.Add(imbro); }
            }
        }

        public void UnregisterPreviewMode(IMBRO imbro)
        {
            lock (Previewers_) { Previewers_.RemoveAll(p => ReferenceEquals(p, imbro)); }
        }

        #endregion

        /// <summary>
        /// Whether an aspect of that name belongs on the adapter: its driver offers it, or the user setting NullDriver
        /// runs it without the driver (nullDriver). The adapter and its caste must be the Graphics caste's (reported).
        /// </summary>
        protected static bool Belongs(HAdapter adapter, string aspectName, out IGraphicsAdapter iGraphicsAdapter, out IGraphicsCaste iGraphicsCaste, out bool nullDriver)
        {
            iGraphicsAdapter = adapter as IGraphicsAdapter;
            iGraphicsCaste = adapter == null ? null : adapter.Caste as IGraphicsCaste;
            if (iGraphicsAdapter == null || iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            nullDriver = CheckForNullDriver(adapter, aspectName);
            return nullDriver || (iGraphicsAdapter.Available(aspectName) && iGraphicsAdapter.Find(aspectName));
        }

        /// <summary>
        /// Puts a new aspect on its adapter with its first reading, published as unchanged.
        /// </summary>
        protected static CheckType Place(HAdapter adapter, RT_GraphicsAspect aspect)
        {
            adapter.AspectList.Add(aspect);
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            aspect.DoPreNotify();
            return CheckType.CheckType_Success;
        }

        /// <summary>
        /// The aspect of this name on a cousin adapter, whose state this one shares; null when there is none.
        /// </summary>
        protected RT_GraphicsAspect GetCousinAspect()
        {
            return FindCousinAspect(InstanceName, Adapter, IGraphicsAdapter, true);
        }

        /// <summary>
        /// When cousinable, the first aspect of that name on another active adapter of the same card (one the
        /// caste counts as a cousin of hAdapter); else null.
        /// </summary>
        protected virtual RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter, IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            if (!cousinable || hAdapter == null || hAdapter.SAdapter == null)
            {
                return null;
            }
            List<int> cousins;
            IGraphicsCaste.GetAllCousins(hAdapter.SAdapter.Index, out cousins);
            foreach (HAdapter other in hAdapter.Caste.AdapterList)
            {
                RTAdapter rtAdapter = other as RTAdapter;
                if (rtAdapter != null && rtAdapter != hAdapter && rtAdapter.SAdapter.Active && cousins != null && cousins.Contains(rtAdapter.SAdapter.Index))
                {
                    RT_GraphicsAspect cousin = rtAdapter.GetRTAspect(name) as RT_GraphicsAspect;
                    if (cousin != null)
                    {
                        return cousin;
                    }
                }
            }
            return null;
        }

        #region Notification and teardown

        /// <summary>
        /// Publishes the aspect's state (SAspect) before the listeners are told.
        /// </summary>
        protected abstract void DoPreNotify();

        protected abstract void DoDestroy();

        protected override void PreNotify()
        {
            DoPreNotify();
        }

        protected override void PostNotify()
        {
        }

        public override void Destroy()
        {
            lock (LockCCAA)
            {
                DoDestroy();
            }
        }

        /// <summary>
        /// The state the aspect last published, for an aspect that does not hand out its live state.
        /// </summary>
        protected override SCCAA DoRealGet()
        {
            return SAspect;
        }

        #endregion

        #region Preview

        /// <summary>
        /// While previewing: shows the requested values on the hardware before they are applied.
        /// </summary>
        protected virtual void SubmitRequestedValue()
        {
        }

        /// <summary>
        /// While previewing: shows the current values on the hardware again.
        /// </summary>
        protected virtual void SubmitCurrentValue()
        {
        }

        #endregion

        /// <summary>
        /// Keeping drops what a revert would restore; an aspect keeps its own part in DoKeepOneOnly.
        /// </summary>
        protected override void DoKeep()
        {
            DoKeepOneOnly();
        }

        protected virtual void DoKeepOneOnly()
        {
        }
    }
}
