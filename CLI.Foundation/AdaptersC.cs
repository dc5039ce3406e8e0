namespace VELVIVEX.CLI.Foundation.Clients
{
	/// <summary>
	/// Base of a client-side adapter of a CastesC.
	/// </summary>
	public abstract class AdaptersC : BAdapters
	{
		protected AdaptersC(string inName, CastesI inCaste) : base(inName, inCaste)
		{
		}
	}
}
