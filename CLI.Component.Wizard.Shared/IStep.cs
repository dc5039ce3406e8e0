/*
 * Contract for one wizard page. A step has a title, description lines and a banner, links to the
 * steps before and after it, and is shown and hidden for the task that owns it.
 */
using System;

using System.Drawing;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public interface IStep : INamed
	{
		#region Faces

		void PrepareStep();
		void UpdateStep();

		#endregion Faces

		#region Properties

		string Title { get; }
		string[] Description { get; }
		Image Banner { get; }

		IStep NextStep { get; }
		IStep PrevStep { get; }
		Boolean NextStepIsAvailable { get; }

		#endregion Properties

		#region Behaviors

		void ShowStep(ITask iTask_);
		void HideStep(ITask iTask_, Boolean movingForward_);

		#endregion Behaviors
	}
}
