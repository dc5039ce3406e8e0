using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// Base of the adapters of a client caste: holds the caste, the friendly name and the aspects created on
    /// this adapter.
    /// </summary>
    public abstract class ClientAdapter : CCAA, HAdapter, IObserveValueUpdated
    {
        private readonly HCaste _Caste;
        private readonly List<HAspect> _AspectList = new List<HAspect>();
        private SAdapter _SAdapter;
        private string _FriendlyName;
        private NotifyCCAA _ValueUpdated;
        private NotifyCCAA _RemoteValueUpdated;
        private ICCAA _Source;

        protected ClientAdapter(string name_, HCaste hCaste_, object lockCCAA_)
            : base(name_, lockCCAA_)
        {
            if (null == hCaste_)
            {
                Services.ReportNullArgumentAndThrowException("hCaste_");
            }
            _Caste = hCaste_;
            _FriendlyName = name_;
        }

        public abstract bool Supports(string aspectName);

        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Sets up what the adapter shows in the client; by default nothing.
        /// </summary>
        public virtual void Initialize_Client()
        {
        }

        public virtual void Destroy_Client()
        {
        }

        /// <summary>
        /// The window the client shows now; by default there is none.
        /// </summary>
        protected virtual Form GetLatestWinform()
        {
            return null;
        }

        protected virtual ClientType GetClientType()
        {
            return ClientType.Winform;
        }

        /// <summary>
        /// The runtime adapter's updates, passed on on the thread of the client's window: the first
        /// subscriber subscribes this adapter to the runtime adapter of SAdapter, the last one unsubscribes it.
        /// </summary>
        public event NotifyCCAA ValueUpdated
        {
            add
            {
                bool first;
                lock (LockCCAA)
                {
                    first = null == _ValueUpdated;
                    _ValueUpdated += value;
                }
                // Outside the lock: the runtime may answer at once, on another thread.
                if (first && null != _SAdapter && null != _SAdapter.IAdapter)
                {
                    Form form = ClientType.Winform == GetClientType() ? GetLatestWinform() : null;
                    _RemoteValueUpdated = (null == form ? new ValueUpdated(this) : new ValueUpdated(this, form)).NotifyValueUpdated;
                    _Source = _SAdapter.IAdapter;
                    _Source.ValueUpdated += _RemoteValueUpdated;
                }
            }
            remove
            {
                bool last;
                lock (LockCCAA)
                {
                    _ValueUpdated -= value;
                    last = null == _ValueUpdated;
                }
                if (last && null != _Source)
                {
                    _Source.ValueUpdated -= _RemoteValueUpdated;
                    _Source = null;
                    _RemoteValueUpdated = null;
                }
            }
        }

        /// <summary>
        /// Each subscriber is told between the pre- and post-processing; one that throws is logged and
        /// the others are still told.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            ValueUpdatedPreProcessEvent(newSCCAA);
            NotifyCCAA clients = _ValueUpdated;
            if (null != clients)
            {
                foreach (NotifyCCAA client in clients.GetInvocationList())
                {
                    try
                    {
                        client(sender, newSCCAA);
                    }
                    catch (Exception exp)
                    {
                        Services.Exception(exp, InstanceName);
                    }
                }
            }
            ValueUpdatedPostProcessEvent(newSCCAA);
        }

        protected virtual void ValueUpdatedPreProcessEvent(SCCAA newSCCAA)
        {
        }

        protected virtual void ValueUpdatedPostProcessEvent(SCCAA newSCCAA)
        {
        }

        public HCaste Caste
        {
            get { return _Caste; }
        }

        /// <summary>
        /// A null value leaves the name as it was.
        /// </summary>
        public string FriendlyName
        {
            get { return _FriendlyName; }
            set { if (null != value) _FriendlyName = value; }
        }

        public List<HAspect> AspectList
        {
            get { return _AspectList; }
        }

        public SAdapter SAdapter
        {
            get { return _SAdapter; }
            set { _SCCAA = _SAdapter = value; }
        }

        /// <summary>
        /// One entry per aspect; null where the aspect has no state yet.
        /// </summary>
        public string[] GetSAspectNames()
        {
            string[] names = new string[_AspectList.Count];
            for (int i = 0; i < names.Length; i++)
            {
                HAspect hAspect = _AspectList[i];
                if (null != hAspect && null != hAspect.SAspect)
                {
                    names[i] = hAspect.SAspect.InstanceName;
                }
            }
            return names;
        }
    }
}
