/*
 * Keeps A4 on/off and preset in step with an IA4_1 engine. Check creates the aspect only when the
 * adapter exposes that engine. The constructor builds the SA4 state under the lock, keeping the
 * current-value handles it hands back and seeding usability and defaults. Refresh copies the
 * engine's values into the current values. Apply writes only unapplied requests and then reads the
 * engine back. Get hands out a copy of the state.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.A4.A4.Runtime
{
    /// <summary>
    /// Runtime side of A4 smart sleep: whether it is on (off by default) and its preset (balanced by default), as the
    /// platform's power engine keeps them.
    /// </summary>
    public sealed class RT_A4 : RT_FuelAspect
    {
        /// <summary>
        /// Static, so every RT_A4 instance shares this one lock.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        private readonly IA4_1 Engine_;
        private readonly SA4 S;
        private readonly Secured<bool, Value_bool> Status_Current;
        private readonly Secured<A4Preset, Value_A4Preset> Preset_Current;

        private RT_A4(HAdapter adapter, IA4_1 engine)
            : base(SA4.AspectName, adapter, MyAspectLock, SA4Caste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            Secured<bool, Value_bool> statusDefault;
            Secured<A4Preset, Value_A4Preset> presetDefault;
            Secured<Usability, Value_Usability> statusUsability, presetUsability;
            // The state and its value handles are assigned under the aspect lock, and the
            // usability and default handles are used only inside it.
            lock (LockCCAA)
            {
                S = new SA4(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out Status_Current, out statusDefault, out statusUsability, out Preset_Current, out presetDefault, out presetUsability);
                Usability.SetValue(new Usability(true));
                statusUsability.SetValue(new Usability(true));
                presetUsability.SetValue(new Usability(true));
                statusDefault.SetValue(false);
                presetDefault.SetValue(A4Preset.Balanced);
            }
        }

        /// <summary>
        /// One A4 aspect on an adapter whose power engine runs A4.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IA4_1 engine = Engine<IA4_1>(adapter);
            // Unknown when there is no engine; otherwise whatever Place reports.
            return engine == null ? CheckType.CheckType_Unknown : Place(adapter, new RT_A4(adapter, engine));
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
            Status_Current.SetValue(Engine_.Enabled);
            // The engine keeps the preset as an int, so it is cast to the enum here and back to
            // int in DoApply.
            Preset_Current.SetValue((A4Preset)Engine_.Preset);
            DoCancel();
        }

        protected override void DoApply()
        {
            // Only features with unapplied requests are written to the engine; untouched features
            // are left as the engine has them.
            if (S.A4Status.UnApplied()) { Engine_.Enabled = S.A4Status.Want.Requested; }
            if (S.A4PresetOption.UnApplied()) { Engine_.Preset = (int)S.A4PresetOption.Want.Requested; }
            // Reads the engine back, so the current values show what it actually took.
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            // Clients get a copy built by the copy constructor, never the live state.
            return new SA4(S);
        }
    }
}
