namespace VELVIVEX.LOG.Foundation
{
    /// <summary>
    /// The kind of a log message.
    /// </summary>
    public enum MessageType
    {
        Warning,
        Exception
    }
}
