namespace VELVIVEX.CLI.Foundation.Clients
{
	/// <summary>
	/// Base of a client-side aspect on an AdaptersC.
	/// </summary>
	public abstract class AspectsC : BAspects
	{
		protected AspectsC(string inName, AdaptersI inAdapter, string inSCasteName) : base(inName, inAdapter, inSCasteName)
		{
		}
	}
}
