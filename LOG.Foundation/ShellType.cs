namespace VELVIVEX.LOG.Foundation
{
    /// <summary>
    /// The kind of program a domain's Services were initialised for.
    /// </summary>
    public enum ShellType
    {
        Client,
        Server,
        Load
    }

    /// <summary>
    /// A routine that a QueueServer runs on a pool thread.
    /// </summary>
    public delegate void QueueServerRoutine(object[] arguments);
}
