/*
 * Declares the settings contract, which joins four base interfaces and adds a single parameterless
 * CheckForSLS operation.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared
{
  // ##accessibility## public
  public interface ISettings
  : VELVIVEX.CLI.Foundation.IAspect,
    VELVIVEX.CLI.Foundation.ICCAAFP,
    VELVIVEX.LOG.Foundation.IMBRO,
    VELVIVEX.CLI.Foundation.ICCAA
  {
    void CheckForSLS();
  }
}
