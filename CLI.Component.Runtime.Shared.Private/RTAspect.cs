/*
 * Runtime aspect whose operations stop once its adapter reports Destroying. Apply, Refresh,
 * Cancel, Factory, Detect, Revert, Get and both Put overloads forward to BaseAspect only while the
 * adapter, cast to IRTAdapter, is not being destroyed. These overrides are sealed, so subclasses
 * cannot skip that check. During destruction they do nothing, Get returns null and UnApplied
 * returns false.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    public abstract class RTAspect : BaseAspect, IRTAspect
    {
        /// <summary>
        /// Left null by this class.
        /// </summary>
        protected Secured<Usability, Value_Usability> Usability = null;

        protected RTAspect(string name, HAdapter hAdapter, object lockCCAA, string sCasteName) : base(name, hAdapter, lockCCAA, sCasteName)
        {
        }

        /// <summary>
        /// While the adapter is live and SAspect is set, SAspect.UnApplied() gives the result and
        /// replaces whatever IamUnApplied() returned. Only when SAspect is null does IamUnApplied()
        /// decide, and the missing SAspect is reported.
        /// </summary>
        public override bool UnApplied()
        {
            bool unApplied = false;
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                if (IamUnApplied()) unApplied = true;

                if (SAspect == null)
                {
                    LogMessages.ReportNullObject("SAspect:"+InstanceName);
                }
                else
                {
                    unApplied = SAspect.UnApplied();
                }
            }

            return unApplied;
        }

        public sealed override void Apply()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Apply();
            }
        }

        public sealed override void Refresh()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Refresh();
            }
        }

        public sealed override void Cancel()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Cancel();
            }
        }

        public sealed override void Factory()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Factory();
            }
        }

        public sealed override void Detect()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Detect();
            }
        }

        public sealed override void Revert()
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Revert();
            }
        }

        /// <summary>
        /// Returns null instead of the base state while the adapter is being destroyed, so callers
        /// must handle a null SCCAA.
        /// </summary>
        public sealed override SCCAA Get()
        {
            SCCAA sCCAA = null;
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                sCCAA = base.Get();
            }

            return sCCAA;
        }

        /// <summary>
        /// Writes are dropped silently during destruction, and no notification is raised even when
        /// forceChangesNotification is true.
        /// </summary>
        public sealed override void Put(SCCAA sCCAA, bool forceChangesNotification)
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Put(sCCAA, forceChangesNotification);
            }
        }

        /// <summary>
        /// Same gate as the two-argument overload; putType is passed through unchanged.
        /// </summary>
        public sealed override void Put(SCCAA sCCAA, bool forceChangesNotification, PutType putType)
        {
            IRTAdapter rtAdapter = Adapter as IRTAdapter;

            if (rtAdapter.Destroying == false)
            {
                base.Put(sCCAA, forceChangesNotification, putType);
            }
        }

        /// <summary>
        /// Plain pass-through with no Destroying check, and left overridable, unlike the gated
        /// operations.
        /// </summary>
        public override bool ShouldApplyProfile(ProfileControllingOptions profileType)
        {
            return base.ShouldApplyProfile(profileType);
        }

        /// <summary>
        /// Sealed but not gated, so reconstruction runs even while the adapter is Destroying.
        /// </summary>
        public sealed override void Reconstruct()
        {
            base.Reconstruct();
        }

        /// <summary>
        /// Values are None 0, Full 1, GPU 2 and System 3; nothing in this class reads them.
        /// </summary>
        public enum RuntimeCheckRefreshType
        {
            None = 0,
            Full,
            GPU,
            System
        }
    }
}
