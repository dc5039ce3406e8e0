/*
 * Base for a Windows Forms client component that connects to the runtime object when it is
 * constructed, picks a branding resource handle, and in Run repeats a cycle: set up language and
 * skin, build the UI, run the derived client, then tear it down. On a first run started with
 * "-hide", Run first parks its thread in a message loop on a static ApplicationContext. That loop
 * ends when Show is called, when a component-exiting notification arrives, or when a caste value
 * changes. The class also republishes five runtime notifications to its own subscribers: the first
 * subscriber hooks the runtime event and the last unhooks it. Static FirstTime and context are
 * shared by every instance, and volatile flags carry wake-up, hold and altered state between
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System.Globalization;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// Derived classes supply the window, PreRun, Create_UI, DerivedRun, Destroy_UI and the show,
    /// hide and exit hooks; this class owns the sequencing and the notification fan-out.
    /// </summary>
    public abstract class ClientUIComponent : BaseComponent, HClientComponent
        {
            /// <summary>
            /// Resource name tried first when no Brand setting is found; in that case it is also
            /// stored as the resource manager's current brand.
            /// </summary>
            private const string BRANDING = "Branding";
            const string DEFAULT_SKIN_NAME = "System Skin\\System Skin.uis";

            protected ResServerHandle resHandle;
            protected Flesh[] skins;
            protected Flesh skin;
            protected Control control;

            /// <summary>
            /// Static, so every instance shares it. It is cleared only when a hidden wait ends
            /// because a caste value changed, which makes the next Run skip the hidden wait. It is
            /// set back to true near the end of every Run that gets past the loop.
            /// </summary>
            static bool FirstTime = true; //static variable Has to be shared.

            /// <summary>
            /// True only while Run's thread is blocked in Application.Run on the hidden-mode
            /// context; Show and the exiting observer check it before ending that loop from their
            /// own threads.
            /// </summary>
            volatile bool wakeMeUp;
            /// <summary>
            /// Set when a first run finds "-hide"; cleared by a component-exiting notification
            /// during the hidden wait, which makes Run return false.
            /// </summary>
            volatile bool onHold;
            /// <summary>
            /// Set by the caste observer when a value changes during the hidden wait; Run then
            /// returns true instead of showing the UI.
            /// </summary>
            volatile bool altered;
            /// <summary>
            /// Context of the hidden-mode message loop; non-null only between its creation and its
            /// disposal in Run.
            /// </summary>
            static ApplicationContext context;

            private ResManager resourceManager;
            private Tongue[] languages;
            private Tongue language;
            private bool _RestartClientWhenClosed;
            private bool _ClientShuttingDown;
            private bool _SessionEnding;
            private IComponent _IRuntime;
            /// <summary>
            /// Combined subscriber lists for the five events below, each guarded by its own lock
            /// object; a non-null list means the matching handler was added to the runtime's event.
            /// </summary>
            private NotifyLanguage _LanguageChanged;
            private NotifySkin _SkinMolting;
            private NotifyComponent _ComponentChanges;
            private NotifyComponentVoid _ComponentExiting;
            private NotifyComponent _ComponentUpdated;

            private System.DateTime startTime = System.DateTime.Now;
            private System.DateTime lastTime = System.DateTime.Now;

            /// <summary>
            /// clientStartTime is reset each time Run builds the UI; startTimeInHiddenMode is reset
            /// when Show wakes a hidden client.
            /// </summary>
            public System.DateTime clientStartTime = System.DateTime.Now;
            public System.DateTime startTimeInHiddenMode = System.DateTime.Now;

            protected abstract void ShowClient(string[] args);
            protected abstract void HideClient();
            /// <summary>
            /// DerivedPleaseExit runs from PleaseExit only while a UI is built; DerivedDetection
            /// runs right after the runtime's AutoDetect in Run.
            /// </summary>
            protected abstract void DerivedPleaseExit();
            protected abstract void DerivedDetection();
            /// <summary>
            /// True for a client that does not wait hidden when it is started with "-hide".
            /// </summary>
            protected virtual bool ExitInAutoStartMode() { return false; }

            public override void Show(string[] args)
            {
                // A hidden client is parked in Application.Run inside Run. Ending the context's
                // thread lets Run go on to build the UI, so args are not passed to ShowClient in
                // this case.
                if (wakeMeUp)
                {
                    startTimeInHiddenMode = System.DateTime.Now;
                    wakeMeUp = false;
                    ClientUIComponent.context.ExitThread();
                    return;
                }
                ShowClient(args);
            }

            public override void Hide()
            {
                HideClient();
            }

            public override void ShowMinimize()
            {
                // The state change is only queued to the window's thread, so it may not have
                // happened yet when DerivedShowMinimize runs.
                SetWindowState(FormWindowState.Minimized);
                DerivedShowMinimize();
            }

            public override void ShowNormal()
            {
                // As with minimizing, DerivedShowNormal can run before the window has actually
                // been restored.
                SetWindowState(FormWindowState.Normal);
                DerivedShowNormal();
            }

            protected virtual void DerivedShowMinimize() { }
            protected virtual void DerivedShowNormal() { }

            public override bool ResumeNeeded()
            {
                // Defers to DoResumeNeeded, which derived clients override; it is false by
                // default.
                return DoResumeNeeded();
            }

            protected virtual bool DoResumeNeeded() { return false; }

            /// <summary>
            /// The client's window; set before Run shows it.
            /// </summary>
            protected Form Winform
            {
                // Null when control holds a control that is not a Form.
                get { return control as Form; }
                set { control = value; }
            }

            /// <summary>
            /// The window the client shows now, and the window of the component; by default the Winform.
            /// </summary>
            protected virtual Form GetLatestWinform() { return Winform; }
            protected virtual Form GetComponentWinform() { return Winform; }
            protected virtual ClientType GetClientType() { return ClientType.Winform; }

            /// <summary>
            /// Sets the state of the client's window on the window's thread; nothing while there is none.
            /// </summary>
            private void SetWindowState(FormWindowState state)
            {
                Form form = GetLatestWinform();
                if (form != null && !form.IsDisposed)
                {
                    // BeginInvoke posts the change to the window's UI thread and returns at once,
                    // so callers on other threads never touch the form directly.
                    form.BeginInvoke((MethodInvoker)delegate { form.WindowState = state; });
                }
            }

            public ClientUIComponent(string MyName, string[] args, object lockCCAA_, AutoResetEvent cccContext)
                : base(MyName, args, lockCCAA_, cccContext)
            {
                // Looks up the runtime object at most four times. tries takes the values 1, 2, 3
                // and 4 before the test tries < 5 fails, with a one-second sleep after each miss.
                bool found = false;
                int tries = 0;
                while (!found && (tries = tries + 1) < 5)
                {
                    _IRuntime = VELVIVEX.LOG.Foundation.Services.ConnectToObject("Runtime") as IComponent;
                    if (_IRuntime == null)
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    Services.ReportErrorAndThrowException("Cannot connect to Runtime");
                }

                // Branding is resolved once per instance, before any Run.
                CheckBranding();

                lastTime = System.DateTime.Now;
            }

            #region AAM observers
            /// <summary>
            /// The handler fields used here are built fresh on each pass of Run, so these calls
            /// hook the current UI's handlers; each runs when an event gets its first subscriber.
            /// </summary>
            private void AddFirstNotifyComponentChanges()
            {
                IRuntime.ComponentChanges += notifyComponentChanges;
            }
            private void AddFirstNotifyComponentExiting()
            {
                IRuntime.ComponentExiting += notifyComponentExiting;
            }
            private void AddFirstNotifyComponentUpdated()
            {
                IRuntime.ComponentUpdated += notifyComponentUpdated;
            }
            private void AddFirstNotifyLanguageChanged()
            {
                IRuntime.LanguageChanged += notifyLanguageChanged;
            }
            private void AddFirstNotifySkinMolting()
            {
                IRuntime.SkinMolting += notifySkinMolting;
            }
            #endregion

            #region AAM observers
            /// <summary>
            /// Called when an event loses its last subscriber, and from Cleanup. Removal uses the
            /// same handler fields, so it has to happen before Cleanup nulls them.
            /// </summary>
            private void RemoveLastNotifyComponentChanges()
            {
                IRuntime.ComponentChanges -= notifyComponentChanges;
            }
            private void RemoveLastNotifyComponentExiting()
            {
                IRuntime.ComponentExiting -= notifyComponentExiting;
            }
            private void RemoveLastNotifyComponentUpdated()
            {
                IRuntime.ComponentUpdated -= notifyComponentUpdated;
            }
            private void RemoveLastNotifyLanguageChanged()
            {
                IRuntime.LanguageChanged -= notifyLanguageChanged;
            }
            private void RemoveLastNotifySkinMolting()
            {
                IRuntime.SkinMolting -= notifySkinMolting;
            }
            #endregion

            #region Component Notification Methods
            // Notify Client that component has changes.
            private void NotifyComponentClient(Delegate client, params object[] parameters)
            {
                // DynamicInvoke calls one subscriber; any exception, including the reflection
                // wrapper around a handler's own exception, is logged so the caller's loop goes on
                // to the remaining subscribers.
                try
                {
                    client.DynamicInvoke(parameters);
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }

            /// <summary>
            /// Empty argument array for the parameterless exiting notification.
            /// </summary>
            private static readonly object[] noParameters = new object[0];
            // Notify Client that language has changed.
            private void NotifyLanguageClient(NotifyLanguage client)
            {
                try
                {
                    // languageAsParameter is static and reused, so each instance writes its
                    // current language into the same slot just before the call.
                    languageAsParameter[0] = language;
                    client.DynamicInvoke(languageAsParameter);
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }
            private static readonly object[] languageAsParameter = new object[1];
            // Notify Client that Skin has changed.
            private void NotifySkinClient(NotifySkin client)
            {
                try
                {
                    // Same pattern as the language case: the shared static array receives this
                    // instance's cached skin right before the call.
                    skinAsParameter[0] = skin;
                    client.DynamicInvoke(skinAsParameter);
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }
            private static readonly object[] skinAsParameter = new object[1];
            #endregion

            public IComponent IRuntime
            {
                get
                {
                    return _IRuntime;
                }
            }

            /// <summary>
            /// Set by PleaseExit and by the exiting notification; once it is true, Run's loop ends
            /// after the current pass and Run's result becomes false.
            /// </summary>
            public bool ClientShuttingDown
            {
                get
                {
                    return _ClientShuttingDown;
                }
            }

            public bool SessionEnding
            {
                get
                {
                    return _SessionEnding;
                }
                set
                {
                    _SessionEnding = value;
                }
            }

            /// <summary>
            /// Makes Run rebuild the UI after DerivedRun returns instead of leaving its loop; the
            /// flag is cleared again each time the UI is built.
            /// </summary>
            public void RestartClientWhenClosed()
            {
                _RestartClientWhenClosed = true;
            }

            /// <summary>
            /// Returns true when a hidden wait ended because a caste value changed, or when a
            /// hidden first run or a later run finishes without shutdown. Returns false for an exit
            /// during the hidden wait, for "-hide" with ExitInAutoStartMode, for an ordinary
            /// visible first run, on shutdown, or when an exception reaches the outer catch.
            /// </summary>
            public sealed override bool Run()
            {
                lastTime = System.DateTime.Now;
                PreRun();

                // Only a first run looks for "-hide"; a later run, reached after the altered path
                // cleared FirstTime, always starts visible.
                if (FirstTime)
                {
                    for (int i = 0; i < this.Args.Length; i++)
                    {
                        string s1 = this.Args[i];
                        string s2 = "-hide";
                        if (s1 == s2)
                        {
                            // A client that opts out of hidden waiting makes Run return false at
                            // once, before any UI is built or any runtime hook is added.
                            if (ExitInAutoStartMode())
                            {
                                return false;
                            }
                            this.onHold = true;
                            break;
                        }
                    }
                }
                else
                {
                    this.onHold = false;
                }

                bool res = false;
                try
                {
                    // One helper serves both the exiting and the value-updated observers during
                    // hidden waits; its link back to this object is dropped after the loop.
                    That that = new That(this);
                    bool restart = false;
                    NotifyComponentVoid notifyC = new NotifyComponentVoid(new ComponentExiting(that).NotifyComponentExiting);
                    NotifyCCAA myC = new NotifyCCAA(new ValueUpdated(that).NotifyValueUpdated);

                    do
                    {
                        // Hidden wait: entered on the first pass of a hidden first run, and again
                        // whenever a hidden client's UI closed without a restart request.
                        if (onHold && !restart && FirstTime)
                        {
                            this.altered = false;
                            // Reset makes the helper ignore the first value-updated call after
                            // registration, so only later changes set altered.
                            that.Reset();
                            _IRuntime.ComponentExiting += notifyC;
                            RegisterCastes(myC);
                            // A fresh context for each wait. Show and the helper end the loop
                            // through this static field, so it must be set before wakeMeUp becomes
                            // true.
                            context = new System.Windows.Forms.ApplicationContext();
                            this.wakeMeUp = true;
                            System.Windows.Forms.Application.Run(context); // blocks until context is exited
                            this.wakeMeUp = false;
                            context.Dispose();
                            context = null;

                            UnregisterCastes(myC);
                            // The exiting observer cleared onHold: the component is going away, so
                            // Run returns without showing anything.
                            if (!onHold)
                            {
                                return false;
                            }
                            _IRuntime.ComponentExiting -= notifyC;

                            // A caste value changed while hidden: leave with FirstTime cleared so
                            // that the next Run starts visible.
                            if (altered)
                            {
                                FirstTime = false;
                                return true;
                            }
                        }

                        // Language comes before skin, and both come before Create_UI, so the UI is
                        // built with the current culture and skin already cached.
                        clientStartTime = System.DateTime.Now;
                        SetupLanguage();
                        SetupSkin();
                        Create_UI();

                        // New handler objects are bound to the freshly created control on every
                        // pass. The event accessors and Cleanup hook and unhook these exact
                        // instances, and PleaseExit later signals myComponentExiting.
                        notifyComponentChanges = new NotifyComponent((new ComponentChanges(this, control)).NotifyComponentChanges);
                        notifyComponentExiting = new NotifyComponentVoid((myComponentExiting = new ComponentExiting(this, control)).NotifyComponentExiting);
                        notifyComponentUpdated = new NotifyComponent((new ComponentUpdated(this, control)).NotifyComponentUpdated);
                        notifyLanguageChanged = new NotifyLanguage((new LanguageChanged(this, control)).NotifyLanguageChanged);
                        notifySkinMolting = new NotifySkin((new SkinMolting(this, control)).NotifySkinMolting);
                        _RestartClientWhenClosed = false;

                        lastTime = System.DateTime.Now;

                        restart = false;

                        // Because restart was just cleared, this test reduces to FirstTime ||
                        // !onHold.
                        if ((onHold && !restart && FirstTime) || (!onHold)) // after fist time we only run ONCE client is visible or not.
                        {
                            _IRuntime.AutoDetect();
                            DerivedDetection();
                        }

                        try
                        {
                            // DerivedRun holds the client for its lifetime. An exception from it
                            // is logged and treated like a normal close, so Cleanup and Destroy_UI
                            // still run.
                            DerivedRun();
                        }
                        catch (Exception ex)
                        {
                            Services.Exception(ex, "DerivedRun");
                        }
                        // Read before Cleanup; the flag itself is reset only when the next pass
                        // builds the UI.
                        restart = this._RestartClientWhenClosed;
                        // Cleanup runs before Destroy_UI, so leftover subscriber lists are
                        // unhooked from the runtime while their handlers still exist.
                        Cleanup();
                        Destroy_UI();

                        // Leave when no restart was asked and the client is not a hidden one. A
                        // hidden client loops back to its hidden wait, and a restart rebuilds the
                        // UI without waiting.
                        if (!_RestartClientWhenClosed && !onHold)
                        {//break when client Restart set flags to false..
                            break;
                        }
                    }
                    while (!_ClientShuttingDown); // Yes client might have Hidded itself and is shutting down, though this is one reason that might justify the restart hidden client
                    // Drops the helper's link back to this object once the loop is done.
                    that._d = null;

                    // An ordinary visible first run always reports false.
                    if (FirstTime && !onHold)
                    {
                        return false;
                    }
                    FirstTime = true; // Reset at every run.
                    res = !_ClientShuttingDown;
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
                return res;
            }

            protected abstract void PreRun();


            protected virtual string GetPRIRETIABrandingName() { return null; }

            /// <summary>
            /// Observer used during hidden waits. Both callbacks can arrive on other threads and
            /// act only through the owner's volatile flags and the static context.
            /// </summary>
            private class That : IObserveComponentExiting, IObserveValueUpdated
            {
                public ClientUIComponent _d;
                bool firstTime;

                public void Reset()
                {
                    firstTime = true;
                }

                public That(ClientUIComponent d)
                {
                    _d = d;
                }

                public void NotifyeeComponentExiting()
                {
                    // Clearing onHold first makes Run return false once the wait ends; ExitThread
                    // is called only if the loop is still waiting.
                    _d.onHold = false;
                    if (_d.wakeMeUp)
                    {
                        _d.wakeMeUp = false;
                        ClientUIComponent.context.ExitThread();
                    }
                }

                public void NotifyeeValueUpdated(INamed sender, SCCAA newSCAA)
                {
                    // The first call after Reset is skipped. For example, with two updates the
                    // first only clears firstTime and the second sets altered.
                    if (firstTime)
                    {
                        firstTime = false;
                        return;
                    }
                    _d.altered = true;
                }
            }

            /// <summary>
            /// Walks CasteList and adds the observer to each caste's ValueUpdated, skipping any
            /// null link in the chain. An exception stops the walk and is logged, so castes after
            /// the failing one are not registered.
            /// </summary>
            void RegisterCastes(NotifyCCAA myC)
            {
                try
                {
                    int CountOfCastes = CasteList.Count;
                    if (0 < CountOfCastes)
                    {
                        for (int index = 0; index < CountOfCastes; index++)
                        {
                            XCasteBase xCaste = CasteList.Get(index);
                            if (xCaste != null)
                            {
                                HCaste hCaste = xCaste.RefCaste;
                                if (hCaste != null)
                                {
                                    SCaste sCaste = hCaste.SCaste;
                                    if (sCaste != null)
                                    {
                                        ICaste MyCaste = sCaste.ICaste;
                                        if (MyCaste != null)
                                        {
                                            ((ICCAA)MyCaste).ValueUpdated += myC;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }

            /// <summary>
            /// Mirrors RegisterCastes. Removing a delegate that was never added leaves ValueUpdated
            /// unchanged, so unreachable castes cost nothing here.
            /// </summary>
            void UnregisterCastes(NotifyCCAA myC)
            {
                try
                {
                    int CountOfCastes = CasteList.Count;
                    if (0 < CountOfCastes)
                    {
                        for (int index = 0; index < CountOfCastes; index++)
                        {
                            XCasteBase xCaste = CasteList.Get(index);
                            if (xCaste != null)
                            {
                                HCaste hCaste = xCaste.RefCaste;
                                if (hCaste != null)
                                {
                                    SCaste sCaste = hCaste.SCaste;
                                    if (sCaste != null)
                                    {
                                        ICaste MyCaste = sCaste.ICaste;
                                        if (MyCaste != null)
                                        {
                                            ((ICCAA)MyCaste).ValueUpdated -= myC;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }

            /// <summary>
            /// Subscriber lists still non-null here belong to observers that never unsubscribed.
            /// Each one is logged with its target and declaring type, then the list is cleared and
            /// the runtime handler unhooked. The handler fields are nulled last because the unhook
            /// calls need them.
            /// </summary>
            public sealed override void Cleanup()
            {
                if (_LanguageChanged != null)
                {
                    Services.LogError("Removing errant LanguageChanged observers.");
                    Delegate[] delegates = _LanguageChanged.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        Services.LogError("Target: " + d.Target.ToString() + " Method: " + d.Method.DeclaringType.ToString());
                    }
                    _LanguageChanged = null;
                    RemoveLastNotifyLanguageChanged();
                }
                if (_SkinMolting != null)
                {
                    Services.LogError("Removing errant Skin Molting observers.");
                    Delegate[] delegates = _SkinMolting.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        Services.LogError("Target: " + d.Target.ToString() + " Method: " + d.Method.DeclaringType.ToString());
                    }
                    _SkinMolting = null;
                    RemoveLastNotifySkinMolting();
                }
                if (_ComponentChanges != null)
                {
                    Services.LogError("Removing errant ComponentChanges observers.");
                    Delegate[] delegates = _ComponentChanges.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        Services.LogError("Target: " + d.Target.ToString() + " Method: " + d.Method.DeclaringType.ToString());
                    }
                    _ComponentChanges = null;
                    RemoveLastNotifyComponentChanges();
                }
                if (_ComponentExiting != null)
                {
                    Services.LogError("Removing errant ComponentExiting observers.");
                    Delegate[] delegates = _ComponentExiting.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        Services.LogError("Target: " + d.Target.ToString() + " Method: " + d.Method.DeclaringType.ToString());
                    }
                    _ComponentExiting = null;
                    RemoveLastNotifyComponentExiting();
                }
                if (_ComponentUpdated != null)
                {
                    Services.LogError("Removing errant ComponentUpdated observers.");
                    Delegate[] delegates = _ComponentUpdated.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        Services.LogError("Target: " + d.Target.ToString() + " Method: " + d.Method.DeclaringType.ToString());
                    }
                    _ComponentUpdated = null;
                    RemoveLastNotifyComponentUpdated();
                }
                notifyComponentChanges = null;
                notifyComponentExiting = null;
                myComponentExiting = null;
                notifyComponentUpdated = null;
                notifyLanguageChanged = null;
                notifySkinMolting = null;
            }

            public sealed override void PleaseExit()
            {
                _ClientShuttingDown = true;

                // myComponentExiting exists only between the UI setup in Run and Cleanup; outside
                // that window PleaseExit only sets the flag.
                if (myComponentExiting != null)
                {
                    // The exiting notification runs on a background thread so that PleaseExit
                    // returns without waiting for the client's handlers, and that thread does not
                    // keep the process alive.
                    ThreadStart start = new ThreadStart(myComponentExiting.NotifyComponentExiting);
                    Thread T = new Thread(start);
                    T.IsBackground = true;
                    T.Name = "PleaseExit";
                    T.Start();
                    DerivedPleaseExit();
                }
            }
            public void NotifyeeSkinMolting(Flesh newSkin)
            {
                try
                {
                    // Skins are compared by SkinName; an equal name leaves the cached skin and the
                    // subscribers untouched.
                    if (skin.SkinName != newSkin.SkinName)
                    {
                        skin = newSkin;
                        if (_SkinMolting != null)
                        {
                            Delegate[] delegates;
                            // The invocation list is copied under the lock and the handlers run
                            // outside it, so subscriptions changed during dispatch do not affect
                            // the list being walked.
                            lock (LockSkinMolting)
                            {
                                delegates = _SkinMolting.GetInvocationList();
                            }
                            foreach (Delegate d in delegates)
                            {
                                NotifySkinClient(d as NotifySkin);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }

            public void NotifyeeLanguageChanged(Tongue newTranslation)
            {
                // Languages are compared by Code; only a different code replaces the cached
                // language and notifies subscribers.
                if (language.Code != newTranslation.Code)
                {
                    language = newTranslation;
                    if (_LanguageChanged != null)
                    {
                        Delegate[] delegates;
                        lock (LockLanguageChanged)
                        {
                            delegates = _LanguageChanged.GetInvocationList();
                        }
                        foreach (Delegate d in delegates)
                        {
                            NotifyLanguageClient(d as NotifyLanguage);
                        }
                    }
                }
            }

            public void NotifyeeComponentChanges(SComponent newSComponent)
            {
                if (_ComponentChanges != null)
                {
                    Delegate[] delegates;
                    lock (LockComponentChanges)
                    {
                        delegates = _ComponentChanges.GetInvocationList();
                    }
                    foreach (Delegate d in delegates)
                    {
                        NotifyComponentClient(d, newSComponent);
                    }
                }
            }

            public void NotifyeeComponentExiting()
            {
                // Sets the shutdown flag before telling subscribers, so Run's loop stops after the
                // current pass even when there are no subscribers.
                _ClientShuttingDown = true;
                if (_ComponentExiting != null)
                {
                    Delegate[] delegates;
                    lock (LockComponentExiting)
                    {
                        delegates = _ComponentExiting.GetInvocationList();
                    }
                    foreach (Delegate d in delegates)
                    {
                        NotifyComponentClient(d, noParameters);
                    }
                }
            }

            public void NotifyeeComponentUpdated(SComponent newSComponent)
            {
                if (_ComponentUpdated != null)
                {
                    Delegate[] delegates;
                    lock (LockComponentUpdated)
                    {
                        delegates = _ComponentUpdated.GetInvocationList();
                    }
                    foreach (Delegate d in delegates)
                    {
                        NotifyComponentClient(d, newSComponent);
                    }
                }
            }

            #region AAPP Event Handlers
            /// <summary>
            /// The first subscriber hooks the runtime's event. Each later one is called at once,
            /// under the lock, with IRuntime.Get(), so the first subscriber gets no such initial
            /// call.
            /// </summary>
            public event NotifyComponent ComponentUpdated
            {
                add
                {
                    bool first;
                    lock (LockComponentUpdated)
                    {
                        first = null == _ComponentUpdated;
                        _ComponentUpdated = (NotifyComponent)Delegate.Combine(_ComponentUpdated, value);
                        if (first)
                        {
                            AddFirstNotifyComponentUpdated();
                        }
                        else
                        {
                            NotifyComponentClient(value, IRuntime.Get());
                        }
                    }
                }
                // Removing the last subscriber unhooks the runtime handler; removing a handler
                // that was never added leaves the list as it was.
                remove
                {
                    lock (LockComponentUpdated)
                    {
                        _ComponentUpdated = (NotifyComponent)Delegate.Remove(_ComponentUpdated, value);
                        if (_ComponentUpdated == null)
                        {
                            RemoveLastNotifyComponentUpdated();
                        }
                    }
                }
            }
            /// <summary>
            /// Unlike the other four events, a new subscriber here gets no immediate call.
            /// </summary>
            public event NotifyComponentVoid ComponentExiting
            {
                add
                {
                    bool first;
                    lock (LockComponentExiting)
                    {
                        first = null == _ComponentExiting;
                        _ComponentExiting = (NotifyComponentVoid)Delegate.Combine(_ComponentExiting, value);
                        if (first)
                        {
                            AddFirstNotifyComponentExiting();
                        }
                    }
                }
                remove
                {
                    lock (LockComponentExiting)
                    {
                        _ComponentExiting = (NotifyComponentVoid)Delegate.Remove(_ComponentExiting, value);
                        if (_ComponentExiting == null)
                        {
                            RemoveLastNotifyComponentExiting();
                        }
                    }
                }
            }
            public event NotifyComponent ComponentChanges
            {
                add
                {
                    bool first;
                    lock (LockComponentChanges)
                    {
                        first = null == _ComponentChanges;
                        _ComponentChanges = (NotifyComponent)Delegate.Combine(_ComponentChanges, value);
                        if (first)
                        {
                            AddFirstNotifyComponentChanges();
                        }
                        else
                        {
                            NotifyComponentClient(value, IRuntime.Get());
                        }
                    }
                }
                remove
                {
                    lock (LockComponentChanges)
                    {
                        _ComponentChanges = (NotifyComponent)Delegate.Remove(_ComponentChanges, value);
                        if (_ComponentChanges == null)
                        {
                            RemoveLastNotifyComponentChanges();
                        }
                    }
                }
            }
            /// <summary>
            /// Later subscribers are called at once with the cached skin, passed through the shared
            /// static argument array.
            /// </summary>
            public event NotifySkin SkinMolting
            {
                add
                {
                    bool first;
                    lock (LockSkinMolting)
                    {
                        first = null == _SkinMolting;
                        _SkinMolting = (NotifySkin)Delegate.Combine(_SkinMolting, value);
                        if (first)
                        {
                            AddFirstNotifySkinMolting();
                        }
                        else
                        {
                            NotifySkinClient(value);
                        }
                    }
                }
                remove
                {
                    lock (LockSkinMolting)
                    {
                        _SkinMolting = (NotifySkin)Delegate.Remove(_SkinMolting, value);
                        if (_SkinMolting == null)
                        {
                            RemoveLastNotifySkinMolting();
                        }
                    }
                }
            }
            /// <summary>
            /// Later subscribers are called at once with the cached language; the first one only
            /// triggers the runtime hook.
            /// </summary>
            public event NotifyLanguage LanguageChanged
            {
                add
                {
                    bool first;
                    lock (LockLanguageChanged)
                    {
                        first = null == _LanguageChanged;
                        _LanguageChanged = (NotifyLanguage)Delegate.Combine(_LanguageChanged, value);
                        if (first)
                        {
                            AddFirstNotifyLanguageChanged();
                        }
                        else
                        {
                            NotifyLanguageClient(value);
                        }
                    }
                }
                remove
                {
                    lock (LockLanguageChanged)
                    {
                        _LanguageChanged = (NotifyLanguage)Delegate.Remove(_LanguageChanged, value);
                        if (_LanguageChanged == null)
                        {
                            RemoveLastNotifyLanguageChanged();
                        }
                    }
                }
            }

            /// <summary>
            /// One lock per event guards its subscriber list, the hook or unhook decision, and the
            /// snapshot taken by the matching Notifyee method.
            /// </summary>
            private readonly object LockLanguageChanged = new object();
            private readonly object LockSkinMolting = new object();
            private readonly object LockComponentChanges = new object();
            private readonly object LockComponentExiting = new object();
            private readonly object LockComponentUpdated = new object();

            /// <summary>
            /// Handlers built on each pass of Run and handed to the runtime's events; Cleanup nulls
            /// them all.
            /// </summary>
            private NotifyComponent notifyComponentChanges;
            private NotifyComponentVoid notifyComponentExiting;
            private NotifyComponent notifyComponentUpdated;
            private NotifyLanguage notifyLanguageChanged;
            private NotifySkin notifySkinMolting;
            private VELVIVEX.CLI.Foundation.ComponentExiting myComponentExiting;

            #endregion

            public Flesh[] Skins
            {
                get
                {
                    return skins;
                }
            }

            /// <summary>
            /// The setter only forwards to the runtime; the getter keeps returning the cached value
            /// until SetupSkin or NotifyeeSkinMolting replaces it.
            /// </summary>
            public Flesh Skin
            {
                get
                {
                    return skin;
                }
                set
                {
                    IRuntime.Skin = value;
                }
            }

            /// <summary>
            /// Copies the runtime's skin list and current skin; a failure is logged and leaves the
            /// previous values.
            /// </summary>
            void SetupSkin()
            {
                try
                {
                    if (IRuntime != null)
                    {
                        skins = IRuntime.Skins;
                        skin = IRuntime.Skin;
                    }
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }

            public Tongue[] Languages
            {
                get
                {
                    return languages;
                }
            }

            public Tongue Language
            {
                get
                {
                    return language;
                }
                // As with Skin, the cached language changes only through SetupLanguage or
                // NotifyeeLanguageChanged.
                set
                {
                    IRuntime.Language = value;
                }
            }

            void SetupLanguage()
            {
                if (IRuntime != null)
                {
                    languages = IRuntime.Languages;
                    language = IRuntime.Language;
                }

                // Applies the language to the calling thread only. With useUserOverride false, the
                // user's regional overrides are ignored. An unknown code makes the CultureInfo
                // constructor throw, and that exception reaches Run's outer catch.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language.Code, false);
            }

            #region Branding
            protected bool branding;

            protected abstract void Create_UI();
            protected abstract void Destroy_UI();
            protected abstract void DerivedRun();

            readonly string[] Skin_Prefixes = { "Skin" };
            string brandName;

            /// <summary>
            /// A non-empty "Brand" value under Software\PRIRETIA\ACE overrides the default branding
            /// lookup.
            /// </summary>
            private bool CheckOEMBranding()
            {
                bool found = false;
                string brand = VELVIVEX.LOG.Foundation.Services.ReadSettingFromSystem(null, "Brand");
                if ((brand != null) && (brand.Length > 0))
                {
                    brandName = brand;
                    found = true;
                }
                return found;
            }

            /// <summary>
            /// A Brand setting wins. Otherwise the "Branding" resource is tried, then the derived
            /// branding-name hook, but only when that hook returns a non-empty name. branding ends
            /// true if a Brand setting exists or either later handle is found, so with a Brand
            /// setting it is true even when its handle is null. Errors are logged and leave
            /// branding as set so far.
            /// </summary>
            private void CheckBranding()
            {
                try
                {
                    if (resourceManager == null)
                    {
                        resourceManager = new ResManager();
                    }
                    if (resourceManager != null)
                    {
                        bool inCurrentDir = false, inCurrentLib = false;

                        this.branding = CheckOEMBranding();
                        if (branding)
                        {
                            resourceManager.currentBrand = brandName;
                            this.resHandle = resourceManager.GetHandle(brandName);
                        }
                        else
                        {
                            //Assume using the default Branding
                            resourceManager.currentBrand = BRANDING;
                            this.resHandle = resourceManager.GetHandle(BRANDING); // search for branding 1st
                            if (resHandle != null)
                            {
                                inCurrentDir = true;
                            }
                            else
                            {
                                string brandname = GetPRIRETIABrandingName();
                                if (brandname == null)
                                {
                                    // A null name is treated as empty, which skips the last
                                    // lookup.
                                    brandname = string.Empty;
                                }
                                if (0 < brandname.Length)
                                {
                                    this.resHandle = resourceManager.GetHandle(brandname);
                                    if (resHandle != null)
                                    {
                                        inCurrentLib = true;
                                    }
                                }
                            }
                        }
                        this.branding = branding || inCurrentDir || inCurrentLib;
                    }
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }
            #endregion
        }
}
