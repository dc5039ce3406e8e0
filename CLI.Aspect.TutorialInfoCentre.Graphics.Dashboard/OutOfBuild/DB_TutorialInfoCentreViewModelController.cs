/*
 * Shows a dashboard page of graphics adapter and driver details as labelled rows. The outer
 * controller keeps one static page controller, creates it on the first show, and forwards show and
 * hide calls to it. The page controller stores the page's aspect, adapter and caste when shown. On
 * each adapter value update it stores the new adapter and its caste, then rebuilds the rows from
 * the adapter's version info, the caste's version info and the current display mode. Cleanup
 * destroys the shared page controller, and the next show builds a new one.
 */
#region USING

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using System;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using System.Windows;
using VELVIVEX.Localization.Foundation.Private;

#endregion USING

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	#region CLASS - DB_TutorialInfoCentrePageViewModelController

	internal sealed class DB_TutorialInfoCentrePageViewModelController : DBPageViewModelController
	{
		#region MEMBER DATA

		/// <summary>
		/// Typed view of the base's ViewModel, which is the instance the constructor passes to the
		/// base, so rows added here reach the bound page.
		/// </summary>
		internal readonly DB_TutorialInfoCentrePageViewModel myViewModel;
		/// <summary>
		/// Set only in DoAdapterValueUpdated; Populate reads it, so rows can be built only after an
		/// adapter update.
		/// </summary>
		private SGraphicsAdapter sGraphicsAdapter = null;
		private SGraphicsCaste sGraphicsCaste = null;
		private IDBAdapter iDBAdapter = null;
		private IDBAspect iDBAspect = null;
		private ICaste iCaste = null;

		#endregion MEMBER DATA

		#region CONSTRUCTORS

		/// <summary>
		/// The notification type given to the base is DBAdapter_Updated, which matches the
		/// DoAdapterValueUpdated override below.
		/// </summary>
		internal DB_TutorialInfoCentrePageViewModelController(string name) : base(new DB_TutorialInfoCentrePageViewModel("DB_TutorialInfoCentrePageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAdapter_Updated)
		{
			myViewModel = ViewModel as DB_TutorialInfoCentrePageViewModel;

			return;
		}
        
        #endregion CONSTRUCTORS

        #region PROTECTED METHODS

        protected override sealed void DoDestroy()
		{
			// The view model is destroyed before the base tears down the controller.
			myViewModel.Destroy();

			base.DoDestroy();

			return;
		}

		protected override sealed bool ShowDefault()
		{
            return false;
		}	//	protected override bool ShowDefault()

		protected override sealed void DoShow(IDBTreePage pageToShow)
		{
			if (null == pageToShow)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");
			}	//	if (null == pageToShow)

			try
			{
				// Caches the aspect, its adapter, the caste and its ICaste from the page being
				// shown; any failure is logged and not rethrown, so fields keep their earlier
				// values.
				iDBAspect = pageToShow.IDBAspect;

				//NOTE:  All Graphic Aspects can all 'share' the same adapter

				//NOTE:  All Graphic Aspects use the same Caste
				iDBAdapter = ((HAspect)iDBAspect).Adapter as IDBAdapter;

				//NOTE:  All Graphic Aspects use the same SCaste type
				sGraphicsCaste = ((HAspect)iDBAspect).Adapter.Caste.SCaste as SGraphicsCaste;

				iCaste = sGraphicsCaste.ICaste;

			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception, "Show failed!");
			}	//	catch (Exception exception)

			return;
		}	//	protected override sealed void DoShow(IDBTreePage pageToShow)

		protected override sealed void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
		{
			// The page to hide is ignored; only the page to show is passed on.
			Show(pageToShow);
			return;
		}	//	protected override sealed void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)

		protected override sealed void DoAdapterValueUpdated(SCCAA newSCCAA)
		{
			// A null update is skipped, and the base is not told about it either.
			if (newSCCAA != null)
			{
				sGraphicsAdapter = newSCCAA as SGraphicsAdapter;

				HAdapter hAdapter = newSCCAA as HAdapter; //IAdapter Interface
				// The adapter used to reach the caste is the IAdapter of the SGraphicsAdapter, so
				// newSCCAA must be an SGraphicsAdapter for this to work.
				hAdapter = sGraphicsAdapter.IAdapter as HAdapter;

				sGraphicsCaste = hAdapter.Caste.SCaste as SGraphicsCaste;

				// Rows are rebuilt from the new adapter before the base handles the update.
				Populate();

				base.DoAdapterValueUpdated(newSCCAA);
			}
		}

		#endregion PROTECTED METHODS

		#region PRIVATE METHODS

		private void Populate()
		{
			// Clearing first makes each adapter update replace the rows instead of appending a
			// second set.
			myViewModel.InfoCollection.Clear();
			// If the caste or adapter does not provide the graphics interfaces, the values from
			// default-constructed version objects are used instead.
			GraphicsCasteVersions GCastVersionInfo = new GraphicsCasteVersions();
			var GraphicsCaste = sGraphicsCaste.ICaste as IGraphicsCaste;
			if (GraphicsCaste != null)
				GCastVersionInfo = GraphicsCaste.GetGraphicsCasteVersions();
			GraphicsAdapterVersions GGraphicsAdaptVersionInfo = new GraphicsAdapterVersions();
			var GraphicsAdaptor = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
			if (GraphicsAdaptor != null)
				GGraphicsAdaptVersionInfo = GraphicsAdaptor.GetGraphicsAdapterVersions(sGraphicsAdapter.Index, true);
			// Post-increment counter for AutomationId: the 13 rows get "0" (chipset) through "12"
			// (driver package) in the order added, so inserting a row shifts every later ID.
			int iTRId = 0;
			RowViewModel RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrChipSet, ItemValue = sGraphicsAdapter.AdapterName, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrDeviceID, ItemValue = sGraphicsAdapter.DeviceID, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrSubVendorID, ItemValue = GGraphicsAdaptVersionInfo.SubSystemVendorID.ToString(), AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);
			string DesktopArea = null;
			// Current mode resolution as width and height, for example XRes 1920 and YRes 1080
			// give "1920 x 1080".
			DesktopArea = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes.ToString() + " x " + sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes.ToString();
			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrDesktopArea, ItemValue = DesktopArea, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			string ColourDepth = null;
			// Colour depth is cast to int and shown as that number.
			ColourDepth = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.ColourDepth).ToString();
			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrColourDepth, ItemValue = ColourDepth, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			string RefreshRate = null;
			RefreshRate = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.RefreshRate.ToString();
			// Appends a space and the Hz label, for example a refresh rate of 60 becomes "60 "
			// followed by the label.
			RefreshRate = RefreshRate + " " + TutorialInfoCenter.lblstrHz;
			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrRefreshRate, ItemValue = RefreshRate, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			// Orientation is shown as its integer value, not as a name.
			RowVM = new RowViewModel
			{
				ItemLabel = TutorialInfoCenter.lblstrRotation,
				ItemValue = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.Orientation).ToString(),
				AutomationId = Convert.ToString(iTRId++)
			};
			myViewModel.InfoCollection.Add(RowVM);
			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrBIOSVersion, ItemValue = GGraphicsAdaptVersionInfo.BIOSVersion, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrBIOSDate, ItemValue = GGraphicsAdaptVersionInfo.BIOSDate, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrBIOSPartNum, ItemValue = GGraphicsAdaptVersionInfo.BIOSPartNumber, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrDriverVersion, ItemValue = GCastVersionInfo.DisplayDriverVersion, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrCatalystVersion, ItemValue = GCastVersionInfo.CatalystControlCentreVersion, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);

			RowVM = new RowViewModel { ItemLabel = TutorialInfoCenter.lblstrDriverPackageVersion, ItemValue = GGraphicsAdaptVersionInfo.DriverRelease, AutomationId = Convert.ToString(iTRId++) };
			myViewModel.InfoCollection.Add(RowVM);
		}
		#endregion PRIVATE METHODS

	}	//	internal sealed class DB_TutorialInfoCentrePageViewModelController : DBPageViewModelController
	#endregion CLASS - DB_TutorialInfoCentrePageViewModelController

	#region CLASS - DB_TutorialInfoCentreViewModelController

	public partial class DB_TutorialInfoCentreViewModelController : DB_GraphicsAspectVMController
	{
		#region CONSTANTS

		/// <summary>
		/// Pack URI of the page resource dictionary XAML inside this assembly.
		/// </summary>
		private static readonly string DB_TutorialInfoCentre_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard;component/Dictionaries/DB_TutorialInfoCentrePageDictionary.xaml";

		#endregion CONSTANTS

		#region MEMBER DATA

		/// <summary>
		/// Static, so every instance of this class shares one page controller; instance DoDestroy
		/// leaves it alive and only Cleanup releases it.
		/// </summary>
		private static DB_TutorialInfoCentrePageViewModelController myPageVMController = null;

		#endregion MEMBER DATA

		#region PROTECTED METHODS

		/// <summary>
		/// Empty on purpose here: the shared page controller must outlive a single instance.
		/// </summary>
		protected override void DoDestroy()
		{
			return;
		}	//	protected override void DoDestroy()

		internal static void Cleanup()
		{
			if (null != myPageVMController)
			{
				// Destroyed and nulled so that the next DoShow creates a fresh page controller.
				myPageVMController.Destroy();
				myPageVMController = null;
			}	//	if (null != myPageVMController)

			return;
		}	//	internal static void Cleanup()

		protected override void DoShow(IDBTreePage pageToShow)
		{
			if (null == pageToShow)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");
			}	//	if (null == pageToShow)

			if (null == myPageVMController)
			{
				// Created lazily with the InstanceName of whichever instance shows a page first.
				myPageVMController = new DB_TutorialInfoCentrePageViewModelController(InstanceName);
			}	//	if (null == myPageVMController)

			myPageVMController.Show(pageToShow);

			return;
		}	//	protected override void DoShow(IDBTreePage pageToShow)

		protected override void DoHide(IDBTreePage pageToHide)
		{
			if (null == pageToHide)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			}	//	if (null == pageToHide)

			// A hide before any show, or after Cleanup, does nothing.
			if (null != myPageVMController)
			{
				myPageVMController.Hide(pageToHide);
			}	//	if (myPageVMController != null)

			return;
		}	//	protected override void DoHide(IDBTreePage pageToHide)

		#endregion PROTECTED METHODS

		#region PUBLIC METHODS

		public override DBPageViewModel Create()
		{
			// Needs a prior DoShow, because myPageVMController stays null until the first show and
			// after Cleanup.
			return myPageVMController.Create();
		}	//	public override DBPageViewModel Create()

		#endregion PUBLIC METHODS
	}	//	public class DB_TutorialInfoCentreViewModelController : DB_GraphicsAspectVMController
	#endregion CLASS - DB_TutorialInfoCentreViewModelController

}	//	namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
