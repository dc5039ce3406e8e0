namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An observer interface for Adapters (via SAdapters) whereby it is determined that the value they represent
    /// has changed.
    /// </summary>
	public interface IObserveAdapterValueChanges
	{
        /// <summary>
        /// Determines whether changes for the specified SAdapter should be updated with client of the current
        /// instance.
        /// </summary>
        /// <param name="newSAdapter">The new SAdapter.</param>
        void NotifyeeAdapterValueChanges(SAdapter newSAdapter);
    }
}
