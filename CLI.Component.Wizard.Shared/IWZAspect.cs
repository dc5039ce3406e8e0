/*
 * Contract for a wizard aspect. It extends the client aspect with menu text and an icon, a panel
 * for plugged-in content, three task lists and a change event.
 */
using System;

using System.Drawing;

using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public interface IWZAspect : IClientAspect
	{
		#region Attributes

		event NotifyCCAA ValueChanges;

		String MenuText { get; }

		Image MenuIcon { get; }

		Panel PlugInPanel { get; }

		ITask[] QuickTasks { get; }
		ITask[] EasyTasks { get; }
		ITask[] ExportedTasks { get; }

		#endregion Attributes
	}
}
