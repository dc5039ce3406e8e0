namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An interface that implements: INamed, ILoggerState, IGetSelfCheckError, and INoteChange.
    /// </summary>
    public interface CCAAFPI : INamed, ILoggerState, IGetSelfCheckError, INoteChange
    {
    }

}
