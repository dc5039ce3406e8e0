namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A delegate for use with CCAAFPExtension.Adapters.
    /// </summary>
    /// <param name="newSAdapter">The new SAdapter.</param>
	public delegate void NotifyAdapter(SAdapter newSAdapter);
}
