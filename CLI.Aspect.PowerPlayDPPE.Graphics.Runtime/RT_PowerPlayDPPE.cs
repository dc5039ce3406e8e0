/*
 * Mirrors the driver's PowerPlay DPPE settings into the SPowerPlayDPPE state and writes requests
 * back to the driver. The constructor lets SPowerPlayDPPE hand out, through out parameters, the
 * secured value slots behind each feature, and keeps them in OptionValues and SourceValues so this
 * class can set the values behind them directly. Check builds the aspect from the driver caps,
 * refreshes it, clears the dirty flags, publishes a first snapshot and subscribes to power status
 * broadcasts. Clients change requested values through DoPut. DoApply writes them with
 * ADL_PowerPlay_Settings_Set and then refreshes, and every refresh ends in DoCancel, which returns
 * each request to the value now in effect.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of PowerPlay DPPE on an adapter whose driver offers PowerPlay of that generation (ADL_PowerPlay_*):
    /// the preferred performance level plugged in and on battery (one level for the whole battery range), colour depth
    /// and refresh rate reduction, and VariBright with its level. Apply writes what was changed to the driver; a power
    /// broadcast makes the aspect read the power source and the battery charge again. The power plan that the system
    /// runs is not known on this platform, so the power plan feature is not supported.
    /// </summary>
    public sealed class RT_PowerPlayDPPE : RT_GraphicsAspect, IPowerPlayDPPEAspect
    {
        /// <summary>The values of one option feature, in the order SPowerPlayDPPE hands them out.</summary>
        private sealed class OptionValues
        {
            /// <summary>
            /// Enabled, Level and Version hold the values in effect and the Default slots hold the
            /// driver's defaults. Min, Max and Step carry the VariBright range; for the other
            /// options they stay 0, 0 and 1.
            /// </summary>
            internal Secured<bool, Value_bool> Enabled, EnabledDefault;
            internal Secured<Usability, Value_Usability> Usability;
            internal Secured<int, Value_int> Version, Level, LevelDefault, Min, Max, Step;
        }

        /// <summary>The values of one power source's feature, in the order SPowerPlayDPPE hands them out.</summary>
        private sealed class SourceValues
        {
            internal Secured<bool, Value_bool> Enabled, EnabledDefault, Active;
            /// <summary>
            /// States and Max come from the level count in the caps. Battery is the charge in
            /// percent, and it is only handed out for the battery source.
            /// </summary>
            internal Secured<int, Value_int> States, Max, Preferred, PreferredDefault, Battery;
            internal Secured<Usability, Value_Usability> Usability;
        }

        /// <summary>
        /// The lock is static, so all instances of this aspect share it; it is handed to the base
        /// class.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        /// <summary>
        /// The bit of each option in the driver's iOptions mask, in the same order as Options and
        /// as the state's options: colour depth reduction, refresh rate reduction, VariBright.
        /// </summary>
        private static readonly int[] OptionBits = { ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION, ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION, ADL.ADL.ADL_PP_OPTION_VARIBRIGHT };

        private readonly Secured<string, Value_string> PowerPlan_Current;
        private readonly Secured<Usability, Value_Usability> UsabilityPowerPlan;
        private readonly OptionValues[] Options = { new OptionValues(), new OptionValues(), new OptionValues() };
        private readonly SourceValues PluggedIn = new SourceValues(), Battery = new SourceValues();
        private readonly Secured<int, Value_int> NamingVersion_Current;

        private readonly SPowerPlayDPPE S;
        private PowerBroadcastBinding PowerBroadcast_;

        private RT_PowerPlayDPPE(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver, ADLPowerPlayCaps caps)
            : base(SPowerPlayDPPE.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            lock (LockCCAA)
            {
                NullDriver = nullDriver;
                OptionValues c = Options[0], r = Options[1], v = Options[2];
                SourceValues p = PluggedIn, b = Battery;
                // The out arguments must follow the parameter order of the SPowerPlayDPPE
                // constructor exactly. Swapping two slots of the same type still compiles, but it
                // wires a value to the wrong feature.
                S = new SPowerPlayDPPE(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out PowerPlan_Current, out UsabilityPowerPlan,
                    out c.Enabled, out c.EnabledDefault, out c.Usability, out c.Version, out c.Level, out c.LevelDefault, out c.Min, out c.Max, out c.Step,
                    out r.Enabled, out r.EnabledDefault, out r.Usability, out r.Version, out r.Level, out r.LevelDefault, out r.Min, out r.Max, out r.Step,
                    out v.Enabled, out v.EnabledDefault, out v.Usability, out v.Version, out v.Level, out v.LevelDefault, out v.Min, out v.Max, out v.Step,
                    out p.Enabled, out p.EnabledDefault, out p.States, out p.Active, out p.Max, out p.Preferred, out p.PreferredDefault, out p.Usability,
                    out b.Enabled, out b.EnabledDefault, out b.States, out b.Active, out b.Max, out b.Preferred, out b.PreferredDefault, out b.Usability,
                    out b.Battery, out NamingVersion_Current);
                Usability supported = new Usability(true);
                Usability.SetValue(supported);
                // The power plan is never read, so its feature is marked unusable and its text is
                // left empty.
                UsabilityPowerPlan.SetValue(new Usability(false));
                PowerPlan_Current.SetValue(string.Empty);
                NamingVersion_Current.SetValue(1);
                for (int i = 0; i < Options.Length; i++)
                {
                    OptionValues option = Options[i];
                    bool variBright = ADL.ADL.ADL_PP_OPTION_VARIBRIGHT == OptionBits[i];
                    // An option is usable only when the caps report its bit. For example, a mask
                    // with only the VariBright bit makes colour depth and refresh rate reduction
                    // unusable.
                    option.Usability.SetValue(new Usability(0 != (caps.iOptions & OptionBits[i])));
                    // Only VariBright gets version 2 and the level range from the caps, and the
                    // page lets its slider move only from version 2. The other options get version
                    // 1, a range of 0 to 0 and a step of 1.
                    option.Version.SetValue(variBright ? (int)VariBrightVersion.VariBrightVer2 : 1);
                    option.Min.SetValue(variBright ? caps.iVariBrightMin : 0);
                    option.Max.SetValue(variBright ? caps.iVariBrightMax : 0);
                    option.Step.SetValue(variBright ? caps.iVariBrightStep : 1);
                }
                foreach (SourceValues source in new[] { p, b })
                {
                    source.Usability.SetValue(supported);
                    // Both sources offer every level in the caps, numbered 0 to iLevels - 1; with
                    // 3 levels, States is 3 and Max is 2.
                    source.States.SetValue(caps.iLevels);
                    source.Max.SetValue(caps.iLevels - 1);
                }
            }
        }

        /// <summary>
        /// One PowerPlayDPPE aspect on an adapter whose driver offers PowerPlay of that generation, or on any adapter that
        /// the user setting NullDriver\&lt;caste&gt;\PowerPlayDPPE runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            bool nullDriver = CheckForNullDriver(adapter, SPowerPlayDPPE.AspectName);
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // The aspect needs the caps call to succeed and to report the DPPE version. Otherwise
            // only a null driver still gets the aspect, with its level count forced to 3.
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Caps(adapter.SAdapter.Index, ref caps) || ADL.ADL.ADL_PP_VERSION_DPPE != caps.iVersion)
            {
                if (!nullDriver)
                {
                    return CheckType.CheckType_Unknown;
                }
                caps.iLevels = 3;
            }
            RT_PowerPlayDPPE aspect = new RT_PowerPlayDPPE(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver, caps);
            adapter.AspectList.Add(aspect);
            // The first refresh fills in the values in effect. Clearing both dirty flags
            // afterwards keeps that first read from counting as a change, and DoPreNotify then
            // publishes the first snapshot.
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            aspect.DoPreNotify();
            // From here on, every power status broadcast calls Refresh, so a new power source or
            // charge reaches the state without polling; DoDestroy disposes this binding.
            aspect.PowerBroadcast_ = PowerBroadcastBinding.ForStatusChange(aspect.Refresh);
            return CheckType.CheckType_Success;
        }

        public static void Cleanup()
        {
        }

        #region IPowerPlayDPPEAspect

        /// <summary>
        /// The number of performance levels; the page is removed when the driver offers no PowerPlay and disabled while
        /// PowerPlay is off.
        /// </summary>
        public bool GetPowerStateSettings(int demAdapterIndex, ref int noOfPowerState, ref bool powerPlayPgaeRemoved, ref bool powerPlayPageDisabled)
        {
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // A null driver always counts as supported. With a real driver the caps call only
            // decides support, and the caps it fills are not used.
            bool supported = NullDriver || ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Caps(demAdapterIndex, ref caps);
            lock (LockCCAA)
            {
                // For example, a supported adapter with PowerPlay on and 3 states gives 3, not
                // removed and not disabled; an unsupported one gives 0, removed, and disabled
                // false.
                noOfPowerState = supported ? S.PluggedIn.NumOfStatesEnabled.Current : 0;
                powerPlayPgaeRemoved = !supported;
                powerPlayPageDisabled = supported && !S.PluggedIn.Enabled.Current;
            }
            return supported;
        }

        /// <summary>
        /// Whether the power source the driver reports differs from the one the aspect shows; if so the aspect reads it
        /// again.
        /// </summary>
        public bool CheckEventPowerMode(int demAdapterIndex)
        {
            ADLPowerPlayStatus status = new ADLPowerPlayStatus();
            // With a null driver or a failed status call nothing is compared, and the method
            // returns false.
            if (NullDriver || ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Status_Get(demAdapterIndex, ref status))
            {
                return false;
            }
            bool changed;
            lock (LockCCAA)
            {
                // The driver's source is compared with the slot from the last refresh. The
                // comparison is made under the lock, and Refresh is called only after the lock is
                // released.
                changed = PluggedIn.Active.Value.Value != (ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN == status.iPowerSource);
            }
            if (changed)
            {
                Refresh();
            }
            return changed;
        }

        /// <summary>
        /// Requests the default values; they are written by the next apply.
        /// </summary>
        public void SetDefaults()
        {
            lock (LockCCAA)
            {
                RequestDefaults();
            }
            // Runs after the lock is released; the driver is not touched here.
            ChangeAndNotify();
        }

        public void RequestRefresh()
        {
            Refresh();
        }

        public bool AtDefaults()
        {
            lock (LockCCAA)
            {
                return Array.TrueForAll(S.Features, feature => feature.AtDefault());
            }
        }

        #endregion

        [HotKeyAction(SPowerPlayDPPE.HK_DISABLE_POWERPLAY)]
        public void Action_DisablePowerPlay(object source, EventArgs eventArgs)
        {
            // Takes the same path as a client change: PowerPlay off is requested for both sources,
            // put, and applied at once. Because DoApply writes one driver flag that is on only
            // while both sources are on, the first of these requests alone would already turn
            // PowerPlay off.
            SPowerPlayDPPE sPowerPlayDPPE = Get() as SPowerPlayDPPE;
            sPowerPlayDPPE.PluggedIn.Enabled.Requested = false;
            sPowerPlayDPPE.Battery.Enabled.Requested = false;
            Put(sPowerPlayDPPE);
            IRTComponent.Apply();
        }

        private void RequestDefaults()
        {
            foreach (SPowerPlayFeature source in new SPowerPlayFeature[] { S.PluggedIn, S.Battery })
            {
                // Requests take the defaults from the latest refresh. Values in effect stay
                // unchanged until an apply reads them back.
                source.Enabled.Requested = source.Enabled.Default;
                source.PreferredSetting.Requested = source.PreferredSetting.Default;
            }
            foreach (SPowerPlayOptionsFeature option in S.Options)
            {
                option.OptionEnabled.Requested = option.OptionEnabled.Default;
                option.OptionLevel.Requested = option.OptionLevel.Default;
            }
        }

        #region Overridables

        /// <summary>
        /// Reads the settings, the power source and the battery charge from the driver (without it, the settings stay
        /// as they were and the system counts as plugged in).
        /// </summary>
        protected override void DoRefresh()
        {
            ADLPowerPlaySettings current = new ADLPowerPlaySettings(), defaults = new ADLPowerPlaySettings();
            ADLPowerPlayStatus status = new ADLPowerPlayStatus();
            // Both the settings call and the status call must succeed. If either fails on a real
            // driver, nothing is updated and the values from the last good read stay, but DoCancel
            // still runs.
            if (!NullDriver && ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Settings_Get(Adapter.SAdapter.Index, ref current, ref defaults)
                && ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Status_Get(Adapter.SAdapter.Index, ref status))
            {
                for (int i = 0; i < Options.Length; i++)
                {
                    // One iOptions mask carries all three option flags, and each flag is tested
                    // with its bit from OptionBits.
                    Options[i].Enabled.SetValue(0 != (current.iOptions & OptionBits[i]));
                    Options[i].EnabledDefault.SetValue(0 != (defaults.iOptions & OptionBits[i]));
                }
                // Only VariBright has a level in the driver, so the Level slots of the other
                // options are never set from it.
                Options[2].Level.SetValue(current.iVariBrightLevel);
                Options[2].LevelDefault.SetValue(defaults.iVariBrightLevel);
                foreach (SourceValues source in new[] { PluggedIn, Battery })
                {
                    // The battery source reads the high-battery level; DoApply writes the battery
                    // choice to both the high-battery and low-battery levels.
                    int index = source == PluggedIn ? ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN : ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY;
                    // The driver has one enabled flag, so both sources always get the same Enabled
                    // value from a refresh.
                    source.Enabled.SetValue(ADL.ADL.ADL_FALSE != current.iEnabled);
                    source.EnabledDefault.SetValue(ADL.ADL.ADL_FALSE != defaults.iEnabled);
                    source.Preferred.SetValue(current.aiLevel[index]);
                    source.PreferredDefault.SetValue(defaults.aiLevel[index]);
                }
                PluggedIn.Active.SetValue(ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN == status.iPowerSource);
                // Any source other than plugged in counts as battery, so exactly one of the two
                // Active values is true.
                Battery.Active.SetValue(ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN != status.iPowerSource);
                Battery.Battery.SetValue(status.iBatteryPercent);
            }
            else if (NullDriver)
            {
                // A null driver counts as plugged in with no battery. Its settings stay as the
                // constructor or the last apply left them.
                PluggedIn.Active.SetValue(true);
                Battery.Battery.SetValue(-1);
            }
            // Every refresh ends by resetting the requests to the values just read, so a change
            // that has not been applied is dropped by any refresh, including one from a power
            // broadcast.
            DoCancel();
        }

        /// <summary>
        /// Writes the requested settings when any was changed, then reads them back; PowerPlay is on while both sources
        /// have it on, and the battery level holds for the whole battery range. The driver refuses the whole request
        /// when a value is out of its range, and the request then returns to the values in effect.
        /// </summary>
        protected override void DoApply()
        {
            // Nothing is written when no request differs, but the refresh at the end always runs.
            if (S.UnApplied())
            {
                if (NullDriver)
                {
                    // A null driver has nothing to write to, so the requests become the values in
                    // effect directly.
                    foreach (SourceValues source in new[] { PluggedIn, Battery })
                    {
                        SPowerPlayFeature feature = source == PluggedIn ? S.PluggedIn : S.Battery;
                        source.Enabled.SetValue(feature.Enabled.Requested);
                        source.Preferred.SetValue(feature.PreferredSetting.Requested);
                    }
                    for (int i = 0; i < Options.Length; i++)
                    {
                        Options[i].Enabled.SetValue(S.Options[i].OptionEnabled.Requested);
                        Options[i].Level.SetValue(S.Options[i].OptionLevel.Requested);
                    }
                }
                else
                {
                    ADLPowerPlaySettings settings = new ADLPowerPlaySettings(), defaults = new ADLPowerPlaySettings();
                    // The driver's own settings are the starting point, so the fields this aspect
                    // does not set keep their values.
                    if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Settings_Get(Adapter.SAdapter.Index, ref settings, ref defaults))
                    {
                        // For example, plugged in on with battery off gives ADL_FALSE, and after
                        // the readback both sources show PowerPlay off.
                        settings.iEnabled = S.PluggedIn.Enabled.Requested && S.Battery.Enabled.Requested ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE;
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN] = S.PluggedIn.PreferredSetting.Requested;
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY] = S.Battery.PreferredSetting.Requested;
                        // The battery choice is written to both the high-battery and low-battery
                        // levels, which is why one level holds for the whole battery range.
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY] = S.Battery.PreferredSetting.Requested;
                        // The mask is rebuilt from the three requested options, so any other bit
                        // in it ends up cleared.
                        settings.iOptions = 0;
                        for (int i = 0; i < OptionBits.Length; i++)
                        {
                            settings.iOptions |= S.Options[i].OptionEnabled.Requested ? OptionBits[i] : 0;
                        }
                        // The VariBright level is written even when VariBright is requested off.
                        settings.iVariBrightLevel = S.Options[(int)FeatureOptions.VARI_BRIGHT].OptionLevel.Requested;
                    }
                    // A failed set is only logged. The refresh after it reads the values in
                    // effect, and DoCancel resets the requests to them.
                    if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Settings_Set(Adapter.SAdapter.Index, settings))
                    {
                        LogMessages.LogError("ADL_PowerPlay_Settings_Set failed");
                    }
                }
            }
            DoRefresh();
        }

        protected override void DoCancel()
        {
            foreach (SPowerPlayFeature source in new SPowerPlayFeature[] { S.PluggedIn, S.Battery })
            {
                source.Enabled.Requested = source.Enabled.Current;
                source.PreferredSetting.Requested = source.PreferredSetting.Current;
            }
            foreach (SPowerPlayOptionsFeature option in S.Options)
            {
                option.OptionEnabled.Requested = option.OptionEnabled.Current;
                option.OptionLevel.Requested = option.OptionLevel.Current;
            }
        }

        protected override void DoFactory()
        {
            // The requests are reset to the values in effect before the defaults are requested,
            // and the apply runs only when MadeChanges is set.
            DoCancel();
            RequestDefaults();
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Takes the client's requested values.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            SPowerPlayDPPE sClient = sCCAA as SPowerPlayDPPE;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SPowerPlayDPPE");
            }
            // Only requested values are taken from the client's copy; its values in effect,
            // defaults and usability are not read.
            S.PluggedIn.Enabled.Requested = sClient.PluggedIn.Enabled.Requested;
            S.PluggedIn.PreferredSetting.Requested = sClient.PluggedIn.PreferredSetting.Requested;
            S.Battery.Enabled.Requested = sClient.Battery.Enabled.Requested;
            S.Battery.PreferredSetting.Requested = sClient.Battery.PreferredSetting.Requested;
            for (int i = 0; i < S.Options.Length; i++)
            {
                S.Options[i].OptionEnabled.Requested = sClient.Options[i].OptionEnabled.Requested;
                S.Options[i].OptionLevel.Requested = sClient.Options[i].OptionLevel.Requested;
            }
        }

        protected override SCCAA DoGet()
        {
            return new SPowerPlayDPPE(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SPowerPlayDPPE;
        }

        protected override void DoDestroy()
        {
            // Disposing ends the power broadcast subscription made in Check. The field is cleared,
            // so a second destroy does nothing.
            if (PowerBroadcast_ != null)
            {
                PowerBroadcast_.Dispose();
                PowerBroadcast_ = null;
            }
        }

        #endregion
    }
}
