using System;
using System.Collections;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Base class for entity
    /// </summary>
    public abstract class Subject
    {
        #region Fields        

        /// <summary>
        /// List of observers
        /// </summary>
        protected ArrayList IObservers = new ArrayList();

        #endregion

        #region Public methods

        /// <summary>
        /// Attach observer
        /// </summary>
        /// <param name="newIObserver">New observer</param>
        public void Attach(IObserver newIObserver)
        {
            // Duplicates are not rejected, so an observer attached twice is updated twice.
            IObservers.Add(newIObserver);
        }

        /// <summary>
        /// Dettach observer
        /// </summary>
        /// <param name="detachIObserver">Observer</param>
        public void Detach(IObserver detachIObserver)
        {
            // ArrayList.Remove drops only the first match and does nothing when the observer is
            // absent.
            IObservers.Remove(detachIObserver);
        }

        /// <summary>
        /// Notify
        /// </summary>
        public void Notify()
        {
            // Observers must not attach or detach during notification, because changing the
            // ArrayList while enumerating throws InvalidOperationException.
            foreach (IObserver observer in IObservers)
            {
                observer.Update();
            }
        }

        /// <summary>
        /// LoadResources
        /// </summary>
        public void LoadResources()
        {
            foreach (IObserver observer in IObservers)
            {
                observer.LoadResources();
            }
        }

        #endregion
    }
}
