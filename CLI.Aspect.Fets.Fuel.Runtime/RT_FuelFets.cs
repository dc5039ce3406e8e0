/*
 * Shows each power switch of the adapter's Fuel engine as a feature with a wanted on/off state for
 * AC and one for DC. Check creates the aspect only when the engine exists and reports at least one
 * switch. The constructor then builds the shared state under the aspect lock, marks every switch
 * usable, sets both defaults to on, and fills in each switch's index, class IDs, name and
 * description. DoRefresh reads the live AC and DC states; DoApply sends only the switches with
 * unapplied changes to the engine and then refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Runtime
{
    /// <summary>
    /// Runtime side of the Fuel FETs aspect: for each component power switch (FET) the Fuel engine has, its index,
    /// PCI class, name and description, and whether the component is powered plugged in (AC) and on battery (DC),
    /// powered on both by default.
    /// </summary>
    public sealed class RT_FuelFets : RT_FuelAspect
    {
        /// <summary>
        /// Static, so every instance on every adapter shares one lock.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        private readonly IFets1 Engine_;
        private readonly SFuelFets S;
        private readonly Dictionary<int, Secured<Usability, Value_Usability>> Usabilities;
        private readonly Dictionary<int, Secured<bool, Value_bool>> AC_Current, AC_Default, DC_Current, DC_Default;
        private readonly Dictionary<int, Secured<int, Value_int>> Indexes;
        private readonly Dictionary<int, Secured<byte, Value_byte>> ClassIDs, SubClassIDs;
        private readonly Dictionary<int, Secured<string, Value_string>> Names, Descriptions;

        private RT_FuelFets(HAdapter adapter, IFets1 engine, FetState[] fets)
            : base(SFuelFets.AspectName, adapter, MyAspectLock, SFuelCaste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            // Maps each list position to the engine's switch index; for example, position 0 maps
            // to 3 if the first switch reported has index 3.
            Hashtable fetIndexes = new Hashtable();
            for (int i = 0; i < fets.Length; i++)
            {
                fetIndexes[i] = fets[i].Fet.Index;
            }
            // The state and all of its values are created and set inside LockCCAA.
            lock (LockCCAA)
            {
                S = new SFuelFets(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver, fets.Length, fetIndexes,
                    out Usabilities, out AC_Current, out AC_Default, out DC_Current, out DC_Default, out Indexes, out ClassIDs, out SubClassIDs,
                    out Names, out Descriptions);
                Usability.SetValue(new Usability(true));
                // Values are keyed by list position, not by the switch's engine index.
                for (int i = 0; i < fets.Length; i++)
                {
                    Usabilities[i].SetValue(new Usability(true));
                    AC_Default[i].SetValue(true);
                    DC_Default[i].SetValue(true);
                    Indexes[i].SetValue(fets[i].Fet.Index);
                    ClassIDs[i].SetValue(fets[i].Fet.ClassID);
                    SubClassIDs[i].SetValue(fets[i].Fet.SubClassID);
                    Names[i].SetValue(fets[i].Fet.Name);
                    Descriptions[i].SetValue(fets[i].Fet.Description);
                }
            }
        }

        /// <summary>
        /// One FETs aspect on an adapter whose Fuel engine has power switches.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IFets1 engine = Engine<IFets1>(adapter);
            // A missing engine counts as having no switches, so in both cases Check returns
            // CheckType_Unknown and places no aspect.
            FetState[] fets = engine == null ? new FetState[0] : engine.GetFets();
            return fets.Length == 0 ? CheckType.CheckType_Unknown : Place(adapter, new RT_FuelFets(adapter, engine, fets));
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
            FetState[] fets = Engine_.GetFets();
            // Stops at the shorter of the engine's list and the count fixed at construction; extra
            // switches from the engine are ignored, and a shorter list leaves the remaining
            // current values as they were.
            for (int i = 0; i < fets.Length && i < S.NumberOfFets.Value.Current; i++)
            {
                AC_Current[i].SetValue(fets[i].AC);
                DC_Current[i].SetValue(fets[i].DC);
            }
            DoCancel();
        }

        protected override void DoApply()
        {
            for (int i = 0; i < S.NumberOfFets.Value.Current; i++)
            {
                FetsFeature fet = S.GetFets(i);
                if (fet.UnApplied())
                {
                    // The engine is addressed by the switch's stored index and gets both the
                    // requested AC and DC states, even if only one of them changed.
                    Engine_.SetFet(fet.Index.Current, fet.ACWant.Requested, fet.DCWant.Requested);
                }
            }
            // Reads the states again so the current values show what the engine now reports.
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            // Returns a new state built from the live one.
            return new SFuelFets(S);
        }
    }
}
