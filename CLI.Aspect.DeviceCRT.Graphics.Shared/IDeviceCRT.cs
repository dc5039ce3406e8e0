/*
 * Joins four base interfaces into one contract and adds two parameterless bool-returning methods.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    public interface IDeviceCRT : VELVIVEX.CLI.Foundation.IAspect, VELVIVEX.CLI.Foundation.ICCAAFP, VELVIVEX.LOG.Foundation.IMBRO, VELVIVEX.CLI.Foundation.ICCAA
    {
        bool RevertNeeded();
        bool RevertSave();
    }
}
