namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A delegate for use with CCAAFPExtension.Aspects.
    /// </summary>
    /// <param name="newSAspect">The new SAspect.</param>
	public delegate void NotifyAspect(SAspect newSAspect);
}
