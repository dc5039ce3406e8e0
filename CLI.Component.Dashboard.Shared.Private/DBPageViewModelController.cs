/*
 * Base controller for a dashboard page view model. While its page is shown, it listens for value
 * notifications from the page's aspect, that aspect's adapter and the adapter's caste, and
 * forwards the newest value of each kind to overridable hooks. Show records the page's IDBAspect,
 * sets the showing flag, subscribes the sources picked by the notification bitmask, runs DoShow
 * and sets the default button's visibility from ShowDefault. Hide and DoDestroy clear the flag
 * first; Reset then unsubscribes from the same aspect, drops the cached values and calls every
 * value hook with null. Handlers keep one cached value per kind and drop stale arrivals and
 * arrivals made while hidden.
 */
using System;
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// Subclasses supply ShowDefault, may override AtDefault and the Do* hooks, and reach their
    /// view model through the inherited ViewModel.
    /// </summary>
    public abstract class DBPageViewModelController : VELVIVEX.CLI.Component.Client.Shared.Private.BaseViewModelController<DBPageViewModel>, VELVIVEX.CLI.Foundation.IObserveValueChanges, VELVIVEX.CLI.Foundation.IObserveValueUpdated
    {
        /// <summary>
        /// Read after every Show, once DoShow has run: true makes the default button visible, false
        /// collapses it.
        /// </summary>
        protected abstract bool ShowDefault();

        /// <summary>
        /// True between Show and the next Hide or DoDestroy. Every value handler and Apply test it,
        /// so notifications that reach the controller while hidden are dropped.
        /// </summary>
        private bool Showing_;
        protected bool Showing { get { return Showing_; } }
        /// <summary>
        /// Aspect of the page passed to the last Show, or null if that page was null. Reset uses it
        /// to unsubscribe from exactly the sources that Show subscribed.
        /// </summary>
        private VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect IDBAspect;

        /// <summary>
        /// Bitmask of DBPageViewModelController_Notification_Type flags, fixed at construction. It
        /// chooses which of the twelve possible sources EnableNotification wires.
        /// </summary>
        private readonly int Notification_Type;
        /// <summary>
        /// Bits for the subscriptions currently in place. A bit is set as its subscription is added
        /// and cleared as it is removed; a flag whose source turned out null stays clear.
        /// </summary>
        private int Notification_Enabled;

        /// <summary>
        /// These delegates are created once and kept in fields, so each -= in EnableNotification
        /// gets the same instance that += added.
        /// </summary>
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyCasteValueChanges;
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyAdapterValueChanges;
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyAspectValueChanges;

        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyCasteValueUpdated;
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyAdapterValueUpdated;
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA NotifyAspectValueUpdated;

        /// <summary>
        /// Runtime sources are wired through these two wrappers, which are built with this
        /// controller and DBUI.WPFWindow's Dispatcher. The three runtime Changes sources share one
        /// instance, and the three Updated sources share the other. A newly built wrapper would
        /// have a different target and would not remove the earlier one, so they are stored.
        /// </summary>
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA GUINotifyValueChanges;
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA GUINotifyValueUpdated;

        protected DBPageViewModelController(DBPageViewModel dbPageViewModel, string name, VELVIVEX.CLI.Component.Client.Shared.Private.BaseViewModelController parent, int notification) :
            base(dbPageViewModel, name, parent)
        {
            Notification_Type = DBPageViewModelController_Notification_Type.None;
            Notification_Enabled = DBPageViewModelController_Notification_Type.None;

            // Example: notification = DBCaste_Changes | RTAspect_Updated makes Show subscribe only
            // IDBCaste.ValueChanges and the runtime aspect's ValueUpdated; None subscribes
            // nothing.
            Notification_Type = notification;
            NotifyCasteValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.CasteValueChanges);
            NotifyAdapterValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.AdapterValueChanges);
            NotifyAspectValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.AspectValueChanges);

            NotifyCasteValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.CasteValueUpdated);
            NotifyAdapterValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.AdapterValueUpdated);
            NotifyAspectValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.AspectValueUpdated);

            GUINotifyValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(new VELVIVEX.CLI.Foundation.ValueChanges(this, DBUI.WPFWindow.Dispatcher).NotifyValueChanges);
            GUINotifyValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(new VELVIVEX.CLI.Foundation.ValueUpdated(this, DBUI.WPFWindow.Dispatcher).NotifyValueUpdated);

            Showing_ = false;
        }

        /// <summary>
        /// Does the same teardown as Hide when the page is shown, but calls no DoHide hook. It does
        /// nothing if the page is not shown.
        /// </summary>
        protected override void DoDestroy()
        {
            if (Showing_)
            {
                Showing_ = false;
                Reset();
            }
        }

        /// <summary>
        /// A null page leaves IDBAspect null, so nothing is subscribed, but DoShow and the
        /// default-button update still run. Showing_ is set before subscribing, so notifications
        /// raised during subscription or DoShow are accepted.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
            IDBAspect = pageToShow != null ? pageToShow.IDBAspect : null;
            Showing_ = true;
            EnableNotification(IDBAspect, true);

            DoShow(pageToShow);

            // Evaluated after DoShow, so ShowDefault sees any state that DoShow set.
            if (ShowDefault())
            {
                ViewModel.Default_Button_Visiblity = Visibility.Visible;
            }
            else
            {
                ViewModel.Default_Button_Visiblity = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Subclass hook that runs after subscriptions are in place and before the default button's
        /// visibility is set; empty by default.
        /// </summary>
        protected virtual void DoShow(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
        }

        /// <summary>
        /// Same sequence as Show(pageToShow), but the hook also receives the page being left; only
        /// pageToShow's aspect is subscribed.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
            IDBAspect = pageToShow != null ? pageToShow.IDBAspect : null;
            Showing_ = true;
            EnableNotification(IDBAspect, true);

            DoShow(pageToShow, pageToHide);

            if (ShowDefault())
            {
                ViewModel.Default_Button_Visiblity = Visibility.Visible;
            }
            else
            {
                ViewModel.Default_Button_Visiblity = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Two-page variant of the show hook; the one-page DoShow is not called on this path.
        /// </summary>
        protected virtual void DoShow(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
        }

        /// <summary>
        /// Undoes Show's state: it unsubscribes, forgets the cached values and passes null to every
        /// value hook (aspect first, then adapter, then caste) so subclasses can clear their
        /// display. Callers clear Showing_ before calling it.
        /// </summary>
        private void Reset()
        {
            // The field is cleared before unsubscribing and the local copy is used for the
            // removal, so IDBAspect is already null if anything runs during teardown.
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect idbAspect = IDBAspect;
            IDBAspect = null;
            EnableNotification(idbAspect, false);

            this.SCaste = null;
            this.SAdapter = null;
            this.SAspect = null;

            // Subclass hooks must accept null; here null means "no value", not a newly arrived
            // one.
            DoAspectValueChanges(null);
            DoAspectValueUpdated(null);
            DoAdapterValueChanges(null);
            DoAdapterValueUpdated(null);
            DoCasteValueChanges(null);
            DoCasteValueUpdated(null);
        }
        /// <summary>
        /// Teardown runs only if the page is shown, but DoHide runs either way, so Hide may be
        /// called for a page that was never shown or is already hidden. Showing_ is cleared before
        /// Reset, so handlers that fire during teardown drop their values.
        /// </summary>
        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
            if (Showing_)
            {
                Showing_ = false;
                Reset();

                DoHide(pageToHide);
            }
            else
            {
                DoHide(pageToHide);
            }
        }

        /// <summary>
        /// Subclass hook that runs after Reset when the page was shown, and alone otherwise; empty
        /// by default.
        /// </summary>
        protected virtual void DoHide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
        }

        /// <summary>
        /// Two-page counterpart of Hide; only the two-page DoHide is called.
        /// </summary>
        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
            if (Showing_)
            {
                Showing_ = false;
                Reset();

                DoHide(pageToHide, pageToShow);
            }
            else
            {
                DoHide(pageToHide, pageToShow);
            }
        }

        protected virtual void DoHide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToHide, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
        }

        /// <summary>
        /// Last accepted value of each kind. The Changes and Updated handlers of a kind share one
        /// field, so an arrival on one path that is not newer than what the other path stored is
        /// dropped. Each field is null until its first accepted arrival after Show, and null again
        /// after Reset.
        /// </summary>
        protected VELVIVEX.CLI.Foundation.SCaste SCaste;
        protected VELVIVEX.CLI.Foundation.SAdapter SAdapter;
        protected VELVIVEX.CLI.Foundation.SAspect SAspect;

        /// <summary>
        /// The value must be an SCaste. It is accepted only while shown, and only if nothing is
        /// cached or it IsNewerThan the cached one. It is then cached and passed to
        /// DoCasteValueChanges, and the default button is enabled unless AtDefault. Example: with
        /// nothing cached, A arrives and is stored; a later B that is not newer than A is ignored.
        /// </summary>
        public void CasteValueChanges(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SCaste newSCaste = newSCCAA as VELVIVEX.CLI.Foundation.SCaste;
            // Any argument that is not an SCaste, not only null, fails the as cast and is reported
            // here. This check sits outside the try, so anything the report raises reaches the
            // caller.
            if (newSCaste == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSCaste");
            }

            if (Showing_)
            {
                try
                {
                    // The cached field is replaced before the hook runs, so if the hook throws,
                    // the new value stays cached and the button update is skipped.
                    if (SCaste == null || newSCaste.IsNewerThan(SCaste))
                    {
                        SCaste = newSCaste;
                        DoCasteValueChanges(newSCaste);
                        ViewModel.Default_Button_IsEnabled = !AtDefault();
                    }
                }
                catch (System.Exception exception)
                {
                    // Exceptions from IsNewerThan, the hook or AtDefault are logged and not
                    // rethrown, so they never reach the notifying source.
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted caste change; Reset also calls it with null.
        /// </summary>
        protected virtual void DoCasteValueChanges(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }
        /// <summary>
        /// Same steps as CasteValueChanges, for adapter values cached in SAdapter.
        /// </summary>
        public void AdapterValueChanges(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SAdapter newSAdapter = newSCCAA as VELVIVEX.CLI.Foundation.SAdapter;
            if (newSAdapter == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAdapter");
            }

            if (Showing_)
            {
                try
                {
                    if (SAdapter == null || newSAdapter.IsNewerThan(SAdapter))
                    {
                        SAdapter = newSAdapter;
                        DoAdapterValueChanges(newSAdapter);
                        ViewModel.Default_Button_IsEnabled = !AtDefault();
                    }
                }
                catch (System.Exception exception)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted adapter change; Reset also calls it with null.
        /// </summary>
        protected virtual void DoAdapterValueChanges(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }
        /// <summary>
        /// Same steps as CasteValueChanges, for aspect values cached in SAspect.
        /// </summary>
        public void AspectValueChanges(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SAspect newSAspect = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;
            if (newSAspect == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (Showing_)
            {
                try
                {
                    if (SAspect == null || newSAspect.IsNewerThan(SAspect))
                    {
                        SAspect = newSAspect;
                        DoAspectValueChanges(newSAspect);
                        ViewModel.Default_Button_IsEnabled = !AtDefault();
                    }
                }
                catch (System.Exception exception)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted aspect change; Reset also calls it with null.
        /// </summary>
        protected virtual void DoAspectValueChanges(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }

        /// <summary>
        /// Updated counterpart of CasteValueChanges: the same type check, showing check and
        /// newer-than test against the shared SCaste, but it calls DoCasteValueUpdated and leaves
        /// the default button untouched.
        /// </summary>
        public void CasteValueUpdated(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SCaste newSCaste = newSCCAA as VELVIVEX.CLI.Foundation.SCaste;
            if (newSCaste == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSCaste");
            }

            if (Showing_)
            {
                try
                {
                    if (SCaste == null || newSCaste.IsNewerThan(SCaste))
                    {
                        SCaste = newSCaste;
                        DoCasteValueUpdated(newSCaste);
                    }
                }
                catch (System.Exception exception)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted caste update; Reset also calls it with null.
        /// </summary>
        protected virtual void DoCasteValueUpdated(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }
        /// <summary>
        /// Updated path for adapter values; like the other Updated handlers it does not touch the
        /// default button.
        /// </summary>
        public void AdapterValueUpdated(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SAdapter newSAdapter = newSCCAA as VELVIVEX.CLI.Foundation.SAdapter;
            if (newSAdapter == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAdapter");
            }
            if (Showing_)
            {
                try
                {
                    if (SAdapter == null || newSAdapter.IsNewerThan(SAdapter))
                    {
                        SAdapter = newSAdapter;
                        DoAdapterValueUpdated(newSAdapter);
                    }
                }
                catch (System.Exception exception)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted adapter update; Reset also calls it with null.
        /// </summary>
        protected virtual void DoAdapterValueUpdated(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }
        /// <summary>
        /// Updated path for aspect values, checked against the shared SAspect.
        /// </summary>
        public void AspectValueUpdated(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SAspect newSAspect = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;
            if (newSAspect == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            if (Showing_)
            {
                try
                {
                    if (SAspect == null || newSAspect.IsNewerThan(SAspect))
                    {
                        SAspect = newSAspect;
                        DoAspectValueUpdated(newSAspect);
                    }
                }
                catch (System.Exception exception)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Subclass hook for an accepted aspect update; Reset also calls it with null.
        /// </summary>
        protected virtual void DoAspectValueUpdated(VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
        }

        /// <summary>
        /// Routes by runtime type: SCaste first, then SAdapter, then SAspect, so a value matching
        /// more than one is handled as the first. Null or any other type is ignored without a
        /// report, unlike in the typed handlers.
        /// </summary>
        public void NotifyeeValueChanges(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SCaste newSCaste = newSCCAA as VELVIVEX.CLI.Foundation.SCaste;
            if (newSCaste != null)
            {
                this.CasteValueChanges(sender, newSCCAA);
            }
            else
            {
                VELVIVEX.CLI.Foundation.SAdapter newSAdapter = newSCCAA as VELVIVEX.CLI.Foundation.SAdapter;
                if (newSAdapter != null)
                {
                    this.AdapterValueChanges(sender, newSCCAA);
                }
                else
                {
                    VELVIVEX.CLI.Foundation.SAspect newSAspect = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;
                    if (newSAspect != null)
                    {
                        this.AspectValueChanges(sender, newSCCAA);
                    }
                }
            }
        }
        /// <summary>
        /// Updated counterpart of NotifyeeValueChanges, with the same routing order and the same
        /// silent ignore.
        /// </summary>
        public void NotifyeeValueUpdated(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            VELVIVEX.CLI.Foundation.SCaste newSCaste = newSCCAA as VELVIVEX.CLI.Foundation.SCaste;
            if (newSCaste != null)
            {
                this.CasteValueUpdated(sender, newSCCAA);
            }
            else
            {
                VELVIVEX.CLI.Foundation.SAdapter newSAdapter = newSCCAA as VELVIVEX.CLI.Foundation.SAdapter;
                if (newSAdapter != null)
                {
                    this.AdapterValueUpdated(sender, newSCCAA);
                }
                else
                {
                    VELVIVEX.CLI.Foundation.SAspect newSAspect = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;
                    if (newSAspect != null)
                    {
                        this.AspectValueUpdated(sender, newSCCAA);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true in this base class, so unless a subclass overrides it, each accepted change
        /// disables the default button.
        /// </summary>
        protected virtual bool AtDefault()
        {
            return true;
        }

        /// <summary>
        /// Writes the value back through its own ICCAA, which is dereferenced, so sccaa must be
        /// non-null. Unlike Apply, it does not check Showing_.
        /// </summary>
        protected void Put(VELVIVEX.CLI.Foundation.SCCAA sccaa)
        {
            sccaa.ICCAA.Put(sccaa);
        }
        /// <summary>
        /// Triggers DBUI.Runtime.Apply only while the page is shown; calls made while hidden do
        /// nothing.
        /// </summary>
        protected void Apply()
        {
            if (Showing_)
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.Runtime.Apply();
            }
        }

        /// <summary>
        /// Adds (enable true) or removes (enable false) this controller's delegates for each flag
        /// set in Notification_Type, and mirrors the result in Notification_Enabled. It does
        /// nothing for a null aspect or a None mask. Each flag is tested as (mask &amp; flag) ==
        /// flag, so every block acts independently of the others.
        /// </summary>
        private void EnableNotification(VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect idbAspect, bool enable)
        {
            if (idbAspect != null && DBPageViewModelController_Notification_Type.None != Notification_Type)
            {
                // The DB caste comes from idbAspect.Adapter.Caste, so Adapter must be non-null
                // whenever a caste flag is set. A caste that is not an IDBCaste is skipped and its
                // bit stays clear.
                if (DBPageViewModelController_Notification_Type.DBCaste_Changes == (Notification_Type & DBPageViewModelController_Notification_Type.DBCaste_Changes))
                {
                    // DB.Caste
                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBCaste idbCaste = idbAspect.Adapter.Caste as VELVIVEX.CLI.Component.Dashboard.Shared.IDBCaste;
                    if (idbCaste != null)
                    {
                        if (enable)
                        {
                            idbCaste.ValueChanges += this.NotifyCasteValueChanges;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.DBCaste_Changes;
                        }
                        else
                        {
                            idbCaste.ValueChanges -= this.NotifyCasteValueChanges;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBCaste_Changes;
                        }
                    }
                }

                if (DBPageViewModelController_Notification_Type.DBCaste_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.DBCaste_Updated))
                {
                    // DB.Caste
                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBCaste idbCaste = idbAspect.Adapter.Caste as VELVIVEX.CLI.Component.Dashboard.Shared.IDBCaste;
                    if (idbCaste != null)
                    {
                        if (enable)
                        {
                            idbCaste.ValueUpdated += this.NotifyCasteValueUpdated;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.DBCaste_Updated;
                        }
                        else
                        {
                            idbCaste.ValueUpdated -= this.NotifyCasteValueUpdated;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBCaste_Updated;
                        }
                    }
                }

                // The adapter itself must be an IDBAdapter; otherwise nothing is wired and the
                // flag stays clear.
                if (DBPageViewModelController_Notification_Type.DBAdapter_Changes ==  (Notification_Type & DBPageViewModelController_Notification_Type.DBAdapter_Changes))
                {
                    // DB.Adapter
                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter idbAdapter = idbAspect.Adapter as VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter;
                    if (idbAdapter != null)
                    {
                        if (enable)
                        {
                            idbAdapter.ValueChanges += this.NotifyAdapterValueChanges;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.DBAdapter_Changes;
                        }
                        else
                        {
                            idbAdapter.ValueChanges -= this.NotifyAdapterValueChanges;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBAdapter_Changes;
                        }
                    }
                }

                if (DBPageViewModelController_Notification_Type.DBAdapter_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.DBAdapter_Updated))
                {
                    // DB.Adapter
                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter idbAdapter = idbAspect.Adapter as VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter;
                    if (idbAdapter != null)
                    {
                        if (enable)
                        {
                            idbAdapter.ValueUpdated += this.NotifyAdapterValueUpdated;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.DBAdapter_Updated;
                        }
                        else
                        {
                            idbAdapter.ValueUpdated -= this.NotifyAdapterValueUpdated;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBAdapter_Updated;
                        }
                    }
                }

                // The aspect is known to be non-null here, so the aspect flags always subscribe,
                // with no further check.
                if (DBPageViewModelController_Notification_Type.DBAspect_Changes ==  (Notification_Type & DBPageViewModelController_Notification_Type.DBAspect_Changes))
                {
                    // DB.aspect
                    if (enable)
                    {
                        idbAspect.ValueChanges += this.NotifyAspectValueChanges;
                        Notification_Enabled |= DBPageViewModelController_Notification_Type.DBAspect_Changes;
                    }
                    else
                    {
                        idbAspect.ValueChanges -= this.NotifyAspectValueChanges;
                        Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBAspect_Changes;
                    }
                }

                if (DBPageViewModelController_Notification_Type.DBAspect_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.DBAspect_Updated))
                {
                    // DB.aspect
                    if (enable)
                    {
                        idbAspect.ValueUpdated += this.NotifyAspectValueUpdated;
                        Notification_Enabled |= DBPageViewModelController_Notification_Type.DBAspect_Updated;
                    }
                    else
                    {
                        idbAspect.ValueUpdated -= this.NotifyAspectValueUpdated;
                        Notification_Enabled &= ~DBPageViewModelController_Notification_Type.DBAspect_Updated;
                    }
                }

                // Runtime sources are reached through the S-values held by the DB objects.
                // Adapter, Caste and SCaste must be non-null, and only the final ICaste is
                // checked. Events go to the shared GUI delegates, not to the direct handlers.
                if (DBPageViewModelController_Notification_Type.RTCaste_Changes ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTCaste_Changes))
                {
                    // RT.Caste
                    VELVIVEX.CLI.Foundation.ICaste rtcaste = idbAspect.Adapter.Caste.SCaste.ICaste;
                    if (rtcaste != null)
                    {
                        if (enable)
                        {
                            rtcaste.ValueChanges += this.GUINotifyValueChanges;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTCaste_Changes;
                        }
                        else
                        {
                            rtcaste.ValueChanges -= this.GUINotifyValueChanges;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTCaste_Changes;
                        }
                    }
                }

                if (DBPageViewModelController_Notification_Type.RTCaste_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTCaste_Updated))
                {
                    // RT.Caste
                    VELVIVEX.CLI.Foundation.ICaste rtcaste = idbAspect.Adapter.Caste.SCaste.ICaste;
                    if (rtcaste != null)
                    {
                        if (enable)
                        {
                            rtcaste.ValueUpdated += this.GUINotifyValueUpdated;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTCaste_Updated;
                        }
                        else
                        {
                            rtcaste.ValueUpdated -= this.GUINotifyValueUpdated;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTCaste_Updated;
                        }
                    }
                }

                // The runtime adapter is taken from idbAspect.Adapter.SAdapter, so both Adapter
                // and SAdapter must be non-null.
                if (DBPageViewModelController_Notification_Type.RTAdapter_Changes ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTAdapter_Changes))
                {
                    // RT.Adapter
                    VELVIVEX.CLI.Foundation.IAdapter rtadapter = idbAspect.Adapter.SAdapter.IAdapter;
                    if (rtadapter != null)
                    {
                        if (enable)
                        {
                            rtadapter.ValueChanges += this.GUINotifyValueChanges;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTAdapter_Changes;
                        }
                        else
                        {
                            rtadapter.ValueChanges -= this.GUINotifyValueChanges;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTAdapter_Changes;
                        }
                    }
                }

                if (DBPageViewModelController_Notification_Type.RTAdapter_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTAdapter_Updated))
                {
                    // RT.Adapter
                    VELVIVEX.CLI.Foundation.IAdapter rtadapter = idbAspect.Adapter.SAdapter.IAdapter;
                    if (rtadapter != null)
                    {
                        if (enable)
                        {
                            rtadapter.ValueUpdated += this.GUINotifyValueUpdated;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTAdapter_Updated;
                        }
                        else
                        {
                            rtadapter.ValueUpdated -= this.GUINotifyValueUpdated;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTAdapter_Updated;
                        }
                    }
                }

                // The runtime aspect is taken from idbAspect.SAspect, which must be non-null.
                if (DBPageViewModelController_Notification_Type.RTAspect_Changes ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTAspect_Changes))
                {
                    // RT.Aspect
                    VELVIVEX.CLI.Foundation.IAspect rtaspect = idbAspect.SAspect.IAspect;
                    if (rtaspect != null)
                    {
                        if (enable)
                        {
                            rtaspect.ValueChanges += this.GUINotifyValueChanges;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTAspect_Changes;
                        }
                        else
                        {
                            rtaspect.ValueChanges -= this.GUINotifyValueChanges;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTAspect_Changes;
                        }
                    }
                }

                if (DBPageViewModelController_Notification_Type.RTAspect_Updated ==  (Notification_Type & DBPageViewModelController_Notification_Type.RTAspect_Updated))
                {
                    // RT.Aspect
                    VELVIVEX.CLI.Foundation.IAspect rtaspect = idbAspect.SAspect.IAspect;
                    if (rtaspect != null)
                    {
                        if (enable)
                        {
                            rtaspect.ValueUpdated += this.GUINotifyValueUpdated;
                            Notification_Enabled |= DBPageViewModelController_Notification_Type.RTAspect_Updated;
                        }
                        else
                        {
                            rtaspect.ValueUpdated -= this.GUINotifyValueUpdated;
                            Notification_Enabled &= ~DBPageViewModelController_Notification_Type.RTAspect_Updated;
                        }
                    }
                }
            }
        }
    }
}
