using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Runtime
{
    /// <summary>
    /// Runtime side of the Fuel CPU P-states aspect: the range of its P-states the CPU may use plugged in (AC) and on
    /// battery (DC), its lowest and highest, in percent of its fastest P-state. The Fuel engine knows the CPU's
    /// P-states, so the aspect offers them (frequency and percentage, the same on both power sources) and not the
    /// operating system's bare percent steps; the engine refuses a range that is no P-state's or whose lowest is
    /// above its highest, and the request then returns to the range in effect. The power plan is not known here.
    /// </summary>
    public sealed class RT_FuelCPUPStates : RT_FuelAspect
    {
        private static readonly object MyAspectLock = new object();
        private readonly ICPUPStates1 Engine_;
        private readonly SFuelCPUPStates S;
        private readonly Secured<int, Value_int>[] Percentage_Current = new Secured<int, Value_int>[4];

        private RT_FuelCPUPStates(HAdapter adapter, ICPUPStates1 engine)
            : base(SFuelCPUPStates.AspectName, adapter, MyAspectLock, SFuelCaste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            Secured<int, Value_int> osMin, osMax, osStep;
            Secured<Usability, Value_Usability> osUsability, availableUsability, availableOSUsability, powerPlanUsability;
            Secured<Usability, Value_Usability>[] usabilities = new Secured<Usability, Value_Usability>[4];
            Secured<int, Value_int>[] defaults = new Secured<int, Value_int>[4];
            Secured<Dictionary<int, int>, Value_AvailableCPUPStatesDic> available, availableOS;
            Secured<string, Value_string> planName, planGUID, planGUIDDefault, basedOnGUID, basedOnGUIDDefault;
            lock (LockCCAA)
            {
                S = new SFuelCPUPStates(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out osMin, out osMax, out osStep, out osUsability,
                    out Percentage_Current[0], out defaults[0], out usabilities[0],
                    out Percentage_Current[1], out defaults[1], out usabilities[1],
                    out Percentage_Current[2], out defaults[2], out usabilities[2],
                    out Percentage_Current[3], out defaults[3], out usabilities[3],
                    out available, out availableUsability, out availableOS, out availableOSUsability,
                    out planName, out planGUID, out planGUIDDefault, out basedOnGUID, out basedOnGUIDDefault, out powerPlanUsability);
                Usability.SetValue(new Usability(true));
                Dictionary<int, int> pStates = new Dictionary<int, int>();
                foreach (int pState in engine.PStates)
                {
                    pStates[pState] = engine.Percentage(pState);
                }
                available.SetValue(pStates);
                availableOS.SetValue(pStates);
                availableUsability.SetValue(new Usability(true));
                availableOSUsability.SetValue(new Usability(true));
                osUsability.SetValue(new Usability(false));
                powerPlanUsability.SetValue(new Usability(false));
                planName.SetValue(string.Empty);
                int minAC, minDC, maxAC, maxDC;
                engine.GetLimits(out minAC, out minDC, out maxAC, out maxDC);
                int[] limits = Order(minAC, minDC, maxAC, maxDC);
                for (int i = 0; i < limits.Length; i++)
                {
                    usabilities[i].SetValue(new Usability(true));
                    defaults[i].SetValue(limits[i]);
                }
            }
        }

        /// <summary>The four limits in the order of CPUPStatesEnum (the aspect's CPUPStatesFusion).</summary>
        private static int[] Order(int minAC, int minDC, int maxAC, int maxDC)
        {
            int[] limits = new int[(int)CPUPStatesEnum.NUMBER_OF_CPUPSTATES_SETTINGS];
            limits[(int)CPUPStatesEnum.MIN_CPUPSTATES_AC] = minAC;
            limits[(int)CPUPStatesEnum.MIN_CPUPSTATES_DC] = minDC;
            limits[(int)CPUPStatesEnum.MAX_CPUPSTATES_AC] = maxAC;
            limits[(int)CPUPStatesEnum.MAX_CPUPSTATES_DC] = maxDC;
            return limits;
        }

        /// <summary>
        /// One CPU P-states aspect on an adapter whose Fuel engine knows the CPU's P-states; the defaults are the
        /// range the engine starts with.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            ICPUPStates1 engine = Engine<ICPUPStates1>(adapter);
            return engine == null ? CheckType.CheckType_Unknown : Place(adapter, new RT_FuelCPUPStates(adapter, engine));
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
            int minAC, minDC, maxAC, maxDC;
            Engine_.GetLimits(out minAC, out minDC, out maxAC, out maxDC);
            int[] limits = Order(minAC, minDC, maxAC, maxDC);
            for (int i = 0; i < limits.Length; i++)
            {
                Percentage_Current[i].SetValue(limits[i]);
            }
            DoCancel();
        }

        protected override void DoApply()
        {
            if (S.UnApplied())
            {
                CPUPStatesFusionFeature[] limits = S.CPUPStatesFusion;
                Engine_.SetLimits(limits[(int)CPUPStatesEnum.MIN_CPUPSTATES_AC].CPUPStatePercentage.Requested,
                    limits[(int)CPUPStatesEnum.MIN_CPUPSTATES_DC].CPUPStatePercentage.Requested,
                    limits[(int)CPUPStatesEnum.MAX_CPUPSTATES_AC].CPUPStatePercentage.Requested,
                    limits[(int)CPUPStatesEnum.MAX_CPUPSTATES_DC].CPUPStatePercentage.Requested);
            }
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            return new SFuelCPUPStates(S);
        }
    }
}
