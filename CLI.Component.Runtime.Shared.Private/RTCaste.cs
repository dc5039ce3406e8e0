using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    /// <summary>
    /// Runtime caste: it owns the adapter list, creates the manifest's aspects on every adapter through each
    /// aspect type's static Check, and in Destroy tears them down again.
    /// </summary>
    public abstract class RTCaste : BaseRuntime, HCaste, ICaste
    {
        private readonly HComponent Component_;
        private readonly List<HAdapter> AdapterList_ = new List<HAdapter>();
        private SCaste SCaste_;
        private XAspectsBase AspectList;

        public abstract bool Initialize();
        public abstract void Cleanup();
        protected abstract void DoRefresh(string[] adapterNames, string[] aspectNames);

        protected RTCaste(string name, HComponent hComponent, object lockCCAA)
            : base(name, hComponent, lockCCAA)
        {
            Component_ = hComponent;
        }

        public HComponent Component
        {
            get { return Component_; }
        }

        public List<HAdapter> AdapterList
        {
            get { return AdapterList_; }
        }

        /// <summary>
        /// The state the clients get; it is also the SCCAA the base works on.
        /// </summary>
        public SCaste SCaste
        {
            get { return SCaste_; }
            set { SCCAA_ = SCaste_ = value; }
        }

        public void Refresh(string[] adapterNames, string[] aspectNames)
        {
            lock (LockCCAA) { DoRefresh(adapterNames, aspectNames); }
            ChangeAndNotify();
        }

        /// <summary>
        /// Loads each aspect type of the manifest and runs its static Check on every adapter; Check adds the
        /// aspect to the adapter. A type that fails to load or check is logged and the others go on.
        /// </summary>
        public void Create(XAspectsBase aspectNodes)
        {
            if (aspectNodes == null)
            {
                LogMessages.LogError("Null Parameters: ");
                return;
            }
            AspectList = aspectNodes;
            for (int index = 0; index < AspectList.Count; index++)
            {
                XAspect aspect = AspectList.Get(index);
                if (aspect == null || aspect.Location == null || aspect.Name == null)
                {
                    LogMessages.LogError("Null File or Name in AspectList entry " + index);
                    continue;
                }
                aspect.RefType = DomainLoader.LoadAspectType(aspect.Location.File, aspect.Name);
                aspect.LoadFail = aspect.RefType == null;
            }
            RegisterHotKeyActions(this, string.Empty, string.Empty);
            foreach (HAdapter adapter in AdapterList)
            {
                CreateAspects(adapter);
            }
        }

        /// <summary>
        /// Runs each loaded aspect type's static Check on one active adapter (Create does so for every
        /// adapter; a caste does so again for an adapter that becomes active).
        /// </summary>
        protected void CreateAspects(HAdapter adapter)
        {
            for (int index = 0; AspectList != null && index < AspectList.Count; index++)
            {
                XAspect aspect = AspectList.Get(index);
                if (aspect == null || aspect.RefType == null || adapter.SAdapter == null || !adapter.SAdapter.Active) { continue; }
                try
                {
                    aspect.RefType.InvokeMember("Check", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null,
                        new object[] { adapter, aspect.Filter, new List<HAspect>(), new List<HAspect>() });
                }
                catch (Exception x)
                {
                    LogMessages.Exception(x, aspect.Name + " on " + adapter.InstanceName);
                }
            }
            if (adapter.SAdapter == null) { return; }
            foreach (HAspect aspect in adapter.AspectList)
            {
                RegisterHotKeyActions(aspect, adapter.SAdapter.InstanceName + "." + adapter.SAdapter.UDID, aspect.InstanceName);
            }
        }

        /// <summary>
        /// Offers the [HotKeyAction] methods (object source, EventArgs eventArgs) of this caste or of an aspect on one
        /// adapter to the event manager as actions of the "Aspect Actions" sink, named as the profile manager finds
        /// them. A filtered action is first called with ActionFilterringEventArgs and runs only if not Ignored.
        /// </summary>
        private void RegisterHotKeyActions(object target, string adapterName, string aspectName)
        {
            IEventManager eventManager = null;
            foreach (MethodInfo method in target.GetType().GetMethods())
            {
                HotKeyActionAttribute attribute = Attribute.GetCustomAttribute(method, typeof(HotKeyActionAttribute)) as HotKeyActionAttribute;
                if (attribute == null) { continue; }
                EventHandler run = Delegate.CreateDelegate(typeof(EventHandler), target, method, false) as EventHandler;
                if (run == null)
                {
                    LogMessages.LogError("HotKeyAction Method[" + method.Name + "] has incorrect signature [" + attribute.ActionName + "]");
                    continue;
                }
                eventManager = eventManager ?? Services.ConnectToObject("AEM") as IEventManager;
                if (eventManager == null)
                {
                    LogMessages.LogError("Unable to connect to the event manager");
                    return;
                }
                bool filtered = attribute.Filtered;
                eventManager.RegisterSink(new SinkDescriptor(AspectActionDescriptor.AspectSinkName));
                eventManager.AddAction(new AspectActionDescriptor(InstanceName, adapterName, aspectName, attribute.ActionName), VisibilityLevel.Basic,
                    new RemoteActionAdapter(delegate(object source, EventArgs eventArgs)
                    {
                        ActionFilterringEventArgs filter = new ActionFilterringEventArgs();
                        if (filtered) { run(source, filter); }
                        if (!filter.Ignored) { run(source, eventArgs); }
                    }));
            }
        }

        /// <summary>
        /// Destroys every adapter's aspects, then runs each aspect type's static Cleanup once.
        /// </summary>
        public override void Destroy()
        {
            foreach (HAdapter adapter in AdapterList)
            {
                RTAdapter rtAdapter = adapter as RTAdapter;
                if (rtAdapter != null) { rtAdapter.Destroying = true; }
                DestroyAspects(adapter);
                adapter.Destroy();
            }
            CleanupAspectTypes();
            AspectList = null;
        }

        /// <summary>
        /// Destroys one adapter's aspects (Destroy does so for every adapter; a caste does so for an adapter
        /// that goes inactive).
        /// </summary>
        protected void DestroyAspects(HAdapter adapter)
        {
            List<HAspect> aspects = new List<HAspect>(adapter.AspectList);
            adapter.AspectList.Clear();
            foreach (HAspect aspect in aspects)
            {
                try { aspect.Destroy(); }
                catch (Exception x) { LogMessages.Exception(x, aspect.InstanceName); }
            }
        }

        /// <summary>
        /// Runs each aspect type's static Cleanup once.
        /// </summary>
        protected void CleanupAspectTypes()
        {
            if (AspectList != null)
            {
                for (int index = 0; index < AspectList.Count; index++)
                {
                    XAspect aspect = AspectList.Get(index);
                    if (aspect != null && aspect.RefType != null)
                    {
                        try
                        {
                            aspect.RefType.InvokeMember("Cleanup", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
                        }
                        catch (Exception x)
                        {
                            LogMessages.Exception(x, "The Aspect " + aspect.Name + " needs to implement method Cleanup()");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aspects that act around the caste's apply subscribe here (a handler may unsubscribe itself while it
        /// runs); each returns whether it had a change to record.
        /// </summary>
        public delegate bool RequestPreApplyValueChanges();
        public delegate bool RequestPostApplyValueChanges();
        public event RequestPreApplyValueChanges PreApplyValueChanges;
        public event RequestPostApplyValueChanges PostApplyValueChanges;

        /// <summary>
        /// Runs each handler of PreApplyValueChanges (post false) or PostApplyValueChanges once, unless an earlier one took
        /// it off (a reconstruct that destroyed its aspect); true when one had a change.
        /// </summary>
        protected bool RaiseApplyValueChanges(bool post)
        {
            Delegate handlers = post ? (Delegate)PostApplyValueChanges : PreApplyValueChanges;
            bool changed = false;
            foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
            {
                Delegate subscribed = post ? (Delegate)PostApplyValueChanges : PreApplyValueChanges;
                if (subscribed != null && Array.IndexOf(subscribed.GetInvocationList(), handler) >= 0)
                {
                    changed |= (bool)handler.DynamicInvoke();
                }
            }
            return changed;
        }

        public int GetSAdapterCount()
        {
            return AdapterList.Count;
        }

        #region ICaste

        public int GetNumberOfAdapters()
        {
            return AdapterList.Count;
        }

        /// <summary>
        /// Throws for an index outside the list.
        /// </summary>
        public SAdapter GetSAdapter(int adapterIndex)
        {
            return AdapterList[adapterIndex].SAdapter;
        }

        public SAdapter[] GetSAdapters()
        {
            SAdapter[] sAdapters = new SAdapter[AdapterList.Count];
            for (int i = 0; i < sAdapters.Length; i++)
            {
                sAdapters[i] = GetSAdapter(i);
            }
            return sAdapters;
        }

        public Privilege Accessible(string aspectName)
        {
            return Privilege.Everyone;
        }

        public Privilege Accessible(string aspectName, string featureName)
        {
            return Privilege.Everyone;
        }

        /// <summary>
        /// A caste that keeps no adapter-specific layout takes a stored profile as it is.
        /// </summary>
        public virtual XmlElement ResolveProfileXml(XmlElement casteXmlToResolve, out bool retryNextStart)
        {
            retryNextStart = false;
            return casteXmlToResolve;
        }

        #endregion

        /// <summary>
        /// True at the first unapplied part: the caste itself, its state, then each adapter.
        /// </summary>
        public override bool UnApplied()
        {
            if (IamUnApplied()) { return true; }
            if (SCaste == null) { LogMessages.ReportNullObject("SCaste:" + InstanceName); }
            else if (SCaste.UnApplied()) { return true; }
            foreach (HAdapter adapter in AdapterList)
            {
                RTAdapter rtAdapter = adapter as RTAdapter;
                if (rtAdapter != null && rtAdapter.UnApplied()) { return true; }
            }
            return false;
        }
    }
}
