/*
 * Gives the DFP page controllers a common base. Each control gets a Winform-host view model and
 * the graphics selector dictionary at Display scope. Initialize_Client stores a shared args bundle
 * of aspect, registry prefixes and device type, which subclass forms read. Destroy_Client tears
 * the view model down.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using System.Collections.Generic;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
	internal sealed class DB_DeviceDFPControlArgs
	{
		internal IDBAspect iDBAspect;
		internal bool isOSTypeVistaOrAbove;
		internal readonly string[] RegistryPrefixes;
		internal DeviceTypes CurrentDeviceType;

		internal DB_DeviceDFPControlArgs(string[] _RegistryPrefixes)
		{
			iDBAspect = null;
			// Device type stays Device_NotDefined until a caller sets it.
			CurrentDeviceType = DeviceTypes.Device_NotDefined;
			RegistryPrefixes = _RegistryPrefixes;
		}


		internal bool AreFieldsNull()
		{
			// True when the aspect or the prefix array is missing; the other fields are not
			// checked.
			return (iDBAspect == null || RegistryPrefixes == null);
		}
	}

	internal abstract class DB_DeviceDFPControl: DB_GraphicsAspectVMController
	{
		// The content path of the loaded Controller.
		private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

		internal DB_DeviceDFPControlArgs deviceDFPControlArgs;
		internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;

		internal DB_DeviceDFPControl(string name)
			:
			base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null, PageScopeLevel.Display)
		{
			// The cast gives null for any other view model type, which is why subclasses
			// null-check this field.
			DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
		}


		internal void Initialize_Client(DB_DeviceDFPControlArgs _deviceDFPControlArgs)
		{
			if (_deviceDFPControlArgs.iDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("_deviceDFPControlArgs.iDBAspect");
			}

			deviceDFPControlArgs = _deviceDFPControlArgs;
		}

		internal void Destroy_Client()
		{
			// Subclass cleanup runs while the view model still exists. Nulling the field
			// afterwards makes a repeated call skip Destroy.
			Control_Destroy();

			if (DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.Destroy();
				DBPageWinformHostViewModel_ = null;
			}
		}

		internal static void Cleanup_Client()
		{
			// Subclasses declare their own static Cleanup_Client, so this one throws only when
			// called through this type.
			LogMessages.ReportErrorAndThrowException("Cleanup_Client is not implemented for this control!");
		}

		protected internal abstract void Control_Destroy();
	}
}
