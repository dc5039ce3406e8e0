using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// Base of the aspects of a client caste. An aspect made for one caste refuses an adapter of another.
    /// </summary>
    public abstract class ClientAspect : CCAA, HAspect, IClientCCAA, IClientAspect
    {
        private readonly HAdapter _Adapter;
        private SAspect _SAspect;

        /// <summary>
        /// sCasteName_, when given, must be the name of the adapter's caste.
        /// </summary>
        protected ClientAspect(string name_, HAdapter hAdapter_, object lockCCAA_, string sCasteName_)
            : base(name_, lockCCAA_)
        {
            if (null == hAdapter_)
            {
                Services.ReportNullArgumentAndThrowException("hAdapter_");
            }
            _Adapter = hAdapter_;
            string casteName = hAdapter_.Caste.InstanceName;
            if (null != sCasteName_ && !string.Equals(casteName, sCasteName_))
            {
                Services.ReportErrorAndThrowException("Attempting to instanciate " + name_ + " on caste " + casteName + " but supposed to be " + sCasteName_);
            }
        }

        protected static readonly string NeverCallMe = "Never call this base class static method.";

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

        public HAdapter Adapter
        {
            get { return _Adapter; }
        }

        public virtual SAspect SAspect
        {
            get { return _SAspect; }
            set { _SCCAA = _SAspect = value; }
        }

        /// <summary>
        /// Sets up what the aspect shows in the client; by default nothing.
        /// </summary>
        public virtual void Initialize_Client()
        {
        }

        public virtual void Initialize_Client(Panel plugInPanel_)
        {
        }

        public virtual void Destroy_Client()
        {
        }
    }
}
