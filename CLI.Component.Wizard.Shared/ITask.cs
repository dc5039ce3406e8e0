/*
 * Contract for a wizard task: its menu icon, title and description, the aspect that holds it, and
 * the step the wizard opens first.
 */
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public interface ITask : INamed
	{
		void PrepareTask();

		Image MenuIcon { get; }
		string Title { get; }
		string[] Description { get; }
		IWZAspect IWZAspect { get; }
		IStep FirstStep { get; }

		void DiscontinueTask();
	}
}
