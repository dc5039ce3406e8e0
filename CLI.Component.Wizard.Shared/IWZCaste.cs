using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	/// <summary>
	/// A caste of a wizard component; the wizard form sets up and tears down its client part.
	/// </summary>
	public interface IWZCaste : HCaste
	{
		void Initialize_Client();
		void Destroy_Client();
	}
}
