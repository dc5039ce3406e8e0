using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// Base of the castes of a client component: it owns the adapter list, loads the aspect types the
    /// manifest lists, and lets each type's static Check create its aspects on every active adapter.
    /// </summary>
    public abstract class ClientCaste : CCAA, HCaste
    {
        private readonly HComponent _Component;
        private readonly List<HAdapter> _AdapterList = new List<HAdapter>();
        private SCaste _SCaste;
        private Form _LatestWinform;
        protected XAspectsBase AspectList;

        protected ClientCaste(string name_, HComponent hComponent_, object lockCCAA_)
            : base(name_, lockCCAA_)
        {
            if (null == hComponent_)
            {
                Services.ReportNullArgumentAndThrowException("hComponent_");
            }
            _Component = hComponent_;
        }

        public abstract bool Initialize();
        public abstract void Cleanup();
        /// <summary>
        /// Sets up what the caste shows in the client; by default nothing.
        /// </summary>
        public virtual void Initialize_Client()
        {
        }

        /// <summary>
        /// Releases what the aspect types hold for the client; runs after every aspect is destroyed.
        /// </summary>
        public abstract void Destroy_Client();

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
        /// Called before a subscriber is added: when the client shows another window than the one last
        /// seen, DerivedOnNewerWinform moves the caste's notices onto that window's thread.
        /// </summary>
        protected void CheckNewerForm()
        {
            if (ClientType.Winform == GetClientType())
            {
                Form form = GetLatestWinform();
                if (null != form && form != _LatestWinform)
                {
                    _LatestWinform = form;
                    DerivedOnNewerWinform(form);
                }
            }
        }

        protected virtual void DerivedOnNewerWinform(Form existingForm)
        {
        }

        public HComponent Component
        {
            get { return _Component; }
        }

        public List<HAdapter> AdapterList
        {
            get { return _AdapterList; }
        }

        public SCaste SCaste
        {
            get { return _SCaste; }
            set { _SCCAA = _SCaste = value; }
        }

        public int GetSAdapterCount()
        {
            return _AdapterList.Count;
        }

        /// <summary>
        /// Loads each aspect type, then runs ProcessAspects on every adapter present now.
        /// </summary>
        public void Create(XAspectsBase aspectNodes_)
        {
            if (null == aspectNodes_)
            {
                Services.LogError("Null Parameters: ");
                return;
            }
            AspectList = aspectNodes_;
            for (int index = 0; index < AspectList.Count; index++)
            {
                XAspect aspect = AspectList.Get(index);
                if (null != aspect && null != aspect.Location)
                {
                    aspect.RefType = DomainLoader.LoadAspectType(aspect.Location.File, aspect.Name);
                }
                else
                {
                    Services.LogError("Null File or Name in AspectList entry " + index);
                }
            }
            for (int adapterIndex = 0; adapterIndex < _AdapterList.Count; adapterIndex++)
            {
                ProcessAspects(adapterIndex);
            }
        }

        /// <summary>
        /// Runs every aspect type's static Check(HAdapter) on one active adapter; a failing type is logged
        /// and the others still run.
        /// </summary>
        protected void ProcessAspects(int adapterIndex_)
        {
            HAdapter hAdapter = _AdapterList[adapterIndex_];
            if (null == hAdapter || null == hAdapter.SAdapter || !hAdapter.SAdapter.Active)
            {
                return;
            }
            for (int index = 0; index < AspectList.Count; index++)
            {
                XAspect aspect = AspectList.Get(index);
                try
                {
                    aspect.RefType.InvokeMember("Check", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[] { hAdapter });
                }
                catch (Exception exp)
                {
                    Services.Exception(exp, index.ToString());
                }
            }
        }

        /// <summary>
        /// Destroys the aspects of one adapter; the adapter holds none while they are destroyed.
        /// </summary>
        protected void DestroyAspects(int adapterIndex_)
        {
            HAdapter hAdapter = _AdapterList[adapterIndex_];
            if (null == hAdapter)
            {
                Services.LogError("AdapterList entry is null at " + adapterIndex_);
                return;
            }
            List<HAspect> hAspects = new List<HAspect>(hAdapter.AspectList);
            hAdapter.AspectList.Clear();
            foreach (HAspect hAspect in hAspects)
            {
                if (null != hAspect)
                {
                    hAspect.Destroy();
                }
            }
        }

        /// <summary>
        /// Destroys every adapter's aspects, then lets Destroy_Client release the aspect types.
        /// </summary>
        public override void Destroy()
        {
            for (int index = 0; index < _AdapterList.Count; index++)
            {
                DestroyAspects(index);
            }
            Destroy_Client();
            AspectList = null;
        }
    }
}
