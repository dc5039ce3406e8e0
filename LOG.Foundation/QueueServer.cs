namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives

    using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// This class is used to provide the management of queued server threads.
    /// </summary>  
    public sealed class QueueServer
    {
        #region Constructors

        /// <summary>
        /// A constructor that does not require any parameters.
        /// </summary>
        public QueueServer()
        {
            // Every access to queueList goes through this lock, including the completion callback
            // running on a pool thread.
            this.lockQueueServerObject = new object();

            this.queueList = new ArrayList();

            // Created once so every BeginInvoke reuses the same completion handler.
            this.callback = new AsyncCallback(this.EndEntry);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This is the method that destroys this instance of the Queue Server.
        /// </summary>
        public void Destroy()
        {
            lock (this.lockQueueServerObject)
            {
                this.queueList.Clear();

                // Setting the list to null marks the server as destroyed; later entries are
                // ignored and a job still running does not start another.
                this.queueList = null;
            }
        }

        /// <summary>
        /// Enter a new entry into the queue server that will perform the method 
        /// passed to it.
        /// </summary>
        /// <param name="routine">The routine that processes the queue item</param>
        /// <param name="arguments">The arguments passed to the routine</param>
        public void NewEntry(QueueServerRoutine routine, object[] arguments)
        {
            try
            {
                lock (this.lockQueueServerObject)
                {
                    if (this.queueList != null)
                    {
                        // The head of the list is the job currently running, so a job stays queued
                        // until its completion removes it.
                        QueueServerObject queueServerObject = new QueueServerObject(routine, arguments);

                        // Add to the end of the list.
                        this.queueList.Add(queueServerObject);

                        // If this is the only item in the list
                        if (1 >= this.queueList.Count)
                        {
                            // Start the call.
                            routine.BeginInvoke(arguments, this.callback, routine);
                        }

                        queueServerObject = null;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors from queuing or from starting the routine are reported rather than thrown
                // to the caller.
                Services.Exception(exception);
            }
        }  

        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used after the job that issued the begin is completed.
        /// </summary>
        /// <param name="target">The result that was created and passed to this method.
        /// </param>
        private void EndEntry(IAsyncResult target)
        {
            QueueServerRoutine queueServerRoutine;
            QueueServerObject queueServerObject;

            try
            {
                lock (this.lockQueueServerObject)
                {
                    if (target != null)
                    {
                        queueServerRoutine = target.AsyncState as QueueServerRoutine;

                        if (queueServerRoutine != null)
                        {
                            // EndInvoke rethrows any exception from the routine; it is reported
                            // here so the dequeue below still runs and the next job starts.
                            try
                            {
                                queueServerRoutine.EndInvoke(target);
                            }
                            catch (Exception routineException)
                            {
                                Services.Exception(routineException);
                            }

                            if (this.queueList != null)
                            {
                                // Removes the job that just finished; the next one is then at
                                // index 0.
                                this.queueList.RemoveAt(0);

                                if (this.queueList.Count != 0)
                                {
                                    queueServerObject = this.queueList[0] as QueueServerObject;

                                    if (Services.Debugging)
                                    {
                                        Services.LogDebug("QueueSever get the top list adds delegate : " + Convert.ToString(queueServerObject.routine.Target) + " to queue list");                                    
                                    }
                                    // Starts the next job only after the previous one has ended,
                                    // keeping execution strictly one after another.
                                    queueServerObject.routine.BeginInvoke(queueServerObject.arguments, this.callback, queueServerObject.routine);

                                    queueServerObject = null;
                                }
                            }
                        }
                        else
                        {
                            Services.LogError("Delegate was not of type QueueServerRoutine. It is: " + queueServerRoutine.Target.ToString());
                        }   
                    }
                    else
                    {
                        Services.LogError("Null Parameters: ");
                    }
                }
            }
            catch (Exception exception)
            {
                // Falls back from the async state to the result object to a fixed text, so some
                // description is always available.
                string errorMessage = target != null ? target.AsyncState != null ? target.AsyncState.ToString() : target.ToString() : "Null";

                // Exceptions here are only reported when debugging is enabled.
                if (Services.Debugging)
                {
                    Services.Exception(exception, errorMessage);
                }
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Object used for lock keyword
        /// </summary>
        private object lockQueueServerObject;

        /// <summary>
        /// This is the list is used to store the queue items waiting.
        /// </summary>
        private ArrayList queueList;

        /// <summary>
        /// This is the callback method that is called at the end of processing a queue item.
        /// </summary>
        private AsyncCallback callback;

        #endregion
    }
}
