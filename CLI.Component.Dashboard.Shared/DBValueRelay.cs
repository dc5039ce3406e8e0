using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    /// <summary>
    /// Passes one kind of notice (ValueChanges or ValueUpdated) of a runtime caste, adapter or aspect on
    /// to the dashboard's subscribers, on the thread of the dashboard's window: the first subscriber
    /// subscribes the relay to the runtime object, the last one unsubscribes it.
    /// </summary>
    internal sealed class DBValueRelay : IObserveValueChanges, IObserveValueUpdated
    {
        private readonly object _Lock = new object();
        private readonly bool _Updated;
        private NotifyCCAA _Clients;
        private NotifyCCAA _Remote;
        private ICCAA _Source;

        internal DBValueRelay(bool updated)
        {
            _Updated = updated;
        }

        /// <summary>
        /// source is the state of the runtime object; without it (or its interface) the subscriber is
        /// kept but nothing arrives.
        /// </summary>
        internal void Add(NotifyCCAA client, SCCAA source)
        {
            bool first;
            lock (_Lock)
            {
                first = null == _Clients;
                _Clients += client;
            }
            // Outside the lock: the runtime may answer at once, on another thread.
            if (first && null != source && null != source.ICCAA)
            {
                _Remote = NewRemote();
                _Source = source.ICCAA;
                if (_Updated)
                {
                    _Source.ValueUpdated += _Remote;
                }
                else
                {
                    _Source.ValueChanges += _Remote;
                }
            }
            // A later subscriber is told the present state at once, as the runtime tells the first.
            else if (!first && null != _Source)
            {
                try
                {
                    client(_Source as INamed, _Source.Get());
                }
                catch (Exception exp)
                {
                    LogMessages.Exception(exp);
                }
            }
        }

        internal void Remove(NotifyCCAA client)
        {
            bool last;
            lock (_Lock)
            {
                _Clients -= client;
                last = null == _Clients;
            }
            if (last && null != _Source)
            {
                if (_Updated)
                {
                    _Source.ValueUpdated -= _Remote;
                }
                else
                {
                    _Source.ValueChanges -= _Remote;
                }
                _Source = null;
                _Remote = null;
            }
        }

        public void NotifyeeValueChanges(INamed sender, SCCAA newSCCAA)
        {
            Notify(sender, newSCCAA);
        }

        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            Notify(sender, newSCCAA);
        }

        /// <summary>
        /// Each subscriber is told in turn; one that throws is logged and the others are still told.
        /// </summary>
        private void Notify(INamed sender, SCCAA newSCCAA)
        {
            NotifyCCAA clients = _Clients;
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
                        LogMessages.Exception(exp);
                    }
                }
            }
        }

        /// <summary>
        /// The notices come on the thread of the dashboard's Windows Forms window, else of its WPF window,
        /// else on the runtime's thread.
        /// </summary>
        private NotifyCCAA NewRemote()
        {
            IDBForm form = DBUI.IDBForm;
            if (null != form && null != form.Form)
            {
                return _Updated ? (NotifyCCAA)new ValueUpdated(this, form.Form).NotifyValueUpdated : new ValueChanges(this, form.Form).NotifyValueChanges;
            }
            if (DBUI.HasWPFWindow)
            {
                return NewWPFRemote();
            }
            return _Updated ? (NotifyCCAA)new ValueUpdated(this).NotifyValueUpdated : new ValueChanges(this).NotifyValueChanges;
        }

        // Apart, so that the WPF types are only loaded where a WPF window exists.
        private NotifyCCAA NewWPFRemote()
        {
            System.Windows.Threading.Dispatcher dispatcher = DBUI.WPFWindow.Dispatcher;
            return _Updated ? (NotifyCCAA)new ValueUpdated(this, dispatcher).NotifyValueUpdated : new ValueChanges(this, dispatcher).NotifyValueChanges;
        }
    }
}
