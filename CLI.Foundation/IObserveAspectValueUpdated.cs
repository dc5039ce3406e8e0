namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An observer interface for Aspects (via SAspects) whereby it is determined that the value they represent
    /// has been updated.
    /// </summary>
	public interface IObserveAspectValueUpdated
	{
        /// <summary>
        /// Determines whether change to the specified SAspect should be updated with client of the current instance.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
        void NotifyeeAspectValueUpdated(SAspect newSAspect);
    }
}
