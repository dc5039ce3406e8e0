using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	/// <summary>
	/// A wizard component: the client component whose castes are wizard castes. WZCaste requires it.
	/// </summary>
	public interface IWZ : HClientComponent
	{
	}
}
