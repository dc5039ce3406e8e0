using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	/// <summary>
	/// An adapter of a wizard caste. WZAspect requires it of its adapter.
	/// </summary>
	public interface IWZAdapter : HAdapter
	{
		void Initialize_Client();
		void Destroy_Client();

		/// <summary>
		/// The runtime adapter's updates, on the wizard window's thread.
		/// </summary>
		event NotifyCCAA ValueUpdated;
	}
}
