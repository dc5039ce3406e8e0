/*
 * Defines an aspect whose single member returns a freshly refreshed SInfoCentre value.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared
{
    public interface IInformationCentre : IAspect
    {
        SInfoCentre RefreshInformation();
    }
}
