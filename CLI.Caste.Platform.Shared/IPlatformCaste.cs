using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Platform.Shared
{
    /// <summary>
    /// The platform caste as its clients and aspects reach it.
    /// </summary>
    public interface IPlatformCaste : ICaste, ICCAAFP, IMBRO
    {
    }

    /// <summary>
    /// The platform adapter as its clients and aspects reach it.
    /// </summary>
    public interface IPlatformAdapter : IAdapter, ICCAAFP, IMBRO
    {
    }
}
