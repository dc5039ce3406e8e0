namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An observer interface for Castes (via SCastes) whereby it is determined that the value they represent
    /// has changed.
    /// </summary>
	public interface IObserveCasteValueChanges
	{
        /// <summary>
        /// Determines whether change to the specified SCaste should be updated with client of the current instance.
        /// </summary>
        /// <param name="newSCaste">The new SCaste.</param>
        void NotifyeeCasteValueChanges(SCaste newSCaste);
    }
}
