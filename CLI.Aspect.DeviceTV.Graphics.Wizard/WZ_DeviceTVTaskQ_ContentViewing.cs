using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
	/// <summary>
	/// Quick task that wraps the content-viewing step and re-shows it whenever a newer device
	/// setting arrives while the task is connected.
	/// </summary>
	internal sealed class WZ_DeviceTVTaskQ_ContentViewing : Task
	{
		#region Constructors and Destructors

		/// <summary>
		/// Constructor. Creates the steps in this task.
		/// </summary>
		internal WZ_DeviceTVTaskQ_ContentViewing(IWZAspect iWZAspect_, StringHolder s_)  :  base(myName)
		{
			if ( null == iWZAspect_  ) LogMessages.ReportNullArgumentAndThrowException("IWZAspect");
			if (null == s_) LogMessages.ReportNullArgumentAndThrowException("stringHolder");

			IWZAspect_ = iWZAspect_;

			// Title
			Title_ = s_.lblStrContentViewingTaskTitle.Text;

			// Description
			Description_ = new string[] { s_.lblStrContentViewingTaskDescription.Text };

			// Steps
			if (this.IWZAspect.SAspect.Active)
			{
				// The step and the change handler exist only when the aspect is active at
				// construction; otherwise FirstStep_ stays unset and the delegate stays null.
				step1 = new WZ_Step_ContentViewing(s_);
				step1.Initialize(null, null);
				FirstStep_ = step1;



				// fetch initial value and register a delegate to be notified about changes
				deviceTVNotifyAspectValueChanges = new NotifyCCAA(AspectValueChangesHandler);
				// Seeded with the current setting so the first notification is only acted on if it
				// is newer than this one.
				oldSAspect = IWZAspect.SAspect;
			}
		}

		internal void Destroy_WZ()
		{
		}


		// We have it as a separate method, so the conn between the GOC wizard manager and static
		//   class are broken. This leads to a cleaner "restart" if the user goes back to the main
		//   screen. Object dies before our static methods execute, and we have a clean slate.
		internal static void Cleanup_WZ()
		{
			WZ_Step_ContentViewing.Cleanup();
		}
		#endregion


		#region Private methods and properties

		private void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_)
		{
			// The cast yields null for a non-SAspect argument, and IsNewerThan would then be
			// called on null.
			SAspect newSAspect = newSCCAA_ as SAspect;
			if (newSAspect.IsNewerThan(oldSAspect))
			{
				// It is possible that our Wizard wasn't open when this new SAspect came down; we still need to cache it
				oldSAspect = newSAspect;
				
				// Update, if necessary
				if (null != FirstStep_)
				{
					// Re-showing the step makes it re-read the cached newer setting.
					FirstStep_.ShowStep(this);
				}
				// otherwise we just remember; we'll handle the notify when we open up Wizard
			}
		}
		private bool connected;
		#endregion


		#region Protected Methods and Properties

		/// <summary>
		/// Subscribes to value changes; calling it twice without DiscontinueTask in between throws,
		/// so each PrepareTask needs exactly one matching DiscontinueTask.
		/// </summary>
		public sealed override void PrepareTask()
		{
			if (!connected)
			{
				connected = true;
				// Subscribes the delegate created in the constructor; it is null when the aspect
				// was inactive at construction.
				IWZAspect.ValueChanges += deviceTVNotifyAspectValueChanges;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>
		/// Unsubscribes; calling it while not connected throws, so it must only follow a successful
		/// PrepareTask.
		/// </summary>
		public sealed override void DiscontinueTask()
		{
			if (connected)
			{
				connected = false;
				IWZAspect.ValueChanges -= deviceTVNotifyAspectValueChanges;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
			}
		}
		#endregion


		#region Private properties

		private readonly WZ_Step_ContentViewing step1;
		private readonly NotifyCCAA deviceTVNotifyAspectValueChanges;
		private SAspect oldSAspect;
		#endregion


		#region Public properties

        internal const string	myName = "ContentViewing QuickTask";
		#endregion
	}
}
