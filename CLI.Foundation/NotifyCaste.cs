namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A delegate for use with CCAAFPExtension.Castes.
    /// </summary>
    /// <param name="newSCaste">The new SCaste.</param>
	public delegate void NotifyCaste(SCaste newSCaste);
}
