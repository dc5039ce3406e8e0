/*
 * Shows a shared colour correction form for a tree page through the inherited host view model.
 * DoShow requires the args stored by Initialize_Client, though it does not pass them to the form.
 * The static form is created on the first show and kept by every instance until Cleanup_Client
 * disposes and clears it.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal sealed class DB_DeviceLCDColourCorrectionControl : DB_DeviceLCDControl
	{
		#region Data
			private static DevicePropertyColourCorrectionForm MainForm;
		#endregion

		public DB_DeviceLCDColourCorrectionControl(string name_)
			: base(name_)
		{
		}

		protected sealed override void DoShow(IDBTreePage nodeToShow_)
		{
			if(nodeToShow_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
			if(deviceLCDControlArgs == null) LogMessages.ReportNullObjectAndThrowException("deviceLCDControlArgs");

			// It is built with the host view model of the first instance to show it, and later
			// instances reuse it.
			if(MainForm == null) MainForm = new DevicePropertyColourCorrectionForm(DBPageWinformHostViewModel_);
			if(DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.IDBPageForm = MainForm;
				DBPageWinformHostViewModel_.Show(nodeToShow_);
			}
		}

		protected sealed override void DoHide(IDBTreePage nodeToHide_)
		{
			if(nodeToHide_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
			if(DBPageWinformHostViewModel_ != null) DBPageWinformHostViewModel_.Hide(nodeToHide_);
		}

		internal static void Cleanup_Client()
		{
			if(MainForm != null)
			{
				MainForm.Dispose();
				MainForm = null;
			}
		}

		/// <summary>
		/// The static form is released only by Cleanup_Client, not here.
		/// </summary>
		protected internal sealed override void Control_Destroy()
		{
			// do nothing here...
		}
	}
}
