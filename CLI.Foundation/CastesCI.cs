namespace VELVIVEX.CLI.Foundation.Clients
{
	/// <summary>
	/// A caste as the client (dashboard, wizard) side holds it.
	/// </summary>
	public interface CastesCI : CastesI
	{
	}
}
