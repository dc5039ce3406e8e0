using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    /// <summary>
    /// Outcome of an aspect type's static Check on one adapter.
    /// </summary>
    public enum CheckType
    {
        CheckType_Unknown,
        CheckType_Success,
        // The names the multi-GPU and workstation aspects give the two results.
        None = CheckType_Unknown, CheckUnknown = CheckType_Unknown, Irrelevant = CheckType_Unknown, cause_to_do_nothing = CheckType_Unknown,
        Created = CheckType_Success, Yes = CheckType_Success, BuiltNew = CheckType_Success, cause_to_call_make_aspect = CheckType_Success
    }

    /// <summary>
    /// Tells notices on a pool thread, one after the other, in the order they were raised.
    /// </summary>
    public sealed class NoticeQueue
    {
        private readonly Queue<WaitCallback> Notices_ = new Queue<WaitCallback>();
        private bool Telling_;

        public void Tell(WaitCallback tell)
        {
            lock (Notices_)
            {
                Notices_.Enqueue(tell);
                if (Telling_) { return; }
                Telling_ = true;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                while (true)
                {
                    WaitCallback next;
                    lock (Notices_)
                    {
                        if (0 == Notices_.Count) { Telling_ = false; return; }
                        next = Notices_.Dequeue();
                    }
                    next(null);
                }
            });
        }
    }

    /// <summary>
    /// A runtime aspect as its adapter and clients reach it.
    /// </summary>
    public interface IRTAspect : IAspect
    {
    }

    /// <summary>
    /// A runtime adapter; Destroying is set while its caste tears it down.
    /// </summary>
    public interface IRTAdapter : IAdapter
    {
        bool Destroying { get; }
    }

    /// <summary>
    /// Base of the runtime castes, adapters and aspects: every public action takes LockCCAA around its Do*
    /// step, then notifies the listeners and the component outside the lock.
    /// </summary>
    public abstract class BaseRuntime : VELVIVEX.CLI.Foundation.Private.CCAA
    {
        /// <summary>
        /// Whether the user setting NullDriver\&lt;caste&gt;\&lt;aspect&gt; tells the aspect to run without the
        /// driver; false when it is not set, and when the adapter or its caste is missing (reported).
        /// </summary>
        protected static bool CheckForNullDriver(HAdapter adapter, string aspectName)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(aspectName)) { LogMessages.ReportNullArgumentAndThrowException("aspectName"); }
                if (adapter == null || adapter.Caste == null) { LogMessages.ReportNullArgumentAndThrowException("adapter"); }
                result = Services.TRUE(Settings.ReadSetting(new[] { NullDriver_Name, adapter.Caste.InstanceName }, aspectName));
            }
            catch (Exception x)
            {
                LogMessages.Exception(x);
            }
            return result;
        }

        private const string NullDriver_Name = "NullDriver";

        protected abstract void PreNotify();
        protected abstract void PostNotify();
        protected abstract void DoApply();
        protected abstract void DoRefresh();
        protected abstract void DoCancel();
        protected abstract void DoFactory();
        protected abstract SCCAA DoGet();
        protected abstract void DoPut(SCCAA sCCAA);
        /// <summary>
        /// The live state, where DoGet hands out a copy.
        /// </summary>
        protected abstract SCCAA DoRealGet();

        protected virtual void DoDetect() { }
        protected virtual void DoRevert() { }
        protected virtual void DoReconstruct() { }
        protected virtual bool DoRestore() { return false; }
        protected virtual void DoKeep() { }
        protected virtual bool DoIsRestoreAvailable() { return false; }
        protected virtual bool DoIsRebootRequire() { return false; }
        protected virtual bool IamUnApplied() { return false; }

        /// <summary>
        /// Null when the component is not a runtime component.
        /// </summary>
        protected readonly IRTComponent IRTComponent;

        /// <summary>
        /// Handed to the state constructors as out parameters; the state marks them dirty on a change.
        /// </summary>
        protected Tracking HasChanges;
        protected Tracking HasUpdated;
        protected ProfileControllingOptions ProfileControlling_;
        protected bool NullDriver;

        private NotifyCCAA ValueChanges_;
        private NotifyCCAA ValueUpdated_;

        protected BaseRuntime(string name, HComponent hComponent, object lockCCAA)
            : base(name, lockCCAA)
        {
            if (hComponent == null) { LogMessages.ReportNullArgumentAndThrowException("hComponent"); }
            if (lockCCAA == null) { LogMessages.ReportNullArgumentAndThrowException("lockCCAA"); }
            IRTComponent = hComponent as IRTComponent;
        }

        protected bool MadeChanges
        {
            get { return HasChanges != null && HasChanges.Dirty; }
        }

        protected bool MadeUpdated
        {
            get { return HasUpdated != null && HasUpdated.Dirty; }
        }

        #region Actions

        public virtual void Apply() { lock (LockCCAA) { DoApply(); } ChangeAndNotify(); }
        public virtual void Refresh() { lock (LockCCAA) { DoRefresh(); } ChangeAndNotify(); }
        public virtual void Cancel() { lock (LockCCAA) { DoCancel(); } ChangeAndNotify(); }
        public virtual void Factory() { lock (LockCCAA) { DoFactory(); } ChangeAndNotify(); }
        public virtual void Detect() { lock (LockCCAA) { DoDetect(); } ChangeAndNotify(); }
        public virtual void Revert() { lock (LockCCAA) { DoRevert(); } ChangeAndNotify(); }
        public virtual void Reconstruct() { lock (LockCCAA) { DoReconstruct(); } ChangeAndNotify(); }

        public virtual SCCAA Get()
        {
            lock (LockCCAA)
            {
                return DoGet();
            }
        }

        public void Put(SCCAA sCCAA)
        {
            Put(sCCAA, false);
        }

        public virtual void Put(SCCAA sCCAA, bool forceChangesNotification)
        {
            Put(sCCAA, forceChangesNotification, PutType.Client);
        }

        /// <summary>
        /// A forced put notifies the listeners even when the requested values are unchanged.
        /// </summary>
        public virtual void Put(SCCAA sCCAA, bool forceChangesNotification, PutType putType)
        {
            lock (LockCCAA)
            {
                DoPut(sCCAA);
                if (forceChangesNotification && HasChanges != null)
                {
                    HasChanges.Dirty = true;
                }
            }
            ChangeAndNotify();
        }

        public virtual bool ShouldApplyProfile(ProfileControllingOptions profileType)
        {
            return 0 != (ProfileControlling_ & profileType);
        }

        public bool Restore()
        {
            bool result;
            lock (LockCCAA) { result = DoRestore(); }
            ChangeAndNotify();
            return result;
        }

        public void Keep() { lock (LockCCAA) { DoKeep(); } }
        public bool IsRestoreAvailable() { lock (LockCCAA) { return DoIsRestoreAvailable(); } }
        public bool IsRebootRequire() { lock (LockCCAA) { return DoIsRebootRequire(); } }

        /// <summary>
        /// Ties a profile's XML property element to the live writeable of that feature; false when there is none.
        /// </summary>
        public bool SetXmlFragment(string featureName, string propertyName, XmlElement xmlElement)
        {
            lock (LockCCAA)
            {
                SCCAA live = DoRealGet();
                if (live != null)
                {
                    foreach (Feature feature in live.Features)
                    {
                        if (feature.InstanceName == featureName)
                        {
                            foreach (IWriteable writeable in feature.Writeables)
                            {
                                if (writeable.InstanceName == propertyName)
                                {
                                    writeable.PropertyXmlElement = xmlElement;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public virtual bool UnApplied()
        {
            if (IamUnApplied()) { return true; }
            if (SCCAA_ == null)
            {
                LogMessages.ReportNullObject("SCCAA:" + InstanceName);
                return false;
            }
            return SCCAA_.UnApplied();
        }

        #endregion

        #region Notification

        /// <summary>
        /// Listeners first, then the component; the flags are cleared once every notice has gone out.
        /// </summary>
        protected void ChangeAndNotify()
        {
            bool changes = MadeChanges;
            bool updated = MadeUpdated;
            if (changes || updated) { PreNotify(); }
            // (the clients' notices are queued before the Runtime's own listeners are told: what these raise in turn
            // reaches a client after them)
            foreach (bool runtimes in new[] { false, true })
            {
                if (changes) { NotifyAll(ValueChanges_, runtimes); }
                if (updated) { NotifyAll(ValueUpdated_, runtimes); }
            }
            PostNotify();
            if (IRTComponent != null)
            {
                if (changes) { IRTComponent.ChangeNotice(); }
                if (updated) { IRTComponent.UpdateNotice(); }
            }
            if (HasChanges != null) { HasChanges.Dirty = false; }
            if (HasUpdated != null) { HasUpdated.Dirty = false; }
        }

        private void NotifyAll(NotifyCCAA listeners, bool runtimes)
        {
            if (listeners != null)
            {
                foreach (NotifyCCAA listener in listeners.GetInvocationList())
                {
                    if (runtimes == IsRuntime(listener)) { Notify(listener); }
                }
            }
        }

        private static bool IsRuntime(NotifyCCAA listener)
        {
            return !System.Runtime.Remoting.RemotingServices.IsTransparentProxy(listener.Target) && listener.Target is BaseRuntime;
        }

        /// <summary>
        /// Listeners are told on a pool thread, so a caller never waits for a client, which may itself be waiting
        /// for this call to return (a client window relays the notice onto its own thread). Clients are told one
        /// notice after the other, as the notices were raised: a client's adapter has the adapter's notice before
        /// the notice of an aspect that follows from it (the runtime aspect listens to its adapter), whose page
        /// reads the adapter. A listener that throws, in this process or another, is dropped from both events.
        /// </summary>
        private void Notify(NotifyCCAA listener)
        {
            SCCAA state = SCCAA_;
            WaitCallback tell = delegate
            {
                try
                {
                    listener(this, state);
                }
                catch (Exception x)
                {
                    lock (LockCCAA)
                    {
                        ValueChanges_ -= listener;
                        ValueUpdated_ -= listener;
                    }
                    LogMessages.Exception(x, "listener of " + InstanceName + " dropped");
                }
            };
            if (IsRuntime(listener))
            {
                ThreadPool.QueueUserWorkItem(tell);
                return;
            }
            ClientNotices_.Tell(tell);
        }

        private static readonly NoticeQueue ClientNotices_ = new NoticeQueue();

        /// <summary>
        /// A new listener is told the present state at once. The first listener and the going of the last
        /// are told to the derived class (AddFirstNotifyValueChanges, RemoveLastNotifyValueChanges).
        /// </summary>
        public event NotifyCCAA ValueChanges
        {
            add { bool first; lock (LockCCAA) { first = ValueChanges_ == null; ValueChanges_ += value; } if (first) { AddFirstNotifyValueChanges(); } Notify(value); }
            remove { bool last; lock (LockCCAA) { last = ValueChanges_ != null; ValueChanges_ -= value; last &= ValueChanges_ == null; } if (last) { RemoveLastNotifyValueChanges(); } }
        }

        protected virtual void AddFirstNotifyValueChanges() { }
        protected virtual void RemoveLastNotifyValueChanges() { }

        public event NotifyCCAA ValueUpdated
        {
            add { lock (LockCCAA) { ValueUpdated_ += value; } Notify(value); }
            remove { lock (LockCCAA) { ValueUpdated_ -= value; } }
        }

        #endregion
    }
}
