/*
 * Runs a graphics-adapter aspect that holds two boolean settings, ShowPageOnStartup and
 * AllowWebContent, and keeps them in step with the Settings store. Check validates the adapter and
 * its caste, builds the aspect and adds it to the adapter's list. Unless a cousin on another
 * adapter already holds the state, Check then initializes usability, loads values from Settings
 * and clears the change flags before the first notification. DoPut stores a client's requested
 * values and calls DoApply to persist them, DoRefresh and DoReconstruct reload them from Settings,
 * and DoFactory resets them to defaults. Changing ShowPageOnStartup also writes or removes a
 * Dashboard ForcePage setting.
 */
namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Runtime
{
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Microsoft.Win32;

    internal sealed class RT_LanviNex : RT_GraphicsAspect
    {
        /// <summary>
        /// Feature count that Check compares with SLanviNex.Features.Length; it must also match the
        /// two entries Initialize puts in FeatureUsabilityObject_ and FeatureName_.
        /// </summary>
        private static readonly int FeatureNumbers = 2;

        /// <summary>
        /// Settings location and key/value pair that SynchronizeDashboardForcePage writes when
        /// ShowPageOnStartup is on and removes when it is off.
        /// </summary>
        private static readonly string[] Dashboard_Prefix = { "Dashboard" };
        private static readonly string ForcePage_Key = "ForcePage";
        private static readonly string ForcePage_Value = "LeafName=Leaf_LanviNex";

        /// <summary>
        /// Static lock passed to the base class, so every RT_LanviNex instance shares the same lock
        /// object.
        /// </summary>
        private static readonly object MyAspectLock_ = new object();
        private IGraphicsAdapter IGraphicsAdapter_;
        private IGraphicsCaste IGraphicsCaste_;
        private RTCaste RTCaste_;
        private SGraphicsAdapter sMyAdapter;

        /// <summary>
        /// The three usability objects are assigned through out parameters of the SLanviNex
        /// constructor, which is why they can be readonly yet set inside the constructor's lock.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect_;
        private readonly Secured<Usability, Value_Usability> UsabilityAllowWebContent_;
        private readonly Secured<Usability, Value_Usability> UsabilityShowPageOnStartup_;

        /// <summary>
        /// Current and Default holders for both settings, also filled by the SLanviNex constructor;
        /// DoApply and DoRefresh write Current, and the constructor writes Default.
        /// </summary>
        private Secured<bool, Value_bool> CurrentAllowWebContent;
        private Secured<bool, Value_bool> DefaultAllowWebContent;
        private Secured<bool, Value_bool> CurrentShowPageOnStartup;
        private Secured<bool, Value_bool> DefaultShowPageOnStartup;

        private string[] RegLocation_;
        private readonly SLanviNex S_;
        private string[] FeatureName_;
        private static object[] FeatureUsabilityObject_;

        /// <summary>
        /// Returns CheckType_Unknown for any failed precondition or thrown exception, and
        /// CheckType_Success once the aspect has been added to adapter.AspectList.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList,
            List<HAspect> hAspectDestroyList)
        {
            CheckType result = CheckType.CheckType_Unknown;

            try
            {
                // Each cast below must succeed: the adapter has to be an IGraphicsAdapter, and its
                // caste has to be both an IGraphicsCaste and an RTCaste, because the constructor
                // needs all three.
                if (adapter == null)
                {
                    LogMessages.LogError("adapter equals to null.");
                    return result;
                }

                var iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return result;
                }

                if (adapter.Caste == null)
                {
                    LogMessages.LogError("adapter.caste equals to null.");
                    return result;
                }

                var iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                if (iGraphicsCaste == null)
                {
                    LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return result;
                }

                var rtCaste = adapter.Caste as RTCaste;
                if (rtCaste == null)
                {
                    LogMessages.LogError("adapter.caste typecast to RTCaste equals to null.");
                    return result;
                }

                var enterCheck = false;
                var nullDriver = BaseRuntime.CheckForNullDriver(adapter, SLanviNex.AspectName);
                // With a null driver the aspect is created without checking the adapter's LanviNex
                // usability visibility.
                if (nullDriver)
                    enterCheck = true;
                else
                {
                    var sAdapter = adapter.SAdapter as SGraphicsAdapter;
                    if (sAdapter.UsabilityLanviNex.VisibleToPRIRETIA)
                        enterCheck = true;
                }

                // When AspectList is null nothing is created and the result stays Unknown, even if
                // the adapter is visible.
                if (enterCheck && adapter.AspectList != null)
                {
                    bool cousinAspect;
                    var aspect = new RT_LanviNex(adapter, iGraphicsAdapter, iGraphicsCaste, rtCaste, nullDriver,
                        out cousinAspect);

                    // SLanviNex must expose exactly FeatureNumbers features, because
                    // InitializeFeatureUsability pairs feature names with the two usability
                    // objects by index. A mismatch throws, and the catch below turns that throw
                    // into a NotSupported result.
                    var featureNumbers = aspect.S_.Features.Length;
                    if (FeatureNumbers != featureNumbers)
                        LogMessages.ReportErrorAndThrowException(string.Concat("Expecting ", FeatureNumbers, " features, but got ", featureNumbers, " instead"));

                    // The aspect is added and Success is set before initialization, so an
                    // exception thrown later is logged by the catch but still returns Success with
                    // the aspect in the list.
                    adapter.AspectList.Add(aspect);
                    result = CheckType.CheckType_Success;

                    // initialize feature usability is before sync so that we can know which are the supported / accessible features
                    if (!cousinAspect)
                    {
                        // Initialize must run before DoRefresh so usability is set first;
                        // DoRefresh then loads both values from Settings, and the dirty flags are
                        // cleared so this initial load does not count as a client change.
                        aspect.Initialize();
                        aspect.DoRefresh();
                        aspect.HasChanges.Dirty = false;
                        aspect.HasUpdated.Dirty = false;
                        aspect.DoPreNotify();
                    }
                    else
                    {
                        // A cousin-built aspect shares its state from the cousin's SLanviNex, so
                        // only a notification snapshot is made here.
                        aspect.DoPreNotify();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return result;
        }

        /// <summary>
        /// Settings location for both keys; LanviNex_Default_Prefix is appended to the registry
        /// base path that ReadHKCUDefaultSettings opens.
        /// </summary>
        private static readonly string[] LanviNex_Prefix = new[] { "Graphics", "LanviNex" };
        private static readonly string LanviNex_Default_Prefix = "\\Default\\Settings\\Graphics\\LanviNex";
        private static readonly string ShowPageOnStartup_Key = "ShowPageOnStartup";
        private static readonly string AllowWebContent_Key = "AllowWebContent";

        private static readonly string Software_Name = "software";
        private static readonly string Software_Wow6432Node_Name = "software\\wow6432node";

        /// <summary>
        /// Builds the shared SLanviNex state inside LockCCAA; when no cousin exists it also seeds
        /// defaults from the registry and Settings, and throws if no SLanviNex was produced.
        /// </summary>
        private RT_LanviNex(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste,
            RTCaste rtCastes, bool nd, out bool cousinAspect)
            : base(SLanviNex.AspectName, adapter, MyAspectLock_, SGraphicsCaste.CasteName, iGraphicsCaste,
                iGraphicsAdapter, true, false)
        {
            IGraphicsAdapter_ = iGraphicsAdapter;
            IGraphicsCaste_ = iGraphicsCaste;
            NullDriver = nd;
            RTCaste_ = rtCastes;
            // ProfileControlling_ is set before the SLanviNex constructors below, which receive it
            // as an argument.
            ProfileControlling_ = ProfileControllingOptions.None;

            lock (LockCCAA)
            {
                sMyAdapter = adapter.SAdapter as SGraphicsAdapter;
                // A cousin is this aspect on another active adapter of the same caste. When one
                // exists, the state is built from the cousin's SLanviNex, and the registry defaults
                // and user seeding below are skipped.
                var cousin = GetCousinAspect() as RT_LanviNex;
                cousinAspect = (cousin != null);
                if (!cousinAspect)
                {
                    S_ = new SLanviNex(this, out UsabilityAspect_, out HasChanges, out HasUpdated, ProfileControlling_, nd,
                        out UsabilityAllowWebContent_, out UsabilityShowPageOnStartup_,
                        out CurrentAllowWebContent, out DefaultAllowWebContent,
                        out CurrentShowPageOnStartup, out DefaultShowPageOnStartup);

                    // sync default with reg key
                    var valueShowPageOnStartup = ReadHKCUDefaultSettings("Software\\PRIRETIA\\ACE", LanviNex_Default_Prefix, ShowPageOnStartup_Key);
                    var valueAllowWebContent = ReadHKCUDefaultSettings("Software\\PRIRETIA\\ACE", LanviNex_Default_Prefix, AllowWebContent_Key);
                    // A "True" user setting is written only when both the registry default and the
                    // existing user setting are empty, so an existing user choice is never
                    // overwritten.
                    if (
                        String.IsNullOrEmpty(valueShowPageOnStartup) &&
                        String.IsNullOrEmpty(Settings.ReadSetting(LanviNex_Prefix, ShowPageOnStartup_Key)))
                        Settings.WriteSetting(LanviNex_Prefix, ShowPageOnStartup_Key, true.ToString());
                    if (String.IsNullOrEmpty(valueAllowWebContent) &&
                        String.IsNullOrEmpty(Settings.ReadSetting(LanviNex_Prefix, AllowWebContent_Key)))
                        Settings.WriteSetting(LanviNex_Prefix, AllowWebContent_Key, true.ToString());
                    // Defaults count as true unless Services.FALSE reports the registry string as
                    // false; an empty string read from a missing key is passed to Services.FALSE
                    // as it is.
                    DefaultShowPageOnStartup.SetValue(!Services.FALSE(valueShowPageOnStartup));
                    DefaultAllowWebContent.SetValue(!Services.FALSE(valueAllowWebContent));

                    // The Dashboard ForcePage setting is brought in line with the stored user
                    // setting, not the registry default.
                    var forcePage = !Services.FALSE(Settings.ReadSetting(LanviNex_Prefix, ShowPageOnStartup_Key));
                    SynchronizeDashboardForcePage(forcePage);
                }
                else
                {
                    S_ = new SLanviNex(this, out UsabilityAspect_, out HasChanges, out HasUpdated, ProfileControlling_,
                        out UsabilityAllowWebContent_, out UsabilityShowPageOnStartup_,
                        out CurrentAllowWebContent, out DefaultAllowWebContent,
                        out CurrentShowPageOnStartup, out DefaultShowPageOnStartup, cousin.S_);
                }

                if (S_ == null)
                {
                    LogMessages.ReportErrorAndThrowException("Constructor failed to create an SLanviNex instance");
                }
            }
        }

        /// <summary>
        /// Must be called after construction and before DoRefresh; the two arrays are index-paired,
        /// so entry i of FeatureName_ names the usability object at entry i of
        /// FeatureUsabilityObject_.
        /// </summary>
        public void Initialize()
        {
            SetUsability();

            FeatureUsabilityObject_ = new object[]
            {
                UsabilityAllowWebContent_,
                UsabilityShowPageOnStartup_
            };
            FeatureName_ = new[] { AllowWebContent_Feature.MyName, ShowPageOnStartup_Feature.MyName };
            InitializeFeatureUsability();
        }

        /// <summary>
        /// Only drops the adapter and caste references; the Settings values and the Dashboard
        /// ForcePage entry are left in place.
        /// </summary>
        protected override void DoDestroy()
        {
            IGraphicsAdapter_ = null;
            IGraphicsCaste_ = null;
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Only the Requested values are copied from the client's SLanviNex; DoApply runs just when
        /// at least one of them differs from the stored request.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            bool changed = false;
            var sAspectInput = clientSAspect as SLanviNex;

            var showPageOnStartupCurrent = S_.ShowPageOnStartup.ShowPageOnStartup.Requested;
            if (!showPageOnStartupCurrent.Equals(sAspectInput.ShowPageOnStartup.ShowPageOnStartup.Requested))
            {
                S_.ShowPageOnStartup.ShowPageOnStartup.Requested = sAspectInput.ShowPageOnStartup.ShowPageOnStartup.Requested;
                changed = true;
            }

            if (!S_.AllowWebContent.AllowWebContent.Requested.Equals(sAspectInput.AllowWebContent.AllowWebContent.Requested))
            {
                S_.AllowWebContent.AllowWebContent.Requested = sAspectInput.AllowWebContent.AllowWebContent.Requested;
                changed = true;
            }

            if (changed)
                DoApply();
        }

        /// <summary>
        /// For each setting whose Current differs from Requested, Current takes the requested value
        /// and the value is saved as bool.ToString() ("True" or "False"). Only ShowPageOnStartup
        /// also updates the Dashboard ForcePage entry.
        /// </summary>
        protected override void DoApply()
        {
            if (!S_.ShowPageOnStartup.ShowPageOnStartup.Current.Equals(S_.ShowPageOnStartup.ShowPageOnStartup.Requested))
            {
                CurrentShowPageOnStartup.SetValue(S_.ShowPageOnStartup.ShowPageOnStartup.Requested);
                Settings.WriteSetting(LanviNex_Prefix, ShowPageOnStartup_Key, S_.ShowPageOnStartup.ShowPageOnStartup.Requested.ToString());
                SynchronizeDashboardForcePage(S_.ShowPageOnStartup.ShowPageOnStartup.Requested);
            }

            if (!S_.AllowWebContent.AllowWebContent.Current.Equals(S_.AllowWebContent.AllowWebContent.Requested))
            {
                CurrentAllowWebContent.SetValue(S_.AllowWebContent.AllowWebContent.Requested);
                Settings.WriteSetting(LanviNex_Prefix, AllowWebContent_Key, S_.AllowWebContent.AllowWebContent.Requested.ToString());
            }
        }

        /// <summary>
        /// Reloads both values from Settings and sets Requested and Current to the same value, so a
        /// following DoApply finds nothing to write.
        /// </summary>
        protected override void DoRefresh()
        {
            var bShowPageOnStartup = !Services.FALSE(Settings.ReadSetting(LanviNex_Prefix, ShowPageOnStartup_Key));
            var bAllowWebContent = !Services.FALSE(Settings.ReadSetting(LanviNex_Prefix, AllowWebContent_Key));

            S_.ShowPageOnStartup.ShowPageOnStartup.Requested = bShowPageOnStartup;
            CurrentShowPageOnStartup.SetValue(bShowPageOnStartup);
            S_.AllowWebContent.AllowWebContent.Requested = bAllowWebContent;
            CurrentAllowWebContent.SetValue(bAllowWebContent);
        }

        protected override void DoCancel()
        {
        }

        /// <summary>
        /// Resets only when the aspect is VisibleToPRIRETIA; each setting that is not at its
        /// default gets its Default as the request, and DoApply then persists it.
        /// </summary>
        protected override void DoFactory()
        {
            bool changed = false;
            if (S_.VisibleToPRIRETIA)
            {
                if (!S_.ShowPageOnStartup.ShowPageOnStartup.AtDefault())
                {
                    S_.ShowPageOnStartup.ShowPageOnStartup.Requested = S_.ShowPageOnStartup.ShowPageOnStartup.Default;
                    changed = true;
                }
                if (!S_.AllowWebContent.AllowWebContent.AtDefault())
                {
                    S_.AllowWebContent.AllowWebContent.Requested = S_.AllowWebContent.AllowWebContent.Default;
                    changed = true;
                }
            }
            if (changed)
                DoApply();
        }

        /// <summary>
        /// DoGet hands out a copy made by the SLanviNex copy constructor, while DoRealGet returns
        /// the live S_ instance.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SLanviNex(S_);
        }

        protected override SCCAA DoRealGet()
        {
            return S_;
        }

        /// <summary>
        /// NoteChange runs on the live state before it is copied into SAspect, so the snapshot
        /// includes that change.
        /// </summary>
        protected override void DoPreNotify()
        {
            S_.NoteChange();

            SAspect = new SLanviNex(S_);
        }

        protected override void DoReconstruct()
        {
            DoRefresh();
        }

        /// <summary>
        /// When cousinable, returns the first active adapter in the caste, other than this aspect's
        /// adapter (compared by Index), that exposes an aspect with this name; otherwise the base
        /// lookup decides.
        /// </summary>
        protected override RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter,
            IGraphicsAdapter iGraphicsAdapter, bool cousinable)
        {
            RT_GraphicsAspect cousin = null;

            if (cousinable)
            {
                var adapters = hAdapter.Caste.AdapterList;
                for (var i = 0; i < adapters.Count; i++)
                {
                    var RTAdapter = adapters[i] as RTAdapter;
                    if (RTAdapter.SAdapter.Active && RTAdapter.SAdapter.Index != Adapter.SAdapter.Index)
                    {
                        var temp = RTAdapter.GetRTAspect(name) as RT_GraphicsAspect;
                        if (temp != null)
                        {
                            cousin = temp;
                            break;
                        }
                    }
                }
            }
            else
            {
                cousin = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }

            return cousin;
        }


        /// <summary>
        /// The aspect's usability value is taken from the adapter's UsabilityLanviNex.
        /// </summary>
        private void SetUsability()
        {
            var u = new Usability(true);

            u.Accessible = IGraphicsAdapter.Accessible(SLanviNex.AspectName);
            UsabilityAspect_.SetValue(sMyAdapter.UsabilityLanviNex);
        }

        /// <summary>
        /// Each feature's Supported and Accessible flags come from IGraphicsAdapter by feature
        /// name, and Available simply mirrors Supported.
        /// </summary>
        private void InitializeFeatureUsability()
        {
            for (uint i = 0; i < FeatureUsabilityObject_.Length; i++)
            {
                Usability u = new Usability(true);
                u.Supported = IGraphicsAdapter.Supported(FeatureName_[i]);
                u.Accessible = IGraphicsAdapter.Accessible(SLanviNex.AspectName, FeatureName_[i]);
                u.Available = u.Supported;
                UpdateOneUsability(FeatureUsabilityObject_[i], u);
            }
        }

        /// <summary>
        /// The object must be a Secured&lt;Usability, Value_Usability&gt;, because the cast throws
        /// on any other type.
        /// </summary>
        private void UpdateOneUsability(object obj, Usability usabilityInput)
        {
            var usability = (Secured<Usability, Value_Usability>)obj;
            usability.SetValue(usabilityInput);
        }

        /// <summary>
        /// Turning the option on writes ForcePage_Value. Turning it off deletes the key only when
        /// it still holds exactly that value, so a different page stored there is left alone.
        /// Errors are logged and not rethrown.
        /// </summary>
        internal static void SynchronizeDashboardForcePage(bool forcePage)
        {
            try
            {
                if (forcePage)
                {
                    Settings.WriteSetting(Dashboard_Prefix, ForcePage_Key, ForcePage_Value);
                }
                else
                {
                    if (ForcePage_Value.Equals(Settings.ReadSetting(Dashboard_Prefix, ForcePage_Key), StringComparison.InvariantCulture))
                        Settings.DeleteSetting(Dashboard_Prefix, ForcePage_Key);
                }
            }
            catch (Exception exception)
            {
                LogMessages.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Reads a string value from Registry.LocalMachine at location + prefix; since prefix
        /// starts with a backslash, the two join into one subkey path.
        /// </summary>
        private string ReadHKCUDefaultSettings(string location, string prefix, string name)
        {
            string result = String.Empty;

            RegistryKey settingsKey = null;
            try
            {
                // IntPtr.Size is 8 only in a 64-bit process, which is the case the path rewrite
                // below targets.
                int intPtrSize = IntPtr.Size;
                // On a 64-bit process the lowered path has its first "software" turned into
                // "software\wow6432node", so "Software\PRIRETIA\ACE" becomes
                // "software\wow6432node\priretia\ace". A path that already holds wow6432node is
                // left as it is.
                if (intPtrSize == 8) // 64-bit
                {
                    // Compatibility fix: add wow6432node for 32bit apps running on 64bit OS
                    location = location.ToLower(CultureInfo.InvariantCulture);
                    if (!location.Contains(Software_Wow6432Node_Name))
                        location = location.Replace(
                            Software_Name.ToLower(CultureInfo.InvariantCulture),
                            Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                }

                // A missing key or value leaves the result empty, and any exception is swallowed
                // with the same empty result; the key is closed in finally whether or not the read
                // succeeded.
                settingsKey = Registry.LocalMachine.OpenSubKey(location + prefix);
                if (null != settingsKey)
                {
                    object objValueName = settingsKey.GetValue(name);
                    if (null != objValueName)
                        result = Convert.ToString(objValueName);
                }
            }
            catch
            {
            }
            finally
            {
                if (null != settingsKey)
                    settingsKey.Close();
            }

            return result;
        }
    }
}
