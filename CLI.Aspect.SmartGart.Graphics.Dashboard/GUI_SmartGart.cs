/*
 * A Windows Forms dashboard panel that shows and edits SmartGart settings: an AGP speed slider
 * plus on/off choices for fast write, AGP read, AGP write, PCI read and PCI write. Show(node)
 * takes the IDBAspect from the node's root, shows the panel and subscribes to value changes and to
 * the dashboard's reboot request. Hide(node) and Dispose both go through Reset, which unsubscribes
 * and drops the held SSmartGart. Incoming snapshots pass from AspectValueChanges into PopulateUI,
 * which keeps only newer ones and either builds the controls the first time or refreshes them.
 * User edits write into the held snapshot's Requested values and push it back with IAspect.Put;
 * the slider commits only on mouse or key release, and ChangingValues holds off incoming updates
 * while it moves.
 */
namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Dashboard
{
	using System.Windows.Forms;
	using System;
	using System.Drawing;

	using VELVIVEX.CLI.Component.Dashboard.Shared;
	using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

	using VELVIVEX.ResourceManagement.Foundation.Private;

	using VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared;
	using VELVIVEX.CLI.Foundation;

	using VELVIVEX.LOG.Foundation;

	using OffOnSetting = Shared.OffOn;

	/// <summary>
	/// The event handlers share state held in fields: sSmartGart is the snapshot that is both
	/// displayed and edited, GUIAGPSpeedCurrent is the pending speed, and Showing and
	/// ChangingValues decide whether incoming notifications are applied.
	/// </summary>
	internal sealed class GUI_SmartGart : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Used both as the control's Name and as the object name in every ObjectDisposedException
		/// thrown by this class.
		/// </summary>
		private const String FormName = "GUI_SmartGart";

		/// <summary>
		/// True only between DBAspectConnect and DBAspectDisconnect, and each of those throws when
		/// called in the wrong state; AspectValueChanges ignores updates while this is false, and
		/// Reset uses it to decide whether to unsubscribe.
		/// </summary>
		private Boolean Showing;
		private SSmartGart sSmartGart; //Windows of aspect data
		private IDBAspect iDBAspect;   //updated entites if the dashboard view for the Aspect
		private readonly NotifyCCAA SmartGartNotifyAspectValueChanges;  //updated entity
		private readonly RequestRebootDialog SmartGartRequestRebootDialog;

		private readonly StringHolder stringHolder;

        /// <summary>
        /// Pending AGP speed in driver units (0 for off, then 1, 2, 4 or 8), not the slider
        /// position; the scroll handler adjusts it and AdjustmentSet copies it into the aspect.
        /// </summary>
        private int GUIAGPSpeedCurrent;
        /// <summary>
        /// Set once the first supported snapshot has run the full setup; nothing in this class
        /// clears it, so later snapshots, including those after a Hide and a new Show, take the
        /// refresh path.
        /// </summary>
        private bool BGUIInitialized;
        /// <summary>
        /// True while the slider is being dragged or moved by keys; AspectValueChanges skips
        /// PopulateUI meanwhile, so an incoming snapshot cannot overwrite the slider in the middle
        /// of a move.
        /// </summary>
        private bool ChangingValues;
        /// <summary>
        /// Speed mask read from the aspect; the scroll handler tests a driver speed s with
        /// (AGPSupport &amp; s) == s, so bit 1 stands for 1X, 2 for 2X, 4 for 4X and 8 for 8X,
        /// matching the case comments in EnableTrackBarLabels.
        /// </summary>
        private int AGPSupport;
        /// <summary>
        /// Becomes the slider maximum: 3 allows positions 0 to 3 (off, 1X, 2X, 4X), and 4 adds
        /// position 4 for 8X; it also chooses which label set is shown and whether stepping up from
        /// 4X may reach 8X.
        /// </summary>
        private int AGPRange;

		/// <summary>
		/// States compared against AGPSpeed.Control.PRIRETIASmartService in SmartGartRebootDialog;
		/// only RUNNING can lead to a reboot answer of Yes.
		/// </summary>
		enum PRIRETIASmartEnum
		{
			NONE = 0,
			NOT_INSTALLED = 1,
			NOT_RUNNING = 2,
			RUNNING = 3
		};
		/// <summary>
		/// Last service state read by SmartGartRebootDialog, kept as an int so it can be matched
		/// against the enum casts there.
		/// </summary>
		private Int32 PRIRETIASmartService;

		/// <summary>
		/// Set first thing in Dispose; public entry points and event handlers check it and throw
		/// ObjectDisposedException.
		/// </summary>
		private Boolean disposed;

		private System.Windows.Forms.GroupBox SmartGart_TextBox;
		private System.Windows.Forms.GroupBox AGPSettingsBox;
		private System.Windows.Forms.GroupBox PCISettingsBox;
		private System.Windows.Forms.Label labelSmartGart;
		private System.Windows.Forms.Button buttonRetestAll;
		private System.Windows.Forms.TextBox textBoxAGPRead;
		private System.Windows.Forms.TextBox textBoxAGPWrite;
		private System.Windows.Forms.Label labelAGPReadCurrent;
		private System.Windows.Forms.Label labelAGPWriteCurrent;
		private System.Windows.Forms.RadioButton radioButtonAGPReadOff;
		private System.Windows.Forms.RadioButton radioButtonAGPWriteOff;
		private System.Windows.Forms.RadioButton radioButtonAGPReadOn;
		private System.Windows.Forms.RadioButton radioButtonAGPWriteOn;
		private System.Windows.Forms.Label labelAGPRead;
		private System.Windows.Forms.Label labelAGPWrite;
		private System.Windows.Forms.Label labelAGPRetest;
		private System.Windows.Forms.TextBox textBoxFastWrite;
		private System.Windows.Forms.Label labelFastWriteCurrent;
		private System.Windows.Forms.RadioButton radioButtonFastWriteOff;
		private System.Windows.Forms.RadioButton radioButtonFastWriteOn;
		private System.Windows.Forms.Label labelFastWrite;
		private System.Windows.Forms.TextBox textBoxCurrentAGPSpeed;
		private System.Windows.Forms.Label labelCurrentAGPSpeed;
		private System.Windows.Forms.TrackBar trackBarAGPSpeed;
		private System.Windows.Forms.Label labelSetAGPSpeed;
		private System.Windows.Forms.Label labelPCIRetest;
		private System.Windows.Forms.TextBox textBoxPCIRead;
		private System.Windows.Forms.TextBox textBoxPCIWrite;
		private System.Windows.Forms.Label labelPCIReadCurrent;
		private System.Windows.Forms.Label labelPCIWriteCurrent;
		private System.Windows.Forms.RadioButton radioButtonPCIReadOff;
		private System.Windows.Forms.RadioButton radioButtonPCIWriteOff;
		private System.Windows.Forms.RadioButton radioButtonPCIReadOn;
		private System.Windows.Forms.RadioButton radioButtonPCIWriteOn;
		private System.Windows.Forms.Label labelPCIRead;
		private System.Windows.Forms.Label labelPCIWrite;
		private System.Windows.Forms.CheckBox checkBoxFastWrite;
		private System.Windows.Forms.CheckBox checkBoxAGPWrite;
		private System.Windows.Forms.CheckBox checkBoxAGPRead;
		private System.Windows.Forms.CheckBox checkBoxPCIWrite;
		private System.Windows.Forms.CheckBox checkBoxPCIRead;
		private System.Windows.Forms.Label labelOff;
		private System.Windows.Forms.Label label8X_4R;
		private System.Windows.Forms.Label label4X_4R;
		private System.Windows.Forms.Label label2X_4R;
		private System.Windows.Forms.Label label1X_4R;
		private System.Windows.Forms.Label label1X_3R;
		private System.Windows.Forms.Label label2X_3R;
		private System.Windows.Forms.Label label4X_3R;
		private System.Windows.Forms.Panel panelFastWrite;
		private System.Windows.Forms.Panel panelAGPWrite;
		private System.Windows.Forms.Panel panelAGPRead;
		private System.Windows.Forms.Panel panelPCIWrite;
		private System.Windows.Forms.Panel panelPCIRead;
		private System.Windows.Forms.Label labelFastWriteOn;
		private System.Windows.Forms.Label labelFastWriteOff;
		private System.Windows.Forms.Label labelAGPWriteOn;
		private System.Windows.Forms.Label labelAGPWriteOff;
		private System.Windows.Forms.Label labelAGPReadOff;
		private System.Windows.Forms.Label labelAGPReadOn;
		private System.Windows.Forms.Label labelPCIWriteOn;
		private System.Windows.Forms.Label labelPCIReadOn;
		private System.Windows.Forms.Label labelPCIWriteOff;
		private System.Windows.Forms.Label labelPCIReadOff;
		private System.Windows.Forms.PictureBox pictureBoxSmartGart;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label lblstrBannerText;

		/// <summary>
		/// Constructor for the dialog
		/// </summary>
		internal GUI_SmartGart(StringHolder stringHolder_, IDBAspect iDBAspect_)
		{
			// Both arguments are required; the error is logged before the exception is thrown.
			if (stringHolder_ == null || iDBAspect_ == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}

			// Basic setup
			disposed = false;
			ChangingValues = false;
			Showing = false;
			PRIRETIASmartService = (int)PRIRETIASmartEnum.NONE;

			stringHolder = stringHolder_;
			iDBAspect = iDBAspect_;

			// Remember our NotifyAspect duo
			SmartGartNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
			// Both handlers are kept in readonly fields so DBAspectConnect adds and
			// DBAspectDisconnect removes the same two delegate instances.
			SmartGartRequestRebootDialog = new RequestRebootDialog(SmartGartRebootDialog);

			//Init gui through designer
			InitializeComponent();
			// Runs after the designer has created the controls, so shared resources apply to the
			// finished control tree before bitmaps and tooltips are loaded.
			ResourceManager.ApplyResources((Control)this);
			LoadSmartGartResources(); //Load bitmaps and tooltips

			// Docking comes from the shared dashboard form so every aspect panel fills its host
			// the same way.
			Dock = DBUI.IDBForm.AspectUIDockStyle;

			// The panel starts hidden; only Show(node) makes it visible and subscribes it to
			// updates.
			Hide();
		}


		/// <summary>
		/// Guarded by disposed, so repeated calls do nothing; managed cleanup goes through Reset,
		/// which hides the panel and unsubscribes if it is showing, and base.Dispose runs in
		/// finally even if that cleanup throws.
		/// </summary>
		protected override void Dispose(bool disposing_)
		{
			if (!disposed)
			{
				disposed = true;
				try
				{
					if (disposing_)
					{
						Reset(); //use the reset method here since it takes care of the owned entities

						if (components != null)
						{
							components.Dispose();
							components = null;
						}
					}
				}
				finally
				{
					base.Dispose(disposing_);
				}
			}
		}


		/// <summary>
		/// Everything runs in one try: if the picture box image is missing or not a Bitmap, the
		/// cast or MakeTransparent throws, the error is logged, and none of the tooltips below are
		/// added. Pure red pixels become transparent before the shared form reskins the picture
		/// box.
		/// </summary>
		private void LoadSmartGartResources()
		{
			try
			{
				((Bitmap)pictureBoxSmartGart.Image).MakeTransparent(Color.Red);
				var dbWin = DBUI.IDBForm;
				dbWin.ReSkinPictureBox(pictureBoxSmartGart);

				// Tooltip texts are taken from the Text of label controls held by the
				// StringHolder, so they follow its localized resources.
				dbWin.AddToolTip(trackBarAGPSpeed, stringHolder.lblstrTTAGPSpeed.Text);
				dbWin.AddToolTip(radioButtonFastWriteOn, stringHolder.lblstrTTFastWriteOn.Text);
				dbWin.AddToolTip(radioButtonFastWriteOff, stringHolder.lblstrTTFastWriteOff.Text);
				dbWin.AddToolTip(checkBoxFastWrite, stringHolder.lblstrTTFastWriteRetest.Text);
				dbWin.AddToolTip(radioButtonAGPWriteOn, stringHolder.lblstrTTAGPWriteOn.Text);
				dbWin.AddToolTip(radioButtonAGPWriteOff, stringHolder.lblstrTTAGPWriteOff.Text);
				dbWin.AddToolTip(checkBoxAGPWrite, stringHolder.lblstrTTAGPWriteRetest.Text);
				dbWin.AddToolTip(radioButtonAGPReadOn, stringHolder.lblstrTTAGPReadOn.Text);
				dbWin.AddToolTip(radioButtonAGPReadOff, stringHolder.lblstrTTAGPReadOff.Text);
				dbWin.AddToolTip(checkBoxAGPRead, stringHolder.lblstrTTAGPReadRetest.Text);

				dbWin.AddToolTip(radioButtonPCIWriteOn, stringHolder.lblstrTTPCIWriteOn.Text);
				dbWin.AddToolTip(radioButtonPCIWriteOff, stringHolder.lblstrTTPCIWriteOff.Text);
				dbWin.AddToolTip(checkBoxPCIWrite, stringHolder.lblstrTTPCIWriteRetest.Text);
				dbWin.AddToolTip(radioButtonPCIReadOn, stringHolder.lblstrTTPCIReadOn.Text);
				dbWin.AddToolTip(radioButtonPCIReadOff, stringHolder.lblstrTTPCIReadOff.Text);
				dbWin.AddToolTip(checkBoxPCIRead, stringHolder.lblstrTTPCIReadRetest.Text);

				dbWin.AddToolTip(buttonRetestAll, stringHolder.lblstrTTRetestAll.Text);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}


		/// <summary>
		/// Helper function used to adjust edits
		/// </summary>
		private void AdjustmentSet()
		{
			// Commits a slider move. When the chosen speed is off, fast write, AGP write and AGP
			// read are also requested off; then the speed is stored and the whole snapshot is
			// written with Put. Called on mouse-up and on key-up of an arrow, Home or End key.
			if (GUIAGPSpeedCurrent == 0)
			{
				sSmartGart.FastWrite.Control.Requested = OffOnSetting.Off;
				sSmartGart.AGPWrite.Control.Requested = OffOnSetting.Off;
				sSmartGart.AGPRead.Control.Requested = OffOnSetting.Off;
			}

			sSmartGart.AGPSpeed.Control.Requested = GUIAGPSpeedCurrent;
			sSmartGart.IAspect.Put(sSmartGart);//this is an writeable AAModel
			// Cleared only after Put returns, so any notification handled during the write is
			// still skipped by AspectValueChanges.
			ChangingValues = false;
		}//AdjustmentSet


		/// <summary>
		/// Marks the start of a slider move (mouse-down or a navigation key-down), so
		/// AspectValueChanges stops repopulating until AdjustmentSet runs.
		/// </summary>
		private void AdjustmentChangedStart()
		{
			ChangingValues = true;
		}//AdjustmentChangedStart


		/// <summary>
		/// Receives every incoming snapshot and is called only from AspectValueChanges. A null
		/// argument is reported and throws; a snapshot of another type is logged and ignored.
		/// </summary>
		private void PopulateUI(SAspect newSAspect_)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }

			if (newSAspect_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}

			//Make sure we're dealing with the right piece
			SSmartGart newSSmartGart = newSAspect_ as SSmartGart;

			if (newSSmartGart == null)
			{
				LogMessages.LogError("Invalid SSmartGart Aspect");
				return;
			}

			// A snapshot replaces the held one only when IsNewerThan says it is newer; otherwise
			// it is dropped and no control is touched.
			if (newSSmartGart.IsNewerThan(sSmartGart))
			{
				sSmartGart = newSSmartGart;

				try
				{
					// On supported hardware the first snapshot builds the panel and later ones
					// refresh it; on unsupported hardware every input and then the whole control
					// are disabled.
					if (sSmartGart.smartGartSupported.SGSupported)
					{
						// enable this GUI
						ControlsEnable(true);
						if (!BGUIInitialized)
						{
							GetSmartGartFormInitialSettings();
						}
						else
						{
							RefreshSmartGartGUI();
						}
						Enabled = true;
					}
					else
					{
						// unsupported hardware, no adjust tab for existed ntv device
						ControlsEnable(false);
						Enabled = false;
					}
				}
				catch (Exception ex)
				{
					// Errors while updating the controls are logged only; sSmartGart already holds
					// the new snapshot at this point.
					LogMessages.Exception(ex);
				}
			}
		}//PopulateUI


		/// <summary>
		/// Enables or disables every user input at once; text boxes and labels are not touched.
		/// Later calls such as SetRadioButtonsFastWrite or SetOffDisableAllButtonsAndBoxes can
		/// disable single groups again afterwards.
		/// </summary>
		private void ControlsEnable(bool bEnable_)
		{
			radioButtonAGPWriteOff.Enabled = bEnable_;
			radioButtonAGPWriteOn.Enabled = bEnable_;
			radioButtonAGPReadOff.Enabled = bEnable_;
			radioButtonAGPReadOn.Enabled = bEnable_;
			
			radioButtonFastWriteOff.Enabled = bEnable_;
			radioButtonFastWriteOn.Enabled = bEnable_;
			
			radioButtonPCIReadOff.Enabled = bEnable_;
			radioButtonPCIReadOn.Enabled = bEnable_;
			radioButtonPCIWriteOff.Enabled = bEnable_;
			radioButtonPCIWriteOn.Enabled = bEnable_;
			
			checkBoxAGPWrite.Enabled = bEnable_;
			checkBoxAGPRead.Enabled = bEnable_;
			checkBoxFastWrite.Enabled = bEnable_;
			checkBoxPCIRead.Enabled = bEnable_;
			checkBoxPCIWrite.Enabled = bEnable_;

			buttonRetestAll.Enabled = bEnable_;

			trackBarAGPSpeed.Enabled = bEnable_;
		}


		/// <summary>
		/// First-time setup. The AGP group is used only when speed, read and write are all active;
		/// otherwise the group box is disabled and only the PCI choices and PCI text boxes are
		/// filled.
		/// </summary>
		private void GetSmartGartFormInitialSettings()
		{
			if (sSmartGart.AGPSpeed.Active && sSmartGart.AGPRead.Active && sSmartGart.AGPWrite.Active)
			{
				gbAGPSettings_E = true;

				AGPSupport = sSmartGart.AGPSpeed.Control.AGPSupport;//2, 4, 7
				AGPRange = sSmartGart.AGPSpeed.Control.AGPRange;//3, 4 

				// Order matters: the slider Maximum must be raised to AGPRange before
				// SetAGPSpeedTrackBarValue sets a value, because the designer starts it at 3 and
				// an 8X request (position 4) set first would be out of range, which the property
				// setter would log and ignore.
				SetAGPSpeedTrackBarAndTextBox();
				SetAGPSpeedTrackBarValue();
				// Label visibility comes from AGPRange and label enabling from the AGPSupport
				// mask; both are set only here and not on refresh.
				SetVisibleTrackBarLabels();
				EnableTrackBarLabels();
				SetRadioButtonsFastWrite();
				SetRadioButtonsAGPWrite();
				SetRadioButtonsAGPRead();
				SetRadioButtonsPCIWrite();
				SetRadioButtonsPCIRead();
			}
			else
			{
				gbAGPSettings_E = false;
				SetRadioButtonsPCIWrite();
				SetRadioButtonsPCIRead();
			}
			// Text boxes are written only during first-time setup; RefreshSmartGartGUI does not
			// update them.
			SetTextBoxes();

			BGUIInitialized = true;
		}


		/// <summary>
		/// Handles later snapshots: it resyncs the slider and the radio and check state, but not
		/// the slider range, speed labels or text boxes.
		/// </summary>
		private void RefreshSmartGartGUI()
		{
			if (sSmartGart.AGPSpeed.Active && sSmartGart.AGPRead.Active && sSmartGart.AGPWrite.Active)
			{
				SetAGPSpeedTrackBarValue();

				SetRadioButtonsFastWrite();
				SetRadioButtonsAGPWrite();
				SetRadioButtonsAGPRead();

				// A requested speed of 0 has just disabled the AGP choices inside
				// SetAGPSpeedTrackBarValue; for any other speed, groups left fully disabled by an
				// earlier off state are re-enabled.
				if (sSmartGart.AGPSpeed.Control.Requested != 0)
				{
					CheckIfAGPSettingsEnabled();
				}
			}
			// PCI choices are refreshed even when the AGP parts are inactive, since they do not
			// depend on the AGP group.
			SetRadioButtonsPCIWrite();
			SetRadioButtonsPCIRead();
		}//RefreshSmartGartGUI


		/// <summary>
		/// Shows the requested driver speed followed by X, so 4 gives "4X" and off gives "0X", and
		/// sets the slider maximum to AGPRange.
		/// </summary>
		private void SetAGPSpeedTrackBarAndTextBox()
		{
			try
			{
				tbAGPSpeed = sSmartGart.AGPSpeed.Control.Requested + "X";
				tBarAGPSpeedMax = AGPRange;
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetAGPSpeedTrackBarAndTextBox

		/// <summary>
		/// Converts the requested driver speed into a slider position the same way
		/// MapDriverToDisplaySpeed does: 0, 1 and 2 stay, 4 becomes 3 and 8 becomes 4. Any other
		/// value leaves the slider where it was but still becomes GUIAGPSpeedCurrent.
		/// </summary>
		private void SetAGPSpeedTrackBarValue()
		{
			try
			{
				GUIAGPSpeedCurrent = sSmartGart.AGPSpeed.Control.Requested;//0, 1, 2, 4, 8

				switch (GUIAGPSpeedCurrent)
				{
					// Off also shows the AGP choices as off and disables them together with the
					// retest-all button.
					case 0:
						tBarAGPSpeed = 0;
						//disable all buttons
						SetOffDisableAllButtonsAndBoxes();
						break;
					case 1:
						tBarAGPSpeed = 1;
						break;
					case 2:
						tBarAGPSpeed = 2;
						break;
					case 4:
						tBarAGPSpeed = 3;
						break;
					case 8:
						tBarAGPSpeed = 4;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetAGPSpeedTrackBarValue

		/// <summary>
		/// Only ever makes labels visible and never hides them; AGPRange values other than 3 and 4
		/// leave the labels as the designer resources set them.
		/// </summary>
		private void SetVisibleTrackBarLabels()
		{
			try
			{
				switch (AGPRange)
				{
					case 3: // AGP 3.0 Range 3
						lb1X_3R = true;
						lb2X_3R = true;
						lb4X_3R = true;

						break;
					case 4: // AGP 3.0 Range 4
						lb1X_4R = true;
						lb2X_4R = true;
						lb4X_4R = true;
						lb8X_4R = true;
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetVisibleTrackBarLabels

		/// <summary>
		/// Each speed label is enabled when its bit is set in AGPSupport. For example, AGPSupport 6
		/// with range 4 enables 2X and 4X and disables 1X and 8X, while 6 with range 3 enables 2X
		/// and 4X and disables 1X. Values 8 to 15 touch only the range-4 labels, and values outside
		/// 1 to 15 change nothing.
		/// </summary>
		private void EnableTrackBarLabels()
		{
			try
			{
				switch (AGPSupport)
				{
					case 1: // AGP 1X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = true;
							lb2X_3R_E = false;
							lb4X_3R_E = false;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = true;
							lb2X_4R_E = false;
							lb4X_4R_E = false;
							lb8X_4R_E = false;
						}
						break;
					case 2: // AGP 2X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = false;
							lb2X_3R_E = true;
							lb4X_3R_E = false;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = false;
							lb2X_4R_E = true;
							lb4X_4R_E = false;
							lb8X_4R_E = false;
						}
						break;
					case 3: // AGP 1X and 2X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = true;
							lb2X_3R_E = true;
							lb4X_3R_E = false;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = true;
							lb2X_4R_E = true;
							lb4X_4R_E = false;
							lb8X_4R_E = false;
						}
						break;
					case 4: // AGP 4X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = false;
							lb2X_3R_E = false;
							lb4X_3R_E = true;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = false;
							lb2X_4R_E = false;
							lb4X_4R_E = true;
							lb8X_4R_E = false;
						}
						break;
					case 5: // AGP 1X and 4X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = true;
							lb2X_3R_E = false;
							lb4X_3R_E = true;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = true;
							lb2X_4R_E = false;
							lb4X_4R_E = true;
							lb8X_4R_E = false;
						}
						break;
					case 6: // AGP 2X and 4X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = false;
							lb2X_3R_E = true;
							lb4X_3R_E = true;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = false;
							lb2X_4R_E = true;
							lb4X_4R_E = true;
							lb8X_4R_E = false;
						}
						break;
					case 7: // AGP 1X, 2X and 4X Support
						if (AGPRange == 3)
						{//AGP 3.0 Range 3
							lb1X_3R_E = true;
							lb2X_3R_E = true;
							lb4X_3R_E = true;
						}
						else
						{//AGP 3.0 Range 4
							lb1X_4R_E = true;
							lb2X_4R_E = true;
							lb4X_4R_E = true;
							lb8X_4R_E = false;
						}
						break;
					case 8: // AGP 8X Support
						//only support AGP Range 4
						lb1X_4R_E = false;
						lb2X_4R_E = false;
						lb4X_4R_E = false;
						lb8X_4R_E = true;
						break;
					case 9: // AGP 1X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = true;
						lb2X_4R_E = false;
						lb4X_4R_E = false;
						lb8X_4R_E = true;
						break;
					case 10: // AGP 2X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = false;
						lb2X_4R_E = true;
						lb4X_4R_E = false;
						lb8X_4R_E = true;
						break;
					case 11: // AGP 1X, 2X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = true;
						lb2X_4R_E = true;
						lb4X_4R_E = false;
						lb8X_4R_E = true;
						break;
					case 12: // AGP 4X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = false;
						lb2X_4R_E = false;
						lb4X_4R_E = true;
						lb8X_4R_E = true;
						break;
					case 13: // AGP 1X, 4X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = true;
						lb2X_4R_E = false;
						lb4X_4R_E = true;
						lb8X_4R_E = true;
						break;
					case 14: // AGP 2X, 4X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = false;
						lb2X_4R_E = true;
						lb4X_4R_E = true;
						lb8X_4R_E = true;
						break;
					case 15: // AGP 1X, 2X, 4X and 8X Support
						//only support AGP Range 4
						lb1X_4R_E = true;
						lb2X_4R_E = true;
						lb4X_4R_E = true;
						lb8X_4R_E = true;
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//EnableTrackBarLabels

		/// <summary>
		/// Both branches mirror the requested value into the On/Off pair and the retest check box;
		/// an inactive FastWrite also disables all three. A value other than Off or On leaves the
		/// controls unchanged.
		/// </summary>
		private void SetRadioButtonsFastWrite()
		{
			try
			{
				if (sSmartGart.FastWrite.Active)
				{
					switch (sSmartGart.FastWrite.Control.Requested)
					{
						case Shared.OffOn.Off:
							rbFastWriteOn = false;
							rbFastWriteOff = true;
							cbFastWrite = false;
							break;
						case Shared.OffOn.On:
							rbFastWriteOn = true;
							rbFastWriteOff = false;
							cbFastWrite = true;
							break;
						default:
							break;
					}
				}
				else
				{
					switch (sSmartGart.FastWrite.Control.Requested)
					{
						case Shared.OffOn.Off:
							rbFastWriteOn = false;
							rbFastWriteOff = true;
							cbFastWrite = false;
							break;
						case Shared.OffOn.On:
							rbFastWriteOn = true;
							rbFastWriteOff = false;
							cbFastWrite = true;
							break;
						default:
							break;
					}
					// These stay disabled until CheckIfAGPSettingsEnabled, which re-enables them
					// only when FastWrite is active.
					rbFastWriteOn_E = false;
					rbFastWriteOff_E = false;
					cbFastWrite_E = false;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetRadioButtonsFastWrite

		
		/// <summary>
		/// Uses the same mapping as fast write but has no active check; enabling is left to
		/// SetOffDisableAllButtonsAndBoxes, EnableAllButtonsAndBoxes and CheckIfAGPSettingsEnabled.
		/// </summary>
		private void SetRadioButtonsAGPWrite()
		{
			try
			{
				switch (sSmartGart.AGPWrite.Control.Requested)
				{
					case Shared.OffOn.Off:
						rbAGPWriteOn = false;
						rbAGPWriteOff = true;
						cbAGPWrite = false;
						break;
					case Shared.OffOn.On:
						rbAGPWriteOn = true;
						rbAGPWriteOff = false;
						cbAGPWrite = true;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetRadioButtonsAGPWrite

		/// <summary>
		/// Uses the same Requested-to-controls mapping for AGP read.
		/// </summary>
		private void SetRadioButtonsAGPRead()
		{
			try
			{
				switch (sSmartGart.AGPRead.Control.Requested)
				{
					case Shared.OffOn.Off:
						rbAGPReadOn = false;
						rbAGPReadOff = true;
						cbAGPRead = false;
						break;
					case Shared.OffOn.On:
						rbAGPReadOn = true;
						rbAGPReadOff = false;
						cbAGPRead = true;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetRadioButtonsAGPRead

		/// <summary>
		/// PCI choices are set on every path, and their enabled state changes only through
		/// ControlsEnable.
		/// </summary>
		private void SetRadioButtonsPCIWrite()
		{
			try
			{
				switch (sSmartGart.PCIWrite.Control.Requested)
				{
					case Shared.OffOn.Off:
						rbPCIWriteOn = false;
						rbPCIWriteOff = true;
						cbPCIWrite = false;
						break;
					case Shared.OffOn.On:
						rbPCIWriteOn = true;
						rbPCIWriteOff = false;
						cbPCIWrite = true;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetRadioButtonsPCIWrite

		/// <summary>
		/// Uses the same Requested-to-controls mapping for PCI read.
		/// </summary>
		private void SetRadioButtonsPCIRead()
		{
			try
			{
				switch (sSmartGart.PCIRead.Control.Requested)
				{
					case Shared.OffOn.Off:
						rbPCIReadOn = false;
						rbPCIReadOff = true;
						cbPCIRead = false;
						break;
					case Shared.OffOn.On:
						rbPCIReadOn = true;
						rbPCIReadOff = false;
						cbPCIRead = true;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetRadioButtonsPCIRead

		/// <summary>
		/// Writes the localized On or Off text for each setting; any value that is not Off shows
		/// On.
		/// </summary>
		private void SetTextBoxes()
		{
			try
			{
				// The AGP-side boxes are filled only when the AGP group box is enabled, so
				// GetSmartGartFormInitialSettings must set the group state before calling this.
				if (gbAGPSettings_E)
				{
					if (sSmartGart.FastWrite.Control.Requested == Shared.OffOn.Off)
					{
						tbFastWrite = stringHolder.labelOff.Text;
					}
					else
					{
						tbFastWrite = stringHolder.labelOn.Text;
					}

					if (sSmartGart.AGPWrite.Control.Requested == Shared.OffOn.Off)
					{
						tbAGPWrite = stringHolder.labelOff.Text;
					}
					else
					{
						tbAGPWrite = stringHolder.labelOn.Text;
					}

					if (sSmartGart.AGPRead.Control.Requested == Shared.OffOn.Off)
					{
						tbAGPRead = stringHolder.labelOff.Text;
					}
					else
					{
						tbAGPRead = stringHolder.labelOn.Text;
					}
				}

				if (sSmartGart.PCIWrite.Control.Requested == Shared.OffOn.Off)
				{
					tbPCIWrite = stringHolder.labelOff.Text;
				}
				else
				{
					tbPCIWrite = stringHolder.labelOn.Text;
				}

				if (sSmartGart.PCIRead.Control.Requested == Shared.OffOn.Off)
				{
					tbPCIRead = stringHolder.labelOff.Text;
				}
				else
				{
					tbPCIRead = stringHolder.labelOn.Text;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetTextBoxes

		/// <summary>
		/// Re-enables each AGP group only when all three of its controls are disabled, which is the
		/// state SetOffDisableAllButtonsAndBoxes leaves behind; fast write also needs FastWrite to
		/// be active. The retest-all button is not changed here.
		/// </summary>
		private void CheckIfAGPSettingsEnabled()
		{
			if (sSmartGart.FastWrite.Active && !rbFastWriteOn_E && !rbFastWriteOff_E && !cbFastWrite_E)
			{
				rbFastWriteOn_E = true;
				rbFastWriteOff_E = true;
				cbFastWrite_E = true;
			}

			if (!rbAGPWriteOn_E && !rbAGPWriteOff_E && !cbAGPWrite_E)
			{
				rbAGPWriteOn_E = true;
				rbAGPWriteOff_E = true;
				cbAGPWrite_E = true;
			}

			if (!rbAGPReadOn_E && !rbAGPReadOff_E && !cbAGPRead_E)
			{
				rbAGPReadOn_E = true;
				rbAGPReadOff_E = true;
				cbAGPRead_E = true;
			}
		}//CheckIfAGPSettingsEnabled


		/// <summary>
		/// helper methods associated with trackBarAGPSpeed_Scroll(Object sender, EventArgs e)
		/// </summary>
		private int MapDisplayToDriverSpeed(int dispSpeed_)
		{
			// Maps a slider position to a driver speed: 0, 1 and 2 stay the same, 3 becomes 4 and
			// 4 becomes 8; any other position yields 0, which means off.
			int driverSpeed = 0;
			switch (dispSpeed_)
			{
				case 0:
				case 1:
				case 2:
					driverSpeed = dispSpeed_;
					break;
				case 3:
					driverSpeed = 4;
					break;
				case 4:
					driverSpeed = 8;
					break;
				default:
					break;
			}
			
			return driverSpeed;
		}//MapDisplayToDriverSpeed

		private int MapDriverToDisplaySpeed(int driverSpeed_)
		{
			// The inverse mapping: driver speeds 0, 1 and 2 stay the same, 4 becomes 3 and 8
			// becomes 4; any other speed yields position 0.
			int dispSpeed = 0;
			switch (driverSpeed_)
			{
				case 0:
				case 1:
				case 2:
					dispSpeed = driverSpeed_;
					break;
				case 4:
					dispSpeed = 3;
					break;
				case 8:
					dispSpeed = 4;
					break;
				default:
					break;
			}

			return dispSpeed;
		}//MapDriverToDisplaySpeed

		/// <summary>
		/// Steps a driver speed one notch up while the scroll handler searches for a supported
		/// speed: 0 to 1, 1 to 2, 2 to 4, and 4 to 8 only when AGPRange is 4. Any value left
		/// unchanged, such as 8, tells the caller that no higher speed exists.
		/// </summary>
		private void IncrementSelectedDriverSpeed(ref int selectedDriverSpeed_)
		{
			switch (selectedDriverSpeed_)
			{
				case 0: // 1X
					selectedDriverSpeed_ = 1;
					break;
				case 1: // 2X
					selectedDriverSpeed_ = 2;
					break;
				case 2: // 4X
					selectedDriverSpeed_ = 4;
					break;
				case 3:
					break;
				case 4: // 8X
					if (AGPRange == 4) selectedDriverSpeed_ = 8;//8X
					break;
				default:
					break;
			}
		}//IncrementSelectedDriverSpeed

		/// <summary>
		/// Steps a driver speed one notch down: 1 to 0, 2 to 1, 4 to 2. Any other value is left
		/// unchanged, which the caller treats as having no lower speed.
		/// </summary>
		private void DecrementSelectedDriverSpeed(ref int selectedDriverSpeed_)
		{
			switch (selectedDriverSpeed_)
			{
				case 1: // 1X
					selectedDriverSpeed_ = 0;
					break;
				case 2: // 2X
					selectedDriverSpeed_ = 1;
					break;
				case 3:
					break;
				case 4:// 4X
					selectedDriverSpeed_ = 2;
					break;
				default:
					break;
			}
		}//DecrementSelectedDriverSpeed

		/// <summary>
		/// Used when the slider leaves off. It enables every AGP-side choice and retest-all
		/// regardless of whether FastWrite is active.
		/// </summary>
		private void EnableAllButtonsAndBoxes()
		{
			try
			{
				rbFastWriteOn_E = true;
				rbFastWriteOff_E = true;
				cbFastWrite_E = true;

				rbAGPWriteOn_E = true;
				rbAGPWriteOff_E = true;
				cbAGPWrite_E = true;

				rbAGPReadOn_E = true;
				rbAGPReadOff_E = true;
				cbAGPRead_E = true;

				bRetestAll_E = true;
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//EnableAllButtonsAndBoxes

		/// <summary>
		/// Shows every AGP-side choice as off and disables it together with retest-all. Checking
		/// each Off button also clears the On button in the same panel, because each pair shares a
		/// container. The aspect's Requested values are not changed here; AdjustmentSet does that
		/// when a speed of 0 is committed.
		/// </summary>
		private void SetOffDisableAllButtonsAndBoxes()
		{
			try
			{
				rbFastWriteOff = true;
				rbFastWriteOn_E = false;
				rbFastWriteOff_E = false;
				cbFastWrite = false;
				cbFastWrite_E = false;

				rbAGPWriteOff = true;
				rbAGPWriteOn_E = false;
				rbAGPWriteOff_E = false;
				cbAGPWrite = false;
				cbAGPWrite_E = false;

				rbAGPReadOff = true;
				rbAGPReadOff_E = false;
				rbAGPReadOn_E = false;
				cbAGPRead = false;
				cbAGPRead_E = false;

				bRetestAll_E = false;
			}
			catch(Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}//SetOffDisableAllButtonsAndBoxes


		/// <summary>
		/// Shared by Hide(node) and Dispose. It hides the panel, drops the held snapshot and aspect
		/// reference, and unsubscribes only when currently subscribed, because DBAspectDisconnect
		/// throws when called in the wrong state.
		/// </summary>
		private void Reset()
		{
			Hide(); //hide the dialog window

			sSmartGart = null;

			var myIDBAspect = iDBAspect; //prevent double reset

			iDBAspect = null;
			
			if (Showing == true) //when already showing, Highlight can't decide if need to disconnect these events, so check here
			{
				DBAspectDisconnect(myIDBAspect);
			}
		}//Reset


		/// <summary>
		/// A disposed panel or a null node throws. Calling this twice without Hide in between makes
		/// DBAspectConnect throw, after the panel has already been shown and iDBAspect replaced.
		/// </summary>
		internal void Show(IDBTreeNodeLeaf nodeToShow_)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }

			if (nodeToShow_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow_");
			}

			//just get the entites form the root aspect preceeding the Leaf DBTreeNode
			iDBAspect = nodeToShow_.Root.IDBAspect;

			// No data is displayed here; the controls are filled by PopulateUI when a value change
			// arrives through the subscription made next.
			Show();
			DBAspectConnect(iDBAspect);//connect only when display.
		}//Show


		/// <summary>
		/// The node is only null-checked; Reset then hides the panel and unsubscribes from the
		/// aspect held since Show.
		/// </summary>
		internal void Hide(IDBTreeNodeLeaf nodeToHide_)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }

			if (nodeToHide_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide_");
			}

			Reset();
		}//Hide


		/// <summary>
		/// Always throws, because this panel has no defaults to restore.
		/// </summary>
		internal void SetDefaults()
		{
			throw new Exception("Defaults method should never been called, since the aspect does not have defaults!");
		}//SetDefaults


		#region Events and Handler Extensions to Dashboard Aspects

		/// <summary>
		/// Connect the entities that need to be active for the current aspect to appear/behave correctly
		/// </summary>
		private void DBAspectConnect(IDBAspect myIDBAspect_)
		{
			if (myIDBAspect_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect_");
			}


			// Subscribes once per Show, to value changes on the given aspect and to the dashboard
			// form's reboot request; a second call while Showing logs and throws
			// ApplicationException.
			if (Showing == false)
			{
				Showing = true;

				myIDBAspect_.ValueChanges += SmartGartNotifyAspectValueChanges;
				DBUI.IDBForm.RebootAfterComponentUpdated += SmartGartRequestRebootDialog;
			}
			else
			{
				const String message = "Attempted to connect more than once";
				LogMessages.LogError(message);

				throw new ApplicationException(message);
			}
		}//DBAspectConnect


		/// <summary>
		/// Disconnect the entities that need to be Not be active for the current aspect to appear/behave correctly
		/// </summary>
		private void DBAspectDisconnect(IDBAspect myIDBAspect_)
		{
			if (myIDBAspect_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect_");
			}

			// Mirrors DBAspectConnect by removing the same two handler fields that were added
			// there; a call while not Showing logs and throws.
			if (Showing == true)
			{
				Showing = false;

				myIDBAspect_.ValueChanges -= SmartGartNotifyAspectValueChanges;
				DBUI.IDBForm.RebootAfterComponentUpdated -= SmartGartRequestRebootDialog;
			}
			else
			{
				const String message = "Attempted to disconnect more than once";
				LogMessages.LogError(message);

				throw new ApplicationException(message);
			}
		}//DBAspectDisconnect


		//handle_Aspect
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
		{
			// The cast runs first, so a null argument and one of the wrong type both reach the
			// null check below and throw the same way.
			SAspect newSAspect = newSCCAA_ as SAspect; //this cast is here for type safety and brevity

			if (disposed) { throw new ObjectDisposedException(FormName); }

			if (newSAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}

			// Updates are ignored while the panel is hidden and while a slider move is in
			// progress.
			if (Showing && !ChangingValues)
			{
				PopulateUI(newSAspect);
			}
		}//AspectValueChanges


		/// <summary>
		/// Handler for Reboot Dialog
		/// </summary>
		private RebootAction SmartGartRebootDialog()
		{

			// Answers the dashboard form's reboot request. Only the RUNNING state together with
			// IsRebootRequire returning true yields Yes. NOT_INSTALLED and NOT_RUNNING show a
			// warning and yield No even though the box returns OK, because bmessage blocks that.
			// NONE, any other value and a null snapshot also yield No.
			var result = DialogResult.None;
			var rebootFlag = RebootAction.No;
			var bmessage = false;
			String message = "";

			try
			{
				// This throw is caught below and logged, so a disposed panel answers No instead of
				// propagating the exception.
				if (disposed) { throw new ObjectDisposedException(FormName); }

				if (sSmartGart != null)
				{
					PRIRETIASmartService = sSmartGart.AGPSpeed.Control.PRIRETIASmartService;
					switch (PRIRETIASmartService)
					{
						case (int)PRIRETIASmartEnum.NOT_INSTALLED:
							message = stringHolder.lblstrPRIRETIAServiceNotInstalled.Text;
							result = MessageBox.Show(message,
								stringHolder.lblstrBannerText.Text,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							bmessage = true;
							break;
						case (int)PRIRETIASmartEnum.NOT_RUNNING:
							message = stringHolder.lblstrPRIRETIAServiceNotRunning.Text;
							result = MessageBox.Show(message,
								stringHolder.lblstrBannerText.Text,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							bmessage = true;
							break;
						case (int)PRIRETIASmartEnum.RUNNING:
							if (sSmartGart.IAspect.IsRebootRequire())
							{
								result = DialogResult.OK;
							}
							break;
						case (int)PRIRETIASmartEnum.NONE:
							break;
						default:
							break;
					}

					// Example: state 3 (RUNNING) with a reboot required sets result to OK and
					// leaves bmessage false, so the answer is Yes; state 2 shows the warning,
					// result is OK but bmessage is true, so the answer is No.
					if (result == DialogResult.OK && (!bmessage))
					{
						rebootFlag = RebootAction.Yes;
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}

			return rebootFlag;
		}//SmartGartRebootDialog

		/////////////////////////////////////////////////////////////////////
		// the handler functions for GUI events
		// from Designer
		/////////////////////////////////////////////////////////////////////

		private void trackBar_MouseDown(object sender, MouseEventArgs e)
		{
			// A mouse press starts a slider move; the matching mouse-up commits it through
			// AdjustmentSet.
			AdjustmentChangedStart();
		}//trackBar_MouseDown

		private void trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			AdjustmentSet();
		}//trackBar_MouseUp

		private void trackBarAGPSpeed_Scroll(object sender, EventArgs e)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }
			// Turns the new slider position into a driver speed and, when it differs from
			// GUIAGPSpeedCurrent, corrects it to a supported speed and snaps the slider to the
			// result. Nothing is written to the aspect here; that happens in AdjustmentSet on
			// release.
			int selectedDriverSpeed = MapDisplayToDriverSpeed(tBarAGPSpeed);
			if (GUIAGPSpeedCurrent != selectedDriverSpeed)
			{
				// Position 0 (off) is not tested against the mask.
				if (tBarAGPSpeed != 0)
				{
					// skip unsupported AGP speed
					while ((AGPSupport & selectedDriverSpeed) != selectedDriverSpeed)//AGPSupport mask
					{
						// Example with AGPSupport 5 (1X and 4X): moving up from 1X to position 2
						// gives driver 2; 5 & 2 is 0 and 2 > 1, so the speed steps up to 4, 5 & 4
						// is 4, and the slider lands on position 3. Moving down from 4X to
						// position 2 steps down to 1 instead.
						int previousDriverSpeed = selectedDriverSpeed;
						if (selectedDriverSpeed > GUIAGPSpeedCurrent)
							IncrementSelectedDriverSpeed(ref selectedDriverSpeed);
						else
							DecrementSelectedDriverSpeed(ref selectedDriverSpeed);

						// no supported speed in this direction, keep the current one
						if (selectedDriverSpeed == previousDriverSpeed)
						{
							// Example: with AGPSupport 5 and current 1X, dragging to position 4
							// gives driver 8; 5 & 8 is 0, and stepping up leaves 8 unchanged, so
							// the selection falls back to 1 and the slider moves back to position
							// 1.
							selectedDriverSpeed = GUIAGPSpeedCurrent;
							break;
						}
					}

					// if previous AGP speed was set to Off change Fast Write, AGP Write and 
					// AGP Read Setting from Off to 1st available Setting.
					if (GUIAGPSpeedCurrent == 0 && selectedDriverSpeed != 0)//Off->On
					{
						// allow modification of the buttons
						EnableAllButtonsAndBoxes();
					}					
				}

				// Also reached from a nonzero position when stepping down ends at 0: with
				// AGPSupport 4 and current 4X, position 1 gives driver 1, 4 & 1 is 0, stepping
				// down gives 0, and 4 & 0 == 0 ends the loop, so the AGP choices are turned off.
				if (selectedDriverSpeed == 0)//On->Off
				{
					SetOffDisableAllButtonsAndBoxes();
				}

				// Set new AGP Speed
				GUIAGPSpeedCurrent = selectedDriverSpeed;
				int dispSpeed = MapDriverToDisplaySpeed(selectedDriverSpeed);
				tBarAGPSpeed = dispSpeed;//mapping from driver speed to the slider value
			}
		}//trackBarAGPSpeed_Scroll

		private void trackBarAGPSpeed_KeyDown(object sender, KeyEventArgs e)
		{
			// Navigation keys start a move just like mouse-down, so incoming updates are held off
			// until the key is released.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
			{
				AdjustmentChangedStart();
			}
		}//trackBarAGPSpeed_KeyDown

		private void trackBarAGPSpeed_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.ToString() == Keys.Up.ToString() || e.KeyChar.ToString() == Keys.Right.ToString() || e.KeyChar.ToString() == Keys.Down.ToString() ||
				e.KeyChar.ToString() == Keys.Left.ToString() || e.KeyChar.ToString() == Keys.Home.ToString() || e.KeyChar.ToString() == Keys.End.ToString())
			{
				trackBarAGPSpeed_Scroll(sender, EventArgs.Empty);
			}
		}//trackBarAGPSpeed_KeyPress

		private void trackBarAGPSpeed_KeyUp(object sender, KeyEventArgs e)
		{
			// Releasing a navigation key commits the chosen speed, just like mouse-up.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
			{
				AdjustmentSet();
			}
		}//trackBarAGPSpeed_KeyUp

		private void radioButton_Clicked(object sender, EventArgs e)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }

			// Dispatches on the control Name assigned in InitializeComponent; a name not listed
			// here falls to default, which changes nothing, but the snapshot is still written
			// below.
			switch (((RadioButton)sender).Name)
			{
				case "radioButtonFastWriteOn":
					sSmartGart.FastWrite.Control.Requested = Shared.OffOn.On;
					break;
				case "radioButtonAGPWriteOn":
					sSmartGart.AGPWrite.Control.Requested = Shared.OffOn.On;
					break;
				case "radioButtonAGPReadOn":
					sSmartGart.AGPRead.Control.Requested = Shared.OffOn.On;
					break;
				case "radioButtonFastWriteOff":
					sSmartGart.FastWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "radioButtonAGPWriteOff":
					sSmartGart.AGPWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "radioButtonAGPReadOff":
					sSmartGart.AGPRead.Control.Requested = Shared.OffOn.Off;
					break;
				case "radioButtonPCIWriteOn":
					sSmartGart.PCIWrite.Control.Requested = Shared.OffOn.On;
					break;
				case "radioButtonPCIReadOn":
					sSmartGart.PCIRead.Control.Requested = Shared.OffOn.On;
					break;
				case "radioButtonPCIWriteOff":
					sSmartGart.PCIWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "radioButtonPCIReadOff":
					sSmartGart.PCIRead.Control.Requested = Shared.OffOn.Off;
					break;
				default:
					break;
			}
			sSmartGart.IAspect.Put(sSmartGart);//write settings to driver
		}//radioButton_Clicked

		private void checkBoxRetest_Clicked(object sender, EventArgs e)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }

			// Reads each box through its cb property. A standard CheckBox has already toggled
			// Checked when Click is raised, so the new state is the one that gets requested.
			switch (((CheckBox)sender).Name)
			{
				case "checkBoxFastWrite":
					if (cbFastWrite)
						sSmartGart.FastWrite.Control.Requested = Shared.OffOn.On;
					else
						sSmartGart.FastWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "checkBoxAGPWrite":
					if (cbAGPWrite)
						sSmartGart.AGPWrite.Control.Requested = Shared.OffOn.On;
					else
						sSmartGart.AGPWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "checkBoxAGPRead":
					if (cbAGPRead)
						sSmartGart.AGPRead.Control.Requested = Shared.OffOn.On;
					else
						sSmartGart.AGPRead.Control.Requested = Shared.OffOn.Off;
					break;
				case "checkBoxPCIWrite":
					if (cbPCIWrite)
						sSmartGart.PCIWrite.Control.Requested = Shared.OffOn.On;
					else
						sSmartGart.PCIWrite.Control.Requested = Shared.OffOn.Off;
					break;
				case "checkBoxPCIRead":
					if (cbPCIRead)
						sSmartGart.PCIRead.Control.Requested = Shared.OffOn.On;
					else
						sSmartGart.PCIRead.Control.Requested = Shared.OffOn.Off;
					break;
				default:
					break;
			}
			sSmartGart.IAspect.Put(sSmartGart);//write settings to driver
		}//checkBoxRetest_Clicked

		private void buttonRetestAll_Clicked(object sender, EventArgs e)
		{
			if (disposed) { throw new ObjectDisposedException(FormName); }
			// Requests On for every setting, but for the AGP-side settings only when the AGP group
			// box is enabled.
			ChangingValues = true;

			if (gbAGPSettings_E)
			{
				sSmartGart.FastWrite.Control.Requested = Shared.OffOn.On;
				sSmartGart.AGPWrite.Control.Requested = Shared.OffOn.On;
				sSmartGart.AGPRead.Control.Requested = Shared.OffOn.On;
			}

			sSmartGart.PCIWrite.Control.Requested = Shared.OffOn.On;
			sSmartGart.PCIRead.Control.Requested = Shared.OffOn.On;

			// Cleared before Put, unlike in AdjustmentSet, so notifications handled during this
			// write are not suppressed.
			ChangingValues = false;
			sSmartGart.IAspect.Put(sSmartGart);//write settings to driver
		}//buttonRetestAll_Clicked

		#endregion //Events and Handler Extensions to Dashboard Aspects

		#region property

		/////////////  Form(GUI_SmartGart) RadioButtons //////////
		public bool rbFastWriteOn
		{
			get
			{
				return radioButtonFastWriteOn.Checked;
			}
			set
			{
				// The setters in this region log any exception instead of throwing, so a failed
				// assignment leaves the control as it was and the caller carries on.
				try
				{
					radioButtonFastWriteOn.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbFastWriteOff
		{
			get
			{
				return radioButtonFastWriteOff.Checked;
			}
			set
			{
				try
				{
					radioButtonFastWriteOff.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPWriteOn
		{
			get
			{
				return radioButtonAGPWriteOn.Checked;
			}
			set
			{
				try
				{
					radioButtonAGPWriteOn.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		public bool rbAGPWriteOff
		{
			get
			{
				return radioButtonAGPWriteOff.Checked;
			}
			set
			{
				try
				{
					radioButtonAGPWriteOff.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPReadOn
		{
			get
			{
				return radioButtonAGPReadOn.Checked;
			}
			set
			{
				try
				{
					radioButtonAGPReadOn.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPReadOff
		{
			get
			{
				return radioButtonAGPReadOff.Checked;
			}
			set
			{
				try
				{
					radioButtonAGPReadOff.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIWriteOn
		{
			get
			{
				return radioButtonPCIWriteOn.Checked;
			}
			set
			{
				try
				{
					radioButtonPCIWriteOn.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIWriteOff
		{
			get
			{
				return radioButtonPCIWriteOff.Checked;
			}
			set
			{
				try
				{
					radioButtonPCIWriteOff.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIReadOn
		{
			get
			{
				return radioButtonPCIReadOn.Checked;
			}
			set
			{
				try
				{
					radioButtonPCIReadOn.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIReadOff
		{
			get
			{
				return radioButtonPCIReadOff.Checked;
			}
			set
			{
				try
				{
					radioButtonPCIReadOff.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		/// <summary>
		/// The properties ending in _E read and write a control's Enabled state rather than
		/// Checked.
		/// </summary>
		public bool rbFastWriteOn_E
		{
			get
			{
				return radioButtonFastWriteOn.Enabled;
			}
			set
			{
				try
				{
					radioButtonFastWriteOn.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbFastWriteOff_E
		{
			get
			{
				return radioButtonFastWriteOff.Enabled;
			}
			set
			{
				try
				{
					radioButtonFastWriteOff.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPWriteOn_E
		{
			get
			{
				return radioButtonAGPWriteOn.Enabled;
			}
			set
			{
				try
				{
					radioButtonAGPWriteOn.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPWriteOff_E
		{
			get
			{
				return radioButtonAGPWriteOff.Enabled;
			}
			set
			{
				try
				{
					radioButtonAGPWriteOff.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPReadOn_E
		{
			get
			{
				return radioButtonAGPReadOn.Enabled;
			}
			set
			{
				try
				{
					radioButtonAGPReadOn.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbAGPReadOff_E
		{
			get
			{
				return radioButtonAGPReadOff.Enabled;
			}
			set
			{
				try
				{
					radioButtonAGPReadOff.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIWriteOn_E
		{
			get
			{
				return radioButtonPCIWriteOn.Enabled;
			}
			set
			{
				try
				{
					radioButtonPCIWriteOn.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIWriteOff_E
		{
			get
			{
				return radioButtonPCIWriteOff.Enabled;
			}
			set
			{
				try
				{
					radioButtonPCIWriteOff.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIReadOn_E
		{
			get
			{
				return radioButtonPCIReadOn.Enabled;
			}
			set
			{
				try
				{
					radioButtonPCIReadOn.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool rbPCIReadOff_E
		{
			get
			{
				return radioButtonPCIReadOff.Enabled;
			}
			set
			{
				try
				{
					radioButtonPCIReadOff.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		/// <summary>
		/// Switched together with the AGP choices: turned off by SetOffDisableAllButtonsAndBoxes
		/// and on by EnableAllButtonsAndBoxes.
		/// </summary>
		public bool bRetestAll_E
		{
			get
			{
				return buttonRetestAll.Enabled;
			}
			set
			{
				try
				{
					buttonRetestAll.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) RadioButtons //////////

		/////////////  Form(GUI_SmartGart) TextBoxs ///////////////
		public String tbFastWrite
		{
			// These text boxes only display state; the aspect is written from the radio buttons,
			// check boxes and slider, not from these texts.
			get
			{
				return textBoxFastWrite.Text;
			}
			set
			{
				try
				{
					textBoxFastWrite.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public String tbAGPWrite
		{
			get
			{
				return textBoxAGPWrite.Text;
			}
			set
			{
				try
				{
					textBoxAGPWrite.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public String tbAGPRead
		{
			get
			{
				return textBoxAGPRead.Text;
			}
			set
			{
				try
				{
					textBoxAGPRead.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public String tbPCIWrite
		{
			get
			{
				return textBoxPCIWrite.Text;
			}
			set
			{
				try
				{
					textBoxPCIWrite.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public String tbPCIRead
		{
			get
			{
				return textBoxPCIRead.Text;
			}
			set
			{
				try
				{
					textBoxPCIRead.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public String tbAGPSpeed
		{
			// Holds text such as "4X", set by SetAGPSpeedTrackBarAndTextBox during first-time
			// setup.
			get
			{
				return textBoxCurrentAGPSpeed.Text;
			}
			set
			{
				try
				{
					textBoxCurrentAGPSpeed.Text = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool tbFastWrite_E
		{
			get
			{
				return textBoxFastWrite.Enabled;
			}
			set
			{
				try
				{
					textBoxFastWrite.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool tbAGPWrite_E
		{
			get
			{
				return textBoxAGPWrite.Enabled;
			}
			set
			{
				try
				{
					textBoxAGPWrite.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool tbAGPRead_E
		{
			get
			{
				return textBoxAGPRead.Enabled;
			}
			set
			{
				try
				{
					textBoxAGPRead.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) TextBoxs ///////////////

		/////////////  Form(GUI_SmartGart) CheckBoxs //////////
		public bool cbFastWrite
		{
			// Read by checkBoxRetest_Clicked to decide between On and Off.
			get
			{
				return checkBoxFastWrite.Checked;
			}
			set
			{
				try
				{
					checkBoxFastWrite.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbAGPWrite
		{
			get
			{
				return checkBoxAGPWrite.Checked;
			}
			set
			{
				try
				{
					checkBoxAGPWrite.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbAGPRead
		{
			get
			{
				return checkBoxAGPRead.Checked;
			}
			set
			{
				try
				{
					checkBoxAGPRead.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbPCIWrite
		{
			get
			{
				return checkBoxPCIWrite.Checked;
			}
			set
			{
				try
				{
					checkBoxPCIWrite.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbPCIRead
		{
			get
			{
				return checkBoxPCIRead.Checked;
			}
			set
			{
				try
				{
					checkBoxPCIRead.Checked = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbFastWrite_E
		{
			get
			{
				return checkBoxFastWrite.Enabled;
			}
			set
			{
				try
				{
					checkBoxFastWrite.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbAGPWrite_E
		{
			get
			{
				return checkBoxAGPWrite.Enabled;
			}
			set
			{
				try
				{
					checkBoxAGPWrite.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbAGPRead_E
		{
			get
			{
				return checkBoxAGPRead.Enabled;
			}
			set
			{
				try
				{
					checkBoxAGPRead.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbPCIWrite_E
		{
			get
			{
				return checkBoxPCIWrite.Enabled;
			}
			set
			{
				try
				{
					checkBoxPCIWrite.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool cbPCIRead_E
		{
			get
			{
				return checkBoxPCIRead.Enabled;
			}
			set
			{
				try
				{
					checkBoxPCIRead.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) CheckBoxs //////////

		/////////////  Form(GUI_SmartGart) TrackBar ///////////////
		public int tBarAGPSpeed
		{ //The current value of the trackbar
			// This is a slider position from 0 to Maximum, not a driver speed;
			// MapDisplayToDriverSpeed converts it. A value outside the range makes TrackBar throw,
			// which is logged here, and the slider keeps its old value.
			get
			{
				return trackBarAGPSpeed.Value;
			}
			set
			{
				try
				{
					trackBarAGPSpeed.Value = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		/// <summary>
		/// Starts at 3 from the designer and is set to AGPRange during first-time setup.
		/// </summary>
		public int tBarAGPSpeedMax
		{ //The maximum value of the trackbar
			get
			{
				return trackBarAGPSpeed.Maximum;
			}
			set
			{
				try
				{
					trackBarAGPSpeed.Maximum = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) TrackBar ///////////////

		/////////////  Form(GUI_SmartGart) Labels ///////////////
		public bool lb1X_4R
		{
			// Label properties without _E drive Visible and are only ever set true, by
			// SetVisibleTrackBarLabels; the _E ones drive Enabled from the AGPSupport mask.
			get
			{
				return label1X_4R.Visible;
			}
			set
			{
				try
				{
					label1X_4R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb2X_4R
		{
			get
			{
				return label2X_4R.Visible;
			}
			set
			{
				try
				{
					label2X_4R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		
		public bool lb4X_4R
		{
			get
			{
				return label4X_4R.Visible;
			}
			set
			{
				try
				{
					label4X_4R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		
		public bool lb8X_4R
		{
			get
			{
				return label8X_4R.Visible;
			}
			set
			{
				try
				{
					label8X_4R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb1X_4R_E
		{
			get
			{
				return label1X_4R.Enabled;
			}
			set
			{
				try
				{
					label1X_4R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb2X_4R_E
		{
			get
			{
				return label2X_4R.Enabled;
			}
			set
			{
				try
				{
					label2X_4R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb4X_4R_E
		{
			get
			{
				return label4X_4R.Enabled;
			}
			set
			{
				try
				{
					label4X_4R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb8X_4R_E
		{
			get
			{
				return label8X_4R.Enabled;
			}
			set
			{
				try
				{
					label8X_4R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		/// <summary>
		/// This is the range-3 label set, made visible when AGPRange is 3.
		/// </summary>
		public bool lb1X_3R
		{
			get
			{
				return label1X_3R.Visible;
			}
			set
			{
				try
				{
					label1X_3R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb2X_3R
		{
			get
			{
				return label2X_3R.Visible;
			}
			set
			{
				try
				{
					label2X_3R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb4X_3R
		{
			get
			{
				return label4X_3R.Visible;
			}
			set
			{
				try
				{
					label4X_3R.Visible = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb1X_3R_E
		{
			get
			{
				return label1X_3R.Enabled;
			}
			set
			{
				try
				{
					label1X_3R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb2X_3R_E
		{
			get
			{
				return label2X_3R.Enabled;
			}
			set
			{
				try
				{
					label2X_3R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}

		public bool lb4X_3R_E
		{
			get
			{
				return label4X_3R.Enabled;
			}
			set
			{
				try
				{
					label4X_3R.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) Labels ///////////////

		/////////////  Form(GUI_SmartGart) GroupBox ///////////////
		public bool gbAGPSettings_E
		{
			// The enabled state of the AGP group box also decides whether SetTextBoxes and
			// buttonRetestAll_Clicked touch the AGP settings; in Windows Forms, disabling a
			// GroupBox also disables its child controls.
			get
			{
				return AGPSettingsBox.Enabled;
			}
			set
			{
				try
				{
					AGPSettingsBox.Enabled = value;
				}
				catch (Exception ex)
				{
					LogMessages.Exception(ex);
				}
			}
		}
		/////////////  Form(GUI_SmartGart) GroupBox ///////////////

		#endregion property

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_SmartGart));
			buttonRetestAll = new System.Windows.Forms.Button();
			SmartGart_TextBox = new System.Windows.Forms.GroupBox();
			labelSmartGart = new System.Windows.Forms.Label();
			pictureBoxSmartGart = new System.Windows.Forms.PictureBox();
			AGPSettingsBox = new System.Windows.Forms.GroupBox();
			panelAGPRead = new System.Windows.Forms.Panel();
			labelAGPReadOn = new System.Windows.Forms.Label();
			labelAGPReadOff = new System.Windows.Forms.Label();
			radioButtonAGPReadOn = new System.Windows.Forms.RadioButton();
			radioButtonAGPReadOff = new System.Windows.Forms.RadioButton();
			panelAGPWrite = new System.Windows.Forms.Panel();
			labelAGPWriteOff = new System.Windows.Forms.Label();
			labelAGPWriteOn = new System.Windows.Forms.Label();
			radioButtonAGPWriteOn = new System.Windows.Forms.RadioButton();
			radioButtonAGPWriteOff = new System.Windows.Forms.RadioButton();
			panelFastWrite = new System.Windows.Forms.Panel();
			labelFastWriteOff = new System.Windows.Forms.Label();
			radioButtonFastWriteOn = new System.Windows.Forms.RadioButton();
			radioButtonFastWriteOff = new System.Windows.Forms.RadioButton();
			labelFastWriteOn = new System.Windows.Forms.Label();
			label4X_3R = new System.Windows.Forms.Label();
			label2X_3R = new System.Windows.Forms.Label();
			label1X_3R = new System.Windows.Forms.Label();
			label8X_4R = new System.Windows.Forms.Label();
			label4X_4R = new System.Windows.Forms.Label();
			label2X_4R = new System.Windows.Forms.Label();
			label1X_4R = new System.Windows.Forms.Label();
			labelOff = new System.Windows.Forms.Label();
			checkBoxAGPRead = new System.Windows.Forms.CheckBox();
			checkBoxAGPWrite = new System.Windows.Forms.CheckBox();
			checkBoxFastWrite = new System.Windows.Forms.CheckBox();
			textBoxAGPRead = new System.Windows.Forms.TextBox();
			textBoxAGPWrite = new System.Windows.Forms.TextBox();
			labelAGPReadCurrent = new System.Windows.Forms.Label();
			labelAGPWriteCurrent = new System.Windows.Forms.Label();
			labelAGPRead = new System.Windows.Forms.Label();
			labelAGPWrite = new System.Windows.Forms.Label();
			labelAGPRetest = new System.Windows.Forms.Label();
			textBoxFastWrite = new System.Windows.Forms.TextBox();
			labelFastWriteCurrent = new System.Windows.Forms.Label();
			labelFastWrite = new System.Windows.Forms.Label();
			textBoxCurrentAGPSpeed = new System.Windows.Forms.TextBox();
			labelCurrentAGPSpeed = new System.Windows.Forms.Label();
			trackBarAGPSpeed = new System.Windows.Forms.TrackBar();
			labelSetAGPSpeed = new System.Windows.Forms.Label();
			PCISettingsBox = new System.Windows.Forms.GroupBox();
			lblstrBannerText = new System.Windows.Forms.Label();
			panelPCIRead = new System.Windows.Forms.Panel();
			labelPCIReadOff = new System.Windows.Forms.Label();
			labelPCIReadOn = new System.Windows.Forms.Label();
			radioButtonPCIReadOn = new System.Windows.Forms.RadioButton();
			radioButtonPCIReadOff = new System.Windows.Forms.RadioButton();
			checkBoxPCIRead = new System.Windows.Forms.CheckBox();
			checkBoxPCIWrite = new System.Windows.Forms.CheckBox();
			labelPCIRetest = new System.Windows.Forms.Label();
			textBoxPCIRead = new System.Windows.Forms.TextBox();
			textBoxPCIWrite = new System.Windows.Forms.TextBox();
			labelPCIReadCurrent = new System.Windows.Forms.Label();
			labelPCIWriteCurrent = new System.Windows.Forms.Label();
			labelPCIRead = new System.Windows.Forms.Label();
			labelPCIWrite = new System.Windows.Forms.Label();
			panelPCIWrite = new System.Windows.Forms.Panel();
			labelPCIWriteOff = new System.Windows.Forms.Label();
			labelPCIWriteOn = new System.Windows.Forms.Label();
			radioButtonPCIWriteOn = new System.Windows.Forms.RadioButton();
			radioButtonPCIWriteOff = new System.Windows.Forms.RadioButton();
			SmartGart_TextBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBoxSmartGart)).BeginInit();
			AGPSettingsBox.SuspendLayout();
			panelAGPRead.SuspendLayout();
			panelAGPWrite.SuspendLayout();
			panelFastWrite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(trackBarAGPSpeed)).BeginInit();
			PCISettingsBox.SuspendLayout();
			panelPCIRead.SuspendLayout();
			panelPCIWrite.SuspendLayout();
			SuspendLayout();
			// 
			// buttonRetestAll
			// 
			resources.ApplyResources(buttonRetestAll, "buttonRetestAll");
			buttonRetestAll.Name = "buttonRetestAll";
			buttonRetestAll.Click += new System.EventHandler(this.buttonRetestAll_Clicked);
			// 
			// SmartGart_TextBox
			// 
			SmartGart_TextBox.Controls.Add(labelSmartGart);
			SmartGart_TextBox.Controls.Add(pictureBoxSmartGart);
			SmartGart_TextBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(SmartGart_TextBox, "SmartGart_TextBox");
			SmartGart_TextBox.Name = "SmartGart_TextBox";
			SmartGart_TextBox.TabStop = false;
			// 
			// labelSmartGart
			// 
			labelSmartGart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelSmartGart, "labelSmartGart");
			labelSmartGart.Name = "labelSmartGart";
			// 
			// pictureBoxSmartGart
			// 
			pictureBoxSmartGart.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(pictureBoxSmartGart, "pictureBoxSmartGart");
			pictureBoxSmartGart.Name = "pictureBoxSmartGart";
			pictureBoxSmartGart.TabStop = false;
			// 
			// AGPSettingsBox
			// 
			AGPSettingsBox.Controls.Add(panelAGPRead);
			AGPSettingsBox.Controls.Add(panelAGPWrite);
			AGPSettingsBox.Controls.Add(panelFastWrite);
			AGPSettingsBox.Controls.Add(label4X_3R);
			AGPSettingsBox.Controls.Add(label2X_3R);
			AGPSettingsBox.Controls.Add(label1X_3R);
			AGPSettingsBox.Controls.Add(label8X_4R);
			AGPSettingsBox.Controls.Add(label4X_4R);
			AGPSettingsBox.Controls.Add(label2X_4R);
			AGPSettingsBox.Controls.Add(label1X_4R);
			AGPSettingsBox.Controls.Add(labelOff);
			AGPSettingsBox.Controls.Add(checkBoxAGPRead);
			AGPSettingsBox.Controls.Add(checkBoxAGPWrite);
			AGPSettingsBox.Controls.Add(checkBoxFastWrite);
			AGPSettingsBox.Controls.Add(textBoxAGPRead);
			AGPSettingsBox.Controls.Add(textBoxAGPWrite);
			AGPSettingsBox.Controls.Add(labelAGPReadCurrent);
			AGPSettingsBox.Controls.Add(labelAGPWriteCurrent);
			AGPSettingsBox.Controls.Add(labelAGPRead);
			AGPSettingsBox.Controls.Add(labelAGPWrite);
			AGPSettingsBox.Controls.Add(labelAGPRetest);
			AGPSettingsBox.Controls.Add(textBoxFastWrite);
			AGPSettingsBox.Controls.Add(labelFastWriteCurrent);
			AGPSettingsBox.Controls.Add(labelFastWrite);
			AGPSettingsBox.Controls.Add(textBoxCurrentAGPSpeed);
			AGPSettingsBox.Controls.Add(labelCurrentAGPSpeed);
			AGPSettingsBox.Controls.Add(trackBarAGPSpeed);
			AGPSettingsBox.Controls.Add(labelSetAGPSpeed);
			AGPSettingsBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(AGPSettingsBox, "AGPSettingsBox");
			AGPSettingsBox.Name = "AGPSettingsBox";
			AGPSettingsBox.TabStop = false;
			// 
			// panelAGPRead
			// 
			panelAGPRead.Controls.Add(labelAGPReadOn);
			panelAGPRead.Controls.Add(labelAGPReadOff);
			panelAGPRead.Controls.Add(radioButtonAGPReadOn);
			panelAGPRead.Controls.Add(radioButtonAGPReadOff);
			resources.ApplyResources(panelAGPRead, "panelAGPRead");
			panelAGPRead.Name = "panelAGPRead";
			// 
			// labelAGPReadOn
			// 
			labelAGPReadOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPReadOn, "labelAGPReadOn");
			labelAGPReadOn.Name = "labelAGPReadOn";
			// 
			// labelAGPReadOff
			// 
			labelAGPReadOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPReadOff, "labelAGPReadOff");
			labelAGPReadOff.Name = "labelAGPReadOff";
			// 
			// radioButtonAGPReadOn
			// 
			resources.ApplyResources(radioButtonAGPReadOn, "radioButtonAGPReadOn");
			radioButtonAGPReadOn.Name = "radioButtonAGPReadOn";
			radioButtonAGPReadOn.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// radioButtonAGPReadOff
			// 
			resources.ApplyResources(radioButtonAGPReadOff, "radioButtonAGPReadOff");
			radioButtonAGPReadOff.Name = "radioButtonAGPReadOff";
			radioButtonAGPReadOff.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// panelAGPWrite
			// 
			panelAGPWrite.Controls.Add(labelAGPWriteOff);
			panelAGPWrite.Controls.Add(labelAGPWriteOn);
			panelAGPWrite.Controls.Add(radioButtonAGPWriteOn);
			panelAGPWrite.Controls.Add(radioButtonAGPWriteOff);
			resources.ApplyResources(panelAGPWrite, "panelAGPWrite");
			panelAGPWrite.Name = "panelAGPWrite";
			// 
			// labelAGPWriteOff
			// 
			labelAGPWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPWriteOff, "labelAGPWriteOff");
			labelAGPWriteOff.Name = "labelAGPWriteOff";
			// 
			// labelAGPWriteOn
			// 
			labelAGPWriteOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPWriteOn, "labelAGPWriteOn");
			labelAGPWriteOn.Name = "labelAGPWriteOn";
			// 
			// radioButtonAGPWriteOn
			// 
			resources.ApplyResources(radioButtonAGPWriteOn, "radioButtonAGPWriteOn");
			radioButtonAGPWriteOn.Name = "radioButtonAGPWriteOn";
			radioButtonAGPWriteOn.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// radioButtonAGPWriteOff
			// 
			resources.ApplyResources(radioButtonAGPWriteOff, "radioButtonAGPWriteOff");
			radioButtonAGPWriteOff.Name = "radioButtonAGPWriteOff";
			radioButtonAGPWriteOff.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// panelFastWrite
			// 
			panelFastWrite.Controls.Add(labelFastWriteOff);
			panelFastWrite.Controls.Add(radioButtonFastWriteOn);
			panelFastWrite.Controls.Add(radioButtonFastWriteOff);
			panelFastWrite.Controls.Add(labelFastWriteOn);
			resources.ApplyResources(panelFastWrite, "panelFastWrite");
			panelFastWrite.Name = "panelFastWrite";
			// 
			// labelFastWriteOff
			// 
			labelFastWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelFastWriteOff, "labelFastWriteOff");
			labelFastWriteOff.Name = "labelFastWriteOff";
			// 
			// radioButtonFastWriteOn
			// 
			resources.ApplyResources(radioButtonFastWriteOn, "radioButtonFastWriteOn");
			radioButtonFastWriteOn.Name = "radioButtonFastWriteOn";
			radioButtonFastWriteOn.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// radioButtonFastWriteOff
			// 
			resources.ApplyResources(radioButtonFastWriteOff, "radioButtonFastWriteOff");
			radioButtonFastWriteOff.Name = "radioButtonFastWriteOff";
			radioButtonFastWriteOff.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// labelFastWriteOn
			// 
			labelFastWriteOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelFastWriteOn, "labelFastWriteOn");
			labelFastWriteOn.Name = "labelFastWriteOn";
			// 
			// label4X_3R
			// 
			label4X_3R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label4X_3R, "label4X_3R");
			label4X_3R.Name = "label4X_3R";
			// 
			// label2X_3R
			// 
			label2X_3R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label2X_3R, "label2X_3R");
			label2X_3R.Name = "label2X_3R";
			// 
			// label1X_3R
			// 
			label1X_3R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label1X_3R, "label1X_3R");
			label1X_3R.Name = "label1X_3R";
			// 
			// label8X_4R
			// 
			label8X_4R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label8X_4R, "label8X_4R");
			label8X_4R.Name = "label8X_4R";
			// 
			// label4X_4R
			// 
			label4X_4R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label4X_4R, "label4X_4R");
			label4X_4R.Name = "label4X_4R";
			// 
			// label2X_4R
			// 
			label2X_4R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label2X_4R, "label2X_4R");
			label2X_4R.Name = "label2X_4R";
			// 
			// label1X_4R
			// 
			label1X_4R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(label1X_4R, "label1X_4R");
			label1X_4R.Name = "label1X_4R";
			// 
			// labelOff
			// 
			labelOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelOff, "labelOff");
			labelOff.Name = "labelOff";
			// 
			// checkBoxAGPRead
			// 
			resources.ApplyResources(checkBoxAGPRead, "checkBoxAGPRead");
			checkBoxAGPRead.Name = "checkBoxAGPRead";
			checkBoxAGPRead.Click += new System.EventHandler(this.checkBoxRetest_Clicked);
			// 
			// checkBoxAGPWrite
			// 
			resources.ApplyResources(checkBoxAGPWrite, "checkBoxAGPWrite");
			checkBoxAGPWrite.Name = "checkBoxAGPWrite";
			checkBoxAGPWrite.Click += new System.EventHandler(this.checkBoxRetest_Clicked);
			// 
			// checkBoxFastWrite
			// 
			resources.ApplyResources(checkBoxFastWrite, "checkBoxFastWrite");
			checkBoxFastWrite.Name = "checkBoxFastWrite";
			checkBoxFastWrite.Click += new System.EventHandler(this.checkBoxRetest_Clicked);
			// 
			// textBoxAGPRead
			// 
			resources.ApplyResources(textBoxAGPRead, "textBoxAGPRead");
			textBoxAGPRead.Name = "textBoxAGPRead";
			// 
			// textBoxAGPWrite
			// 
			resources.ApplyResources(textBoxAGPWrite, "textBoxAGPWrite");
			textBoxAGPWrite.Name = "textBoxAGPWrite";
			// 
			// labelAGPReadCurrent
			// 
			labelAGPReadCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPReadCurrent, "labelAGPReadCurrent");
			labelAGPReadCurrent.Name = "labelAGPReadCurrent";
			// 
			// labelAGPWriteCurrent
			// 
			labelAGPWriteCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPWriteCurrent, "labelAGPWriteCurrent");
			labelAGPWriteCurrent.Name = "labelAGPWriteCurrent";
			// 
			// labelAGPRead
			// 
			labelAGPRead.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPRead, "labelAGPRead");
			labelAGPRead.Name = "labelAGPRead";
			// 
			// labelAGPWrite
			// 
			labelAGPWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPWrite, "labelAGPWrite");
			labelAGPWrite.Name = "labelAGPWrite";
			// 
			// labelAGPRetest
			// 
			labelAGPRetest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelAGPRetest, "labelAGPRetest");
			labelAGPRetest.Name = "labelAGPRetest";
			// 
			// textBoxFastWrite
			// 
			resources.ApplyResources(textBoxFastWrite, "textBoxFastWrite");
			textBoxFastWrite.Name = "textBoxFastWrite";
			// 
			// labelFastWriteCurrent
			// 
			labelFastWriteCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelFastWriteCurrent, "labelFastWriteCurrent");
			labelFastWriteCurrent.Name = "labelFastWriteCurrent";
			// 
			// labelFastWrite
			// 
			labelFastWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelFastWrite, "labelFastWrite");
			labelFastWrite.Name = "labelFastWrite";
			// 
			// textBoxCurrentAGPSpeed
			// 
			resources.ApplyResources(textBoxCurrentAGPSpeed, "textBoxCurrentAGPSpeed");
			textBoxCurrentAGPSpeed.Name = "textBoxCurrentAGPSpeed";
			// 
			// labelCurrentAGPSpeed
			// 
			labelCurrentAGPSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelCurrentAGPSpeed, "labelCurrentAGPSpeed");
			labelCurrentAGPSpeed.Name = "labelCurrentAGPSpeed";
			// 
			// trackBarAGPSpeed
			// 
			resources.ApplyResources(trackBarAGPSpeed, "trackBarAGPSpeed");
			trackBarAGPSpeed.LargeChange = 1;
			trackBarAGPSpeed.Maximum = 3;
			trackBarAGPSpeed.Name = "trackBarAGPSpeed";
			trackBarAGPSpeed.Scroll += new System.EventHandler(this.trackBarAGPSpeed_Scroll);
			trackBarAGPSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarAGPSpeed_KeyUp);
			trackBarAGPSpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
			trackBarAGPSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackBarAGPSpeed_KeyPress);
			trackBarAGPSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
			trackBarAGPSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarAGPSpeed_KeyDown);
			// 
			// labelSetAGPSpeed
			// 
			labelSetAGPSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelSetAGPSpeed, "labelSetAGPSpeed");
			labelSetAGPSpeed.Name = "labelSetAGPSpeed";
			// 
			// PCISettingsBox
			// 
			PCISettingsBox.Controls.Add(lblstrBannerText);
			PCISettingsBox.Controls.Add(panelPCIRead);
			PCISettingsBox.Controls.Add(checkBoxPCIRead);
			PCISettingsBox.Controls.Add(checkBoxPCIWrite);
			PCISettingsBox.Controls.Add(labelPCIRetest);
			PCISettingsBox.Controls.Add(textBoxPCIRead);
			PCISettingsBox.Controls.Add(textBoxPCIWrite);
			PCISettingsBox.Controls.Add(labelPCIReadCurrent);
			PCISettingsBox.Controls.Add(labelPCIWriteCurrent);
			PCISettingsBox.Controls.Add(labelPCIRead);
			PCISettingsBox.Controls.Add(labelPCIWrite);
			PCISettingsBox.Controls.Add(panelPCIWrite);
			PCISettingsBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(PCISettingsBox, "PCISettingsBox");
			PCISettingsBox.Name = "PCISettingsBox";
			PCISettingsBox.TabStop = false;
			// 
			// lblstrBannerText
			// 
			resources.ApplyResources(lblstrBannerText, "lblstrBannerText");
			lblstrBannerText.Name = "lblstrBannerText";
			// 
			// panelPCIRead
			// 
			panelPCIRead.Controls.Add(labelPCIReadOff);
			panelPCIRead.Controls.Add(labelPCIReadOn);
			panelPCIRead.Controls.Add(radioButtonPCIReadOn);
			panelPCIRead.Controls.Add(radioButtonPCIReadOff);
			resources.ApplyResources(panelPCIRead, "panelPCIRead");
			panelPCIRead.Name = "panelPCIRead";
			// 
			// labelPCIReadOff
			// 
			labelPCIReadOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIReadOff, "labelPCIReadOff");
			labelPCIReadOff.Name = "labelPCIReadOff";
			// 
			// labelPCIReadOn
			// 
			labelPCIReadOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIReadOn, "labelPCIReadOn");
			labelPCIReadOn.Name = "labelPCIReadOn";
			// 
			// radioButtonPCIReadOn
			// 
			resources.ApplyResources(radioButtonPCIReadOn, "radioButtonPCIReadOn");
			radioButtonPCIReadOn.Name = "radioButtonPCIReadOn";
			radioButtonPCIReadOn.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// radioButtonPCIReadOff
			// 
			resources.ApplyResources(radioButtonPCIReadOff, "radioButtonPCIReadOff");
			radioButtonPCIReadOff.Name = "radioButtonPCIReadOff";
			radioButtonPCIReadOff.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// checkBoxPCIRead
			// 
			resources.ApplyResources(checkBoxPCIRead, "checkBoxPCIRead");
			checkBoxPCIRead.Name = "checkBoxPCIRead";
			checkBoxPCIRead.Click += new System.EventHandler(this.checkBoxRetest_Clicked);
			// 
			// checkBoxPCIWrite
			// 
			resources.ApplyResources(checkBoxPCIWrite, "checkBoxPCIWrite");
			checkBoxPCIWrite.Name = "checkBoxPCIWrite";
			checkBoxPCIWrite.Click += new System.EventHandler(this.checkBoxRetest_Clicked);
			// 
			// labelPCIRetest
			// 
			labelPCIRetest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIRetest, "labelPCIRetest");
			labelPCIRetest.Name = "labelPCIRetest";
			// 
			// textBoxPCIRead
			// 
			resources.ApplyResources(textBoxPCIRead, "textBoxPCIRead");
			textBoxPCIRead.Name = "textBoxPCIRead";
			// 
			// textBoxPCIWrite
			// 
			resources.ApplyResources(textBoxPCIWrite, "textBoxPCIWrite");
			textBoxPCIWrite.Name = "textBoxPCIWrite";
			// 
			// labelPCIReadCurrent
			// 
			labelPCIReadCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIReadCurrent, "labelPCIReadCurrent");
			labelPCIReadCurrent.Name = "labelPCIReadCurrent";
			// 
			// labelPCIWriteCurrent
			// 
			labelPCIWriteCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIWriteCurrent, "labelPCIWriteCurrent");
			labelPCIWriteCurrent.Name = "labelPCIWriteCurrent";
			// 
			// labelPCIRead
			// 
			labelPCIRead.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIRead, "labelPCIRead");
			labelPCIRead.Name = "labelPCIRead";
			// 
			// labelPCIWrite
			// 
			labelPCIWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIWrite, "labelPCIWrite");
			labelPCIWrite.Name = "labelPCIWrite";
			// 
			// panelPCIWrite
			// 
			panelPCIWrite.Controls.Add(labelPCIWriteOff);
			panelPCIWrite.Controls.Add(labelPCIWriteOn);
			panelPCIWrite.Controls.Add(radioButtonPCIWriteOn);
			panelPCIWrite.Controls.Add(radioButtonPCIWriteOff);
			resources.ApplyResources(panelPCIWrite, "panelPCIWrite");
			panelPCIWrite.Name = "panelPCIWrite";
			// 
			// labelPCIWriteOff
			// 
			labelPCIWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIWriteOff, "labelPCIWriteOff");
			labelPCIWriteOff.Name = "labelPCIWriteOff";
			// 
			// labelPCIWriteOn
			// 
			labelPCIWriteOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(labelPCIWriteOn, "labelPCIWriteOn");
			labelPCIWriteOn.Name = "labelPCIWriteOn";
			// 
			// radioButtonPCIWriteOn
			// 
			resources.ApplyResources(radioButtonPCIWriteOn, "radioButtonPCIWriteOn");
			radioButtonPCIWriteOn.Name = "radioButtonPCIWriteOn";
			radioButtonPCIWriteOn.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// radioButtonPCIWriteOff
			// 
			resources.ApplyResources(radioButtonPCIWriteOff, "radioButtonPCIWriteOff");
			radioButtonPCIWriteOff.Name = "radioButtonPCIWriteOff";
			radioButtonPCIWriteOff.Click += new System.EventHandler(this.radioButton_Clicked);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(PCISettingsBox);
			Controls.Add(AGPSettingsBox);
			Controls.Add(SmartGart_TextBox);
			Controls.Add(buttonRetestAll);
			Name = FormName;
			SmartGart_TextBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(pictureBoxSmartGart)).EndInit();
			AGPSettingsBox.ResumeLayout(false);
			AGPSettingsBox.PerformLayout();
			panelAGPRead.ResumeLayout(false);
			panelAGPWrite.ResumeLayout(false);
			panelFastWrite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(trackBarAGPSpeed)).EndInit();
			PCISettingsBox.ResumeLayout(false);
			PCISettingsBox.PerformLayout();
			panelPCIRead.ResumeLayout(false);
			panelPCIWrite.ResumeLayout(false);
			ResumeLayout(false);

		}//InitializeComponent


		#endregion
	}//GUI_SmartGart
}//VELVIVEX.CLI.Aspect.SmartGart.Graphics.Dashboard
