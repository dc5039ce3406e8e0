/*
 * Hosts a WinForms settings page that mirrors an SDeskMan aspect into checkboxes, radio buttons
 * and a monitor list, and writes each user change back through IAspect.Put. Show binds the page to
 * a tree node's aspect by subscribing one stored delegate to ValueChanges, and each notification
 * runs PopulateUI, which rebuilds the controls only when the incoming aspect is newer and then
 * lets AtDefault update the view model's Default button. Hide and Dispose both go through Reset,
 * which hides the control, drops the aspect and view model, and unsubscribes. The Showing flag
 * keeps connect and disconnect paired, and PopulatingAspect stops control events raised during a
 * refresh from being written back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using Microsoft.Win32;

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
{
	internal class GUI_DeskMan : UserControl, IDBPageForm
	{
		internal GUI_DeskMan(DBPageWinformHostViewModel _viewModel)
		{
			this.Showing = false;
			this.DisposedAlready = false;
			this.PopulatingAspect = false;
			this.myViewModel_ = _viewModel;
			// The handler is stored once in a readonly field so that the same delegate instance is
			// used for += in DBAspectConnect and -= in DBAspectDisconnect; a fresh method-group
			// conversion at each site would still unsubscribe by equality, but keeping one
			// instance makes the pairing explicit.
			this.DeskManNotifyAspectValueChanges = AspectValueChanges;
			this.InitializeComponent();
			ResourceManager.ApplyResources(this);
			if (DBUI.IDBForm != null)
			{
			}
			// The page starts hidden and only becomes visible through Show(IDBTreePage).
			base.Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (!this.DisposedAlready)
			{
				// The flag is set before any cleanup, so a second Dispose call does nothing, and
				// the public methods below that check it throw ObjectDisposedException from this
				// point on.
				this.DisposedAlready = true;
				try
				{
					if (disposing)
					{
						// Reset hides the control and unsubscribes from the aspect while managed
						// objects are still valid; base.Dispose in the finally block runs even if
						// this throws.
						this.Reset();
						if (this.components != null)
						{
							this.components.Dispose();
							this.components = null;
						}
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		/// <summary>
		/// Attaches localized tooltips to eleven controls through the host form; if either the form
		/// or the string holder is not available yet, no tooltips are added, and any exception is
		/// logged rather than allowed to break Show.
		/// </summary>
		private void LoadDeskManResources()
		{
			try
			{
				IDBForm idbform = DBUI.IDBForm;
				StringHolder stringHolder = DB_DeskMan.StringHolder;
				if (idbform != null && stringHolder != null)
				{
					idbform.AddToolTip(this.checkBoxSingleWindowMode, stringHolder.lblstrTTSingleMonitor.Text);
					idbform.AddToolTip(this.radioButtonMaxToCorners, stringHolder.lblstrTTMaxCorners.Text);
					idbform.AddToolTip(this.radioButtonMaxToDesktop, stringHolder.lblstrTTMaxFull.Text);
					idbform.AddToolTip(this.checkBoxChildMaxWindows, stringHolder.lblstrTTMaxChild.Text);
					idbform.AddToolTip(this.checkBoxDialogPositionEnabled, stringHolder.lblstrTTEnableDialog.Text);
					idbform.AddToolTip(this.radioButtonShowOnAppsMon, stringHolder.lblstrTTToApplication.Text);
					idbform.AddToolTip(this.radioButtonShowCursor, stringHolder.lblstrTTToCursor.Text);
					idbform.AddToolTip(this.radioButtonShowMonitor, stringHolder.lblstrTTToMonitor.Text);
					idbform.AddToolTip(this.comboBoxShowOnMonitor, stringHolder.lblstrTTShowOnMonitor.Text);
					idbform.AddToolTip(this.checkBoxPreserveAPS, stringHolder.lblstrTTEnablePreserveAPS.Text);
					idbform.AddToolTip(this.checkBoxEnableDM, stringHolder.lblstrTTEnableDM.Text);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Copies the aspect's Requested values into the controls and then derives each control's
		/// Enabled and Visible state from them. A non-SDeskMan aspect is logged and ignored, and an
		/// aspect that is not newer than the current one leaves the controls untouched, but
		/// AtDefault runs in every case that gets past the argument checks.
		/// </summary>
		private void PopulateUI(SAspect newSAspect)
		{
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (newSAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}
			SDeskMan sdeskMan = newSAspect as SDeskMan;
			if (sdeskMan == null)
			{
				LogMessages.LogError("Invalid SDeskMan Aspect");
			}
			else
			{
				// While this is true, the Click and SelectedIndexChanged handlers return at once,
				// so setting Checked or SelectedIndex below does not call Put with the values that
				// just came in.
				this.PopulatingAspect = true;
				if (sdeskMan.IsNewerThan(this.SDeskMan))
				{
					this.SDeskMan = sdeskMan;
					RegistryKey registryKey = null;
					int num = 0;
					try
					{
						registryKey = Registry.CurrentUser.OpenSubKey(SDeskMan.HKCUEyefinity);
						if (registryKey != null)
						{
							// A missing key or value leaves num at 0; a nonzero value switches the
							// dialog checkbox label to a different string, hides the monitor list
							// and lets the dialog checkbox be enabled on a single display.
							num = (int)registryKey.GetValue("SLSActive", 0);
						}
						this.comboBoxShowOnMonitor.Items.Clear();
						int num2 = 0;
						User32API.DISPLAY_DEVICE device_DISPLAY = default(User32API.DISPLAY_DEVICE);
						// EnumDisplayDevices requires cb to hold the structure size before the
						// call; the loop ends at the first index for which the call returns false.
						device_DISPLAY.cb = Marshal.SizeOf(device_DISPLAY);
						for (int i = 0; User32API.EnumDisplayDevices(null, i, ref device_DISPLAY, 0); i++)
						{
							// Only devices whose lowest StateFlags bit is set are listed. Each
							// item is shown one-based, so device index 0 appears as 1; the item
							// whose device index equals DialogMonitorNumber is selected, otherwise
							// the first item.
							if ((device_DISPLAY.StateFlags & 1) >= 1)
							{
								int num3 = this.comboBoxShowOnMonitor.Items.Add(i + 1);
								if (i == this.SDeskMan.DialogMonitorNumberFeature.Control.Requested)
								{
									num2 = num3;
								}
							}
						}
						this.comboBoxShowOnMonitor.SelectedIndex = num2;
						this.checkBoxEnableDM.Checked = this.SDeskMan.EnableDMFeature.Control.Requested;
						this.checkBoxPreserveAPS.Checked = this.SDeskMan.PreserveAPSFeature.Control.Requested;
						// The checkbox is the inverse of the feature: Requested false shows as
						// checked, and checkBoxSingleWindowMode_Click writes the negation back.
						this.checkBoxSingleWindowMode.Checked = !this.SDeskMan.SingleWindowModeFeature.Control.Requested;
						this.radioButtonMaxToCorners.Checked = (this.SDeskMan.MaximizeButtonControlFeature.Control.Requested == 1);
						this.radioButtonMaxToDesktop.Checked = (this.SDeskMan.MaximizeButtonControlFeature.Control.Requested == 0);
						this.checkBoxChildMaxWindows.Checked = this.SDeskMan.ChildMaxEnabledFeature.Control.Requested;
						this.checkBoxDialogPositionEnabled.Checked = this.SDeskMan.DialogPositionEnabledFeature.Control.Requested;
						StringHolder stringHolder = DB_DeskMan.StringHolder;
						if (stringHolder != null)
						{
							this.checkBoxDialogPositionEnabled.Text = ((num != 0) ? stringHolder.lblstrPRIRETIAEyefinity.Text : stringHolder.lblstrDialogReposition.Text);
							this.pictureBoxDM.Image = (this.checkBoxEnableDM.Checked ? stringHolder.pictureBoxEnabled.Image : stringHolder.pictureBoxDisabled.Image);
						}
						// Position 0 selects the application's monitor, 1 the cursor, and 3 or
						// more a specific monitor; a value of 2 leaves whichever radio button was
						// checked before.
						if (this.SDeskMan.DialogPositionControlFeature.Control.Requested == 0)
						{
							this.radioButtonShowOnAppsMon.Checked = true;
						}
						else if (1 == this.SDeskMan.DialogPositionControlFeature.Control.Requested)
						{
							this.radioButtonShowCursor.Checked = true;
						}
						else if (this.SDeskMan.DialogPositionControlFeature.Control.Requested >= 3)
						{
							this.radioButtonShowMonitor.Checked = true;
						}
						// flag is true only when a top-level window with SDeskMan.DMClassName
						// exists and the enable checkbox is checked; flag2 is true when more than
						// one screen was counted in Show. Every control below needs flag, and most
						// window-mode controls also need flag2.
						bool flag = User32API.FindWindow(SDeskMan.DMClassName, null) != 0 && this.checkBoxEnableDM.Checked;
						bool flag2 = this.NumberOfDisplays > 1;
						this.checkBoxPreserveAPS.Enabled = flag;
						this.checkBoxSingleWindowMode.Enabled = (flag && flag2);
						this.pictureBoxSingleWindow.Visible = (flag && flag2 && !this.checkBoxSingleWindowMode.Checked);
						this.radioButtonMaxToCorners.Enabled = (flag && flag2 && this.checkBoxSingleWindowMode.Checked);
						this.pictureBoxMaxCorners.Visible = (flag && this.radioButtonMaxToCorners.Checked && this.radioButtonMaxToCorners.Enabled);
						this.radioButtonMaxToDesktop.Enabled = (flag && flag2 && this.checkBoxSingleWindowMode.Checked);
						this.pictureBoxMaxFull.Visible = (flag && this.radioButtonMaxToDesktop.Checked && this.radioButtonMaxToDesktop.Enabled);
						this.checkBoxChildMaxWindows.Enabled = (flag && flag2 && this.checkBoxSingleWindowMode.Checked);
						this.checkBoxDialogPositionEnabled.Enabled = (flag && (flag2 || 0 != num));
						this.radioButtonShowOnAppsMon.Enabled = (flag && this.checkBoxDialogPositionEnabled.Checked && this.checkBoxDialogPositionEnabled.Enabled);
						this.pictureBoxAppsMonitor.Visible = (flag && this.radioButtonShowOnAppsMon.Enabled && this.radioButtonShowOnAppsMon.Checked);
						// The cursor option is hidden whatever the aspect says, though its handler
						// can still write position 1.
						this.radioButtonShowCursor.Visible = false;
						this.radioButtonShowMonitor.Enabled = (flag && this.checkBoxDialogPositionEnabled.Checked && this.checkBoxDialogPositionEnabled.Enabled);
						this.pictureBoxOnMonitor.Visible = (flag && this.radioButtonShowMonitor.Enabled && this.radioButtonShowMonitor.Checked);
						this.comboBoxShowOnMonitor.Enabled = (flag && this.checkBoxDialogPositionEnabled.Checked && this.radioButtonShowMonitor.Checked && flag2);
						// The list is visible only when num is 0, but is enabled only when the
						// dialog option is on, the specific-monitor button is checked and there is
						// more than one display.
						this.comboBoxShowOnMonitor.Visible = (0 == num);
					}
					catch (Exception e)
					{
						LogMessages.Exception(e);
					}
					finally
					{
						if (registryKey != null)
						{
							registryKey.Close();
						}
					}
				}
				this.PopulatingAspect = false;
			}
			// Runs even when the aspect was not newer, so the Default button state is refreshed on
			// every notification.
			this.AtDefault();
		}

		public void Show(IDBTreePage nodeToShow)
		{
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (nodeToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
			}
			// Each Show replaces the view model with a new one created by the node's controller;
			// the cast assumes the controller is a DBAspectViewModelController.
			this.myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DBAspectViewModelController).Create();
			this.IDBAspect = nodeToShow.IDBAspect;
			this.LoadDeskManResources();
			base.Show();
			// Subscribing throws ApplicationException if the page is already showing, so Show must
			// be followed by Hide before it is called again.
			this.DBAspectConnect(this.IDBAspect);
			this.DeviceName = Screen.FromControl(this).DeviceName;
			// Recorded after the control is shown; until the first Show, NumberOfDisplays keeps
			// its initial value of 1, which PopulateUI treats as a single display.
			this.NumberOfDisplays = Screen.AllScreens.Length;
		}

		/// <summary>
		/// nodeToHide is not used; this only checks nodeToShow and defers to Show(IDBTreePage).
		/// </summary>
		public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
		{
			if (nodeToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
			}
			this.Show(nodeToShow);
		}

		public void Hide(IDBTreePage nodeToHide)
		{
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (nodeToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
			}
			this.Reset();
		}

		/// <summary>
		/// nodeToShow is not used; this only checks nodeToHide and defers to Hide(IDBTreePage).
		/// </summary>
		public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
		{
			if (nodeToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
			}
			this.Hide(nodeToHide);
		}

		/// <summary>
		/// Copies each of the eight features' Default value into Requested and then sends the whole
		/// aspect in a single Put, rather than one Put per feature as the click handlers do.
		/// </summary>
		public void SetDefaults()
		{
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			this.SDeskMan.EnableDMFeature.Control.Requested = this.SDeskMan.EnableDMFeature.Control.Default;
			this.SDeskMan.SingleWindowModeFeature.Control.Requested = this.SDeskMan.SingleWindowModeFeature.Control.Default;
			this.SDeskMan.MaximizeButtonControlFeature.Control.Requested = this.SDeskMan.MaximizeButtonControlFeature.Control.Default;
			this.SDeskMan.ChildMaxEnabledFeature.Control.Requested = this.SDeskMan.ChildMaxEnabledFeature.Control.Default;
			this.SDeskMan.DialogPositionEnabledFeature.Control.Requested = this.SDeskMan.DialogPositionEnabledFeature.Control.Default;
			this.SDeskMan.DialogPositionControlFeature.Control.Requested = this.SDeskMan.DialogPositionControlFeature.Control.Default;
			this.SDeskMan.DialogMonitorNumberFeature.Control.Requested = this.SDeskMan.DialogMonitorNumberFeature.Control.Default;
			this.SDeskMan.PreserveAPSFeature.Control.Requested = this.SDeskMan.PreserveAPSFeature.Control.Default;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		/// <summary>
		/// Returns true when every feature that is visible and accessible to someone has its
		/// Requested value at default; the checks stop at the first feature that is not, because
		/// each later test requires flag to still be true. The Default button is enabled exactly
		/// when the result is false, and a null SDeskMan counts as at default.
		/// </summary>
		private bool AtDefault()
		{
			bool flag = true;
			if (this.SDeskMan != null)
			{
				if (this.SDeskMan.ChildMaxEnabledFeature.VisibleToPRIRETIA && this.SDeskMan.ChildMaxEnabledFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.ChildMaxEnabledFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.DialogMonitorNumberFeature.VisibleToPRIRETIA && this.SDeskMan.DialogMonitorNumberFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.DialogMonitorNumberFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.DialogPositionControlFeature.VisibleToPRIRETIA && this.SDeskMan.DialogPositionControlFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.DialogPositionControlFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.DialogPositionEnabledFeature.VisibleToPRIRETIA && this.SDeskMan.DialogPositionEnabledFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.DialogPositionEnabledFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.EnableDMFeature.VisibleToPRIRETIA && this.SDeskMan.EnableDMFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.EnableDMFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.MaximizeButtonControlFeature.VisibleToPRIRETIA && this.SDeskMan.MaximizeButtonControlFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.MaximizeButtonControlFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.PreserveAPSFeature.VisibleToPRIRETIA && this.SDeskMan.PreserveAPSFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.PreserveAPSFeature.Control.AtDefault();
				}
				if (flag && this.SDeskMan.SingleWindowModeFeature.VisibleToPRIRETIA && this.SDeskMan.SingleWindowModeFeature.Usability.Accessible != Privilege.Nobody)
				{
					flag = this.SDeskMan.SingleWindowModeFeature.Control.AtDefault();
				}
			}
			if (this.myViewModel_ != null)
			{
				this.myViewModel_.Default_Button_IsEnabled = !flag;
			}
			return flag;
		}

		public bool ShowDefault()
		{
			return true;
		}

		/// <summary>
		/// The aspect is read into a local before the field is cleared so that it can still be
		/// unsubscribed; the Showing check keeps Reset from throwing when Hide or Dispose is called
		/// on a page that was never connected.
		/// </summary>
		private void Reset()
		{
			base.Hide();
			this.myViewModel_ = null;
			this.SDeskMan = null;
			IDBAspect idbaspect = this.IDBAspect;
			this.IDBAspect = null;
			if (this.Showing)
			{
				this.DBAspectDisconnect(idbaspect);
			}
		}

		/// <summary>
		/// Subscribes the stored handler once; a second call while Showing is already true is
		/// logged and throws instead of adding a duplicate handler.
		/// </summary>
		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
			}
			if (!this.Showing)
			{
				this.Showing = true;
				myIDBAspect.ValueChanges += this.DeskManNotifyAspectValueChanges;
				return;
			}
			string text = "Attempted to connect more than once";
			LogMessages.LogError(text);
			throw new ApplicationException(text);
		}

		/// <summary>
		/// Mirror of DBAspectConnect: unsubscribes and clears Showing, or logs and throws if the
		/// page is not connected.
		/// </summary>
		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
			}
			if (this.Showing)
			{
				this.Showing = false;
				myIDBAspect.ValueChanges -= this.DeskManNotifyAspectValueChanges;
				return;
			}
			string text = "Attempted to disconnect more than once";
			LogMessages.LogError(text);
			throw new ApplicationException(text);
		}

		/// <summary>
		/// A notification whose payload is not an SAspect is reported as a null argument, and
		/// updates that arrive after disconnect are ignored.
		/// </summary>
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			SAspect saspect = newSCCAA as SAspect;
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (saspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}
			if (this.Showing)
			{
				this.PopulateUI(saspect);
			}
		}

		private void checkBoxEnableDM_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			// Like the handlers below, this writes the control's new state into the cached
			// SDeskMan and immediately pushes the whole aspect through Put.
			this.SDeskMan.EnableDMFeature.Control.Requested = this.checkBoxEnableDM.Checked;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		private void checkBoxSingleWindowMode_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			this.SDeskMan.SingleWindowModeFeature.Control.Requested = !this.checkBoxSingleWindowMode.Checked;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		private void radioButtonMaxToCorners_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			// Click also fires on an already-checked radio button, so the value is written only
			// while the button is checked; corners maps to 1 and desktop to 0.
			if (this.radioButtonMaxToCorners.Checked)
			{
				this.SDeskMan.MaximizeButtonControlFeature.Control.Requested = 1;
				this.SDeskMan.IAspect.Put(this.SDeskMan);
			}
		}

		private void radioButtonMaxToDesktop_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (this.radioButtonMaxToDesktop.Checked)
			{
				this.SDeskMan.MaximizeButtonControlFeature.Control.Requested = 0;
				this.SDeskMan.IAspect.Put(this.SDeskMan);
			}
		}

		private void checkBoxMaxChildWindows_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			this.SDeskMan.ChildMaxEnabledFeature.Control.Requested = this.checkBoxChildMaxWindows.Checked;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		private void checkBoxDialogPositionEnabled_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			this.SDeskMan.DialogPositionEnabledFeature.Control.Requested = this.checkBoxDialogPositionEnabled.Checked;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		private void comboBoxShowOnMonitor_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			// Converts the one-based list text back to a device index and encodes it as a position
			// of 3 plus that index; for example, the item "2" gives monitor number 1 and position
			// 4, which PopulateUI reads back as the specific-monitor choice.
			this.SDeskMan.DialogMonitorNumberFeature.Control.Requested = Convert.ToInt32(this.comboBoxShowOnMonitor.Text) - 1;
			this.SDeskMan.DialogPositionControlFeature.Control.Requested = 3 + this.SDeskMan.DialogMonitorNumberFeature.Control.Requested;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		private void radioButtonShowOnAppsMon_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			// Unlike most handlers here, this one also checks that SDeskMan is not null before
			// writing position 0.
			if (this.radioButtonShowOnAppsMon.Checked && this.SDeskMan != null)
			{
				this.SDeskMan.DialogPositionControlFeature.Control.Requested = 0;
				this.SDeskMan.IAspect.Put(this.SDeskMan);
			}
		}

		private void radioButtonShowCursor_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (this.radioButtonShowCursor.Checked)
			{
				this.SDeskMan.DialogPositionControlFeature.Control.Requested = 1;
				this.SDeskMan.IAspect.Put(this.SDeskMan);
			}
		}

		private void radioButtonShowMonitor_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			if (this.radioButtonShowMonitor.Checked && this.SDeskMan != null)
			{
				// Adds 2 to the one-based list text, which gives the same value as 3 plus the
				// zero-based index in the list handler; for example, the text "3" gives position
				// 5.
				this.SDeskMan.DialogPositionControlFeature.Control.Requested = 2 + Convert.ToInt32(this.comboBoxShowOnMonitor.Text);
				this.SDeskMan.IAspect.Put(this.SDeskMan);
			}
		}

		private void checkBoxPreserveAPS_Click(object sender, EventArgs e)
		{
			if (this.PopulatingAspect)
			{
				return;
			}
			if (this.DisposedAlready)
			{
				throw new ObjectDisposedException(GUI_DeskMan.FORM_NAME);
			}
			this.SDeskMan.PreserveAPSFeature.Control.Requested = this.checkBoxPreserveAPS.Checked;
			this.SDeskMan.IAspect.Put(this.SDeskMan);
		}

		/// <summary>
		/// Builds three group boxes holding the checkboxes, radio buttons, picture boxes and
		/// monitor list, takes their layout and text from the form's resources, and wires each
		/// checkbox and radio button Click and the list's SelectedIndexChanged to the handlers
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GUI_DeskMan));
			this.pictureBoxAppsMonitor = new PictureBox();
			this.checkBoxPreserveAPS = new CheckBox();
			this.groupBox2 = new GroupBox();
			this.checkBoxChildMaxWindows = new CheckBox();
			this.pictureBoxSingleWindow = new PictureBox();
			this.pictureBoxMaxFull = new PictureBox();
			this.pictureBoxMaxCorners = new PictureBox();
			this.radioButtonMaxToDesktop = new RadioButton();
			this.radioButtonMaxToCorners = new RadioButton();
			this.checkBoxSingleWindowMode = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.comboBoxShowOnMonitor = new ComboBox();
			this.pictureBoxOnMonitor = new PictureBox();
			this.pictureBoxAtCursor = new PictureBox();
			this.checkBoxDialogPositionEnabled = new CheckBox();
			this.radioButtonShowMonitor = new RadioButton();
			this.radioButtonShowCursor = new RadioButton();
			this.radioButtonShowOnAppsMon = new RadioButton();
			this.checkBoxEnableDM = new CheckBox();
			this.groupBox3 = new GroupBox();
			this.pictureBoxDM = new PictureBox();
			((ISupportInitialize)this.pictureBoxAppsMonitor).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.pictureBoxSingleWindow).BeginInit();
			((ISupportInitialize)this.pictureBoxMaxFull).BeginInit();
			((ISupportInitialize)this.pictureBoxMaxCorners).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.pictureBoxOnMonitor).BeginInit();
			((ISupportInitialize)this.pictureBoxAtCursor).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.pictureBoxDM).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.pictureBoxAppsMonitor, "pictureBoxAppsMonitor");
			this.pictureBoxAppsMonitor.Name = "pictureBoxAppsMonitor";
			this.pictureBoxAppsMonitor.TabStop = false;
			componentResourceManager.ApplyResources(this.checkBoxPreserveAPS, "checkBoxPreserveAPS");
			this.checkBoxPreserveAPS.Name = "checkBoxPreserveAPS";
			this.checkBoxPreserveAPS.Click += this.checkBoxPreserveAPS_Click;
			this.groupBox2.Controls.Add(this.checkBoxChildMaxWindows);
			this.groupBox2.Controls.Add(this.pictureBoxSingleWindow);
			this.groupBox2.Controls.Add(this.pictureBoxMaxFull);
			this.groupBox2.Controls.Add(this.pictureBoxMaxCorners);
			this.groupBox2.Controls.Add(this.radioButtonMaxToDesktop);
			this.groupBox2.Controls.Add(this.radioButtonMaxToCorners);
			this.groupBox2.Controls.Add(this.checkBoxSingleWindowMode);
			this.groupBox2.FlatStyle = FlatStyle.System;
			componentResourceManager.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			componentResourceManager.ApplyResources(this.checkBoxChildMaxWindows, "checkBoxChildMaxWindows");
			this.checkBoxChildMaxWindows.Name = "checkBoxChildMaxWindows";
			this.checkBoxChildMaxWindows.UseVisualStyleBackColor = true;
			this.checkBoxChildMaxWindows.Click += this.checkBoxMaxChildWindows_Click;
			componentResourceManager.ApplyResources(this.pictureBoxSingleWindow, "pictureBoxSingleWindow");
			this.pictureBoxSingleWindow.Name = "pictureBoxSingleWindow";
			this.pictureBoxSingleWindow.TabStop = false;
			componentResourceManager.ApplyResources(this.pictureBoxMaxFull, "pictureBoxMaxFull");
			this.pictureBoxMaxFull.Name = "pictureBoxMaxFull";
			this.pictureBoxMaxFull.TabStop = false;
			componentResourceManager.ApplyResources(this.pictureBoxMaxCorners, "pictureBoxMaxCorners");
			this.pictureBoxMaxCorners.Name = "pictureBoxMaxCorners";
			this.pictureBoxMaxCorners.TabStop = false;
			componentResourceManager.ApplyResources(this.radioButtonMaxToDesktop, "radioButtonMaxToDesktop");
			this.radioButtonMaxToDesktop.Name = "radioButtonMaxToDesktop";
			this.radioButtonMaxToDesktop.TabStop = true;
			this.radioButtonMaxToDesktop.UseVisualStyleBackColor = true;
			this.radioButtonMaxToDesktop.Click += this.radioButtonMaxToDesktop_Click;
			componentResourceManager.ApplyResources(this.radioButtonMaxToCorners, "radioButtonMaxToCorners");
			this.radioButtonMaxToCorners.Name = "radioButtonMaxToCorners";
			this.radioButtonMaxToCorners.TabStop = true;
			this.radioButtonMaxToCorners.UseVisualStyleBackColor = true;
			this.radioButtonMaxToCorners.Click += this.radioButtonMaxToCorners_Click;
			this.checkBoxSingleWindowMode.FlatAppearance.BorderColor = Color.White;
			componentResourceManager.ApplyResources(this.checkBoxSingleWindowMode, "checkBoxSingleWindowMode");
			this.checkBoxSingleWindowMode.Name = "checkBoxSingleWindowMode";
			this.checkBoxSingleWindowMode.UseVisualStyleBackColor = true;
			this.checkBoxSingleWindowMode.Click += this.checkBoxSingleWindowMode_Click;
			this.groupBox1.Controls.Add(this.comboBoxShowOnMonitor);
			this.groupBox1.Controls.Add(this.pictureBoxOnMonitor);
			this.groupBox1.Controls.Add(this.pictureBoxAtCursor);
			this.groupBox1.Controls.Add(this.pictureBoxAppsMonitor);
			this.groupBox1.Controls.Add(this.checkBoxDialogPositionEnabled);
			this.groupBox1.Controls.Add(this.radioButtonShowMonitor);
			this.groupBox1.Controls.Add(this.radioButtonShowCursor);
			this.groupBox1.Controls.Add(this.radioButtonShowOnAppsMon);
			this.groupBox1.FlatStyle = FlatStyle.System;
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			componentResourceManager.ApplyResources(this.comboBoxShowOnMonitor, "comboBoxShowOnMonitor");
			this.comboBoxShowOnMonitor.FormattingEnabled = true;
			this.comboBoxShowOnMonitor.Name = "comboBoxShowOnMonitor";
			this.comboBoxShowOnMonitor.SelectedIndexChanged += this.comboBoxShowOnMonitor_SelectedIndexChanged;
			componentResourceManager.ApplyResources(this.pictureBoxOnMonitor, "pictureBoxOnMonitor");
			this.pictureBoxOnMonitor.Name = "pictureBoxOnMonitor";
			this.pictureBoxOnMonitor.TabStop = false;
			componentResourceManager.ApplyResources(this.pictureBoxAtCursor, "pictureBoxAtCursor");
			this.pictureBoxAtCursor.Name = "pictureBoxAtCursor";
			this.pictureBoxAtCursor.TabStop = false;
			componentResourceManager.ApplyResources(this.checkBoxDialogPositionEnabled, "checkBoxDialogPositionEnabled");
			this.checkBoxDialogPositionEnabled.Name = "checkBoxDialogPositionEnabled";
			this.checkBoxDialogPositionEnabled.UseVisualStyleBackColor = true;
			this.checkBoxDialogPositionEnabled.Click += this.checkBoxDialogPositionEnabled_Click;
			componentResourceManager.ApplyResources(this.radioButtonShowMonitor, "radioButtonShowMonitor");
			this.radioButtonShowMonitor.Name = "radioButtonShowMonitor";
			this.radioButtonShowMonitor.TabStop = true;
			this.radioButtonShowMonitor.UseVisualStyleBackColor = true;
			this.radioButtonShowMonitor.Click += this.radioButtonShowMonitor_Click;
			componentResourceManager.ApplyResources(this.radioButtonShowCursor, "radioButtonShowCursor");
			this.radioButtonShowCursor.Name = "radioButtonShowCursor";
			this.radioButtonShowCursor.TabStop = true;
			this.radioButtonShowCursor.UseVisualStyleBackColor = true;
			this.radioButtonShowCursor.Click += this.radioButtonShowCursor_Click;
			componentResourceManager.ApplyResources(this.radioButtonShowOnAppsMon, "radioButtonShowOnAppsMon");
			this.radioButtonShowOnAppsMon.Name = "radioButtonShowOnAppsMon";
			this.radioButtonShowOnAppsMon.TabStop = true;
			this.radioButtonShowOnAppsMon.UseVisualStyleBackColor = true;
			this.radioButtonShowOnAppsMon.Click += this.radioButtonShowOnAppsMon_Click;
			componentResourceManager.ApplyResources(this.checkBoxEnableDM, "checkBoxEnableDM");
			this.checkBoxEnableDM.Name = "checkBoxEnableDM";
			this.checkBoxEnableDM.UseVisualStyleBackColor = true;
			this.checkBoxEnableDM.Click += this.checkBoxEnableDM_Click;
			this.groupBox3.Controls.Add(this.pictureBoxDM);
			this.groupBox3.Controls.Add(this.checkBoxEnableDM);
			this.groupBox3.Controls.Add(this.checkBoxPreserveAPS);
			this.groupBox3.FlatStyle = FlatStyle.System;
			componentResourceManager.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			this.pictureBoxDM.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.pictureBoxDM, "pictureBoxDM");
			this.pictureBoxDM.Name = "pictureBoxDM";
			this.pictureBoxDM.TabStop = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox1);
			base.Name = "GUI_DeskMan";
			((ISupportInitialize)this.pictureBoxAppsMonitor).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.pictureBoxSingleWindow).EndInit();
			((ISupportInitialize)this.pictureBoxMaxFull).EndInit();
			((ISupportInitialize)this.pictureBoxMaxCorners).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.pictureBoxOnMonitor).EndInit();
			((ISupportInitialize)this.pictureBoxAtCursor).EndInit();
			this.groupBox3.ResumeLayout(false);
			((ISupportInitialize)this.pictureBoxDM).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The aspect being shown; set by Show and cleared by Reset.
		/// </summary>
		private IDBAspect IDBAspect;

		private readonly NotifyCCAA DeskManNotifyAspectValueChanges;

		/// <summary>
		/// True between DBAspectConnect and DBAspectDisconnect; gates whether notifications reach
		/// PopulateUI and whether Reset unsubscribes.
		/// </summary>
		private bool Showing;

		/// <summary>
		/// Latest aspect accepted by PopulateUI; the click handlers modify it in place before Put,
		/// and Reset clears it.
		/// </summary>
		private SDeskMan SDeskMan;

		private bool DisposedAlready;

		/// <summary>
		/// Set only while PopulateUI writes control values, so the handlers can ignore events
		/// raised by that code.
		/// </summary>
		private bool PopulatingAspect;

		/// <summary>
		/// Receives the Default button state from AtDefault; replaced on each Show and cleared by
		/// Reset.
		/// </summary>
		private DBPageWinformHostViewModel myViewModel_;

		/// <summary>
		/// Object name passed to every ObjectDisposedException thrown by this control.
		/// </summary>
		private static readonly string FORM_NAME = "GUI_DeskMan";

		private string DeviceName;

		private CheckBox checkBoxPreserveAPS;

		private IContainer components;

		private GroupBox groupBox2;

		/// <summary>
		/// Screen count taken in Show; the window-mode controls are enabled only when this is above
		/// 1.
		/// </summary>
		private int NumberOfDisplays = 1;

		private RadioButton radioButtonMaxToDesktop;

		private CheckBox checkBoxChildMaxWindows;

		private RadioButton radioButtonMaxToCorners;

		private CheckBox checkBoxSingleWindowMode;

		private GroupBox groupBox1;

		private RadioButton radioButtonShowMonitor;

		private RadioButton radioButtonShowCursor;

		private RadioButton radioButtonShowOnAppsMon;

		private CheckBox checkBoxDialogPositionEnabled;

		private PictureBox pictureBoxMaxCorners;

		private PictureBox pictureBoxMaxFull;

		private PictureBox pictureBoxAppsMonitor;

		private PictureBox pictureBoxSingleWindow;

		private PictureBox pictureBoxOnMonitor;

		private PictureBox pictureBoxAtCursor;

		private CheckBox checkBoxEnableDM;

		private GroupBox groupBox3;

		private PictureBox pictureBoxDM;

		/// <summary>
		/// Items are one-based device numbers added in PopulateUI; the handlers parse its Text back
		/// to an integer.
		/// </summary>
		private ComboBox comboBoxShowOnMonitor;
	}
}
