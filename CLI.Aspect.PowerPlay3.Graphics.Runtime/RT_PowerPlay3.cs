/*
 * Keeps a graphics adapter's PowerPlay settings in step with the driver through the ADL PowerPlay
 * calls. Check queries the driver's capabilities, builds the aspect, reads the driver once and
 * then subscribes Refresh to power-status broadcasts. SPowerPlay3 S holds each value as Current,
 * Requested and Default; the constructor binds its slots to the Secured fields here through out
 * parameters, so DoRefresh and DoApply write driver values into S through those fields. Clients
 * get a new SPowerPlay3 from DoGet, change Requested values and return it through DoPut. DoApply
 * sends the requested set to the driver, and every refresh ends in DoCancel, which drops requests
 * not yet applied; with NullDriver set no ADL call is made.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of PowerPlay3 on an adapter whose driver offers PowerPlay (ADL_PowerPlay_*): PowerPlay on or off,
    /// the preferred performance level of each power source (plugged in, high battery, low battery), the battery
    /// charge below which the low-battery level applies, and the power-saving options. Apply writes what was changed
    /// to the driver; the driver picks the level of the power source the system runs on, which this aspect reads
    /// again when the system broadcasts a change of power status.
    /// </summary>
    public sealed class RT_PowerPlay3 : RT_GraphicsAspect, IPowerPlay3Aspect
    {
        /// <summary>The values of one power source's feature, in the order SPowerPlay3 hands them out.</summary>
        private sealed class SourceValues
        {
            /// <summary>
            /// Plugged-in gets no Battery or Threshold out parameters from SPowerPlay3, so those
            /// four fields stay null for that source and code must test Battery before using them.
            /// </summary>
            internal Secured<bool, Value_bool> Enabled, EnabledDefault, Active, ActiveDefault;
            internal Secured<int, Value_int> States, StatesDefault, Preferred, PreferredDefault, Level, LevelDefault;
            internal Secured<int, Value_int> Battery, BatteryDefault, Threshold, ThresholdDefault;
            internal Secured<Usability, Value_Usability> Usability;
        }

        /// <summary>
        /// Static, so every RT_PowerPlay3 instance on every adapter hands the same lock object to
        /// the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        /// <summary>
        /// The order of these bits fixes the index of Option_Current, Option_Default,
        /// UsabilityOption and S.Options; index 1, for example, always means refresh-rate reduction
        /// in all four.
        /// </summary>
        private static readonly int[] OptionBits = { ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION, ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION, ADL.ADL.ADL_PP_OPTION_VARIBRIGHT };

        private readonly Secured<bool, Value_bool> Enabled_Current, Enabled_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityEnabled;
        /// <summary>
        /// Sized 3 to match OptionBits.Length; the loops walk OptionBits.Length, so both must
        /// change together.
        /// </summary>
        private readonly Secured<bool, Value_bool>[] Option_Current = new Secured<bool, Value_bool>[3], Option_Default = new Secured<bool, Value_bool>[3];
        private readonly Secured<Usability, Value_Usability>[] UsabilityOption = new Secured<Usability, Value_Usability>[3];
        /// <summary>
        /// Indexed by the ADL_PP_SOURCE_* constants, and the same index selects the entry of
        /// ADLPowerPlaySettings.aiLevel, so aiLevel must list the sources in the order of these
        /// constants.
        /// </summary>
        private readonly SourceValues[] Sources = { new SourceValues(), new SourceValues(), new SourceValues() };

        private readonly SPowerPlay3 S;
        /// <summary>
        /// Read once in Check; iLevels sets each source's state count and the level used when
        /// PowerPlay is off or no status could be read.
        /// </summary>
        private readonly ADLPowerPlayCaps Caps;
        /// <summary>
        /// Null until Check has finished building the aspect, and set back to null by DoDestroy.
        /// </summary>
        private PowerBroadcastBinding PowerBroadcast_;

        private RT_PowerPlay3(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver, ADLPowerPlayCaps caps)
            : base(SPowerPlay3.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            lock (LockCCAA)
            {
                NullDriver = nullDriver;
                Caps = caps;
                SourceValues p = Sources[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN], h = Sources[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY], l = Sources[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY];
                // The out arguments must follow the parameter order of this SPowerPlay3
                // constructor exactly; a swap would bind a field to the wrong value of S without
                // any compile error when the types match.
                S = new SPowerPlay3(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out Enabled_Current, out Enabled_Default, out UsabilityEnabled,
                    out Option_Current[0], out Option_Default[0], out UsabilityOption[0],
                    out Option_Current[1], out Option_Default[1], out UsabilityOption[1],
                    out Option_Current[2], out Option_Default[2], out UsabilityOption[2],
                    out p.Enabled, out p.EnabledDefault, out p.States, out p.StatesDefault, out p.Active, out p.ActiveDefault,
                    out p.Preferred, out p.PreferredDefault, out p.Level, out p.LevelDefault, out p.Usability,
                    out h.Enabled, out h.EnabledDefault, out h.States, out h.StatesDefault, out h.Active, out h.ActiveDefault,
                    out h.Preferred, out h.PreferredDefault, out h.Level, out h.LevelDefault, out h.Usability,
                    out h.Battery, out h.BatteryDefault, out h.Threshold, out h.ThresholdDefault,
                    out l.Enabled, out l.EnabledDefault, out l.States, out l.StatesDefault, out l.Active, out l.ActiveDefault,
                    out l.Preferred, out l.PreferredDefault, out l.Level, out l.LevelDefault, out l.Usability,
                    out l.Battery, out l.BatteryDefault, out l.Threshold, out l.ThresholdDefault);
                // The aspect and the PowerPlay switch count as usable, while each option is usable
                // only when its bit is set in caps.iOptions.
                Usability supported = new Usability(true);
                Usability.SetValue(supported);
                UsabilityEnabled.SetValue(supported);
                for (int i = 0; i < OptionBits.Length; i++)
                {
                    UsabilityOption[i].SetValue(new Usability(0 != (caps.iOptions & OptionBits[i])));
                }
                foreach (SourceValues source in Sources)
                {
                    source.Usability.SetValue(supported);
                    source.Enabled.SetValue(true);
                    source.EnabledDefault.SetValue(true);
                    // Every source gets the same state count from the caps, and each source
                    // reports itself enabled.
                    source.States.SetValue(caps.iLevels);
                    source.StatesDefault.SetValue(caps.iLevels);
                }
            }
        }

        /// <summary>
        /// One PowerPlay3 aspect on an adapter whose driver offers PowerPlay of that generation, or on any adapter that the user setting
        /// NullDriver\&lt;caste&gt;\PowerPlay3 runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                // A non-graphics adapter is reported here, as is a caste below that is not a
                // graphics caste.
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            bool nullDriver = CheckForNullDriver(adapter, SPowerPlay3.AspectName);
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // A failed call or a PowerPlay generation other than 3 means this aspect does not
            // apply, unless the null-driver setting forces it.
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Caps(adapter.SAdapter.Index, ref caps) || ADL.ADL.ADL_PP_VERSION_3 != caps.iVersion)
            {
                if (!nullDriver)
                {
                    return CheckType.CheckType_Unknown;
                }
                // No caps came from the driver, so the null driver assumes three levels and no
                // options, because iOptions is still zero.
                caps.iLevels = 3;
            }
            RT_PowerPlay3 aspect = new RT_PowerPlay3(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver, caps);
            // DoRefresh reads the driver before the change flags are cleared, so this first read
            // does not count as a user change.
            adapter.AspectList.Add(aspect);
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            // Takes the first snapshot into SAspect before any broadcast can call Refresh.
            aspect.DoPreNotify();
            // Bound last, so a power-status broadcast never reaches an aspect that is only partly
            // built.
            aspect.PowerBroadcast_ = PowerBroadcastBinding.ForStatusChange(aspect.Refresh);
            return CheckType.CheckType_Success;
        }

        public static void Cleanup()
        {
        }

        #region IPowerPlay3Aspect

        /// <summary>
        /// The number of performance levels; the page is removed when the driver offers no PowerPlay and disabled while
        /// PowerPlay is off.
        /// </summary>
        public bool GetPowerStateSettings(int demAdapterIndex_, ref int noOfPowerState_, ref bool powerPlayPgaeRemoved_, ref bool powerPlayPageDisabled_)
        {
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // Support is asked of the driver again for the given index, but the level count comes
            // from the caps this aspect read in Check.
            bool supported = NullDriver || ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Caps(demAdapterIndex_, ref caps);
            lock (LockCCAA)
            {
                noOfPowerState_ = supported ? Caps.iLevels : 0;
                powerPlayPgaeRemoved_ = !supported;
                // The page stays but is disabled when PowerPlay is supported and its value in
                // effect is off.
                powerPlayPageDisabled_ = supported && !S.PowerPlayEnabled.enabled.Current;
            }
            return supported;
        }

        /// <summary>
        /// Whether the power source or the level the driver runs at differs from what the aspect shows; if so the
        /// aspect reads them again.
        /// </summary>
        public bool CheckEventPowerMode(int demAdapterIndex_)
        {
            ADLPowerPlayStatus status = new ADLPowerPlayStatus();
            // Without the driver there is no status to compare, so no power event is ever
            // reported.
            if (NullDriver || ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Status_Get(demAdapterIndex_, ref status))
            {
                return false;
            }
            bool changed;
            lock (LockCCAA)
            {
                // Example: the aspect shows plugged in at level 2; the driver now reports the
                // high-battery source, which is not marked Active, so changed is true and the
                // aspect rereads everything.
                changed = !Sources[status.iPowerSource].Active.Value.Value || Sources[status.iPowerSource].Level.Value.Value != status.iLevel;
            }
            if (changed)
            {
                // Called outside LockCCAA; Refresh goes through the base class.
                Refresh();
            }
            return changed;
        }

        /// <summary>
        /// Requests the default values; they are written by the next apply.
        /// </summary>
        public bool SetDefaults()
        {
            lock (LockCCAA)
            {
                // Only Requested values move to their defaults; nothing reaches the driver until
                // an apply.
                RequestDefaults();
            }
            ChangeAndNotify();
            return true;
        }

        public void RequestRefresh()
        {
            Refresh();
        }

        #endregion

        #region Hotkey actions

        [HotKeyAction(SPowerPlay3.HK_ENABLE_POWERPLAY)]
        public void Action_EnablePowerPlay(object source, EventArgs eventArgs)
        {
            SetPowerPlay(true);
        }

        [HotKeyAction(SPowerPlay3.HK_DISABLE_POWERPLAY)]
        public void Action_DisablePowerPlay(object source, EventArgs eventArgs)
        {
            SetPowerPlay(false);
        }

        private void SetPowerPlay(bool enabled)
        {
            // Get yields a new SPowerPlay3, so the request reaches S only through Put, and Apply
            // then writes it to the driver.
            SPowerPlay3 sPowerPlay3 = Get() as SPowerPlay3;
            sPowerPlay3.PowerPlayEnabled.enabled.Requested = enabled;
            Put(sPowerPlay3);
            IRTComponent.Apply();
        }

        #endregion

        /// <summary>
        /// The settings in the driver's terms: the values in effect (Current) or those requested (Temporary).
        /// </summary>
        private ADLPowerPlaySettings Settings(TypeSettings type)
        {
            // Temporary selects the Requested values and any other type selects the values in
            // effect.
            bool requested = TypeSettings.Temporary == type;
            ADLPowerPlaySettings settings = new ADLPowerPlaySettings();
            settings.iEnabled = (requested ? S.PowerPlayEnabled.enabled.Requested : S.PowerPlayEnabled.enabled.Current) ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE;
            // Listed in plugged-in, high-battery, low-battery order to match the Sources indexing
            // that DoRefresh and DoApply use on aiLevel.
            settings.aiLevel = new int[] {
                requested ? S.PluggedIn.PreferredSetting.Requested : S.PluggedIn.PreferredSetting.Current,
                requested ? S.HighBattery.PreferredSetting.Requested : S.HighBattery.PreferredSetting.Current,
                requested ? S.LowBattery.PreferredSetting.Requested : S.LowBattery.PreferredSetting.Current };
            // The driver has a single threshold, so only the low-battery feature's value is sent;
            // the high-battery threshold is never written.
            settings.iLowBatteryThreshold = requested ? S.LowBattery.BatteryLevelThreshold.Requested : S.LowBattery.BatteryLevelThreshold.Current;
            for (int i = 0; i < OptionBits.Length; i++)
            {
                if (requested ? S.Options[i].OptionEnabled.Requested : S.Options[i].OptionEnabled.Current)
                {
                    // Example: colour-depth reduction and VariBright requested gives iOptions =
                    // ADL_PP_OPTION_COLOR_DEPTH_REDUCTION | ADL_PP_OPTION_VARIBRIGHT.
                    settings.iOptions |= OptionBits[i];
                }
            }
            return settings;
        }

        private void RequestDefaults()
        {
            // Covers only what Settings sends to the driver: the switch, the three preferred
            // levels, the low-battery threshold and the options.
            S.PowerPlayEnabled.enabled.Requested = S.PowerPlayEnabled.enabled.Default;
            foreach (SPowerPlayFeature source in new SPowerPlayFeature[] { S.PluggedIn, S.HighBattery, S.LowBattery })
            {
                source.PreferredSetting.Requested = source.PreferredSetting.Default;
            }
            S.LowBattery.BatteryLevelThreshold.Requested = S.LowBattery.BatteryLevelThreshold.Default;
            foreach (SPowerPlayOptionsFeature option in S.Options)
            {
                option.OptionEnabled.Requested = option.OptionEnabled.Default;
            }
        }

        #region Overridables

        /// <summary>
        /// Reads the settings, the power source and the level from the driver (without it, the settings stay as they
        /// were and the system counts as plugged in).
        /// </summary>
        protected override void DoRefresh()
        {
            // Starting from the values in effect means that when the driver is absent or fails,
            // they stay as they are and the defaults mirror them.
            ADLPowerPlaySettings current = Settings(TypeSettings.Current), defaults = current;
            ADLPowerPlayStatus status = new ADLPowerPlayStatus();
            // Stays -1 whenever Status_Get does not run, which gives both battery sources -1 as
            // their charge.
            status.iBatteryPercent = -1;
            if (NullDriver || ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Settings_Get(Adapter.SAdapter.Index, ref current, ref defaults)
                || ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Status_Get(Adapter.SAdapter.Index, ref status))
            {
                status.iPowerSource = ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN;
                // Example: with 3 levels and PowerPlay off, the fallback level is 2; with
                // PowerPlay on, it is the plugged-in preferred level.
                status.iLevel = ADL.ADL.ADL_FALSE == current.iEnabled ? Caps.iLevels - 1 : current.aiLevel[status.iPowerSource];
            }
            Enabled_Current.SetValue(ADL.ADL.ADL_FALSE != current.iEnabled);
            Enabled_Default.SetValue(ADL.ADL.ADL_FALSE != defaults.iEnabled);
            for (int i = 0; i < OptionBits.Length; i++)
            {
                Option_Current[i].SetValue(0 != (current.iOptions & OptionBits[i]));
                Option_Default[i].SetValue(0 != (defaults.iOptions & OptionBits[i]));
            }
            for (int i = 0; i < Sources.Length; i++)
            {
                SourceValues source = Sources[i];
                source.Preferred.SetValue(current.aiLevel[i]);
                source.PreferredDefault.SetValue(defaults.aiLevel[i]);
                // Exactly one source is Active, the one the driver reports; the others show their
                // preferred level, or the last level when PowerPlay is off.
                source.Active.SetValue(status.iPowerSource == i);
                source.Level.SetValue(status.iPowerSource == i ? status.iLevel : ADL.ADL.ADL_FALSE == current.iEnabled ? Caps.iLevels - 1 : current.aiLevel[i]);
                // True only for high and low battery, which both get the same charge and the same
                // low-battery threshold.
                if (source.Battery != null)
                {
                    source.Battery.SetValue(status.iBatteryPercent);
                    source.Threshold.SetValue(current.iLowBatteryThreshold);
                    source.ThresholdDefault.SetValue(defaults.iLowBatteryThreshold);
                }
            }
            // Any request not yet applied is dropped, because each Requested value goes back to
            // the value just read.
            DoCancel();
        }

        /// <summary>
        /// Writes the requested settings when any was changed, then reads them back; the driver refuses the whole
        /// request when a value is out of its range, and the request then returns to the values in effect.
        /// </summary>
        protected override void DoApply()
        {
            // With nothing unapplied, no settings are written, but the values are still read back
            // below.
            if (S.UnApplied())
            {
                if (NullDriver)
                {
                    // Without a driver the requested values become the values in effect at once,
                    // so the DoRefresh below keeps them.
                    ADLPowerPlaySettings requested = Settings(TypeSettings.Temporary);
                    Enabled_Current.SetValue(ADL.ADL.ADL_FALSE != requested.iEnabled);
                    for (int i = 0; i < OptionBits.Length; i++)
                    {
                        Option_Current[i].SetValue(0 != (requested.iOptions & OptionBits[i]));
                    }
                    for (int i = 0; i < Sources.Length; i++)
                    {
                        Sources[i].Preferred.SetValue(requested.aiLevel[i]);
                    }
                    Sources[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY].Threshold.SetValue(requested.iLowBatteryThreshold);
                }
                else if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Settings_Set(Adapter.SAdapter.Index, Settings(TypeSettings.Temporary)))
                {
                    // A refused write is only logged; DoRefresh then reads the values the driver
                    // kept and DoCancel drops the request.
                    LogMessages.LogError("ADL_PowerPlay_Settings_Set failed");
                }
            }
            DoRefresh();
        }

        /// <summary>
        /// Every request returns to the value in effect, also those the page reads but never writes.
        /// </summary>
        protected override void DoCancel()
        {
            S.PowerPlayEnabled.enabled.Requested = S.PowerPlayEnabled.enabled.Current;
            foreach (SPowerPlayOptionsFeature option in S.Options)
            {
                option.OptionEnabled.Requested = option.OptionEnabled.Current;
            }
            foreach (SPowerPlayFeature source in new SPowerPlayFeature[] { S.PluggedIn, S.HighBattery, S.LowBattery })
            {
                source.Enabled.Requested = source.Enabled.Current;
                source.ActivePowerSource.Requested = source.ActivePowerSource.Current;
                source.NumOfStatesEnabled.Requested = source.NumOfStatesEnabled.Current;
                source.PreferredSetting.Requested = source.PreferredSetting.Current;
                source.ActiveSetting.Requested = source.ActiveSetting.Current;
                // The plugged-in feature is not an SPowerPlayBatteryFeature, so its battery values
                // are skipped.
                SPowerPlayBatteryFeature battery = source as SPowerPlayBatteryFeature;
                if (battery != null)
                {
                    battery.BatteryLevel.Requested = battery.BatteryLevel.Current;
                    battery.BatteryLevelThreshold.Requested = battery.BatteryLevelThreshold.Current;
                }
            }
        }

        protected override void DoFactory()
        {
            // Cancelling first keeps a pending client request from being applied along with the
            // defaults.
            DoCancel();
            RequestDefaults();
            // DoApply runs only when MadeChanges is set.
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
            SPowerPlay3 sClient = sCCAA as SPowerPlay3;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SPowerPlay3");
            }
            // Only the values Settings sends are taken; the client's requests for Active, level,
            // state count or battery charge are ignored.
            S.PowerPlayEnabled.enabled.Requested = sClient.PowerPlayEnabled.enabled.Requested;
            S.PluggedIn.PreferredSetting.Requested = sClient.PluggedIn.PreferredSetting.Requested;
            S.HighBattery.PreferredSetting.Requested = sClient.HighBattery.PreferredSetting.Requested;
            S.LowBattery.PreferredSetting.Requested = sClient.LowBattery.PreferredSetting.Requested;
            S.LowBattery.BatteryLevelThreshold.Requested = sClient.LowBattery.BatteryLevelThreshold.Requested;
            // Options are matched by index, so the client's options must use the OptionBits order.
            for (int i = 0; i < S.Options.Length; i++)
            {
                S.Options[i].OptionEnabled.Requested = sClient.Options[i].OptionEnabled.Requested;
            }
        }

        protected override SCCAA DoGet()
        {
            // Callers get a new object built from S rather than S itself, so their edits reach S
            // only through DoPut.
            return new SPowerPlay3(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            // The snapshot is taken after NoteChange, so SAspect reflects S as it was at this
            // notification.
            SAspect = DoGet() as SPowerPlay3;
        }

        protected override void DoDestroy()
        {
            if (PowerBroadcast_ != null)
            {
                // Stops power broadcasts from calling Refresh; the field is set to null, so a
                // second destroy does nothing.
                PowerBroadcast_.Dispose();
                PowerBroadcast_ = null;
            }
        }

        #endregion
    }
}
