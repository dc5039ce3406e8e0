namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives

	using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// This class holds a routine and its arguments waiting in the queue server.
    /// </summary>  
    public sealed class QueueServerObject
    {
        /// <summary>
        /// The routine also serves as the async state passed to BeginInvoke, so EndEntry can call
        /// EndInvoke on it.
        /// </summary>
        public readonly QueueServerRoutine routine;
        /// <summary>
        /// Passed as the single argument to the routine; may be null, since it is stored without
        /// checks.
        /// </summary>
        public readonly object[] arguments;

        /// <summary>
        /// A constructor that takes a routine and its arguments as parameters.
        /// </summary>
        /// <param name="routineIn">The routine to be executed.</param>
        /// <param name="argumentsIn">The arguments passed to the routine.</param>
        public QueueServerObject(QueueServerRoutine routineIn, object[] argumentsIn)
        {
            routine = routineIn;
            arguments = argumentsIn;
        }
    }
}
