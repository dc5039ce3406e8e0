using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    /// <summary>
    /// The displays of the graphics caste as a display manager sees them, over the adapters its runtime
    /// connector was last updated with.
    /// </summary>
    public interface IDisplayManagerCCAAContext
    {
        /// <summary>The enabled displays of the active adapters on the same GPU (PCI location) as the adapter.</summary>
        ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex);
    }

    public sealed class DisplayManagerCCAANContext : IDisplayManagerCCAAContext, IRuntimeConnector
    {
        private List<SGraphicsAdapter> Adapters_ = new List<SGraphicsAdapter>();

        public DisplayManagerCCAANContext(out IRuntimeConnector iRuntimeConnector)
        {
            iRuntimeConnector = this;
        }

        public void Update(SCaste sCaste, List<SGraphicsAdapter> sAdapters, IGraphicsCaste iGraphicsCaste)
        {
            Adapters_ = new List<SGraphicsAdapter>(sAdapters);
        }

        public void Reset()
        {
            Adapters_ = new List<SGraphicsAdapter>();
        }

        /// <summary>Nothing this context holds has changed in the runtime: it only reads the adapters.</summary>
        public void SendGraphicsCasteValueChanged()
        {
        }

        public ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex)
        {
            List<DisplayInfo> enabled = new List<DisplayInfo>();
            SGraphicsAdapter gpu = Adapters_.Find(adapter => adapter != null && adapter.Index == adapterIndex);
            foreach (SGraphicsAdapter adapter in Adapters_)
            {
                if (gpu != null && adapter != null && adapter.Active && adapter.BDF.Equals(gpu.BDF))
                {
                    foreach (DisplayInfo display in adapter.DisplaysManagerInfo.GetAvailableDisplays())
                    {
                        if (display.AdapterIndex == adapter.Index && display.DisplayStatus)
                        {
                            enabled.Add(display);
                        }
                    }
                }
            }
            return new ReadOnlyCollection<DisplayInfo>(enabled);
        }
    }
}
