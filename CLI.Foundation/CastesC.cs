namespace VELVIVEX.CLI.Foundation.Clients
{
	/// <summary>
	/// Base of a client-side caste: a BCastes whose aspects are the client views of the caste.
	/// </summary>
	public abstract class CastesC : BCastes, CastesCI
	{
		protected CastesC(string inName, ComponentsI inComponent) : base(inName, inComponent)
		{
		}
	}
}
