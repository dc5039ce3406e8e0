using System;
namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// <para>A recoverable CLI Exception.
    /// </summary>
    public class RecoverableCLIException :
        ApplicationException
    {
        /// <summary>
        /// Used only by the parameterless constructor as its message.
        /// </summary>
        private static string _DefaultExceptionString = "CLI Exception";

        // Default exception constructor
        // Constructs and initializes a new instance of the
        // RecoverableCLIException class.
        /// <summary>
        /// <para>Construct using the default message.
        /// </summary>
        public RecoverableCLIException()
            : base(_DefaultExceptionString) { return; }

        // Overloaded exception constructor
        /// <summary>
        /// <para>Construct using the specified message.
        /// </summary>
        public RecoverableCLIException(String message)
            : base(message) { return; }

        // Overloaded constructor
        /// <summary>
        /// <para>Construct using the specified message and an inner exception.
        /// </summary>
        public RecoverableCLIException(String message, Exception inner)
            : base(message, inner) { return; }
    }

    /// <summary>
    /// <para>An unrecoverable CLI Exception.
    /// </summary>
    public class UnrecoverableCLIException :
        ApplicationException
    {
        /// <summary>
        /// Used only by the parameterless constructor as its message.
        /// </summary>
        private static string DefaultExceptionString = "CLI Exception";

        // Default exception constructor
        // Constructs and initializes a new instance of the
        // UnrecoverableCLIException class.
        /// <summary>
        /// <para>Construct using the default message.
        /// </summary>
        public UnrecoverableCLIException()
            : base(DefaultExceptionString) { return; }

        // Overloaded exception constructor
        /// <summary>
        /// <para>Construct using the specified message.
        /// </summary>
        public UnrecoverableCLIException(String message)
            : base(message) { return; }

        // Overloaded constructor
        /// <summary>
        /// <para>Construct using the specified message and an inner exception.
        /// </summary>
        public UnrecoverableCLIException(String message, Exception inner)
            : base(message, inner) { return; }
    }
}
