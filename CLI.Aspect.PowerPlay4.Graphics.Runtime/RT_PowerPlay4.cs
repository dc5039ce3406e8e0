/*
 * Exposes one graphics adapter's PowerPlay settings as an aspect and keeps them in step with the
 * driver through the ADL PowerPlay calls. Check probes the driver's capabilities and builds the
 * aspect. The constructor gets every value slot from the SPowerPlay4 constructor as an out
 * argument and fills in what the capabilities allow. DoRefresh copies driver values into those
 * slots and ends in DoCancel, which copies each current value into its request. DoPut takes client
 * requests and DoApply writes them and reads them back. A power broadcast binding, made last in
 * Check, calls Refresh whenever the power status changes.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.ADL;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of PowerPlay4 on an adapter whose driver offers PowerPlay (ADL_PowerPlay_*): PowerPlay on or off,
    /// the preferred setting plugged in and on battery (one setting for the whole battery range), colour depth and
    /// refresh rate reduction, and VariBright with its level. A source's settings are the card's performance levels,
    /// which the page lists by the bits of NumOfStatesEnabled (32 the longest battery life ... 2 the highest
    /// performance). Apply writes what was changed to the driver; a power broadcast makes the aspect read the power
    /// source and the battery charge again.
    /// </summary>
    public sealed class RT_PowerPlay4 : RT_GraphicsAspect, IPowerPlay4Aspect
    {
        /// <summary>The settings bits of a card with 2 to 5 performance levels, from the lowest level up.</summary>
        private static readonly int[][] LevelBits = { null, null, new[] { 32, 2 }, new[] { 32, 8, 2 }, new[] { 32, 16, 4, 2 }, new[] { 32, 16, 8, 4, 2 } };

        /// <summary>The values of one power source's feature, in the order SPowerPlay4 hands them out.</summary>
        private sealed class SourceValues
        {
            internal Secured<bool, Value_bool> Enabled, EnabledDefault, Active, ActiveDefault;
            internal Secured<int, Value_int> States, StatesDefault, Text, TextDefault, Preferred, PreferredDefault;
            /// <summary>
            /// Only the two battery records receive Battery and Threshold from SPowerPlay4, so
            /// these stay unset in PluggedIn.
            /// </summary>
            internal Secured<int, Value_int> Battery, BatteryDefault, Threshold, ThresholdDefault;
            internal Secured<Usability, Value_Usability> Usability;
        }

        /// <summary>
        /// Static, so every instance of this aspect on every adapter passes the same lock object to
        /// the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        /// <summary>
        /// These slots are handed out by the SPowerPlay4 constructor, so writing them with SetValue
        /// is how the aspect fills in values that S exposes.
        /// </summary>
        private readonly Secured<bool, Value_bool> Enabled_Current, Enabled_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityEnabled;
        /// <summary>
        /// Index 0 is colour depth reduction, 1 refresh rate reduction and 2 VariBright, the same
        /// order as optionBits in the constructor and the masks in DoRefresh and DoApply.
        /// </summary>
        private readonly Secured<bool, Value_bool>[] Option_Current = new Secured<bool, Value_bool>[3], Option_Default = new Secured<bool, Value_bool>[3];
        private readonly Secured<Usability, Value_Usability>[] UsabilityOption = new Secured<Usability, Value_Usability>[3];
        private readonly Secured<int, Value_int> VariBrightVersion_Current, VariBrightLevel_Current, VariBrightLevel_Default, VariBrightLevel_Min, VariBrightLevel_Max, VariBrightLevel_Step;
        /// <summary>
        /// LowBattery is filled by the constructor but never read from the driver; DoApply writes
        /// the high-battery level to the low-battery slot instead.
        /// </summary>
        private readonly SourceValues PluggedIn = new SourceValues(), HighBattery = new SourceValues(), LowBattery = new SourceValues();

        private readonly SPowerPlay4 S;
        /// <summary>
        /// Kept from Check; with a null driver whose probe failed it holds whatever the probe left,
        /// except iLevels, which Check sets to 3.
        /// </summary>
        private readonly ADLPowerPlayCaps Caps;
        /// <summary>
        /// Set only at the end of Check and released in DoDestroy.
        /// </summary>
        private PowerBroadcastBinding PowerBroadcast_;

        private RT_PowerPlay4(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver, ADLPowerPlayCaps caps)
            : base(SPowerPlay4.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            // All slots are filled under the aspect lock, so no refresh or put can see a
            // half-built S.
            lock (LockCCAA)
            {
                // NullDriver must be set before S is built, because the SPowerPlay4 constructor
                // receives it.
                NullDriver = nullDriver;
                Caps = caps;
                SourceValues p = PluggedIn, h = HighBattery, l = LowBattery;
                // The out arguments must follow the parameter order of the SPowerPlay4 constructor
                // exactly: the feature slots, the three options, VariBright, then plugged in, high
                // battery and low battery, with Battery and Threshold only for the last two.
                S = new SPowerPlay4(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out Enabled_Current, out Enabled_Default, out UsabilityEnabled,
                    out Option_Current[0], out Option_Default[0], out UsabilityOption[0],
                    out Option_Current[1], out Option_Default[1], out UsabilityOption[1],
                    out Option_Current[2], out Option_Default[2], out UsabilityOption[2],
                    out VariBrightVersion_Current, out VariBrightLevel_Current, out VariBrightLevel_Default, out VariBrightLevel_Min, out VariBrightLevel_Max, out VariBrightLevel_Step,
                    out p.Enabled, out p.EnabledDefault, out p.States, out p.StatesDefault, out p.Active, out p.ActiveDefault,
                    out p.Text, out p.TextDefault, out p.Preferred, out p.PreferredDefault, out p.Usability,
                    out h.Enabled, out h.EnabledDefault, out h.States, out h.StatesDefault, out h.Active, out h.ActiveDefault,
                    out h.Text, out h.TextDefault, out h.Preferred, out h.PreferredDefault, out h.Usability,
                    out h.Battery, out h.BatteryDefault, out h.Threshold, out h.ThresholdDefault,
                    out l.Enabled, out l.EnabledDefault, out l.States, out l.StatesDefault, out l.Active, out l.ActiveDefault,
                    out l.Text, out l.TextDefault, out l.Preferred, out l.PreferredDefault, out l.Usability,
                    out l.Battery, out l.BatteryDefault, out l.Threshold, out l.ThresholdDefault);
                // One Usability object marks the aspect and the PowerPlay switch as usable.
                Usability supported = new Usability(true);
                Usability.SetValue(supported);
                UsabilityEnabled.SetValue(supported);
                // Each option counts as usable only when its bit is set in caps.iOptions.
                int[] optionBits = { ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION, ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION, ADL.ADL.ADL_PP_OPTION_VARIBRIGHT };
                for (int i = 0; i < optionBits.Length; i++)
                {
                    UsabilityOption[i].SetValue(new Usability(0 != (caps.iOptions & optionBits[i])));
                }
                // The version is fixed whatever the driver reports; the VariBright range comes
                // from the capabilities.
                VariBrightVersion_Current.SetValue((int)VariBrightVersion.VariBrightVer2);
                VariBrightLevel_Min.SetValue(caps.iVariBrightMin);
                VariBrightLevel_Max.SetValue(caps.iVariBrightMax);
                VariBrightLevel_Step.SetValue(caps.iVariBrightStep);
                // ORs together the settings bits of the card's levels, e.g. iLevels 3 gives 32 | 8
                // | 2 = 42 and iLevels 5 gives 62.
                int bits = 0;
                foreach (int bit in LevelBits[caps.iLevels])
                {
                    bits |= bit;
                }
                // Plugged in and battery get the same states mask, as current and default, because
                // the card offers the same levels on either source.
                foreach (SourceValues source in new[] { p, h })
                {
                    source.Usability.SetValue(supported);
                    source.Enabled.SetValue(true);
                    source.EnabledDefault.SetValue(true);
                    source.States.SetValue(bits);
                    source.StatesDefault.SetValue(bits);
                }
                // The battery setting covers the whole battery range, so the low-battery source has no page of its own.
                l.Usability.SetValue(new Usability(false));
            }
        }

        /// <summary>
        /// One PowerPlay4 aspect on an adapter whose driver offers PowerPlay of that generation, or on any adapter that the user setting
        /// NullDriver\&lt;caste&gt;\PowerPlay4 runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                // Reports the null argument and throws, so the code below never sees a null
                // adapter.
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            // Read before the probe, because a null driver lets the aspect exist even when the
            // probe fails.
            bool nullDriver = CheckForNullDriver(adapter, SPowerPlay4.AspectName);
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // A failed call and a PowerPlay generation other than 4 are treated alike.
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Caps(adapter.SAdapter.Index, ref caps) || ADL.ADL.ADL_PP_VERSION_4 != caps.iVersion)
            {
                if (!nullDriver)
                {
                    return CheckType.CheckType_Unknown;
                }
                // Without a driver, three levels are assumed, so the page lists the bits 32, 8 and
                // 2.
                caps.iLevels = 3;
            }
            RT_PowerPlay4 aspect = new RT_PowerPlay4(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver, caps);
            // The aspect is listed on the adapter before its first refresh.
            adapter.AspectList.Add(aspect);
            // The first read fills the slots; clearing both dirty flags afterwards keeps that read
            // from counting as a change or an update.
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            // Publishes the first snapshot before any power event can arrive.
            aspect.DoPreNotify();
            // Bound last, so a status change can only refresh a fully built aspect.
            aspect.PowerBroadcast_ = PowerBroadcastBinding.ForStatusChange(aspect.Refresh);
            return CheckType.CheckType_Success;
        }

        public static void Cleanup()
        {
        }

        #region IPowerPlay4Aspect

        /// <summary>
        /// Whether the driver offers PowerPlay, and whether it is on.
        /// </summary>
        public bool GetPowerStateSettings(int demAdapterIndex_, ref bool powerPlaySupported_, ref bool powerPlayEnabled_)
        {
            ADLPowerPlayCaps caps = new ADLPowerPlayCaps();
            // Probes the index the caller passes, not this aspect's adapter; with a null driver
            // PowerPlay always counts as supported.
            powerPlaySupported_ = NullDriver || ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Caps(demAdapterIndex_, ref caps);
            lock (LockCCAA)
            {
                // Reported as on only when supported, and read under the lock because a refresh
                // may be writing the same value.
                powerPlayEnabled_ = powerPlaySupported_ && S.PowerPlayEnabled.enabled.Current;
            }
            return powerPlaySupported_;
        }

        /// <summary>
        /// Requests the default values; they are written by the next apply.
        /// </summary>
        public void SetDefaults()
        {
            lock (LockCCAA)
            {
                // Only the requests change here; nothing reaches the driver until the next apply.
                RequestDefaults();
            }
            ChangeAndNotify();
        }

        public void RequestRefresh()
        {
            // Goes through the base Refresh, the same entry the power broadcast uses.
            Refresh();
        }

        #endregion

        #region Hotkey actions

        [HotKeyAction(SPowerPlay4.HK_ENABLE_POWERPLAY)]
        public void Action_EnablePowerPlay(object source, EventArgs eventArgs)
        {
            SetPowerPlay(true);
        }

        [HotKeyAction(SPowerPlay4.HK_DISABLE_POWERPLAY)]
        public void Action_DisablePowerPlay(object source, EventArgs eventArgs)
        {
            SetPowerPlay(false);
        }

        private void SetPowerPlay(bool enabled)
        {
            // Works on the snapshot from Get, changes only the switch and puts it back, so the
            // other pending requests are kept.
            SPowerPlay4 sPowerPlay4 = Get() as SPowerPlay4;
            sPowerPlay4.PowerPlayEnabled.enabled.Requested = enabled;
            Put(sPowerPlay4);
            // A hotkey takes effect at once, without waiting for the user to press Apply.
            IRTComponent.Apply();
        }

        #endregion

        /// <summary>
        /// Resets only the values DoPut accepts; source enabling, states and the battery charge are
        /// read-only.
        /// </summary>
        private void RequestDefaults()
        {
            S.PowerPlayEnabled.enabled.Requested = S.PowerPlayEnabled.enabled.Default;
            S.PluggedIn.PreferredSetting.Requested = S.PluggedIn.PreferredSetting.Default;
            S.HighBattery.PreferredSetting.Requested = S.HighBattery.PreferredSetting.Default;
            foreach (SPowerPlayOptionsFeature option in S.Options)
            {
                option.OptionEnabled.Requested = option.OptionEnabled.Default;
            }
            S.VariBright.OptionEnabled.Requested = S.VariBright.OptionEnabled.Default;
            S.VariBright.OptionLevel.Requested = S.VariBright.OptionLevel.Default;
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
            // Both calls must succeed; if either fails with a real driver, no slot changes and
            // only DoCancel runs.
            if (!NullDriver && ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Settings_Get(Adapter.SAdapter.Index, ref current, ref defaults)
                && ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Status_Get(Adapter.SAdapter.Index, ref status))
            {
                Enabled_Current.SetValue(ADL.ADL.ADL_FALSE != current.iEnabled);
                Enabled_Default.SetValue(ADL.ADL.ADL_FALSE != defaults.iEnabled);
                Option_Current[0].SetValue(0 != (current.iOptions & ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION));
                Option_Current[1].SetValue(0 != (current.iOptions & ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION));
                Option_Current[2].SetValue(0 != (current.iOptions & ADL.ADL.ADL_PP_OPTION_VARIBRIGHT));
                Option_Default[0].SetValue(0 != (defaults.iOptions & ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION));
                Option_Default[1].SetValue(0 != (defaults.iOptions & ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION));
                Option_Default[2].SetValue(0 != (defaults.iOptions & ADL.ADL.ADL_PP_OPTION_VARIBRIGHT));
                VariBrightLevel_Current.SetValue(current.iVariBrightLevel);
                VariBrightLevel_Default.SetValue(defaults.iVariBrightLevel);
                PluggedIn.Preferred.SetValue(current.aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN]);
                PluggedIn.PreferredDefault.SetValue(defaults.aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN]);
                HighBattery.Preferred.SetValue(current.aiLevel[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY]);
                HighBattery.PreferredDefault.SetValue(defaults.aiLevel[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY]);
                // The battery record is active for any source other than plugged in, which covers
                // low battery as well, since one battery setting serves the whole battery range.
                PluggedIn.Active.SetValue(ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN == status.iPowerSource);
                HighBattery.Active.SetValue(ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN != status.iPowerSource);
                HighBattery.Battery.SetValue(status.iBatteryPercent);
            }
            else if (NullDriver)
            {
                // Without a driver the system always counts as plugged in, and -1 stands for an
                // unknown battery charge.
                PluggedIn.Active.SetValue(true);
                HighBattery.Battery.SetValue(-1);
            }
            // A refresh therefore throws away every request not yet applied, including one a power
            // broadcast interrupts.
            DoCancel();
        }

        /// <summary>
        /// Writes the requested settings when any was changed, then reads them back; the battery setting holds for
        /// the whole battery range. The driver refuses the whole request when a value is out of its range, and the
        /// request then returns to the values in effect.
        /// </summary>
        protected override void DoApply()
        {
            // Nothing is written when no request differs from its current value, but the values
            // are still read again below.
            if (S.UnApplied())
            {
                // Without a driver the requests simply become the current values, which DoRefresh
                // then leaves alone.
                if (NullDriver)
                {
                    Enabled_Current.SetValue(S.PowerPlayEnabled.enabled.Requested);
                    Option_Current[0].SetValue(S.Options[0].OptionEnabled.Requested);
                    Option_Current[1].SetValue(S.Options[1].OptionEnabled.Requested);
                    Option_Current[2].SetValue(S.VariBright.OptionEnabled.Requested);
                    VariBrightLevel_Current.SetValue(S.VariBright.OptionLevel.Requested);
                    PluggedIn.Preferred.SetValue(S.PluggedIn.PreferredSetting.Requested);
                    HighBattery.Preferred.SetValue(S.HighBattery.PreferredSetting.Requested);
                }
                else
                {
                    ADLPowerPlaySettings settings = new ADLPowerPlaySettings(), defaults = new ADLPowerPlaySettings();
                    // Reads the full settings first so any field not set below keeps the driver's
                    // value.
                    if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerPlay_Settings_Get(Adapter.SAdapter.Index, ref settings, ref defaults))
                    {
                        settings.iEnabled = S.PowerPlayEnabled.enabled.Requested ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE;
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_PLUGGEDIN] = S.PluggedIn.PreferredSetting.Requested;
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_HIGHBATTERY] = S.HighBattery.PreferredSetting.Requested;
                        // The low-battery level always follows the high-battery request, e.g. a
                        // battery request of 32 writes 32 to both battery slots.
                        settings.aiLevel[ADL.ADL.ADL_PP_SOURCE_LOWBATTERY] = S.HighBattery.PreferredSetting.Requested;
                        // The option mask is rebuilt from the three requests, so an option whose
                        // request is false is cleared.
                        settings.iOptions = (S.Options[0].OptionEnabled.Requested ? ADL.ADL.ADL_PP_OPTION_COLOR_DEPTH_REDUCTION : 0)
                            | (S.Options[1].OptionEnabled.Requested ? ADL.ADL.ADL_PP_OPTION_REFRESH_RATE_REDUCTION : 0)
                            | (S.VariBright.OptionEnabled.Requested ? ADL.ADL.ADL_PP_OPTION_VARIBRIGHT : 0);
                        settings.iVariBrightLevel = S.VariBright.OptionLevel.Requested;
                    }
                    if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerPlay_Settings_Set(Adapter.SAdapter.Index, settings))
                    {
                        LogMessages.LogError("ADL_PowerPlay_Settings_Set failed");
                    }
                }
            }
            // Reading back after the write means a refused set leaves the requests on the values
            // the driver still holds.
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
            S.VariBright.OptionEnabled.Requested = S.VariBright.OptionEnabled.Current;
            S.VariBright.OptionLevel.Requested = S.VariBright.OptionLevel.Current;
            // All three sources are reset, including the low-battery one, which has no page.
            foreach (SPowerPlayFeature source in new SPowerPlayFeature[] { S.PluggedIn, S.HighBattery, S.LowBattery })
            {
                source.Enabled.Requested = source.Enabled.Current;
                source.ActivePowerSource.Requested = source.ActivePowerSource.Current;
                source.NumOfStatesEnabled.Requested = source.NumOfStatesEnabled.Current;
                source.PreferredSetting.Requested = source.PreferredSetting.Current;
            }
            S.HighBattery.BatteryLevel.Requested = S.HighBattery.BatteryLevel.Current;
        }

        /// <summary>
        /// Starts from the values in effect, so MadeChanges only reports a default that differs
        /// from them.
        /// </summary>
        protected override void DoFactory()
        {
            DoCancel();
            RequestDefaults();
            if (MadeChanges)
            {
                // Applies only when the defaults change something.
                DoApply();
            }
        }

        /// <summary>
        /// Takes the client's requested values.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            // Anything other than an SPowerPlay4 is reported and throws.
            SPowerPlay4 sClient = sCCAA as SPowerPlay4;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SPowerPlay4");
            }
            // Only the writable requests are copied; the client's states, active source and
            // battery values are ignored.
            S.PowerPlayEnabled.enabled.Requested = sClient.PowerPlayEnabled.enabled.Requested;
            S.PluggedIn.PreferredSetting.Requested = sClient.PluggedIn.PreferredSetting.Requested;
            S.HighBattery.PreferredSetting.Requested = sClient.HighBattery.PreferredSetting.Requested;
            // Assumes the client's Options array is at least as long as this one, which holds when
            // it came from DoGet.
            for (int i = 0; i < S.Options.Length; i++)
            {
                S.Options[i].OptionEnabled.Requested = sClient.Options[i].OptionEnabled.Requested;
            }
            S.VariBright.OptionEnabled.Requested = sClient.VariBright.OptionEnabled.Requested;
            S.VariBright.OptionLevel.Requested = sClient.VariBright.OptionLevel.Requested;
        }

        protected override SCCAA DoGet()
        {
            // Hands out a copy, so a client editing it cannot change S until it is put back.
            return new SPowerPlay4(S);
        }

        protected override void DoPreNotify()
        {
            // The snapshot is taken after NoteChange, so SAspect reflects the change just noted.
            S.NoteChange();
            SAspect = DoGet() as SPowerPlay4;
        }

        protected override void DoDestroy()
        {
            // Disposing the binding stops power broadcasts from refreshing a destroyed aspect;
            // clearing it makes a second destroy do nothing.
            if (PowerBroadcast_ != null)
            {
                PowerBroadcast_.Dispose();
                PowerBroadcast_ = null;
            }
        }

        #endregion
    }
}
