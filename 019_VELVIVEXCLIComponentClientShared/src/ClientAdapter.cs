using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// Base of the adapters of a client caste: holds the caste, the friendly name and the aspects created on
    /// this adapter.
    /// </summary>
    public abstract class ClientAdapter : CCAA, HAdapter
    {
        private readonly HCaste _Caste;
        private readonly List<HAspect> _AspectList = new List<HAspect>();
        private SAdapter _SAdapter;
        private string _FriendlyName;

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
