namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An aspect as its clients see it.
    /// </summary>
    public interface IAspect : ICCAAFP, ICCAA
    {
    }

    public interface ILoggerState
    {
    }

    public interface IGetSelfCheckError
    {
    }

    public interface INoteChange
    {
    }
}
