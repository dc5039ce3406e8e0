/*
 * A dashboard page that shows three on/off settings of a grid aspect and drives an outside grid
 * window. Show(nodeToShow) builds the view model, loads tooltips, shows the control and subscribes
 * to the aspect's ValueChanges. Each change reaches AspectValueChanges, which hands it to
 * PopulateUI to cache the aspect and refresh the check boxes. The click handlers write the edited
 * value into the cached aspect and Put it back, while the button and picture handlers find the
 * grid window by its title and post it messages. Hide and Dispose both go through Reset, which
 * clears the cache and unsubscribes, and the Showing flag keeps connect and disconnect paired.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
{
	internal partial class GUI_HydraGrid : UserControl, IDBPageForm
	{
		/// <summary>
		/// Name given to every ObjectDisposedException thrown by the public methods and handlers.
		/// </summary>
		private static readonly string FORM_NAME = "GUI_HydraGrid";
		/// <summary>
		/// Window title passed to FindWindow; a zero handle means no such window, and every message
		/// sender then does nothing.
		/// </summary>
		private const string GRID_TITLE = "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}";
		/// <summary>
		/// Message id posted to the grid window; lParam carries one of the GRID_OP_ codes below and
		/// wParam its argument.
		/// </summary>
		private const int XGRID_CHANGE_STATUS = 0x8058;
		private const int GRID_OP_ACTIVATE = 1;
		private const int GRID_OP_SHOW = 3;
		private const int GRID_OP_STOP_MOVING_AND_RESIZING = 6;
		private IDBAspect IDBAspect;
		private readonly NotifyCCAA HydraGridNotifyAspectValueChanges;
		/// <summary>
		/// True between DBAspectConnect and DBAspectDisconnect; each of them throws if called twice
		/// in a row, and AspectValueChanges ignores updates while this is false.
		/// </summary>
		private bool Showing;
		/// <summary>
		/// Last aspect accepted by PopulateUI; the click handlers and SetDefaults edit and Put this
		/// object, and Reset sets it to null.
		/// </summary>
		private SHydraGrid SHydraGrid;
		private bool DisposedAlready;
		/// <summary>
		/// Set while PopulateUI writes into the check boxes, so the click handlers return without
		/// putting values back.
		/// </summary>
		private bool PopulatingAspect;
		private DBPageWinformHostViewModel myViewModel_;

		internal GUI_HydraGrid(DBPageWinformHostViewModel _viewModel)
		{
			Showing = false;
			DisposedAlready = false;
			PopulatingAspect = false;

			myViewModel_ = _viewModel;
			// One delegate is kept so the same instance is added in DBAspectConnect and removed in
			// DBAspectDisconnect.
			HydraGridNotifyAspectValueChanges = AspectValueChanges;
			InitializeComponent();

			// Localization
			ResourceManager.ApplyResources(this);

			// Make Sure it is Hidden
			Hide();
		}

		protected override void Dispose(bool disposing)
		{
			// Makes a second Dispose a no-op.
			if (!DisposedAlready)
			{
				DisposedAlready = true;
				try
				{
					// Only on an explicit dispose does Reset hide the control and unsubscribe from
					// the aspect before the components are released.
					if (disposing)
					{
						Reset();

						if (components != null)
						{
							components.Dispose();
							components = null;
						}
					}
				}
				finally
				{
					// Runs even when Reset throws, so the base control is still released.
					base.Dispose(disposing);
				}
			}
		}

		private void LoadHydraGridResources()
		{
			try
			{
				IDBForm tmpDBIForm = DBUI.IDBForm;
				StringHolder tmpStringHolder = DB_HydraGrid.StringHolder;

				// Tooltips and the info text are set only when both the form and the string holder
				// exist; otherwise the controls keep their resource text.
				if (tmpDBIForm != null && tmpStringHolder != null)
				{
					tmpDBIForm.AddToolTip(checkBoxShowGridWhileMoving, tmpStringHolder.lblstrTTShowHydraGridWhileMoving.Text);
					tmpDBIForm.AddToolTip(checkBoxShowGridIcon, tmpStringHolder.lblstrTTShowGridIcon.Text);
					tmpDBIForm.AddToolTip(buttonShowGrid, tmpStringHolder.lblstrTTShowGrid.Text);
					tmpDBIForm.AddToolTip(buttonEditGrid, tmpStringHolder.lblstrTTEditGrid.Text);
					tmpDBIForm.AddToolTip(checkBoxEnableGrid, tmpStringHolder.lblstrTTLoadUnloadGrid.Text);
					tmpDBIForm.AddToolTip(pictureBoxShowMoving, tmpStringHolder.lblstrTTPictureButton.Text);

					labelInfo.Text = tmpStringHolder.lblstrInfo.Text;
				}
			}
			catch (Exception e)
			{
				// A failure here is logged and swallowed, so Show still goes on to show and
				// connect.
				LogMessages.Exception(e);
			}
		}

		private void PopulateUI(SAspect newSAspect)
		{
			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);
			if (newSAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			var tmpSHydraGrid = newSAspect as SHydraGrid;
			// An aspect of another type is logged, and only the Default button state is refreshed
			// from the old cache.
			if (tmpSHydraGrid == null)
			{
				LogMessages.LogError("Invalid SHydraGrid Aspect");
				AtDefault();
				return;
			}

			PopulatingAspect = true;

			// An aspect that is not newer leaves the cache and the controls as they were;
			// AtDefault still runs below.
			if (tmpSHydraGrid.IsNewerThan(SHydraGrid))
			{
				SHydraGrid = tmpSHydraGrid;

				try
				{
					checkBoxShowGridWhileMoving.Checked = SHydraGrid.ShowGridFeature.Control.Requested;
					checkBoxShowGridIcon.Checked = SHydraGrid.ShowIconFeature.Control.Requested;
					checkBoxEnableGrid.Checked = SHydraGrid.EnableGridFeature.Control.Requested;

					// The grid counts as loaded only when its window exists and the enable box is
					// checked. For example, window found but box cleared gives false, so both
					// buttons and both option boxes are disabled and the icons and info are
					// hidden.
					bool GridLoaded = User32API.FindWindow(null, GRID_TITLE) != 0 && checkBoxEnableGrid.Checked;
					var tmpStringHolder = DB_HydraGrid.StringHolder;
					if (tmpStringHolder != null)
						pictureBoxGrid.Image = (checkBoxEnableGrid.Checked) ? tmpStringHolder.pictureBoxEnabled.Image : tmpStringHolder.pictureBoxDisabled.Image;

					buttonEditGrid.Enabled = GridLoaded;
					buttonShowGrid.Enabled = GridLoaded;

					// Each indicator icon shows only while the grid is loaded and its own option
					// box is checked.
					pictureBoxShowOnSysTray.Visible = GridLoaded && checkBoxShowGridIcon.Checked;
					checkBoxShowGridIcon.Enabled = GridLoaded;

					pictureBoxShowMoving.Visible = GridLoaded && checkBoxShowGridWhileMoving.Checked;
					checkBoxShowGridWhileMoving.Enabled = GridLoaded;

					pictureBoxInfo.Visible = GridLoaded;
					labelInfo.Visible = GridLoaded;
				}
				catch (Exception e)
				{
					// An error while filling the controls is logged, and the flag is still cleared
					// below.
					LogMessages.Exception(e);
				}
			}

			PopulatingAspect = false;
			AtDefault();
		}

		// IDBPageForm
		public void Show(IDBTreePage nodeToShow)
		{
			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);
			if (nodeToShow == null)
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

			// Create the Presentation Model
			myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DBAspectViewModelController).Create();

			// The view model is created before this, so AtDefault run from PopulateUI can update
			// its Default button; connecting comes last and sets Showing, which lets value changes
			// reach PopulateUI.
			this.IDBAspect = nodeToShow.IDBAspect;
			LoadHydraGridResources();
			base.Show();

			// connect the DV code to the GUI
			DBAspectConnect(this.IDBAspect);
		}

		// IDBPageForm
		public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
		{
			if (nodeToShow == null)
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

			// nodeToHide is not used; this call is the same as Show(nodeToShow).
			Show(nodeToShow);
		}

		// IDBPageForm
		public void Hide(IDBTreePage nodeToHide)
		{
			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);
			if (nodeToHide == null)
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

			// Clears the cache and view model and unsubscribes, so a later Show starts from a
			// fresh aspect.
			Reset();
		}

		public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
		{
			if (nodeToHide == null)
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

			// nodeToShow is not used.
			Hide(nodeToHide);
		}

		public void SetDefaults()
		{
			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);

			// Each feature's Requested value is set back to its Default and the whole aspect is
			// Put once; the check boxes are not changed here.
			SHydraGrid.ShowGridFeature.Control.Requested = SHydraGrid.ShowGridFeature.Control.Default;
			SHydraGrid.ShowIconFeature.Control.Requested = SHydraGrid.ShowIconFeature.Control.Default;
			SHydraGrid.EnableGridFeature.Control.Requested = SHydraGrid.EnableGridFeature.Control.Default;

			SHydraGrid.IAspect.Put(SHydraGrid);
		}

		/// <summary>
		/// Checks the three features in order and stops at the first one that is away from its
		/// default. A feature counts only when it is visible and its access is not Privilege.Nobody.
		/// With no cached aspect the result is true, and the Default button is disabled.
		/// </summary>
		private bool AtDefault()
		{
			bool AtDefaults = true;

			if (SHydraGrid != null)
			{
				// Show Grid
				if (SHydraGrid.ShowGridFeature.VisibleToPRIRETIA)
				{
					Usability tmpUsability = SHydraGrid.ShowGridFeature.Usability;
					if (tmpUsability.Accessible != Privilege.Nobody)
						AtDefaults = SHydraGrid.ShowGridFeature.Control.AtDefault();
				}

				// Show the Icon
				if (AtDefaults && SHydraGrid.ShowIconFeature.VisibleToPRIRETIA)
				{
					Usability tmpUsability = SHydraGrid.ShowIconFeature.Usability;
					if (tmpUsability.Accessible != Privilege.Nobody)
						AtDefaults = SHydraGrid.ShowIconFeature.Control.AtDefault();
				}

				// Enable Grid
				if (AtDefaults && SHydraGrid.EnableGridFeature.VisibleToPRIRETIA)
				{
					if (SHydraGrid.EnableGridFeature.Usability.Accessible != Privilege.Nobody)
						AtDefaults = SHydraGrid.EnableGridFeature.Control.AtDefault();
				}
			}

			// After Reset the view model is null, so only the return value is produced.
			if (myViewModel_ != null)
			{
				myViewModel_.Default_Button_IsEnabled = !AtDefaults;
			}
			return AtDefaults;
		}

		public bool ShowDefault()
		{
			// Always true for this page.
			return true;
		}

		private void Reset()
		{
			// clear the GUI
			Hide();

			// Reset the Presentation Model
			myViewModel_ = null;

			// Reset the Cache
			SHydraGrid = null;

			// disconnect from the IDBAspect
			IDBAspect myIDBAspect = IDBAspect;
			// The field is cleared first and the saved reference is used to unsubscribe; the
			// Showing check keeps Reset from throwing when there was no connect, as with Hide
			// before any Show.
			IDBAspect = null;
			if (Showing)
				DBAspectDisconnect(myIDBAspect);
		}

		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

			// A second connect without a disconnect logs and throws instead of subscribing the
			// delegate twice.
			if (!Showing)
			{
				Showing = true;
				myIDBAspect.ValueChanges += HydraGridNotifyAspectValueChanges;
			}
			else
			{
				string smsg = "Attempted to connect more than once";
				LogMessages.LogError(smsg);
				throw new ApplicationException(smsg);
			}
		}

		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

			// A disconnect without a matching connect logs and throws instead of removing the
			// delegate.
			if (Showing)
			{
				Showing = false;
				myIDBAspect.ValueChanges -= HydraGridNotifyAspectValueChanges;
			}
			else
			{
				string smsg = "Attempted to disconnect more than once";
				LogMessages.LogError(smsg);
				throw new ApplicationException(smsg);
			}
		}

		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			// The cast comes before the dispose check; a value that is not an SAspect is reported
			// as a null argument.
			var newSAspect = newSCCAA as SAspect;

			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);
			if (newSAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			// Updates that arrive after a disconnect are ignored.
			if (Showing)
				PopulateUI(newSAspect);
		}

		private void checkBoxShowGridWhileMoving_Click(object sender, EventArgs e)
		{
			if (PopulatingAspect)
				return;

			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);

			// Copies the box state into the cached aspect and Puts the whole aspect back.
			SHydraGrid.ShowGridFeature.Control.Requested = checkBoxShowGridWhileMoving.Checked;
			SHydraGrid.IAspect.Put(SHydraGrid);
		}

		private void checkBoxShowGridIcon_Click(object sender, EventArgs e)
		{
			if (PopulatingAspect)
				return;

			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);

			SHydraGrid.ShowIconFeature.Control.Requested = checkBoxShowGridIcon.Checked;
			SHydraGrid.IAspect.Put(SHydraGrid);
		}

		private void checkBoxEnableGrid_Click(object sender, EventArgs e)
		{
			if (PopulatingAspect)
				return;

			if (DisposedAlready)
				throw new ObjectDisposedException(FORM_NAME);

			SHydraGrid.EnableGridFeature.Control.Requested = checkBoxEnableGrid.Checked;
			SHydraGrid.IAspect.Put(SHydraGrid);
		}

		private void ShowGrid(bool wParam)
		{
			int tmpHandle = User32API.FindWindow(null, GRID_TITLE);
			if (tmpHandle != 0)
			{
				// Sends wParam 1 for true and 0 for false with GRID_OP_SHOW; PostMessage only
				// queues the message and does not wait for the grid window.
				User32API.PostMessage(new IntPtr(tmpHandle), XGRID_CHANGE_STATUS, wParam ? 0x01 : 0x00, GRID_OP_SHOW);
			}
		}

		private void pictureBoxInfo_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
				MessageBox.Show(this, "CCC Integration: Alex Sample", "HydraGrid");
		}

		private void buttonShowGrid_MouseUp(object sender, MouseEventArgs e)
		{
			// Together with MouseDown this gives a press-and-hold: true is sent when the left
			// button goes down and false when it is released.
			if (e.Button == MouseButtons.Left)
				ShowGrid(false);
		}

		private void buttonShowGrid_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				ShowGrid(true);
		}

		private void buttonShowGrid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Keyboard form of the same hold: PreviewKeyDown sends true and KeyUp sends false for
			// Space or Return.
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
				ShowGrid(true);
		}

		private void buttonShowGrid_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
				ShowGrid(false);
		}

		private void pictureBoxShowMoving_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			// On release, false is sent to GRID_OP_SHOW first and then the stop-moving op;
			// MouseDown posts the same op before showing, in the reverse order.
			int tmpHandle = User32API.FindWindow(null, GRID_TITLE);
			if (tmpHandle != 0)
			{
				ShowGrid(false);
				User32API.PostMessage(new IntPtr(tmpHandle), XGRID_CHANGE_STATUS, 0xFFFFFF, GRID_OP_STOP_MOVING_AND_RESIZING);
			}
		}

		private void pictureBoxShowMoving_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			int tmpHandle = User32API.FindWindow(null, GRID_TITLE);
			if (tmpHandle != 0)
			{
				User32API.PostMessage(new IntPtr(tmpHandle), XGRID_CHANGE_STATUS, 0xD0E000, GRID_OP_STOP_MOVING_AND_RESIZING);
				ShowGrid(true);
			}
		}

		private void buttonEditGrid_Click(object sender, EventArgs e)
		{
			int tmpHandle = User32API.FindWindow(null, GRID_TITLE);
			if (tmpHandle != 0)
			{
				// Posts GRID_OP_ACTIVATE with wParam 0; nothing happens when the window is not
				// found.
				User32API.PostMessage(new IntPtr(tmpHandle), XGRID_CHANGE_STATUS, 0x00, GRID_OP_ACTIVATE);
			}
		}

		private void buttonShowGrid_Click(object sender, EventArgs e)
		{
			// A click sends true and then false straight away; the lasting hold comes from the
			// mouse and key handlers.
			ShowGrid(true);
			ShowGrid(false);
		}
	}
}
