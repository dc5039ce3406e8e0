/*
 * Base controller for DeviceLCD dashboard pages that show a WinForms page through a host view
 * model. The constructor creates a fresh DBPageWinformHostViewModel and passes it, with the
 * selector dictionary, to the base controller, then keeps a typed copy in
 * DBPageWinformHostViewModel_. Initialize_Client must store the args before a derived DoShow reads
 * them. Destroy_Client runs the derived Control_Destroy first, then destroys and clears the host
 * view model.
 */
using System.Collections.Generic;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
	internal abstract class DB_DeviceLCDControl : VELVIVEX.CLI.Caste.Graphics.Dashboard.DB_GraphicsAspectVMController
	{
		#region Data
			protected DB_DeviceLCDControlArgs deviceLCDControlArgs;
			internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;

			/// <summary>
			/// Static so it can be used inside the base constructor call, where instance members
			/// are not yet available.
			/// </summary>
			private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
		#endregion

		internal DB_DeviceLCDControl(string name_)
			: base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>{ DB_Controller_Selector_Dictionary }, name_, null)
		{
			// The as cast gives null if ViewModel is another type, which is why the other methods
			// null-check this field.
			DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
		}

		internal void Initialize_Client(DB_DeviceLCDControlArgs deviceLCDControlArgs_)
		{
			if(deviceLCDControlArgs_ == null) LogMessages.ReportNullArgumentAndThrowException("_deviceLCDControlArgs");
			if(deviceLCDControlArgs_.iDBAspect == null) LogMessages.ReportNullArgumentAndThrowException("_deviceLCDControlArgs.iDBAspect");

			deviceLCDControlArgs = deviceLCDControlArgs_;
		}

		internal void Destroy_Client()
		{
			// Clearing the field after Destroy makes a repeated Destroy_Client skip the host
			// teardown.
			Control_Destroy();
			if(DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.Destroy();
				DBPageWinformHostViewModel_ = null;
			}
		}

		/// <summary>
		/// Derived controls declare their own static Cleanup_Client, which hides this one when
		/// called through the derived type's name.
		/// </summary>
		internal static void Cleanup_Client()
		{
			LogMessages.ReportErrorAndThrowException("Cleanup_Client is not implemented for this control!");
		}

		protected internal abstract void Control_Destroy();
	}
}
