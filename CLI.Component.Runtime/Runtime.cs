using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime
{
    /// <summary>
    /// The background component that owns the caste, adapter and aspect tree. The shell loads the manifest's
    /// castes into it; it then publishes itself as "Runtime", with "AEM", "HotKeyManager" and "ProfileManager",
    /// for the client components in other processes, and runs until it is asked to exit.
    /// </summary>
    public sealed class Runtime : RTComponent, IRTComponent
    {
        private const string MyName = "Runtime";
        private static readonly string[] RuntimeLocation = { MyName };
        private static readonly Flesh SystemSkin = new Flesh(string.Empty, "System Skin", @"System Skin\System Skin.uis", true);
        private const string SkinsKey = @"Software\PRIRETIA\ACE\Skins";

        private readonly ManualResetEvent Exit_ = new ManualResetEvent(false);
        private readonly SComponent SComponent_ = new SComponent();
        private readonly EventManager EventManager_ = new EventManager();
        private ApplicationLauncher ApplicationLauncher_;
        private HotKeyManager.RT_HotKeyManager HotKeyManager_;
        private ProfileManager.RT_ProfileManager ProfileManager_;
        private bool NoRevertApply_;
        private bool Reverting_;
        private bool AtLogon_;

        public event NotifyComponentVoid ComponentExiting;
        public event NotifyComponent ComponentChanges;
        public event NotifyComponent ComponentUpdated;
        public event NotifyLanguage LanguageChanged;
        public event NotifySkin SkinMolting;

        /// <summary>
        /// The event manager and the hotkey manager come first, so that the castes the shell loads next can
        /// register their actions with them.
        /// </summary>
        public Runtime(IShell shell, string[] args)
            : base(MyName, shell, args, new object())
        {
            EventManager_.RegisterSource(new HotKeySource.HotKeyEventSource(EventManager_));
            EventManager_.RegisterSource(new WinMessagesSource.WinMessagesEventSource(EventManager_));
            Communications.PublishObject(EventManager_, "AEM");
            ApplicationLauncher_ = new ApplicationLauncher();
            try
            {
                HotKeyManager_ = new HotKeyManager.RT_HotKeyManager(this);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "The hotkey manager could not start");
            }
        }

        #region HComponent

        /// <summary>
        /// Publishes the Runtime and starts the profile manager, which applies the logon profile; then waits
        /// until PleaseExit or OnExit.
        /// </summary>
        public override bool Run()
        {
            Communications.PublishObject(this, MyName);
            try
            {
                ProfileManager_ = new ProfileManager.RT_ProfileManager(this);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "The profile manager could not start");
            }
            Exit_.WaitOne();
            NotifyComponentExiting();
            return true;
        }

        public override void PleaseExit()
        {
            Exit_.Set();
        }

        public override void Cleanup()
        {
            if (ProfileManager_ != null) { ProfileManager_.CleanUp(); }
            if (HotKeyManager_ != null) { HotKeyManager_.CleanUp(); }
            Communications.UnPublishObject(MyName);
            Communications.UnPublishObject("AEM");
        }

        public override bool ResumeNeeded() { return false; }

        /// <summary>
        /// The Runtime has no window of its own.
        /// </summary>
        public override void Show(string[] args) { }
        public override void Hide() { }
        public override void ShowMinimize() { }
        public override void ShowNormal() { }

        #endregion

        #region IRTComponent

        public void ChangeNotice()
        {
            NotifyComponent(ComponentChanges);
        }

        public void UpdateNotice()
        {
            NotifyComponent(ComponentUpdated);
        }

        public void OnExit()
        {
            PleaseExit();
        }

        #endregion

        #region IComponent: the tree

        public SComponent Get()
        {
            return SComponent_;
        }

        /// <summary>
        /// The state the named caste last published; null when no such caste is loaded.
        /// </summary>
        public SCaste GetSCaste(string casteName)
        {
            HCaste caste = FindCaste(casteName);
            return caste == null ? null : caste.SCaste;
        }

        public bool UnApplied()
        {
            foreach (BaseRuntime caste in Castes())
            {
                if (caste.UnApplied()) { return true; }
            }
            return false;
        }

        public void Apply()
        {
            Apply(ApplyType.Restorable);
        }

        public void Apply(ApplyType applyType)
        {
            Apply(applyType, false);
        }

        /// <summary>
        /// Only a restorable apply offers the user to revert it; logonProfile tells the aspects that the
        /// logon profile is being applied.
        /// </summary>
        public void Apply(ApplyType applyType, bool logonProfile)
        {
            NoRevertApply_ = ApplyType.Restorable != applyType;
            AtLogon_ = logonProfile;
            try
            {
                Operate(OperationType.Apply, delegate (BaseRuntime caste) { caste.Apply(); });
            }
            finally
            {
                NoRevertApply_ = false;
                AtLogon_ = false;
            }
        }

        /// <summary>
        /// Puts each value, keyed "caste/aspect/feature/property", as the requested value of that property on
        /// every adapter of the caste that has it, then applies. As in profiles, the aspect DisplaysManager
        /// names the adapter's own settings.
        /// </summary>
        public void Apply(Dictionary<string, object> data)
        {
            foreach (KeyValuePair<string, object> item in data)
            {
                string[] path = item.Key.Split('/');
                HCaste caste = path.Length == 4 ? FindCaste(path[0]) : null;
                if (caste == null)
                {
                    LogMessages.LogError("No caste for " + item.Key);
                    continue;
                }
                foreach (HAdapter adapter in caste.AdapterList)
                {
                    RTAdapter rtAdapter = adapter as RTAdapter;
                    SCCAA state = SGraphicsAdapter.DisplaysManager_Name == path[1] ? (SCCAA)adapter.SAdapter
                        : rtAdapter == null ? null : rtAdapter.GetSAspect(path[1]);
                    if (state != null && SetRequested(state, path[2], path[3], Convert.ToString(item.Value, CultureInfo.InvariantCulture)))
                    {
                        state.ICCAA.Put(state);
                    }
                }
            }
            Apply();
        }

        public void Refresh()
        {
            Operate(OperationType.Refresh, delegate (BaseRuntime caste) { caste.Refresh(); });
        }

        /// <summary>
        /// The arguments name what to refresh: "caste=Graphics", "adapter=&lt;display device name&gt;" and
        /// "aspect=&lt;name&gt;", each as often as needed; none refreshes everything.
        /// </summary>
        public void Refresh(object[] arguments)
        {
            if (arguments == null || arguments.Length == 0)
            {
                Refresh();
                return;
            }
            Func<string, string[]> named = key => Array.ConvertAll(Array.FindAll(arguments, a => ("" + a).StartsWith(key + "=")), a => ("" + a).Substring(key.Length + 1));
            string[] castes = named("caste"), adapters = named("adapter"), aspects = named("aspect");
            Operate(OperationType.Refresh, delegate (BaseRuntime caste)
            {
                RTCaste rtCaste = caste as RTCaste;
                if (castes.Length > 0 && Array.IndexOf(castes, caste.InstanceName) < 0) { return; }
                if (rtCaste != null && (adapters.Length > 0 || aspects.Length > 0))
                {
                    rtCaste.Refresh(adapters.Length > 0 ? adapters : null, aspects.Length > 0 ? aspects : null);
                }
                else { caste.Refresh(); }
            });
        }

        public void Reconstruct()
        {
            Operate(OperationType.Reconstruct, delegate (BaseRuntime caste) { caste.Reconstruct(); });
        }

        public void Factory()
        {
            Operate(OperationType.Factory, delegate (BaseRuntime caste) { caste.Factory(); });
        }

        public void Cancel()
        {
            Operate(OperationType.Cancel, delegate (BaseRuntime caste) { caste.Cancel(); });
        }

        public void Detect()
        {
            Operate(OperationType.Detect, delegate (BaseRuntime caste) { caste.Detect(); });
        }

        /// <summary>
        /// The detection a client asks for when it starts; a caste whose change can still be reverted (its keep question
        /// may be open) is not detected again, as the detection drops what the question's No restores.
        /// </summary>
        public void AutoDetect()
        {
            Operate(OperationType.AutoDetect, delegate (BaseRuntime caste) { if (!caste.IsRestoreAvailable()) { caste.Detect(); } });
        }

        public void Revert()
        {
            Reverting_ = true;
            try
            {
                Operate(OperationType.Revert, delegate (BaseRuntime caste) { caste.Revert(); });
            }
            finally
            {
                Reverting_ = false;
            }
        }

        /// <summary>
        /// Reverts the named aspect on every adapter of the caste; a name that is no aspect (the caste's own
        /// settings, such as DisplaysManager) reverts the caste.
        /// </summary>
        public void Revert(string casteName, string aspectName, string[] arguments)
        {
            RTCaste caste = FindCaste(casteName) as RTCaste;
            if (caste == null)
            {
                LogMessages.LogError("Revert: no caste " + casteName);
                return;
            }
            Reverting_ = true;
            try
            {
                Operate(OperationType.Revert, delegate (BaseRuntime ignored)
                {
                    bool found = false;
                    foreach (HAdapter adapter in caste.AdapterList)
                    {
                        RTAdapter rtAdapter = adapter as RTAdapter;
                        RTAspect aspect = rtAdapter == null ? null : rtAdapter.GetRTAspect(aspectName);
                        if (aspect != null) { aspect.Revert(); found = true; }
                    }
                    if (!found) { caste.Revert(); }
                }, caste);
            }
            finally
            {
                Reverting_ = false;
            }
        }

        /// <summary>
        /// Keeps a change that could have been reverted.
        /// </summary>
        public void Accept()
        {
            foreach (BaseRuntime caste in Castes()) { caste.Keep(); }
        }

        public void Invoke(string casteName, int adapterIndex, string aspectName, RuntimeInvokeRoutine runtimeInvokeRoutine, object[] runtimeInvokeArguments)
        {
            Invoke(false, casteName, adapterIndex, aspectName, runtimeInvokeRoutine, runtimeInvokeArguments);
        }

        /// <summary>
        /// Runs the routine for the given aspect; with lockUI the tree is locked while it runs.
        /// </summary>
        public void Invoke(bool lockUI, string casteName, int adapterIndex, string aspectName, RuntimeInvokeRoutine runtimeInvokeRoutine, object[] runtimeInvokeArguments)
        {
            if (runtimeInvokeRoutine == null) { LogMessages.ReportNullArgumentAndThrowException("runtimeInvokeRoutine"); }
            Stage(OperationType.Invoke, OperationStage.Starting);
            try
            {
                if (lockUI) { lock (LockCCAA) { runtimeInvokeRoutine(runtimeInvokeArguments); } }
                else { runtimeInvokeRoutine(runtimeInvokeArguments); }
            }
            finally
            {
                Stage(OperationType.Invoke, OperationStage.Done);
            }
        }

        public bool NoRevertApply { get { return NoRevertApply_; } }
        public bool Reverting { get { return Reverting_; } }
        public bool AtLogon { get { return AtLogon_; } }

        #endregion

        #region IComponent: language and skin

        /// <summary>
        /// True until a language is chosen in the program.
        /// </summary>
        public bool UseOSLanguage
        {
            get { return null == Settings.ReadSetting(RuntimeLocation, "Language"); }
        }

        /// <summary>
        /// The program carries no localisation tables, so the language in use is the only one.
        /// </summary>
        public Tongue[] Languages
        {
            get { return new Tongue[] { Language }; }
        }

        public Tongue Language
        {
            get
            {
                string code = Settings.ReadSetting(RuntimeLocation, "Language");
                CultureInfo culture = code == null ? CultureInfo.CurrentUICulture : new CultureInfo(code);
                return new Tongue(culture.Name, culture.EnglishName, culture.NativeName);
            }
            set
            {
                if (value == null) { LogMessages.ReportNullArgumentAndThrowException("value"); }
                Settings.WriteSetting(RuntimeLocation, "Language", value.Code);
                NotifyLanguageChanged(value);
            }
        }

        /// <summary>
        /// The system skin and the installed skins, as the Skin assembly records them under HKCU.
        /// </summary>
        public Flesh[] Skins
        {
            get
            {
                List<Flesh> skins = new List<Flesh> { SystemSkin };
                VELVIVEX.Skin.CCCSkins.PopulateSkinRegistry();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SkinsKey))
                {
                    if (key != null)
                    {
                        foreach (string name in key.GetSubKeyNames())
                        {
                            using (RegistryKey skin = key.OpenSubKey(name))
                            {
                                string root = skin.GetValue("SkinRoot") as string;
                                string file = skin.GetValue("SkinFile") as string;
                                if (root != null && file != null) { skins.Add(new Flesh(root, name, file, false)); }
                            }
                        }
                    }
                }
                return skins.ToArray();
            }
        }

        /// <summary>
        /// The skin named by the setting Runtime\SkinName, as the Skin assembly reads it; the system skin when
        /// none is set or it is no longer installed.
        /// </summary>
        public Flesh Skin
        {
            get
            {
                string name = Settings.ReadSetting(RuntimeLocation, "SkinName");
                foreach (Flesh skin in Skins)
                {
                    if (skin.SkinName == name) { return skin; }
                }
                return SystemSkin;
            }
            set
            {
                if (value == null) { LogMessages.ReportNullArgumentAndThrowException("value"); }
                Settings.WriteSetting(RuntimeLocation, "SkinName", value.SkinName);
                NotifySkinMolting(value);
            }
        }

        public void ShowSplashScreen(string componentName)
        {
            LogMessages.LogDebug("Starting " + componentName);
        }

        public void RemoveSplashScreen()
        {
        }

        #endregion

        #region Helpers

        private delegate void CasteOperation(BaseRuntime caste);

        private IEnumerable<BaseRuntime> Castes()
        {
            XCastesBase castes = CasteList;
            for (int i = 0; castes != null && i < castes.Count; i++)
            {
                BaseRuntime caste = castes.Get(i).RefCaste as BaseRuntime;
                if (caste != null) { yield return caste; }
            }
        }

        private HCaste FindCaste(string casteName)
        {
            foreach (BaseRuntime caste in Castes())
            {
                if (string.Equals(caste.InstanceName, casteName, StringComparison.OrdinalIgnoreCase)) { return (HCaste)caste; }
            }
            return null;
        }

        /// <summary>
        /// Runs one operation on the castes (or on the given one), telling the clients when it starts and ends.
        /// </summary>
        private void Operate(OperationType type, CasteOperation operation, BaseRuntime only = null)
        {
            Stage(type, OperationStage.Starting);
            try
            {
                if (only != null)
                {
                    operation(only);
                    return;
                }
                foreach (BaseRuntime caste in Castes())
                {
                    try { operation(caste); }
                    catch (Exception e) { LogMessages.Exception(e, type + " of " + caste.InstanceName); }
                }
            }
            finally
            {
                Stage(type, OperationStage.Done);
            }
        }

        private void Stage(OperationType type, OperationStage stage)
        {
            lock (SComponent_)
            {
                SComponent_.OperationType = type;
                SComponent_.OperationStage = stage;
                if (OperationStage.Starting == stage) { SComponent_.OperationID++; }
            }
            // clients follow the stages of an operation on either event (wizard steps wait for the updates)
            NotifyComponent(ComponentChanges);
            NotifyComponent(ComponentUpdated);
        }

        private static bool SetRequested(SCCAA state, string featureName, string propertyName, string value)
        {
            foreach (Feature feature in state.Features)
            {
                if (feature.InstanceName != featureName) { continue; }
                foreach (IWriteable writeable in feature.Writeables)
                {
                    if (writeable.InstanceName == propertyName)
                    {
                        writeable.SetRequestedValue(value);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A listener that throws, here or in a client process that has gone, is dropped.
        /// </summary>
        private void NotifyComponent(NotifyComponent listeners)
        {
            if (listeners == null) { return; }
            SComponent state;
            lock (SComponent_)
            {
                state = new SComponent { OperationType = SComponent_.OperationType, OperationStage = SComponent_.OperationStage, OperationID = SComponent_.OperationID };
            }
            // listeners of this process are told as the operation goes; those of other processes on a pool thread, as
            // the aspects' listeners are (BaseRuntime.Notify)
            foreach (NotifyComponent listener in listeners.GetInvocationList())
            {
                if (!System.Runtime.Remoting.RemotingServices.IsTransparentProxy(listener.Target))
                {
                    try { listener(state); }
                    catch (Exception e) { LogMessages.Exception(e, "Component listener"); }
                    continue;
                }
                listener.BeginInvoke(state, delegate (IAsyncResult result)
                {
                    try { listener.EndInvoke(result); }
                    catch (Exception e)
                    {
                        ComponentChanges -= listener;
                        ComponentUpdated -= listener;
                        LogMessages.Exception(e, "Component listener dropped");
                    }
                }, null);
            }
        }

        private void NotifyComponentExiting()
        {
            NotifyComponentVoid listeners = ComponentExiting;
            if (listeners == null) { return; }
            foreach (NotifyComponentVoid listener in listeners.GetInvocationList())
            {
                try { listener(); }
                catch (Exception e) { LogMessages.Exception(e, "Exiting listener"); }
            }
        }

        private void NotifyLanguageChanged(Tongue language)
        {
            NotifyLanguage listeners = LanguageChanged;
            if (listeners == null) { return; }
            foreach (NotifyLanguage listener in listeners.GetInvocationList())
            {
                try { listener(language); }
                catch (Exception e) { LanguageChanged -= listener; LogMessages.Exception(e, "Language listener dropped"); }
            }
        }

        private void NotifySkinMolting(Flesh skin)
        {
            NotifySkin listeners = SkinMolting;
            if (listeners == null) { return; }
            foreach (NotifySkin listener in listeners.GetInvocationList())
            {
                try { listener(skin); }
                catch (Exception e) { SkinMolting -= listener; LogMessages.Exception(e, "Skin listener dropped"); }
            }
        }

        #endregion
    }
}
