using System;
using System.Collections.Generic;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Runtime
{
    /// <summary>
    /// Runtime side of the Fuel Wi-Fi aspect: whether the Wi-Fi radio is on plugged in (AC) and on battery (DC), as the
    /// Fuel engine keeps it (on by default); the engine switches the radio with the power source. Hotkeys turn the
    /// radio on, off, or the other way round from how it is now, on both power sources.
    /// </summary>
    public sealed class RT_FuelWiFi : RT_FuelAspect
    {
        private static readonly object MyAspectLock = new object();
        private readonly IWiFi1 Engine_;
        private readonly SFuelWiFi S;
        private readonly Secured<Usability, Value_Usability> UsabilityState;
        private readonly Secured<bool, Value_bool> AC_Current, AC_Default, DC_Current, DC_Default;

        private RT_FuelWiFi(HAdapter adapter, IWiFi1 engine)
            : base(SFuelWiFi.AspectName, adapter, MyAspectLock, SFuelCaste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            lock (LockCCAA)
            {
                S = new SFuelWiFi(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out UsabilityState, out AC_Current, out AC_Default, out DC_Current, out DC_Default);
                Usability.SetValue(new Usability(true));
                UsabilityState.SetValue(new Usability(true));
                AC_Default.SetValue(true);
                DC_Default.SetValue(true);
            }
        }

        /// <summary>
        /// One Wi-Fi aspect on an adapter whose Fuel engine keeps the radio.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IWiFi1 engine = Engine<IWiFi1>(adapter);
            return engine == null ? CheckType.CheckType_Unknown : Place(adapter, new RT_FuelWiFi(adapter, engine));
        }

        public static void Cleanup()
        {
        }

        protected override SAspect State
        {
            get { return S; }
        }

        protected override void DoRefresh()
        {
            bool ac, dc;
            Engine_.GetWiFi(out ac, out dc);
            AC_Current.SetValue(ac);
            DC_Current.SetValue(dc);
            DoCancel();
        }

        protected override void DoApply()
        {
            if (S.UnApplied())
            {
                Engine_.SetWiFi(S.State.ACWant.Requested, S.State.DCWant.Requested);
            }
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            return new SFuelWiFi(S);
        }

        [HotKeyAction("Turn the Wi-Fi radio on or off.")]
        public void Action_WiFiToggle(object source, EventArgs eventArgs)
        {
            SwitchRadio(!Engine_.RadioOn);
        }

        [HotKeyAction("Wi-Fi Radio ON")]
        public void Action_WiFiOn(object source, EventArgs eventArgs)
        {
            SwitchRadio(true);
        }

        [HotKeyAction("Wi-Fi Radio OFF")]
        public void Action_WiFiOff(object source, EventArgs eventArgs)
        {
            SwitchRadio(false);
        }

        private void SwitchRadio(bool on)
        {
            SFuelWiFi sFuelWiFi = Get() as SFuelWiFi;
            sFuelWiFi.State.ACWant.Requested = on;
            sFuelWiFi.State.DCWant.Requested = on;
            Put(sFuelWiFi);
            IRTComponent.Apply();
        }
    }
}
