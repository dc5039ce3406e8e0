/*
 * Logging helpers that all format their entries through Write as a single line: local time to the
 * millisecond, Services.Name, the kind and the message. When this domain's Services is a remote
 * parent, the line goes there and nowhere else. Otherwise it goes to Trace and is appended to the
 * log file. The Report...AndThrow helpers log before throwing, so the entry exists even if the
 * caller catches the exception.
 */
namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using System.Diagnostics;
    using System.IO;
    #endregion

    /// <summary>
    /// Writes the program's log: one line an entry, in ACE.log under the local application data folder.
    /// </summary>
    public static partial class LogMessages
    {
        private static readonly object lockLog = new object();

        public static void LogError(string message)
        {
            Write("Error", message);
        }

        public static void LogDebug(string message)
        {
            Write("Debug", message);
        }

        public static void Exception(Exception exception)
        {
            // A null exception is logged as the word null instead of failing.
            Write("Exception", exception == null ? "null" : exception.ToString());
        }

        public static void Exception(Exception exception, string message)
        {
            Write("Exception", message + ": " + (exception == null ? "null" : exception.ToString()));
        }

        public static void ReportNullArgumentAndThrowException(string argumentName)
        {
            LogError("Null argument: " + argumentName);
            // The throw always follows the log line, so callers never continue past these helpers.
            throw new ArgumentNullException(argumentName);
        }

        public static void ReportErrorAndThrowException(string message)
        {
            LogError(message);
            throw new ApplicationException(message);
        }

        public static void ReportExceptionAndThrowException(Exception exception, string message)
        {
            Exception(exception, message);
            throw new ApplicationException(message, exception);
        }

        /// <summary>
        /// Logs that an object the caller needed was missing; the caller goes on.
        /// </summary>
        public static void ReportNullObject(string objectName)
        {
            LogError("Null object: " + objectName);
        }

        /// <summary>
        /// A domain whose Services came from another domain logs through that domain's Services.
        /// </summary>
        internal static void Write(string kind, string message)
        {
            // Services.Name is placed in every line so that entries from different domains in the
            // same file can be told apart.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + Services.Name + " " + kind + ": " + message;
            if (Services.thisServices != null && Services.thisServices.IsRemoteParent)
            {
                Services.thisServices.WriteLine(line);
                return;
            }
            Trace.WriteLine(line);
            // This static lock serialises appends within this domain, so lines from different
            // threads are not written at the same time.
            lock (lockLog)
            {
                // I/O and access errors are swallowed so logging never throws; such an entry then
                // reaches only Trace. The path is built by plain concatenation, so the file lands
                // inside the folder only when LocalAppDataPath ends with a separator.
                try
                {
                    File.AppendAllText(Services.LocalAppDataPath + "ACE.log", line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
