using System;
using System.Windows.Forms;
using System.Windows.Threading;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// One display adapter of the Graphics caste as the dashboard holds it. When the runtime reports
    /// that the adapter became active, the caste's aspects are made on it; when it became inactive,
    /// they are destroyed.
    /// </summary>
    internal sealed class DB_GraphicsAdapter : DBAdapter
    {
        private readonly int AdapterIndex_;
        private NotifyCCAA NotifyAdapterValueUpdated_;
        private bool NewState_;
        private string[] AllAspectsNames_;

        internal DB_GraphicsAdapter(string name, int index, HCaste caste)
            : base(name, caste)
        {
            AdapterIndex_ = index;
        }

        /// <summary>
        /// Takes the adapter's state from the runtime caste; false when it is no graphics adapter.
        /// </summary>
        internal bool Initialize()
        {
            bool ret = false;
            try
            {
                AllAspectsNames_ = null;
                SAdapter = Caste.SCaste.ICaste.GetSAdapter(AdapterIndex_) as SGraphicsAdapter;
                if (null != SAdapter)
                {
                    ret = true;
                    if (null != SAdapter.IAdapter)
                    {
                        AllAspectsNames_ = SAdapter.IAdapter.GetAspectsNames();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return ret;
        }

        public override void Destroy()
        {
        }

        public sealed override void Cleanup()
        {
        }

        /// <summary>
        /// An aspect is supported when the runtime adapter has an aspect of that name; when the runtime
        /// names none, every aspect is.
        /// </summary>
        public override bool Supports(string aspectName)
        {
            string[] names = AllAspectsNames_;
            if (null == names || 0 == names.Length)
            {
                return true;
            }
            foreach (string name in names)
            {
                if (null != name && 0 <= name.IndexOf(aspectName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Listens to the runtime adapter while the dashboard shows, so that aspects follow its state.
        /// </summary>
        public sealed override void Initialize_Client()
        {
            NotifyAdapterValueUpdated_ = new NotifyCCAA(AdapterValueUpdated);
            ValueUpdated += NotifyAdapterValueUpdated_;
        }

        public sealed override void Destroy_Client()
        {
            ValueUpdated -= NotifyAdapterValueUpdated_;
            NotifyAdapterValueUpdated_ = null;
        }

        private void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
        }

        protected override void ValueUpdatedPreProcessEvent(SCCAA newSCCAA)
        {
            lock (LockCCAA)
            {
                NewState_ = false;
                SAdapter newSAdapter = newSCCAA as SAdapter;
                if (null != newSAdapter && newSAdapter.IsNewerThan(SAdapter))
                {
                    NewState_ = newSAdapter.Active != SAdapter.Active;
                    SAdapter = newSAdapter;
                    AllAspectsNames_ = null == SAdapter.IAdapter ? null : SAdapter.IAdapter.GetAspectsNames();
                }
            }
            if (NewState_ && SAdapter.Active)
            {
                ((DB_GraphicsCaste)Caste).AdapterProcessAspects(this);
            }
        }

        protected override void ValueUpdatedPostProcessEvent(SCCAA newSCCAA)
        {
            if (NewState_ && !SAdapter.Active)
            {
                ((DB_GraphicsCaste)Caste).AdapterDestroyAspects(this);
                AllAspectsNames_ = null;
            }
        }
    }

    /// <summary>
    /// The Dashboard's Graphics caste: holds a DB_GraphicsAdapter for each display adapter of the
    /// runtime's Graphics caste, and passes the caste-wide graphics notices on to the pages. The
    /// first subscriber of an event subscribes the caste to the runtime caste; a later one is told the
    /// present state at once; the last one to leave unsubscribes it. Without any adapter (no driver) it
    /// warns the user and does not start.
    /// </summary>
    public sealed class DB_GraphicsCaste
        : DBCaste
        , Shared.IDBGraphicsCaste
        , IObserveGraphicsCasteValueChanges
        , IObserveGraphicsCasteValueUpdated
    {
        private readonly object LockGraphicsCasteValueChanges_ = new object();
        private readonly object LockGraphicsCasteValueUpdated_ = new object();

        private Delegate LocalGraphicsCasteValueChanges_;
        private Delegate LocalGraphicsCasteValueUpdated_;

        private NotifyGraphicsCaste RemoteGraphicsCasteValueChanges_;
        private NotifyGraphicsCaste RemoteGraphicsCasteValueUpdated_;

        private StringHolder StringHolder_;

        public DB_GraphicsCaste(HComponent comp)
            : base(SGraphicsCaste.CasteName, comp)
        {
        }

        public event NotifyGraphicsCaste GraphicsCasteValueChanges
        {
            add
            {
                if (LogMessages.CombineClient(LockGraphicsCasteValueChanges_, ref LocalGraphicsCasteValueChanges_, value, InstanceName, "GraphicsCasteValueChanges"))
                {
                    RemoteGraphicsCasteValueChanges_ = new DB_GraphicsCasteNotice(NotifyeeGraphicsCasteValueChanges).Notify;
                    ((IGraphicsCaste)SCaste.ICaste).GraphicsCasteValueChanges += RemoteGraphicsCasteValueChanges_;
                }
                else
                {
                    NotifyGraphicsCasteClient(value, SCaste, SCaste.ICaste.GetSAdapters());
                }
            }
            remove
            {
                if (LogMessages.RemoveClient(LockGraphicsCasteValueChanges_, ref LocalGraphicsCasteValueChanges_, value, InstanceName, "GraphicsCasteValueChanges")
                    && null != RemoteGraphicsCasteValueChanges_)
                {
                    ((IGraphicsCaste)SCaste.ICaste).GraphicsCasteValueChanges -= RemoteGraphicsCasteValueChanges_;
                    RemoteGraphicsCasteValueChanges_ = null;
                }
            }
        }

        public event NotifyGraphicsCaste GraphicsCasteValueUpdated
        {
            add
            {
                if (LogMessages.CombineClient(LockGraphicsCasteValueUpdated_, ref LocalGraphicsCasteValueUpdated_, value, InstanceName, "GraphicsCasteValueUpdated"))
                {
                    RemoteGraphicsCasteValueUpdated_ = new DB_GraphicsCasteNotice(NotifyeeGraphicsCasteValueUpdated).Notify;
                    ((IGraphicsCaste)SCaste.ICaste).GraphicsCasteValueUpdated += RemoteGraphicsCasteValueUpdated_;
                }
                else
                {
                    NotifyGraphicsCasteClient(value, SCaste, SCaste.ICaste.GetSAdapters());
                }
            }
            remove
            {
                if (LogMessages.RemoveClient(LockGraphicsCasteValueUpdated_, ref LocalGraphicsCasteValueUpdated_, value, InstanceName, "GraphicsCasteValueUpdated")
                    && null != RemoteGraphicsCasteValueUpdated_)
                {
                    ((IGraphicsCaste)SCaste.ICaste).GraphicsCasteValueUpdated -= RemoteGraphicsCasteValueUpdated_;
                    RemoteGraphicsCasteValueUpdated_ = null;
                }
            }
        }

        /// <summary>
        /// Takes the caste from the runtime and makes a DB_GraphicsAdapter for each of its adapters; an
        /// adapter that fails is logged and left out. False only when the runtime has no adapter.
        /// </summary>
        public override bool Initialize()
        {
            bool ret = true;
            try
            {
                SCaste = _IDB.IRuntime.GetSCaste(InstanceName);
                if (null != SCaste)
                {
                    ICaste iCaste = SCaste.ICaste;
                    if (null == iCaste)
                    {
                        LogMessages.ReportNullObjectAndThrowException("SCaste.ICaste");
                    }
                    int count = iCaste.GetNumberOfAdapters();
                    if (0 < count)
                    {
                        for (int index = 0; index < count; index++)
                        {
                            AddAdapter(iCaste.GetSAdapter(index), index);
                        }
                    }
                    else
                    {
                        ret = false;
                        WarnNoDriver();
                        LogMessages.LogError("No adapters for Runtime " + InstanceName);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return ret;
        }

        private void AddAdapter(SAdapter sAdapter, int index)
        {
            if (!(sAdapter is SGraphicsAdapter))
            {
                LogMessages.LogError("Could not get SGraphicsAdapter for adapter " + index + " in Caste " + InstanceName);
                return;
            }
            string adapterName = sAdapter.InstanceName;
            if (null == adapterName || 0 == adapterName.Trim().Length)
            {
                LogMessages.LogError("Adapter " + index + " has no name in Caste " + InstanceName);
                return;
            }
            DB_GraphicsAdapter adapter = new DB_GraphicsAdapter(adapterName, index, this);
            if (adapter.Initialize())
            {
                AdapterList.Add(adapter);
            }
            else
            {
                LogMessages.LogError("Could not Initialize adapter " + index + " named " + adapterName + " in Caste " + InstanceName);
            }
        }

        /// <summary>
        /// Modal: the caste does not start until the user has read that no driver is installed.
        /// </summary>
        private void WarnNoDriver()
        {
            string message = Strings.lblWarningMessage_noPRIRETIADriver.Text;
            using (GeneralWarningDlg_OK_STOP dialog = new GeneralWarningDlg_OK_STOP(Strings.lblGraphics.Text, message.Replace(@"\n", "\n")))
            {
                dialog.ShowDialog();
            }
        }

        private StringHolder Strings
        {
            get
            {
                if (null == StringHolder_)
                {
                    StringHolder_ = new StringHolder();
                }
                return StringHolder_;
            }
        }

        public sealed override void Cleanup()
        {
        }

        public override void Destroy_Client()
        {
            if (null != StringHolder_)
            {
                StringHolder_.Dispose();
                StringHolder_ = null;
            }
            base.Destroy_Client();
        }

        public void NotifyeeGraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            KeepNewer(newSCaste);
            NotifyGraphicsCasteClients(LockGraphicsCasteValueChanges_, LocalGraphicsCasteValueChanges_, newSCaste, newSAdapters);
        }

        public void NotifyeeGraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            KeepNewer(newSCaste);
            NotifyGraphicsCasteClients(LockGraphicsCasteValueUpdated_, LocalGraphicsCasteValueUpdated_, newSCaste, newSAdapters);
        }

        /// <summary>The runtime caste's state a notice brings is the one the pages opened later read (SCaste).</summary>
        private void KeepNewer(SCaste newSCaste)
        {
            lock (LockCCAA)
            {
                if (newSCaste.IsNewerThan(SCaste))
                {
                    SCaste = newSCaste;
                }
            }
        }

        /// <summary>
        /// Each subscriber is told in turn, outside the lock; one that throws is logged and the others
        /// are still told.
        /// </summary>
        private void NotifyGraphicsCasteClients(object lockObject, Delegate clients, SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (null == clients)
            {
                return;
            }
            Delegate[] subscribers;
            lock (lockObject)
            {
                subscribers = clients.GetInvocationList();
            }
            foreach (Delegate subscriber in subscribers)
            {
                NotifyGraphicsCasteClient(subscriber as NotifyGraphicsCaste, newSCaste, newSAdapters);
            }
        }

        private void NotifyGraphicsCasteClient(NotifyGraphicsCaste client, SCaste newSCaste, SAdapter[] newSAdapters)
        {
            try
            {
                client(newSCaste, newSAdapters);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// An adapter became active: the aspects are made on it.
        /// </summary>
        internal void AdapterProcessAspects(DB_GraphicsAdapter adapter)
        {
            ProcessAspects(AdapterList.IndexOf(adapter));
        }

        /// <summary>
        /// An adapter became inactive: its aspects are destroyed.
        /// </summary>
        internal void AdapterDestroyAspects(DB_GraphicsAdapter adapter)
        {
            DestroyAspects(AdapterList.IndexOf(adapter));
        }
    }

    /// <summary>
    /// What the runtime caste calls back (it is handed across the process boundary): it passes a
    /// graphics notice on to the dashboard caste on the thread of the dashboard's window, Windows Forms
    /// or WPF, or at once where there is no window.
    /// </summary>
    internal sealed class DB_GraphicsCasteNotice : MBRO
    {
        private readonly NotifyGraphicsCaste Client_;
        private readonly Control Form_;
        private readonly Dispatcher Dispatcher_;

        internal DB_GraphicsCasteNotice(NotifyGraphicsCaste client)
        {
            Client_ = client;
            IDBForm form = DBUI.IDBForm;
            if (null != form && null != form.Form)
            {
                Form_ = form.Form;
            }
            else if (DBUI.HasWPFWindow)
            {
                Dispatcher_ = WPFDispatcher();
            }
        }

        // Apart, so that the WPF window type is only loaded where a WPF window exists.
        private static Dispatcher WPFDispatcher()
        {
            return DBUI.WPFWindow.Dispatcher;
        }

        public void Notify(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (null != Form_)
            {
                // A closed window can take no calls: the notice is dropped.
                if (Form_.IsDisposed || Form_.Disposing)
                {
                    return;
                }
                if (Form_.InvokeRequired)
                {
                    Form_.Invoke(Client_, newSCaste, newSAdapters);
                    return;
                }
            }
            else if (null != Dispatcher_)
            {
                if (Dispatcher_.HasShutdownStarted)
                {
                    return;
                }
                if (!Dispatcher_.CheckAccess())
                {
                    Dispatcher_.Invoke(Client_, newSCaste, newSAdapters);
                    return;
                }
            }
            Client_(newSCaste, newSAdapters);
        }
    }
}
