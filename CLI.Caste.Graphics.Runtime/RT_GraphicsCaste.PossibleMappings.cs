using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// The caste's tables of the display layouts one change away from each GPU's present one (SGraphicsCaste's
    /// AllPossibleMapping), which the Displays Manager 2 context reads to offer a display's disable, clone and
    /// replace. A layout holds a map per desktop with the displays it shows; a GPU's entry is listed under the
    /// bus-device-function of each of its adapters. They are worked out from the adapter's two controllers: the
    /// display each shows, whether both show one desktop (clone), and the connected displays the driver lets a
    /// controller take beside the other's (its possible mapping).
    /// </summary>
    public abstract partial class RT_GraphicsCaste
    {
        private readonly Secured<Usability, Value_Usability> UsabilityAllPossibleMapping;
        private readonly Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> PossibleMappingDataAddOne;
        private readonly Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> PossibleMappingDataMinusOne;
        private readonly Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> PossibleMappingDataReplaceOne;
        private readonly Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> PossibleMappingDataMinusOneAddOne;

        /// <summary>
        /// Works out the tables of the adapter's GPU again from what the adapter has just read (each adapter of a
        /// GPU reads the mapping of all its controllers), in place of that GPU's earlier entries. An adapter that
        /// shows no desktop reads no mapping and leaves them.
        /// </summary>
        internal void UpdatePossibleMappings(RT_GraphicsAdapter adapter)
        {
            if (!IsAdapterIndexValid(adapter.Index) || !adapter.Active_Current.Value.Value)
            {
                return;
            }
            List<int> gpu;
            GetAllCousins(adapter.Index, out gpu);
            gpu.Add(adapter.Index);
            List<BDF> keys = gpu.ConvertAll(i => (AdapterList[i] as RT_GraphicsAdapter).BDFInfo);
            var addOne = new List<PossibleMappingInfo>();
            var minusOne = new List<PossibleMappingInfo>();
            var replaceOne = new List<PossibleMappingInfo>();
            var minusOneAddOne = new List<PossibleMappingInfo>();
            MapInfo map = adapter.Mapping_Current.Value.Value;
            List<int> controllerAdapters = adapter.ControllerDEMAdapterIndexList.Value.Value;
            if (adapter.Present.Value.Value && 2 == map.DisplayIDList.Count && 2 <= controllerAdapters.Count)
            {
                int[] shown = { map.DisplayIDList[0].DisplayIndex, map.DisplayIDList[1].DisplayIndex };
                bool clone = Mannerism.Clone == map.Manner || Mannerism.Duplicate == map.Manner;
                // The primary desktop keeps a display: its controller is the first on the primary adapter.
                int primaryController = controllerAdapters[1] == GetPrimary() && controllerAdapters[0] != GetPrimary() ? 1 : 0;
                // A display can get a desktop of its own where the one adapter shows both, or an adapter of the GPU shows none.
                bool freeDesktop = 1 == gpu.Count || gpu.Exists(i => !(AdapterList[i] as RT_GraphicsAdapter).Active_Current.Value.Value);
                for (int c = 0; c < 2; c++)
                {
                    int other = shown[1 - c];
                    var possible = new List<int>();
                    adapter.GetControllerAllPossibleMapping(c, 1 - c, other, possible);
                    possible.RemoveAll(d => d == shown[0] || d == shown[1] || !adapter.AvailableDisplays.Exists(a => a.DisplayIndex == d && a.DisplayStatus));
                    if (-1 == shown[c])
                    {
                        foreach (int d in possible)
                        {
                            if (-1 != other) { addOne.Add(Layout(adapter, c, d, other, true)); }
                            if (-1 == other || freeDesktop) { addOne.Add(Layout(adapter, c, d, other, false)); }
                        }
                        continue;
                    }
                    if (-1 != other && (clone || c != primaryController))
                    {
                        minusOne.Add(Layout(adapter, c, -1, other, false));
                    }
                    foreach (int d in possible)
                    {
                        replaceOne.Add(Layout(adapter, c, d, other, clone));
                        minusOneAddOne.Add(Layout(adapter, c, d, other, clone));
                        if (-1 != other && (!clone || freeDesktop))
                        {
                            minusOneAddOne.Add(Layout(adapter, c, d, other, !clone));
                        }
                    }
                }
            }
            Publish(PossibleMappingDataAddOne, keys, addOne);
            Publish(PossibleMappingDataMinusOne, keys, minusOne);
            Publish(PossibleMappingDataReplaceOne, keys, replaceOne);
            Publish(PossibleMappingDataMinusOneAddOne, keys, minusOneAddOne);
            UsabilityAllPossibleMapping.SetValue(new Usability(true));
        }

        /// <summary>
        /// The layout with the controller showing the display (-1 none) and the other controller its own: one desktop
        /// with both where cloned, else a desktop each.
        /// </summary>
        private static PossibleMappingInfo Layout(RT_GraphicsAdapter adapter, int controller, int display, int other, bool clone)
        {
            var layout = new PossibleMappingInfo();
            var displays = new List<int> { display, other };
            if (1 == controller) { displays.Reverse(); }
            displays.RemoveAll(d => -1 == d);
            foreach (int d in displays)
            {
                if (!clone || 0 == layout.PossibleMapList.Count)
                {
                    layout.PossibleMapList.Add(new PossibleMapInfo());
                }
                PossibleMapInfo map = layout.PossibleMapList[layout.PossibleMapList.Count - 1];
                map.DisplayIDList.Add(adapter.AvailableDisplays.Find(a => a.DisplayIndex == d).DisplayID);
                layout.PossibleMapList[layout.PossibleMapList.Count - 1] = map;
            }
            return layout;
        }

        /// <summary>The table with the GPU's layouts under each of its adapters' bus-device-function, the other GPUs' kept.</summary>
        private static void Publish(Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> table, List<BDF> keys, List<PossibleMappingInfo> layouts)
        {
            var entries = new List<PossibleMappingInfoComb>(table.Value.Value);
            entries.RemoveAll(entry => keys.Contains(entry.BDFInfo));
            foreach (BDF key in keys)
            {
                var entry = new PossibleMappingInfoComb();
                entry.BDFInfo = key;
                entry.PossibleMappingList = layouts;
                entries.Add(entry);
            }
            table.SetValue(entries);
        }
    }
}
