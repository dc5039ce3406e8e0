/*
 * Exposes an integrated graphics adapter's UMA frame buffer size as one controllable feature. The
 * static Check decides whether the aspect is active for an adapter, fetches the two DEM interfaces
 * unless a null driver is in use, constructs the aspect and adds it to the adapter's aspect list.
 * An aspect that finds a cousin shares that cousin's state object and reboot flag; the first one
 * creates them and fills them through DoRefresh. DoPut takes a client's requested size, DoApply
 * writes the chosen list index to the driver and flags a reboot, and DoCancel rolls Requested back
 * to Current.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared;

using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Runtime
{
    sealed class RT_IntegratedUMAFrameBuffer : RT_GraphicsAspect
    {
        /// <summary>
        /// Check refuses to add an aspect whose state reports a feature count other than this one.
        /// </summary>
        static readonly int nFeatures = 1;

        // DEM interfaces
        IDEMDriverSettings_0601 iDEMDriverSettings;

        IDEMUMAFrameBufferSettings_0601 iDEMUMAFrameBufferSettings;

        /// <summary>
        /// Not readonly because a cousin-sharing constructor replaces it with the cousin's
        /// instance, so all aspects sharing state read and set one reboot flag.
        /// </summary>
        Secured<bool, Value_bool>   RebootRequire = new Secured<bool, Value_bool>();

        readonly Secured<int, Value_int>     umaCurrent;
        readonly Secured<int, Value_int>     umaDefault;
        readonly Secured<Usability, Value_Usability> umaUsability;
        /// <summary>
        /// Sizes reported by the driver, in driver order; a size's position in this list is the
        /// index DoApply sends back to the driver.
        /// </summary>
        readonly List<int> umaList;

        readonly SIntegratedUMAFrameBuffer s;
        /// <summary>
        /// Static, so every instance of this class hands the same lock object to the base
        /// constructor.
        /// </summary>
        static readonly object locker = new object();

        private RT_IntegratedUMAFrameBuffer(HAdapter adapter,
                                            IGraphicsAdapter iGraphicsAdapter,
                                            IGraphicsCaste iGraphicsCaste,
                                            IDEMDriverSettings_0601 iDEMDriverSettings,
                                            IDEMUMAFrameBufferSettings_0601 iDEMUMAFrameBufferSettings,
                                            bool nd,
                                            out bool cousinAspect)
            : base(SIntegratedUMAFrameBuffer.AspectName,
                   adapter,
                   locker,
                   SGraphicsCaste.CasteName,
                   iGraphicsCaste,
                   iGraphicsAdapter,
                   true,
                   false)
        {
            cousinAspect = false;

            this.iDEMDriverSettings = iDEMDriverSettings;
            this.iDEMUMAFrameBufferSettings = iDEMUMAFrameBufferSettings;
            NullDriver = nd;

            ProfileControlling_ = ProfileControllingOptions.None;

            // The cousin lookup and the choice between creating and sharing state run together
            // under LockCCAA.
            lock(LockCCAA)
            {
                // A cousin is taken only if it is of this same class; any other result counts as
                // no cousin.
                var cousinAspect_ = GetCousinAspect() as RT_IntegratedUMAFrameBuffer;
                if (cousinAspect_ == null)
                {
                    cousinAspect = false;
                    s = new SIntegratedUMAFrameBuffer(this,
                                                      out Usability,
                                                      out umaCurrent,
                                                      out umaDefault,
                                                      out umaUsability,
                                                      out HasChanges,
                                                      out HasUpdated,
                                                      ProfileControlling_,
                                                      nd,
                                                      out this.umaList);

                    // The first aspect for this state starts with no reboot pending; cousins
                    // inherit whatever value it holds later.
                    RebootRequire.SetValue(false);

                    // Info --------------------------------------------------------------

                    // Aspect
                    var u = new Usability(true);
                    u.Supported = IGraphicsAdapter.Supported(SIntegratedUMAFrameBuffer.AspectName);
                    u.Accessible = IGraphicsAdapter.Accessible(SIntegratedUMAFrameBuffer.AspectName);
                    // The same Usability value is reused below, with Supported and Accessible
                    // overwritten for the feature-level entry.
                    this.Usability.SetValue(u);

                    // Feature
                    u.Supported = IGraphicsAdapter.Supported(UMA_Feature.MyName);
                    u.Accessible = IGraphicsAdapter.Accessible(SIntegratedUMAFrameBuffer.AspectName, UMA_Feature.MyName);
                    umaUsability.SetValue(u);
                }
                else
                {
                    cousinAspect = true;
                    // The last argument makes this aspect share the cousin's state; Usability is
                    // not set here because the cousin already did it.
                    s = new SIntegratedUMAFrameBuffer(this,
                                                      out Usability,
                                                      out umaCurrent,
                                                      out umaDefault,
                                                      out umaUsability,
                                                      out HasChanges,
                                                      out HasUpdated,
                                                      ProfileControlling_,
                                                      out this.umaList,
                                                      cousinAspect_.s);
                    // Assigns the cousin's Secured object itself, so a reboot flagged by either
                    // aspect is seen by both.
                    RebootRequire = cousinAspect_.RebootRequire;
                }
            }
        }

        // ----------------------------------------------------------------
        static public void Check(HAdapter adapter,
                                 string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            try
            {
                if (adapter == null)
                {
                    // internal : do not log
                    return;
                }

                var adapter_ = adapter as IGraphicsAdapter;
                if (adapter_ == null)
                {
                    return;
                }

                if (adapter.Caste == null)
                {
                    return;
                }

                var caste_ = adapter.Caste as IGraphicsCaste;
                if (caste_ == null)
                {
                    return;
                }

                // With a null driver no DEM interface is fetched, so both stay null; DoApply and
                // DoRefresh test NullDriver before using them.
                var nullDriver = CheckForNullDriver(adapter,
                                                    SIntegratedUMAFrameBuffer.AspectName);

                IDEMDriverSettings_0601 iDEMDriverSettings = null;
                IDEMUMAFrameBufferSettings_0601 iDEMUMAFrameBufferSettings = null;
                if (nullDriver == false)
                {
                    iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (iDEMDriverSettings == null)
                    {
                        return;
                    }

                    iDEMUMAFrameBufferSettings = G.GetIDEMI(typeof(IDEMUMAFrameBufferSettings_0601).ToString()) as IDEMUMAFrameBufferSettings_0601;
                    if (iDEMUMAFrameBufferSettings == null)
                    {
                        return;
                    }
                }

                // filter chck
                var activeAspect = false;
                // A null driver always activates the aspect, a non-empty filter forces it on, and
                // otherwise the aspect name must be both available on and found for the adapter.
                if (nullDriver)
                {
                    activeAspect = true; // internal: always
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    activeAspect = true; // neeeded for debug
                }
                else if (adapter_.Available(SIntegratedUMAFrameBuffer.AspectName))
                {
                    if (adapter_.Find(SIntegratedUMAFrameBuffer.AspectName))
                    {
                        activeAspect = true;
                    }
                }

                if (activeAspect)
                {
                    if (adapter.AspectList != null)
                    {
                        bool cousinAspect;
                        var newAspect = new RT_IntegratedUMAFrameBuffer(adapter,
                                                                        adapter_,
                                                                        caste_,
                                                                        iDEMDriverSettings,
                                                                        iDEMUMAFrameBufferSettings,
                                                                        nullDriver,
                                                                        out cousinAspect);

                        // If the count differs the error is logged and the aspect is not added to
                        // the adapter's list.
                        var nfeatures_ = newAspect.s.Features.Length;
                        if (nFeatures != nfeatures_)
                        {
                            LogMessages.LogError("Expecting " + nFeatures + " features, but got " + nfeatures_ + " instead");
                            return;
                        }

                        adapter.AspectList.Add(newAspect);

                        // Only the aspect that created the state loads it from the driver; a
                        // cousin's shared state is already loaded. Clearing both dirty flags keeps
                        // that first load from counting as a change.
                        if (!cousinAspect)
                        {
                            newAspect.DoRefresh();
                            newAspect.HasChanges.Dirty = false;
                            newAspect.HasUpdated.Dirty = false;
                        }

                        // Publishes a snapshot of the state to SAspect for cousins and new aspects
                        // alike.
                        newAspect.DoPreNotify();
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        protected override void DoDestroy()
        {
            iDEMDriverSettings = null;
            iDEMUMAFrameBufferSettings = null;
        }

        static public void Cleanup()
        {
        }

        protected override bool DoIsRebootRequire()
        {
            // Reads the flag shared with any cousin, set by a successful DoApply.
            return this.RebootRequire.Value.Value;
        }

        protected override void DoCancel()
        {
            // Only a pending request is reverted; Requested takes the Current value again.
            if (s.UMAFeature.Control.UnApplied())
            {
                s.UMAFeature.Control.Requested = s.UMAFeature.Control.Current;
            }
        }

        protected override void DoFactory()
        {
            // Factory reset only discards an unapplied request; it does not write anything to the
            // driver.
            DoCancel();
        }

        protected override void DoApply()
        {
            if (s.UMAFeature.Control.UnApplied())
            {
                if (!NullDriver)
                {
                    // The driver takes a list position, not a size, so the position of Requested
                    // is searched for. If Requested is not in the list, nothing is written and the
                    // request stays pending.
                    for (var i = 0; i < umaList.Count; ++i)
                    {
                        if (s.UMAFeature.Control.Requested == umaList[i])
                        {
                            // Example: with list [256, 512, 1024] and Requested 512, this sends
                            // index 1 and count 3. A return code of 0 counts as success.
                            var rc = this.iDEMUMAFrameBufferSettings.SetUMAFrameBufferInfo(Adapter.SAdapter.Index, i, umaList.Count);
                            // Current and default both become the new size, and a reboot is
                            // flagged for all cousins.
                            if (rc == 0)
                            {
                                umaCurrent.SetValue(umaList[i]);
                                umaDefault.SetValue(umaList[i]);
                                RebootRequire.SetValue(true);
                            }
                            else
                            {
                                // back to last known, good value
                                DoCancel();
                            }
                            break;
                        }
                    }
                }
            }
        }

        protected override void DoRefresh()
        {
            // These defaults are what a null driver ends up with: a one-entry list [0] with
            // current index 0.
            var current = 0;
            var num = 1;
            var ids = new int[] { 0 };
            if (!NullDriver)
            {
                // current comes back as a position in ids, not a size, and num as the number of
                // valid entries in ids.
                this.iDEMUMAFrameBufferSettings.GetUMAFrameBufferInfo(Adapter.SAdapter.Index,
                                                                      ref current,
                                                                      ref num,
                                                                      out ids);
            }

            var u = new Usability(true);
            u.Supported = IGraphicsAdapter.Supported(UMA_Feature.MyName);
            u.Accessible = IGraphicsAdapter.Accessible(SIntegratedUMAFrameBuffer.AspectName, UMA_Feature.MyName);
            umaUsability.SetValue(u);
            umaList.Clear();
            // Only the first num entries are copied, so ids must hold at least num values and
            // current must be below num. Example: current 1, num 3, ids {256, 512, 1024} gives
            // list [256, 512, 1024] with current and default 512.
            for (var i = 0; i < num; ++i)
            {
                umaList.Add(ids[i]);
            }

            umaCurrent.SetValue(umaList[current]);
            umaDefault.SetValue(umaList[current]);

            // Drops any request still pending, so a refresh leaves Requested equal to Current.
            DoCancel();
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            var csaspect = clientSAspect as SIntegratedUMAFrameBuffer;
            if (csaspect != null)
            {
                // A client value equal to the current request is ignored. A different one is
                // accepted only if it is one of the sizes in umaList.
                if (s.UMAFeature.Control.Requested != csaspect.UMAFeature.Control.Requested)
                {
                    var foundValue = false;
                    for (var i = 0; i < umaList.Count; ++i)
                    {
                        if (csaspect.UMAFeature.Control.Requested == umaList[i])
                        {
                            foundValue = true;
                            break;
                        }
                    }
                    if (foundValue)
                    {
                        s.UMAFeature.Control.Requested = csaspect.UMAFeature.Control.Requested;
                    }
                    else
                    {
                        // An unknown size is not stored; marking HasChanges dirty flags that the
                        // client's state no longer matches this one.
                        HasChanges.Dirty = true;
                    }
                }
            }
        }

        protected override SCCAA DoGet()
        {
            // Clients get a copy built from the live state, so their edits reach it only through
            // DoPut.
            return new SIntegratedUMAFrameBuffer(s);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // Returns the live shared state itself, which cousins also hold.
            return s;
        }

        protected override void DoPreNotify()
        {
            // Records the change on the state, then publishes a fresh copy of it as SAspect.
            this.s.NoteChange();
            this.SAspect = this.DoGet() as SAspect;
        }
    }
}
