/*
 * Shows a shared split display form for a tree page through the inherited host view model. Unlike
 * the colour correction control, DoShow does not check the stored args. The static form is created
 * on the first show and reused by every instance until Cleanup_Client disposes it.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal sealed class DB_DeviceLCDSplitDisplayControl : DB_DeviceLCDControl
	{
		#region Data
			static DevicePropertySplitDisplayForm MainForm_;
		#endregion

		public DB_DeviceLCDSplitDisplayControl(string name_)
			: base(name_)
		{
		}

		protected sealed override void DoShow(IDBTreePage nodeToShow_)
		{
			if (nodeToShow_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow_");

			// The host view model passed here is the first caller's, and later instances reuse
			// this form.
			if(MainForm_ == null) MainForm_ = new DevicePropertySplitDisplayForm(DBPageWinformHostViewModel_);
			if (DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
				DBPageWinformHostViewModel_.Show(nodeToShow_);
			}
		}

		protected sealed override void DoHide(IDBTreePage nodeToHide_)
		{
			if (nodeToHide_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide_");
			if (DBPageWinformHostViewModel_ != null) DBPageWinformHostViewModel_.Hide(nodeToHide_);
		}

		/// <summary>
		/// Clearing the field after Dispose lets the next DoShow build a fresh form.
		/// </summary>
		internal static void Cleanup_Client()
		{
			if (MainForm_ != null)
			{
				MainForm_.Dispose();
				MainForm_ = null;
			}
		}

		protected internal sealed override void Control_Destroy()
		{
			// do nothing here...
		}
	}
}
