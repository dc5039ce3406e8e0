using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// The Runtime as StartNow reaches it (IComponent "Runtime"): its castes are the program's S-objects,
    /// whose CLI interfaces are Doubles, so each Put and Apply the pages make is seen.
    /// </summary>
    internal sealed class Devices
    {
        internal readonly Double Runtime = Double.Of<IComponent>();
        internal readonly Dictionary<string, SCaste> Castes = new Dictionary<string, SCaste>();

        internal Devices()
        {
            Runtime.On("GetSCaste", args => Castes.ContainsKey((string)args[0]) ? Castes[(string)args[0]] : null);
        }

        internal IComponent Component
        {
            get { return Runtime.As<IComponent>(); }
        }

        /// <summary>
        /// Applies asked of the Runtime.
        /// </summary>
        internal int Applies
        {
            get { return Runtime.Count("Apply"); }
        }

        internal static Double Adapter(Dictionary<string, SAspect> aspects)
        {
            return Double.Of<IAdapter>().On("GetSAspect", args => aspects.ContainsKey((string)args[0]) ? aspects[(string)args[0]] : null);
        }
    }

    /// <summary>
    /// The A4 caste with the A4 aspect on its adapter 0, the switch and preset as given; off and Balanced
    /// by default.
    /// </summary>
    internal sealed class A4
    {
        internal readonly Double Aspect = Double.Of<IAspect>();
        internal readonly SA4 SA4;
        internal readonly SA4Caste Caste;

        internal A4(Devices devices, bool on, A4Preset preset)
        {
            SA4 = Aspect4(on, preset);

            Dictionary<string, object> adapterValues;
            Double adapter = Devices.Adapter(new Dictionary<string, SAspect> { { SA4.AspectName, SA4 } });
            SA4Adapter sAdapter = Host.Make<SA4Adapter>(out adapterValues, "name", SA4Adapter.A4_ADAPTER_NAME, "iAdapter", adapter.As<IAdapter>());
            Double caste = Double.Of<ICaste>().On("GetSAdapter", args => sAdapter).On("GetSAdapters", args => new SAdapter[] { sAdapter });
            Caste = Host.Make<SA4Caste>(out adapterValues, "iCaste", caste.As<ICaste>(), "iComponent", devices.Component);
            devices.Castes[SA4Caste.CasteName] = Caste;
        }

        /// <summary>
        /// The aspect's state as the Runtime hands it out (a new one with each update).
        /// </summary>
        internal SA4 Aspect4(bool on, A4Preset preset)
        {
            Dictionary<string, object> values;
            SA4 sA4 = Host.Make<SA4>(out values, "iAspect", Aspect.As<IAspect>());
            Host.Usable(values);
            Host.Set(values["a4StatusCurrent"], on);
            Host.Set(values["a4StatusDefault"], false);
            Host.Set(values["a4PresetCurrent"], preset);
            Host.Set(values["a4PresetDefault"], A4Preset.Balanced);
            sA4.A4Status.Want.Requested = on;
            sA4.A4PresetOption.Want.Requested = preset;
            return sA4;
        }

        /// <summary>
        /// The aspect that the page put last.
        /// </summary>
        internal SA4 Put
        {
            get { return Aspect.Put.Count == 0 ? null : (SA4)Aspect.Put[Aspect.Put.Count - 1]; }
        }
    }
}
