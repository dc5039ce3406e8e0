/*
 * Combines several aspect interfaces into the grid aspect contract and adds a request to refresh.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
    public interface IHydraGrid : IAspect, ICCAAFP, IMBRO, ICCAA {
        void RequestRefresh();
    }

} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
