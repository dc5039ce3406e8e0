/*
 * Shows a DeviceLCDAttributes form for a tree page through the inherited host view model. The form
 * sits in a static field, so the first DoShow builds it and every instance of this control then
 * shares it until the static Cleanup_Client disposes and clears it.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal sealed class DB_DeviceLCDAttributesControl : DB_DeviceLCDControl
	{
		#region Data
			private static DeviceLCDAttributes MainForm;
		#endregion

		internal DB_DeviceLCDAttributesControl(string name_)
			: base(name_)
		{
		}

		protected sealed override void DoShow(IDBTreePage nodeToShow_)
		{
			if(nodeToShow_ is null) LogMessages.ReportNullArgumentAndThrowException(nameof(nodeToShow_));
			if(deviceLCDControlArgs is null) LogMessages.ReportNullObjectAndThrowException(nameof(deviceLCDControlArgs));
			// A missing aspect is taken from the shown node before the form is built from these
			// args.
			if(deviceLCDControlArgs.iDBAspect is null) deviceLCDControlArgs.iDBAspect = nodeToShow_.IDBAspect;

			// The form keeps the args and host view model of whichever instance showed first;
			// later instances reuse it.
			if(MainForm is null) MainForm = new DeviceLCDAttributes(deviceLCDControlArgs, DBPageWinformHostViewModel_);
			if(DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.IDBPageForm = MainForm;
				DBPageWinformHostViewModel_.Show(nodeToShow_);
			}
		}

		protected sealed override void DoHide(IDBTreePage nodeToHide_)
		{
			if(nodeToHide_ is null) LogMessages.ReportNullArgumentAndThrowException(nameof(nodeToHide_));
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
		/// There is nothing per instance to release, because the form is static and freed by
		/// Cleanup_Client.
		/// </summary>
		protected internal sealed override void Control_Destroy()
		{
			// do nothing here...
		}
	}
}
