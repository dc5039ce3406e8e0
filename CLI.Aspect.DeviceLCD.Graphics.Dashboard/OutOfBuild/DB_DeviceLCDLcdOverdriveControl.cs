/*
 * Overdrive page controller with a display name set at construction or later through
 * SetDisplayName. Its DoShow only checks the node and hands nothing to the host view model, while
 * DoHide still passes the node to the host's Hide.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal sealed class DB_DeviceLCDLcdOverdriveControl : DB_DeviceLCDControl
	{
		#region Data
			string _DisplayName;
		#endregion

		public DB_DeviceLCDLcdOverdriveControl(string name_, string displayName_)
			: base(name_)
		{
			_DisplayName = displayName_;
		}

		public void SetDisplayName(string displayName_)
		{
			_DisplayName = displayName_;
		}

		protected sealed override void DoShow(IDBTreePage nodeToShow_)
		{
			if (nodeToShow_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow_");
		}

		protected sealed override void DoHide(IDBTreePage nodeToHide_)
		{
			if (nodeToHide_ == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide_");
			if (DBPageWinformHostViewModel_ != null) DBPageWinformHostViewModel_.Hide(nodeToHide_);
		}

		/// <summary>
		/// The body is empty because this control holds no static form to dispose.
		/// </summary>
		internal static void Cleanup_Client()
		{
		}

		protected internal sealed override void Control_Destroy()
		{
			// do nothing here...
		}
	}
}
