namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An observer interface for Aspects (via SAspects) whereby it is determined that the value they represent
    /// has changed.
    /// </summary>
	public interface IObserveAspectValueChanges
	{
        /// <summary>
        /// Determines whether changes for the specified SAspect should be updated with client of the current instance.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
        void NotifyeeAspectValueChanges(SAspect newSAspect);
    }
}
