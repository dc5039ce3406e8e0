/*
 * Declares a single parameterless method, RequestRefresh, for implementers.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    public interface IMDProp
    {
        void RequestRefresh();
    }
}
