using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
    /// <summary>
    /// The HydraVision caste as its clients and aspects reach it.
    /// </summary>
    public interface IHVCaste : ICaste, ICCAAFP, IMBRO
    {
    }

    /// <summary>
    /// The HydraVision sample adapter as its clients and aspects reach it.
    /// </summary>
    public interface ISampleAdapter : IAdapter, ICCAAFP, IMBRO
    {
    }
}
