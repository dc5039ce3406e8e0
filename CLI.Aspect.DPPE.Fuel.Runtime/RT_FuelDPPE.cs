/*
 * Binds the Fuel engine's display power settings to an SFuelDPPE state object. The constructor
 * creates the state and gets back secured handles for each setting's current, default, min, max,
 * step and usability, plus the plan name and ids. It then fills every value except the currents
 * from engine.GetSettings and the engine's plan id. DoRefresh fills the currents and plan fields,
 * DoApply sends each setting with an unapplied request to the engine by its index and then
 * refreshes, and DoGet hands out a new state built from S.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.DPPE.Fuel.Runtime
{
    /// <summary>
    /// Runtime side of the Fuel DPPE aspect: the display power settings of the active power plan as the Fuel engine
    /// keeps them (display dim, display off and sleep timeouts and the brightness, plugged in and on battery, each with
    /// its range and steps), and the plan's name and id. The engine refuses a value off its range or steps, and the
    /// request then returns to the value in effect; the plan itself is not changed here.
    /// </summary>
    public sealed class RT_FuelDPPE : RT_FuelAspect
    {
        private static readonly object MyAspectLock = new object();
        private readonly IDPPE1 Engine_;
        private readonly SFuelDPPE S;
        /// <summary>
        /// One slot per setting, indexed the same way as engine.GetSettings and SetSetting.
        /// </summary>
        private readonly Secured<int, Value_int>[] Current = new Secured<int, Value_int>[(int)DPPESettingsEnum.NUMBER_OF_DPPESETTINGS];
        private readonly Secured<string, Value_string> PlanName, PlanGUID, BasedOnGUID;

        private RT_FuelDPPE(HAdapter adapter, IDPPE1 engine)
            : base(SFuelDPPE.AspectName, adapter, MyAspectLock, SFuelCaste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            int n = Current.Length;
            Secured<int, Value_int>[] defaults = new Secured<int, Value_int>[n], min = new Secured<int, Value_int>[n], max = new Secured<int, Value_int>[n], step = new Secured<int, Value_int>[n];
            Secured<Usability, Value_Usability>[] usabilities = new Secured<Usability, Value_Usability>[n];
            Secured<string, Value_string> planGUIDDefault, basedOnGUIDDefault;
            Secured<Usability, Value_Usability> planUsability;
            // The state and its initial values are set while holding LockCCAA, so no other holder
            // of that lock sees S half filled.
            lock (LockCCAA)
            {
                // Slots 0 to 7 are passed one by one, so this relies on NUMBER_OF_DPPESETTINGS
                // being 8; the loops below then walk all n slots.
                S = new SFuelDPPE(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out Current[0], out defaults[0], out min[0], out max[0], out step[0], out usabilities[0],
                    out Current[1], out defaults[1], out min[1], out max[1], out step[1], out usabilities[1],
                    out Current[2], out defaults[2], out min[2], out max[2], out step[2], out usabilities[2],
                    out Current[3], out defaults[3], out min[3], out max[3], out step[3], out usabilities[3],
                    out Current[4], out defaults[4], out min[4], out max[4], out step[4], out usabilities[4],
                    out Current[5], out defaults[5], out min[5], out max[5], out step[5], out usabilities[5],
                    out Current[6], out defaults[6], out min[6], out max[6], out step[6], out usabilities[6],
                    out Current[7], out defaults[7], out min[7], out max[7], out step[7], out usabilities[7],
                    out PlanName, out PlanGUID, out planGUIDDefault, out BasedOnGUID, out basedOnGUIDDefault, out planUsability);
                Usability.SetValue(new Usability(true));
                // Read once here for defaults and limits. GetSettings must return at least n
                // entries, in the same order as Current.
                DPPESetting[] settings = engine.GetSettings();
                for (int i = 0; i < n; i++)
                {
                    usabilities[i].SetValue(new Usability(true));
                    defaults[i].SetValue(settings[i].Default);
                    min[i].SetValue(settings[i].Min);
                    max[i].SetValue(settings[i].Max);
                    step[i].SetValue(settings[i].Step);
                }
                planUsability.SetValue(new Usability(true));
                planGUIDDefault.SetValue(engine.PowerPlanGUID);
                basedOnGUIDDefault.SetValue(engine.PowerPlanGUID);
            }
        }

        /// <summary>
        /// One DPPE aspect on an adapter whose Fuel engine keeps the display power settings.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IDPPE1 engine = Engine<IDPPE1>(adapter);
            // With no engine of this kind, the check result is unknown and no aspect is made.
            return engine == null ? CheckType.CheckType_Unknown : Place(adapter, new RT_FuelDPPE(adapter, engine));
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
            DPPESetting[] settings = Engine_.GetSettings();
            for (int i = 0; i < Current.Length; i++)
            {
                // Only the values are refreshed; defaults, limits and steps keep what the
                // constructor read.
                Current[i].SetValue(settings[i].Value);
            }
            PlanName.SetValue(Engine_.PowerPlanName);
            PlanGUID.SetValue(Engine_.PowerPlanGUID);
            BasedOnGUID.SetValue(Engine_.PowerPlanGUID);
            DoCancel();
        }

        protected override void DoApply()
        {
            for (int i = 0; i < Current.Length; i++)
            {
                // Only settings with a request not yet applied are sent. For example, a request of
                // 600 on setting 2 calls SetSetting(2, 600), and the other settings are left
                // alone.
                if (S.DPPESettings[i].UnApplied())
                {
                    Engine_.SetSetting(i, S.DPPESettings[i].Want.Requested);
                }
            }
            // Reads back every setting, not just the changed ones, so Current matches the engine
            // after each apply.
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            return new SFuelDPPE(S);
        }
    }
}
