/*
 * Contract for the wizard form: restarting, refreshing the current task or step, tooltips and
 * skinning for controls, and running work as a pair of callbacks.
 */
using System;

using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public interface IWZForm : IForm
	{
		void StartOver();

		void UpdateTask();
		void UpdateStep();

		void AddToolTip(Control control_, String tip_);
		void ReSkinPictureBox(PictureBox pictureBox_);

		void FixUnicodeTextOnControl(Control control_);

		void Run(WorkerThread run_, WorkerThread cleanUp_);
	}

	/// <summary>
	/// Callback shape that Run takes: no arguments and no result.
	/// </summary>
	public delegate void WorkerThread();
}
