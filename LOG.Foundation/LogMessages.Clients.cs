namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    #endregion

    /// <summary>
    /// The reports and the subscriber lists of the client castes, adapters and aspects.
    /// </summary>
    public static partial class LogMessages
    {
        public static void ReportNullObjectAndThrowException(string objectName)
        {
            LogError("Null object: " + objectName);
            throw new NullReferenceException("Null object: " + objectName);
        }

        public static void ReportExceptionAndThrowException(Exception exception)
        {
            ReportExceptionAndThrowException(exception, exception == null ? "null" : exception.Message);
        }

        /// <summary>
        /// Adds client to the subscribers of eventName under lockObject; true when it is the first, so the
        /// caller subscribes itself to the source. A null client is logged and not added.
        /// </summary>
        public static bool CombineClient(object lockObject, ref Delegate clients, Delegate client, string instanceName, string eventName)
        {
            if (null == client)
            {
                LogError("Null client of " + eventName + " in " + instanceName);
                return false;
            }
            lock (lockObject)
            {
                bool first = null == clients;
                clients = Delegate.Combine(clients, client);
                return first;
            }
        }

        /// <summary>
        /// Removes client from the subscribers of eventName; true when it was the last one, so the caller
        /// unsubscribes itself from the source.
        /// </summary>
        public static bool RemoveClient(object lockObject, ref Delegate clients, Delegate client, string instanceName, string eventName)
        {
            lock (lockObject)
            {
                if (null == clients)
                {
                    return false;
                }
                clients = Delegate.Remove(clients, client);
                return null == clients;
            }
        }
    }
}
