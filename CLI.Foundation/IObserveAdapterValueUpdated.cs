namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An observer interface for Adapters (via SAdapters) whereby it is determined that the value they represent
    /// has been updated.
    /// </summary>
	public interface IObserveAdapterValueUpdated
	{
        /// <summary>
        /// Determines whether change to the specified SAdapter should be updated with client of the current instance.
        /// </summary>
        /// <param name="newSAdapter">The new SAdapter.</param>
        void NotifyeeAdapterValueUpdated(SAdapter newSAdapter);
    }
}
