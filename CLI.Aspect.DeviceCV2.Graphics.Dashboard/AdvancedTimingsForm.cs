/*
 * A WinForms panel that lists the component-video timing formats of one device aspect (SDeviceCV2)
 * and lets the user add, remove and apply custom formats. The navigator calls Show(node) to bind
 * the aspect, show or hide the disconnected overlay, fill the list and subscribe to aspect and
 * adapter events; Hide(node) goes through Reset to hide the panel and unsubscribe. The list holds
 * numStandardModes standard and optimized rows first, followed by rows for
 * CustomFormats.Control.Requested, and buttons map a row to a Requested entry by subtracting that
 * count. Add and Remove change Requested and hand the snapshot to IAspect.Put, leaving the list
 * box untouched; Apply writes a mode into the graphics adapter and asks the caste to apply it. The
 * stored snapshot sDeviceCV2, the showing and disposed flags and currCVMode are shared by every
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
	#region AdvancedTimingsForm
	/// <summary>
	/// AdvanceTimingsForm
	/// </summary>
	sealed internal partial class AdvancedTimingsForm : UserControl, ICustomFormatValidator
	{
		#region Constants

		/// <summary>
		/// Used as the object name in every ObjectDisposedException thrown here, and as the
		/// control's Name in InitializeComponent.
		/// </summary>
		private const string FORM_NAME = "AdvancedTimingsForm";
		private const int FIRST_CONTROLLER_INDEX = 0;
		private const int SECOND_CONTROLLER_INDEX = 1;

		// Strings to display in the advanced graphics list per mode
		private static readonly string S_720P60 = "720p60";
		/// <summary>
		/// ModeToListString writes these tags into the row text, and apply, selection and lookup
		/// code finds them again with IndexOf, so changing a tag affects both sides.
		/// </summary>
		private static readonly string S_720P50 = "720p50";
		private static readonly string S_1080I30 = "1080i30";
		private static readonly string S_1080I25 = "1080i25";

		//Triggers the Custom Format Customizer warning message to be shown
		private const string FORMAT_DISMISSABLE = "HDTVCustomFormatWarning";

        #endregion

        /// <summary>
        /// Both delegates are created once in the constructor, so DBAspectConnect and
        /// DBAspectDisconnect add and remove the same instances.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;
        private readonly NotifyCCAA cvNotifyAdapterValueUpdated;

        /// <summary>
        /// The adapter's current mode, read by GetCurrentCVMode in each active PopulateUI; it is
        /// the base mode for Add and the starting value for Apply.
        /// </summary>
        private ModeInfo currCVMode;
        /// <summary>
        /// Set only in the active branch of PopulateUI, true when the display was Connected at that
        /// moment; btnAdd_Click does nothing while it is false.
        /// </summary>
        private bool cvEnabled;
        /// <summary>
        /// Count of the leading standard and optimized rows in lbTimings, set through a ref
        /// argument by AddStandardModesToTable; list row numStandardModes + k is treated as
        /// Requested entry k.
        /// </summary>
        private int numStandardModes;

		#region Variables

		/// <summary>
		/// Latest aspect snapshot; null until the constructor or Show finds an SDeviceCV2, cleared
		/// again by Reset, and replaced on each AspectValueChanges.
		/// </summary>
		private SDeviceCV2 sDeviceCV2;
		/// <summary>
		/// showing is true between DBAspectConnect and DBAspectDisconnect and gates both the aspect
		/// handler and the unsubscribe in Reset; disposed is set once in Dispose and checked at the
		/// start of the entry points.
		/// </summary>
		private bool showing, disposed;
        /// <summary>
        /// Scratch object reused by IsCustomFormatValid; all five fields are overwritten on each
        /// call before it is passed to the driver check.
        /// </summary>
        private DisplayCustomizedMode dcms;
        /// <summary>
        /// Shared construction arguments: the aspect binding, the localized strings, and the
        /// registry prefixes.
        /// </summary>
        private DB_DeviceCV2ControlArgs args;
        #endregion
        
        #region Constructor and Dispose

		/// <summary>
		/// Initializes a new instance of the <see cref="AdvancedTimingsForm"/> class.
		/// </summary>
		internal AdvancedTimingsForm(DB_DeviceCV2ControlArgs _args)
        {
			// Required for Windows Form Designer support
			this.InitializeComponent();

            // iDBAspect may still be null here; in that case sDeviceCV2 stays null until Show
            // binds the aspect from the tree node.
            this.args = _args;

            if (this.args.iDBAspect != null)
            {
                // The `is` check keeps a different aspect type from landing in sDeviceCV2; the
                // field then stays null and later null checks skip UI work.
                if (this.args.iDBAspect.SAspect is SDeviceCV2)
                {
                    this.sDeviceCV2 = this.args.iDBAspect.SAspect as SDeviceCV2;
                }
            }

            // Created once and reused by every validation call instead of allocating per call.
            this.dcms = new DisplayCustomizedMode();

            // Both handlers stay detached until DBAspectConnect runs in Show.
            this.cvNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);
            this.cvNotifyAdapterValueUpdated = new NotifyCCAA(this.AdapterValueUpdated);

            this.showing = false;
            this.disposed = false;

            // Remove the yellow background of the picturebox that had images stored
            (this.timingsPictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);

            //tooltip(s) for this control
            DBUI.IDBForm.AddToolTip(this.btnAdd, this.args.stringHolder.AddButtonTooltip);
            // Tooltip texts come from the localized string holder in args.
            DBUI.IDBForm.AddToolTip(this.btnRemove, this.args.stringHolder.RemoveButtonTooltip);
            DBUI.IDBForm.AddToolTip(this.btnApplyFormat, this.args.stringHolder.ApplyFormatTooltip);

            // Set the image for "i" button on status Ok
            DBUI.IDBForm.ReSkinPictureBox(this.GetTimingsPictureBox());

            // Fills the host panel; the control starts hidden and is shown only through
            // Show(node).
            this.Dock = DockStyle.Fill;

            // The UserControl is not visible by default
            this.Hide();
        }

		/// <summary>
		/// This method is called by the navigator
        /// </summary>
		internal void Show(IDBTreeNodeLeaf nodeToShow)
		{
			// Each navigator entry refuses to run after Dispose, so a stale node cannot touch
			// released controls.
			if (this.disposed == true)
			{
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
			}
			else if (nodeToShow == null)
			{
                // A null node reaches neither rebinding nor subscription.
                Services.ReportNullArgumentAndThrowException("nodeToShow");
			}
			else
			{
                // The aspect is rebound from the node's root on every Show, so args.iDBAspect
                // follows the node being shown.
                this.args.iDBAspect = nodeToShow.Root.IDBAspect;

                // First activation
                if (this.sDeviceCV2 == null)
                {
                    // Only on the first Show after construction or Reset; later snapshots arrive
                    // through AspectValueChanges.
                    if (this.args.iDBAspect.SAspect is SDeviceCV2)
                    {
                        this.sDeviceCV2 = this.args.iDBAspect.SAspect as SDeviceCV2;
                    }
                }

                // Update the Visible property of the AdvancedControl tree node according to the custom formats visibility
                if (this.sDeviceCV2 != null)
                {
                    // The tree node's visibility follows the custom-formats visibility flag of the
                    // current snapshot.
                    nodeToShow.Visible = this.sDeviceCV2.CustomFormats.VisibleToPRIRETIA;
                }

				// Calls the parameterless Control.Show of the base class, not this overload, so
				// there is no recursion.
				this.Show();

                // With no snapshot neither branch runs, so the list is not filled, yet the events
                // below are still connected.
                if (this.sDeviceCV2 != null && this.sDeviceCV2.DeviceInfo.DisplayState != DeviceProperty2State.Connected)
				{
					// Disconnected: the overlay covers the panel and the list keeps whatever it
					// showed before.
					this.ShowDisconnectedGroupBox(true);
				}
                else if(this.sDeviceCV2 != null && this.sDeviceCV2.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
                {
                    // Connected: remove the overlay before refilling so the list is visible.
                    this.ShowDisconnectedGroupBox(false);

                    // Populate the UI with the Current values of the Aspect
                    this.PopulateUI(this.sDeviceCV2);
                }

				// Connect to the Aspect, to receive value changed events
                this.DBAspectConnect(this.args.iDBAspect);
			}
		}

		/// <summary>
		/// This method is called by the navigator
		/// </summary>
		internal void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			// Same disposed and null guards as Show, so a Hide after Dispose throws rather than
			// running Reset again.
			if (this.disposed == true)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
			}
			else if (nodeToHide == null)
			{
                // A null node reaches neither hiding nor unsubscription.
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }
			else
			{
				// Reset hides the panel, drops the snapshot and unsubscribes if still showing.
				this.Reset();
			}
		}

        /// <summary>
        /// IsCustomFormatValid
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode)
        {
            // Also called by the selection dialog through ICustomFormatValidator, so the dialog
            // must not outlive a disposed panel.
            if (true == this.disposed)
            {
                throw new System.ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            // Initialize the result variable
            bool bResult = false;

            // Any failure, including an IAspect that is not an IDeviceCV2 and so yields null from
            // `as`, is logged and the method returns false.
            try
            {
                // The uint fields of CustomModeInfo are narrowed to int for DisplayCustomizedMode;
                // base size, new size and rate together form one candidate.
                this.dcms.baseModeWidth = (int)mode.BaseModeWidth;
                this.dcms.baseModeHeight = (int)mode.BaseModeHeight;
                this.dcms.modeWidth = (int)mode.ModeWidth;
                this.dcms.modeHeight = (int)mode.ModeHeight;
                this.dcms.RefreshRate = (int)mode.RefreshRate;

                // The driver check is made through whatever aspect args currently holds, which
                // AspectValueChanges keeps in step with sDeviceCV2.
                bResult = (this.args.iDBAspect.SAspect.IAspect as IDeviceCV2).IsComponentVideoCustomizedModeValid(this.dcms);
            }
            catch (System.Exception e)
            {
                Services.Exception(e);
            }

            // false both when the driver rejects the mode and when an exception was caught.
            return bResult;
        }

        /// <summary>
        /// Used by the constructor to hand the info picture box to the skinning helper; refuses
        /// after Dispose.
        /// </summary>
        private PictureBox GetTimingsPictureBox()
        {
            if (true == this.disposed)
            {
                throw new System.ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            return this.timingsPictureBox;
        }
        #endregion

        #region Event Handling

		/// <summary>
		/// This event handler is attached to the Aspect, and is called when its value changes
		/// </summary>
		public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			// The cast runs before the disposed check; a non-SDeviceCV2 payload becomes null and
			// is logged below rather than thrown.
			SAspect newDesiredOption_SAspect = newSCCAA as SAspect;

			// If the Form is disposed, we shouldn't receive this event
            if (true == this.disposed)			
			{
                throw new System.ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
			}
			// Only if we are being showed, we should take actions
			else if (this.showing == true)
			{
                // Events that arrive while hidden are dropped entirely, including the snapshot
                // update below; the next Show rereads the aspect.
                try
                {
                    // The event payload, not the stored field, is the candidate new snapshot.
                    SDeviceCV2 sDeviceCV2Tmp = newDesiredOption_SAspect as SDeviceCV2;

                    if (sDeviceCV2Tmp == null)
                    {
                        // A payload of another type leaves the stored snapshot unchanged.
                        Services.LogError("Invalid SDeviceCV2");
                    }
                    else
                    {
						// UI is redrawn only when the payload is newer than the stored snapshot;
						// an older or equal one still replaces the field below.
						if (sDeviceCV2Tmp.IsNewerThan(this.sDeviceCV2))
						{
                            if (sDeviceCV2Tmp.DeviceInfo.DisplayState != DeviceProperty2State.Connected)
							{
								// Disconnected: show the overlay without refilling the list.
								this.ShowDisconnectedGroupBox(true);
							}
                            else if (sDeviceCV2Tmp.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
                            {
                                // Connected: remove the overlay, then refill from the new payload.
                                this.ShowDisconnectedGroupBox(false);

								// Populate the UI with the Current values of the Aspect
								this.PopulateUI(sDeviceCV2Tmp);
                            }
						}

						// Update the Aspect
                        this.sDeviceCV2 = sDeviceCV2Tmp;
						// Writes the snapshot back to the binding, so IsCustomFormatValid and the
						// Add path use the same data as the list.
						this.args.iDBAspect.SAspect = this.sDeviceCV2;
                    }
                }
                catch (System.Exception e)
                {
                    Services.Exception(e);
                }
            }
        }

        /// <summary>
        /// This event handle is triggered when the adapter gets disabled and the CV option gets grayed out
        /// </summary>
        /// <param name="newSCCAA"></param>
        /// <summary>
        /// While the page shows, it hears its aspect's changes and its adapter's updates.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            // Set before subscribing so the first aspect event after subscription is not dropped
            // by the showing gate.
            this.showing = true;
            // Aspect value changes reach AspectValueChanges while the panel shows.
            myIDBAspect.ValueChanges += this.cvNotifyAspectValueChanges;
            // Adapter updates, for example when the adapter is disabled, reach
            // AdapterValueUpdated.
            myIDBAspect.Adapter.SAdapter.IAdapter.ValueUpdated += this.cvNotifyAdapterValueUpdated;
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            // Cleared before unsubscribing; AspectValueChanges ignores any event still in flight
            // once this is false.
            this.showing = false;
            // Removes exactly the two delegates added in DBAspectConnect.
            myIDBAspect.ValueChanges -= this.cvNotifyAspectValueChanges;
            // Walks the same Adapter.SAdapter.IAdapter chain as DBAspectConnect, so the adapter
            // must still be reachable when the panel hides.
            myIDBAspect.Adapter.SAdapter.IAdapter.ValueUpdated -= this.cvNotifyAdapterValueUpdated;
        }

		/// <summary>
		/// Not gated by showing, but only subscribed while showing; it redraws from the stored
		/// snapshot and ignores the payload.
		/// </summary>
		public void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			// If the Form is disposed, we shouldn't receive this event
			if (true == this.disposed)			
			{
				// Disposed check comes first so nothing touches released controls.
				throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
			}
            else
            {
				// Exceptions from the redraw are logged rather than propagated to the adapter's
				// notifier.
				try
				{
                    // Same connected test as Show; with no stored snapshot neither branch runs.
                    if (this.sDeviceCV2 != null && this.sDeviceCV2.DeviceInfo.DisplayState != DeviceProperty2State.Connected)
					{
						// Disconnected: overlay only, list left as is.
						this.ShowDisconnectedGroupBox(true);
					}
                    else if (this.sDeviceCV2 != null && this.sDeviceCV2.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
                    {
						// Connected: remove overlay, then refill from the stored snapshot.
						this.ShowDisconnectedGroupBox(false);

						// Populate the UI with the Current values of the Aspect
						this.PopulateUI(this.sDeviceCV2);
                    }
				}
				catch (System.Exception e)
				{
					Services.Exception(e);
				}
			}
		}

        /// <summary>
        /// Opens the custom format selection dialog and adds the accepted format
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Click handlers also throw after Dispose instead of silently doing nothing.
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            // Set by DisableUnderscanIfNeeded; underscan is restored below only when this became
            // true.
            bool underscanDisabled = false;

            try
            {
                // The whole action is skipped unless the last populate saw a connected display.
                if (this.cvEnabled)
                {
                    // Requested is already full; the user is told and no dialog opens.
                    if (this.sDeviceCV2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES == this.sDeviceCV2.CustomFormats.Control.Requested.Count)
                    {
                        // Same warning text AddTiming shows when an add fills the last slot.
                        MessageBox.Show(null, this.args.stringHolder.AddModeWarningText, this.args.stringHolder.AdvancedTimingsItemText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Classifies the adapter's current mode; only the four known base modes
                        // may carry a custom format.
                        ModeType currentModeType = this.GetModeType(this.sDeviceCV2, this.currCVMode.XRes, this.currCVMode.YRes, this.currCVMode.RefreshRate);
                        // The selection dialog is keyed by the first registry prefix in args.
                        CustomFormatSelectionDialogArgs dialogArgs = new CustomFormatSelectionDialogArgs(this.args.RegistryPrefixes[0]);

                        // Minimum size depends on the base mode
                        if (currentModeType == ModeType.m720p60 || currentModeType == ModeType.m720p50)
                        {
                            // 720p bases (60 or 50) get the 720p minimum size; 1080i bases get
                            // their own pair below.
                            dialogArgs.MinWidth = (uint)this.sDeviceCV2.CustomFormats.MIN_WIDTH_720p;
                            dialogArgs.MinHeight = (uint)this.sDeviceCV2.CustomFormats.MIN_HEIGHT_720p;
                        }
                        else if (currentModeType == ModeType.m1080i30 || currentModeType == ModeType.m1080i25)
                        {
                            dialogArgs.MinWidth = (uint)this.sDeviceCV2.CustomFormats.MIN_WIDTH_1080i;
                            // 1080i30 and 1080i25 share one minimum size.
                            dialogArgs.MinHeight = (uint)this.sDeviceCV2.CustomFormats.MIN_HEIGHT_1080i;
                        }
                        else if (currentModeType == ModeType.mNotSupported)
                        {
                            // An unsupported base disables Add and leaves before the dialog, so
                            // underscan is not touched.
                            Services.LogError("Attempting to add a custom mode in a non-supported base mode");
                            // btnAdd stays disabled until the next PopulateUI recomputes it.
                            this.btnAdd.Enabled = false;
                            // Underscan was not touched yet, so nothing needs restoring here.
                            return;
                        }

                        // The dialog gets the current mode, its type and this control as
                        // validator, so its checks go through IsCustomFormatValid.
                        dialogArgs.CurrentMode = this.currCVMode;
                        dialogArgs.CurrentModeType = currentModeType;
                        dialogArgs.iCustomFormatValidator = this;

                        // A fresh dialog instance is created per click from the factory.
                        ICustomFormatSelectionDialog selectionDialog = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(dialogArgs);

                        (this.args.iDBAspect.SAspect.IAspect as IDeviceCV2).DisableUnderscanIfNeeded(ref underscanDisabled);

                        // Underscan was possibly disabled just before; both the OK path and the
                        // cancel path below restore it when it was.
                        if (DialogResult.OK == selectionDialog.ShowFormatSelectionDialog())
                        {
                            // Only the accepted width and height are used; base size and rate come
                            // from the current mode.
                            CustomModeInfo acceptedFormat = selectionDialog.GetAcceptedCustomFormat();

                            // The new format: base = current mode's size, new size = accepted
                            // size, rate = current rate.
                            DisplayCustomizedMode newMode = new DisplayCustomizedMode();
                            newMode.baseModeHeight = this.currCVMode.YRes;
                            newMode.baseModeWidth = this.currCVMode.XRes;
                            newMode.modeHeight = (int)acceptedFormat.ModeHeight;
                            newMode.modeWidth = (int)acceptedFormat.ModeWidth;
                            // The refresh rate is not editable here; it stays that of the current
                            // base mode.
                            newMode.RefreshRate = this.currCVMode.RefreshRate;

                            // Restored before AddTiming, so the warning dialog and Put run with
                            // underscan back in its prior state.
                            if (underscanDisabled)
                            {
                                (this.args.iDBAspect.SAspect.IAspect as IDeviceCV2).RestoreUnderscan();
                            }

                            // If not already in list, add it
                            if (!this.TimingsListBoxContainsMode(newMode))
                            {
                                // A mode whose row text already appears in the list is not added
                                // again.
                                this.AddTiming(newMode);
                            }
                        }
                        else if (underscanDisabled)
                        {
                            (this.args.iDBAspect.SAspect.IAspect as IDeviceCV2).RestoreUnderscan();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text is shown to the user as well as logged.
                MessageBox.Show(ex.ToString());
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Removes the selected custom format
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Guards against clicks reaching a disposed panel.
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            // Exceptions from the removal or Put are logged.
            try
            {
                // SelectedIndex is -1 with no selection, which the range test below rejects.
                int selectedIndex = this.lbTimings.SelectedIndex;

                // Only custom formats, listed after the standard modes, can be removed
                if (this.numStandardModes <= selectedIndex && selectedIndex < this.lbTimings.Items.Count)
                {
                    // Converts the list row to a Requested index: with 4 standard rows, row 5
                    // removes Requested entry 1.
                    this.RemoveTiming(selectedIndex - this.numStandardModes);
                }
            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Applies the selected format to the adapter
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            // Guards against clicks reaching a disposed panel.
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            try
            {
                // Nothing happens with no selection.
                int selectedIndex = this.lbTimings.SelectedIndex;

                // Rejects -1 and any index beyond the current rows.
                if (0 <= selectedIndex && selectedIndex < this.lbTimings.Items.Count)
                {
                    // Reads the snapshot once so every limit below comes from the same object.
                    SDeviceCV2 sDeviceCV2Tmp = this.sDeviceCV2;
                    // Starts from the current mode; only XRes, YRes and RefreshRate are
                    // overwritten before applying.
                    ModeInfo modeToApply = this.currCVMode;
                    bool bApply = false;
                    // The row's text is the only link back to its mode, so it is parsed by
                    // substring search.
                    string item = (string)this.lbTimings.Items[selectedIndex];

                    // Standard, then optimized, then custom label is tested; the first label found
                    // decides the branch.
                    if (item.IndexOf(this.args.stringHolder.StandardFormatText) >= 0)
                    {
                        if (item.IndexOf(AdvancedTimingsForm.S_720P60) >= 0)
                        {
                            // Standard rows apply the base size of their family at the row's rate.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_720p60;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_720P50) >= 0)
                        {
                            // 720p50 uses the same 720p base size as 720p60, differing only in
                            // rate.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_720p50;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_1080I30) >= 0)
                        {
                            // 1080i30 uses the 1080i base size.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_1080i30;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_1080I25) >= 0)
                        {
                            // 1080i25 shares the 1080i size with 1080i30, differing in rate.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_1080i25;
                            bApply = true;
                        }
                        else
                        {
                            // A standard row without a known tag is logged and nothing is applied.
                            Services.LogError("The mode to apply is standard, but it is not a 720p60 or 720p50 or 1080i30 or 1080i25 mode!");
                        }
                    }
                    else if (item.IndexOf(this.args.stringHolder.OptimizedFormatText) >= 0)
                    {
                        if (item.IndexOf(AdvancedTimingsForm.S_720P60) >= 0)
                        {
                            // Optimized rows apply the CV-optimized size of their family at the
                            // row's rate.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_720p60;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_720P50) >= 0)
                        {
                            // 720p50 optimized shares the 720p optimized size.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_720p50;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_1080I30) >= 0)
                        {
                            // 1080i30 optimized uses the 1080i optimized size.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_1080i30;
                            bApply = true;
                        }
                        else if (item.IndexOf(AdvancedTimingsForm.S_1080I25) >= 0)
                        {
                            // 1080i25 optimized shares the 1080i optimized size.
                            modeToApply.XRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i;
                            modeToApply.YRes = sDeviceCV2Tmp.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i;
                            modeToApply.RefreshRate = sDeviceCV2Tmp.CustomFormats.VALID_REFRESH_RATE_1080i25;
                            bApply = true;
                        }
                        else
                        {
                            // An optimized row without a known tag is logged and nothing is
                            // applied.
                            Services.LogError("The mode to apply is optimized, but it is not a 720p60 or 720p50 or 1080i30 or 1080i25 mode!");
                        }
                    }
                    else if (item.IndexOf(this.args.stringHolder.CustomFormatText) >= 0)
                    {
                        // Same mapping as Remove: list row minus the standard row count.
                        int customIndex = selectedIndex - this.numStandardModes;

                        // Out-of-range rows apply nothing.
                        if (0 <= customIndex && customIndex < sDeviceCV2Tmp.CustomFormats.Control.Requested.Count)
                        {
                            // Filled by ContainsFormat with the position of the match in Current.
                            int currentIndex = 0;

                            // Only a format already known to the driver can be applied
                            if (sDeviceCV2Tmp.CustomFormats.Control.Current.ContainsFormat(sDeviceCV2Tmp.CustomFormats.Control.Requested.GetFormatAt(customIndex), ref currentIndex))
                            {
                                // The applied size and rate come from the matching entry in
                                // Current, found by position currentIndex.
                                DisplayCustomizedMode currentFormat = sDeviceCV2Tmp.CustomFormats.Control.Current.GetFormatAt(currentIndex);
                                modeToApply.XRes = currentFormat.modeWidth;
                                modeToApply.YRes = currentFormat.modeHeight;
                                modeToApply.RefreshRate = currentFormat.RefreshRate;
                                bApply = true;
                            }
                        }
                    }

                    // bApply stays false for unrecognized rows and for custom formats not yet in
                    // Current.
                    if (bApply)
                    {
                        // Only a recognized row reaches ApplyFormat.
                        this.ApplyFormat(modeToApply);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Updates the Remove and Apply buttons according to the selected item
        /// </summary>
        private void lbTimings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection events are refused after Dispose.
            if (true == this.disposed)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }

            try
            {
                // -1 (no selection) leaves both buttons unchanged.
                int selectedIndex = this.lbTimings.SelectedIndex;

                if (selectedIndex >= 0)
                {
                    // Rows are plain strings built by ModeToListString.
                    string item = (string)this.lbTimings.Items[selectedIndex];

                    // Standard and optimized rows can be applied but not removed.
                    if (item.IndexOf(this.args.stringHolder.StandardFormatText) >= 0 ||
                        item.IndexOf(this.args.stringHolder.OptimizedFormatText) >= 0)
                    {
                        // Standard rows stay in the list; only custom rows may be removed.
                        this.btnRemove.Enabled = false;
                        this.btnApplyFormat.Enabled = true;
                    }
                    else
                    {
                        // Custom rows can always be removed; apply depends on the driver state
                        // below.
                        this.btnRemove.Enabled = true;

                        // If Current and Requested compare equal with ==, every custom row counts
                        // as applicable.
                        bool canApply = (this.sDeviceCV2.CustomFormats.Control.Current == this.sDeviceCV2.CustomFormats.Control.Requested);

                        if (!canApply)
                        {
                            // Same row-to-Requested mapping as Remove and Apply.
                            int customIndex = this.lbTimings.SelectedIndex - this.numStandardModes;

                            // Otherwise the selected Requested entry must also be in Current,
                            // matching the check btnApplyFormat_Click makes.
                            if (0 <= customIndex &&
                                customIndex < this.sDeviceCV2.CustomFormats.Control.Requested.Count &&
                                this.sDeviceCV2.CustomFormats.Control.Current.ContainsFormat(this.sDeviceCV2.CustomFormats.Control.Requested.GetFormatAt(customIndex)))
                            {
                                // The selected Requested entry was found in Current.
                                canApply = true;
                            }
                        }

                        // Kept false for a custom format the driver does not hold yet.
                        this.btnApplyFormat.Enabled = canApply;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
        }
        #endregion

		#region UI Management

		/// <summary>
		/// Reset
		/// </summary>
		private void Reset()
		{
			// Base Control.Hide, the parameterless overload, not Hide(node).
			this.Hide();
            // Forces the next Show to rebind the snapshot from the node.
            this.sDeviceCV2 = null;
            // The binding is read before unsubscribing because DBAspectDisconnect needs the aspect
            // and its adapter.
            IDBAspect iDBAspectTmp = this.args.iDBAspect;

			// Skipped when not subscribed, so a second Reset from Dispose does not unsubscribe
			// twice.
			if (this.showing == true)
			{
				// We don't need to receive events from the Aspect anymore
                this.DBAspectDisconnect(iDBAspectTmp);
			}            
		}

		/// <summary>
		/// Populate the UI with the Current values of the Aspect 
		/// </summary>
		private void PopulateUI(SDeviceCV2 s)
        {
            // Every refresh path runs through here; it throws after Dispose.
            if (this.disposed == true)
            {
                throw new ObjectDisposedException(AdvancedTimingsForm.FORM_NAME);
            }
            else
            {
                // Any exception, such as the one ModeToListString throws for an unrecognized base
                // mode, is logged here and the rest of the refresh is skipped.
                try
                {
					// Enable the advanced settings if it has CV that is MultiSourceCV compatible
                    if (s.CustomFormats.Active == true)
					{
						// Re-enabled because the inactive branch below disables the whole control.
						this.Enabled = true;

                        // Fill the listbox with predefined modes, custom formats and standard modes from 720p and 1080i
                        ModeType mode = ModeType.mNotSupported;

                        // BeginUpdate and EndUpdate batch the clear and refill into one repaint.
                        this.lbTimings.BeginUpdate();
                        // The list is rebuilt from scratch on each refresh.
                        this.lbTimings.Items.Clear();

                        // Add the standard to the list box
                        this.AddStandardModesToTable(s, ref this.numStandardModes);

                        // Custom formats
						for (int count = 0; count < s.CustomFormats.Control.Requested.Count; ++count)
						{
							// Requested entries follow the standard rows in Requested order.
							DisplayCustomizedMode customizedMode = s.CustomFormats.Control.Requested[count];

							// If not already in list, add it
							if (!this.TimingsListBoxContainsMode(customizedMode))
							{
								// Rows whose text is already present are skipped.
								this.lbTimings.Items.Add(this.ModeToListString(customizedMode));
							}
						}

						// Ends the batch started before the clear.
						this.lbTimings.EndUpdate();

                        //Populate Show Mode 
                        this.currCVMode = this.GetCurrentCVMode(s);

                        // Classifies the current mode to decide whether Add is allowed.
                        mode = this.GetModeType(s, this.currCVMode.XRes, this.currCVMode.YRes, this.currCVMode.RefreshRate);

                        // Add starts enabled only if center timing is requested.
                        this.btnAdd.Enabled = s.CenterTimingSupport.Control.Requested;

                        //Disable the "Add" button if the current base mode is not valid
                        if (this.btnAdd.Enabled == true)
                        {
                            // Only the four known base modes allow Add.
                            this.btnAdd.Enabled = (mode != ModeType.mNotSupported);
                        }

                        //Disable the "Add" button if the Add mode is common to the already existing modes in the list
                        if (this.btnAdd.Enabled == true)
                        {
                            // The current mode as an unscaled custom format: new size equals base
                            // size. Add stays enabled only if the driver accepts that candidate.
                            CustomModeInfo newCustomModeInfo = new CustomModeInfo();
                            newCustomModeInfo.BaseModeWidth = newCustomModeInfo.ModeWidth = (uint)this.currCVMode.XRes;
                            newCustomModeInfo.BaseModeHeight = newCustomModeInfo.ModeHeight = (uint)this.currCVMode.YRes;
                            newCustomModeInfo.RefreshRate = (uint)this.currCVMode.RefreshRate;
                            this.btnAdd.Enabled = this.IsCustomFormatValid(newCustomModeInfo);
                        }

                        // Refreshed only here, so it reflects the state at the last active
                        // populate.
                        this.cvEnabled = (s.DeviceInfo.DisplayState == DeviceProperty2State.Connected);
                        // Remove and Apply wait for a row selection, which
                        // lbTimings_SelectedIndexChanged evaluates.
                        this.btnApplyFormat.Enabled = false;
                        this.btnRemove.Enabled = false;
					}
                    // Disable the advanced settings if it doesn't have CV or is not MultiSourceCV compatible
					else
					{
                        // Inactive custom formats: empty list and a disabled control.
                        this.lbTimings.Items.Clear();
						// Disabling the control also blocks all child buttons.
						this.Enabled = false;
					}
                }
                catch (System.Exception e)
                {
                    Services.Exception(e);
                }
            }
        }

		/// <summary>
		/// Shows the disconnected group box.
		/// </summary>
		private void ShowDisconnectedGroupBox(bool bShow)
		{
			// Only toggles the overlay; list contents are left to the callers.
			try
			{
				// Hiding is a plain visibility switch.
				if (false == bShow)
				{
					// First hide it since it's over everything else
                    this.gpBoxDisconnected.Visible = false;
				}
				else
				{
					// First hide it since it's over everything else
                    this.gpBoxDisconnected.Location = new Point(0, 0);
                    // Moved to the top-left and brought to the front so it covers timingsGroupBox
                    // before it becomes visible.
                    this.gpBoxDisconnected.BringToFront();

					// Second, show it
                    this.gpBoxDisconnected.Visible = true;
				}
			}
			catch (System.Exception e)
			{
				// Layout failures are logged rather than propagated.
				Services.Exception(e);
			}
		}
		#endregion
                
        /// <summary>
        /// Gets the SGraphicsAdapter.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(SDeviceCV2 s)
        {
            // Returned as null when the caste or adapter cannot be resolved.
            SGraphicsAdapter sGraphicsAdapter = null;

            // The caste is found through the binding's adapter, then indexed by the device's
            // actual adapter index.
            try
            {
                // Get the SGraphicsAdapter
                IGraphicsCaste iGraphicsCaste = this.args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                // The `as` casts give null for other types, and a null caste reaches the catch
                // below.
                sGraphicsAdapter = iGraphicsCaste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            }
            catch (System.Exception e)
            {
                // Logged; the caller then receives null.
                Services.Exception(e);
            }

            // Null when the adapter lookup failed.
            return sGraphicsAdapter;
        }

        /// <summary>
        /// Reads the adapter's current display mode, which PopulateUI stores in currCVMode.
        /// </summary>
        private ModeInfo GetCurrentCVMode(SDeviceCV2 s)
        {
            // Default value returned if the adapter chain fails.
            ModeInfo modeInfo = new ModeInfo();

            // A null adapter from GetSGraphicsAdapter throws here and is caught, leaving the
            // default mode.
            try
            {
                // Get the current mode of the SGraphicsAdapter
                modeInfo = GetSGraphicsAdapter(s).DisplaysManagerInfo.Mode.Control.Current;
            }
            catch (System.Exception e)
            {
                // Logged; the default ModeInfo is returned.
                Services.Exception(e);
            }

            // Either the adapter's current mode or the default ModeInfo.
            return modeInfo;
        } 
                
        /// <summary>
        /// Adds a timing to the customized modes list
        /// </summary>
        /// <param name="modeToAdd">DisplayCustomizedMode</param>
        /// <returns></returns>
        private void AddTiming(DisplayCustomizedMode modeToAdd)
        {
            // Snapshot read once; Put below is issued through this.sDeviceCV2, the same object at
            // that moment.
            SDeviceCV2 currentSDeviceCV2 = this.sDeviceCV2;

            // Without a snapshot nothing is added and the case is logged.
            if (currentSDeviceCV2 != null)
            {
                // The warning's dismiss flag is stored under the aspect's CoreName, not the dialog
                // prefix from args.
                string[] registryPrefixes = { (this.args.iDBAspect as NamedO).CoreName };
                // The warning is shown unless the user has dismissed it before.
                if (!Services.ReadDismissable(registryPrefixes, FORMAT_DISMISSABLE))
                {
                    // Warning dialog comes from the same factory as the selection dialog.
                    ICustomFormatSelectionWarningDialog warningForm = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();
                    // The add proceeds whichever button closes the warning; only OK records the
                    // hide choice.
                    if (warningForm.ShowFormatSelectionWarningDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Saves the warning's HideMessage choice under the dismiss key.
                        VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(registryPrefixes, FORMAT_DISMISSABLE, warningForm.HideMessage);
                    }
                }

                // If there is space for one more customize mode to be added
                if (currentSDeviceCV2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES > currentSDeviceCV2.CustomFormats.Control.Requested.Count)
                {
                    // Update the client value first
					currentSDeviceCV2.CustomFormats.Control.Client = currentSDeviceCV2.CustomFormats.Control.Requested;
					// Client is set from Requested, the format is added to Client, and Requested
					// is then refreshed from Client with Copy.
					currentSDeviceCV2.CustomFormats.Control.Client.AddFormat(modeToAdd);
					// Requested now holds the added format, which Put hands to the aspect.
					currentSDeviceCV2.CustomFormats.Control.Requested.Copy(currentSDeviceCV2.CustomFormats.Control.Client);

                    // Tell the Aspect that there is a new desired value, to make it apply the settings
                    this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                    // Filling the last slot warns the user now instead of on the next Add click.
                    if (currentSDeviceCV2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES == currentSDeviceCV2.CustomFormats.Control.Requested.Count)
                    {
                        MessageBox.Show(null, this.args.stringHolder.AddModeWarningText, this.args.stringHolder.AdvancedTimingsItemText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Ends the method after the full-list warning.
                        return;
                    }
                }
            }
            else
            {
                // Logged when called with no snapshot bound.
                Services.LogError("sDeviceCV2 is null in AddTiming(...)!");
            }

        }

		/// <summary>
		/// Removes a timing from the customized modes list
		/// </summary>
		private void RemoveTiming(int selectedRemoveIndex)
		{
            // Snapshot read once for both the removal and the Put.
            SDeviceCV2 sDeviceCV2Tmp  = this.sDeviceCV2;

            // Without a snapshot nothing is removed.
            if (sDeviceCV2Tmp != null)
            {
                // Index is into Requested, already offset by the standard row count in the caller.
                sDeviceCV2Tmp.CustomFormats.Control.Requested.RemoveFormatAt(selectedRemoveIndex);

                // Tell the Aspect that there is a new desired value, to make it apply the settings
                sDeviceCV2Tmp.IAspect.Put(sDeviceCV2Tmp);
            }
            else
            {
                // Logged when called with no snapshot bound.
                Services.LogError("sDeviceCV2 is null in RemoveTiming(...)");
            }
		}

        /// <summary>
        /// Applies a format to the adapter
        /// </summary>
        private void ApplyFormat(ModeInfo modeToApply)
        {
            // Any failure in the adapter or caste chain is logged, and the remaining steps are
            // skipped.
            try
            {
                // Resolves the graphics caste and the device's adapter the same way as
                // GetSGraphicsAdapter.
                IGraphicsCaste iGraphicc = this.args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                // The adapter receives the new mode.
                SGraphicsAdapter sgAdapter = iGraphicc.GetSAdapter(this.sDeviceCV2.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
                // The caste snapshot carries the global panning option.
                SGraphicsCaste sgCaste = this.args.iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;

                // Client then Requested are set to the mode before Put sends the adapter snapshot.
                sgAdapter.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
                sgAdapter.DisplaysManagerInfo.Mode.Control.Requested = sgAdapter.DisplaysManagerInfo.Mode.Control.Client;
                // The adapter snapshot is handed back through its interface.
                sgAdapter.IAdapter.Put(sgAdapter);

                // Panning is switched to Allow_Panning only when it is currently No_Panning; other
                // values are kept.
                if (sgCaste.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.No_Panning)
                {
                    // Enable Panning
                    sgCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Allow_Panning;
                    // The caste snapshot is put only when the panning option changed.
                    sgCaste.ICaste.Put(sgCaste);
                }

                // When the two controllers belong to different adapter indices, both are queued
                // for refresh.
                if (sgAdapter.DisplaysManagerInfo.FirstControllerDEMAdapterIndex != sgAdapter.DisplaysManagerInfo.SecondControllerDEMAdapterIndex)
                {
                    // First controller's adapter queued for a later refresh.
                    iGraphicc.RequestRefreshAdapterLater(sgAdapter.DisplaysManagerInfo.FirstControllerDEMAdapterIndex);
                    // Second controller's adapter queued as well.
                    iGraphicc.RequestRefreshAdapterLater(sgAdapter.DisplaysManagerInfo.SecondControllerDEMAdapterIndex);
                }
                else
                {
                    // Same index on both controllers: only this adapter is queued.
                    iGraphicc.RequestRefreshAdapterLater(sgAdapter.Index);
                }

                // Apply the new value.  
                sgCaste.IComponent.Apply();
            }
            catch (System.Exception e)
            {
                // Logged; the adapter may already hold the new mode if the failure came after Put.
                Services.Exception(e);
            }            
        }

        /// <summary>
        /// Populate the initial list with the standard modes that we know
        /// the card supports
        /// </summary>
        /// <param name="s"></param>
        private void AddStandardModesToTable(SDeviceCV2 s, ref int numStdModes)
        {
            // A failure is logged and leaves the rows added so far.
            try
            {
                // numStdModes is a ref to the field, so the count is updated row by row and
                // matches the rows present even after an exception.
                numStdModes = 0;

                // One standard row per supported base format.
                for (int count = 0; count < s.CustomFormats.SupportedCustomBaseFormats.Count; ++count)
                {
                    // Each supported base is listed with its own new size and rate.
                    DisplayCustomizedMode displayCustomizedMode = s.CustomFormats.SupportedCustomBaseFormats[count];
                    // mt groups this base with optimized formats of the same type.
                    ModeType mt = GetModeType(s, displayCustomizedMode.baseModeWidth, displayCustomizedMode.baseModeHeight, displayCustomizedMode.RefreshRate);

                    // Take care of the BaseMode to load
                    this.lbTimings.Items.Add(this.ModeToListString(displayCustomizedMode));
                    // Counts toward numStandardModes.
                    numStdModes++;

                    // Take care of the possible optimized modes
                    for (int count2 = 0; count2 < s.CustomFormats.SupportedOptimizedCustomBaseFormats.Count; ++count2)
                    {
                        DisplayCustomizedMode displayCVMode = s.CustomFormats.SupportedOptimizedCustomBaseFormats[count2];
                        // Optimized entries are matched by their base size and rate.
                        ModeType mt2 = GetModeType(s, displayCVMode.baseModeWidth, displayCVMode.baseModeHeight, displayCVMode.RefreshRate);

                        // Only same-type optimized entries follow this base.
                        if (mt2 == mt)
                        {
                            this.lbTimings.Items.Add(this.ModeToListString(displayCVMode));
                            // Optimized rows also count as standard rows, so they cannot be
                            // removed.
                            ++numStdModes;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Services.Exception(e);
            }
        }


        /// <summary>
        /// Translates a DisplayCustomizedMode to a human readable format
        /// for display in the list box item in the advanced timings form
        /// </summary>
        /// <param name="modeInfo"></param>
        /// <returns></returns>
        private string ModeToListString(DisplayCustomizedMode modeInfo)
        {
            // Limits come from the stored snapshot; during AspectValueChanges that is still the
            // previous one, because the field is replaced after PopulateUI.
            SDeviceCV2 sDeviceCV2Tmp = this.sDeviceCV2;
            // The base part picks the tag.
            ModeType modeType  = this.GetModeType(sDeviceCV2Tmp, modeInfo.baseModeWidth, modeInfo.baseModeHeight, modeInfo.RefreshRate);
            // The new size is classified with the same rate to pick the label.
            ModeType newModeType = this.GetModeType(sDeviceCV2Tmp, modeInfo.modeWidth, modeInfo.modeHeight, modeInfo.RefreshRate);
            // Both parts start empty and are filled by the branches below.
            string baseModeFormat = "";
            string newModeFormat = "";

            // Base mode
            if (modeType == ModeType.mNotSupported)
            {
                // Callers catch this: PopulateUI stops refilling and TimingsListBoxContainsMode
                // passes it to its caller.
                throw new Exception("Invalid base mode!");
            }
            else if (modeType == ModeType.m720p60)
            {
                // 720p60 tag.
                baseModeFormat = S_720P60;
            }
            else if (modeType == ModeType.m720p50)
            {
                // 720p50 tag.
                baseModeFormat = S_720P50;
            }
            else if (modeType == ModeType.m1080i30)
            {
                // 1080i30 tag.
                baseModeFormat = S_1080I30;
            }
            else if (modeType == ModeType.m1080i25)
            {
                // 1080i25 tag.
                baseModeFormat = S_1080I25;
            }

            // New mode
            if (newModeType == ModeType.m720p60 ||
                newModeType == ModeType.m720p50 ||
                newModeType == ModeType.m1080i30 ||
                newModeType == ModeType.m1080i25)
            {
                // A new size equal to a base mode gets the standard label.
                newModeFormat = this.args.stringHolder.StandardFormatText;
            }
            else if (newModeType == ModeType.mNotSupported && IsOptimizedMode(sDeviceCV2Tmp, modeInfo))
            {
                // Otherwise a match with an optimized size and its base gets the optimized label.
                newModeFormat = this.args.stringHolder.OptimizedFormatText;
            }
            else if (newModeType == ModeType.mNotSupported)
            {
                // Anything else is a custom format.
                newModeFormat = this.args.stringHolder.CustomFormatText;
            }

            // Tag, space, label.
            string result = baseModeFormat + " " + newModeFormat;
            // Then the size and rate; with modeWidth 1200, modeHeight 660 and RefreshRate 60 the
            // suffix is " ( 1200 x 660 @ 60Hz )".
            result += " ( " + modeInfo.modeWidth + " x " + modeInfo.modeHeight + " @ " + modeInfo.RefreshRate + "Hz )";
            return result;
        }

        /// <summary>
        /// Returns a ModeType enum based on the XRes, YRes and RefreshRate
        /// </summary>
        /// <param name="s"></param>
        /// <param name="XRes"></param>
        /// <param name="YRes"></param>
        /// <param name="RefreshRate"></param>
        /// <returns></returns>
        private ModeType GetModeType(SDeviceCV2 s, int XRes, int YRes, int RefreshRate)
        {
            // Stays mNotSupported unless width, height and rate all match one of the four sets.
            ModeType modeType = ModeType.mNotSupported;
            DisplayCustomizedMode displayCustomizedMode = new DisplayCustomizedMode();

            // The 720p checks share the same size and differ only in rate, so the rate alone picks
            // 60 or 50.
            if (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == XRes &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == YRes &&
                s.CustomFormats.VALID_REFRESH_RATE_720p60 == RefreshRate)
            {
                modeType = ModeType.m720p60;
            }
            else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == XRes &&
                    s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == YRes &&
                    s.CustomFormats.VALID_REFRESH_RATE_720p50 == RefreshRate)
            {
                modeType = ModeType.m720p50;
            }
            else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == XRes &&
                    s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == YRes &&
                    s.CustomFormats.VALID_REFRESH_RATE_1080i30 == RefreshRate)
            {
                modeType = ModeType.m1080i30;
            }
            else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == XRes &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == YRes &&
                    s.CustomFormats.VALID_REFRESH_RATE_1080i25 == RefreshRate)
            {
                modeType = ModeType.m1080i25;
            }
            else
            {
                modeType = ModeType.mNotSupported;
            }
            // One of the four base types or mNotSupported.
            return modeType;
        }

        /// <summary>
        /// True only if the new size, rate and base size all match one optimized family.
        /// </summary>
        private bool IsOptimizedMode(SDeviceCV2 s, DisplayCustomizedMode modeInfo)
        {
            // Optimized 720p60
            bool opt720p60 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == (long)(ulong)modeInfo.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == (long)(ulong)modeInfo.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_720p60 == (long)(ulong)modeInfo.RefreshRate &&
                s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == (long)(ulong)modeInfo.baseModeWidth &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == (long)(ulong)modeInfo.baseModeHeight);
                
            // Optimized 720p50
            bool opt720p50 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == (long)(ulong)modeInfo.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == (long)(ulong)modeInfo.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_720p50 == (long)(ulong)modeInfo.RefreshRate &&
                s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == (long)(ulong)modeInfo.baseModeWidth &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == (long)(ulong)modeInfo.baseModeHeight);

            // Optimized 1080i30
            bool opt1080i30 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == (long)(ulong)modeInfo.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == (long)(ulong)modeInfo.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i30 == (long)(ulong)modeInfo.RefreshRate &&
                s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == (long)(ulong)modeInfo.baseModeWidth &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == (long)(ulong)modeInfo.baseModeHeight);

            // Optimized 1080i25
            bool opt1080i25 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == (long)(ulong)modeInfo.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == (long)(ulong)modeInfo.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i25 == (long)(ulong)modeInfo.RefreshRate &&
                s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == (long)(ulong)modeInfo.baseModeWidth &&
                s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == (long)(ulong)modeInfo.baseModeHeight);            

            // A mode counts as optimized if any one of the four families matches.
            return (opt720p60 || opt720p50 || opt1080i30 || opt1080i25);
        }

        /// <summary>
        /// Unlike IsOptimizedMode, this ignores the base size and instead requires the matching
        /// family to equal mt.
        /// </summary>
        private bool IsOptMode(SDeviceCV2 s, ModeType mt, int XRes, int YRes, int RefreshRate)
        {
            // Optimized 720p60
            bool opt720p60 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == XRes &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == YRes &&
                s.CustomFormats.VALID_REFRESH_RATE_720p60 == RefreshRate);

            // Optimized 720p50
            bool opt720p50 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == XRes &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == YRes &&
                s.CustomFormats.VALID_REFRESH_RATE_720p50 == RefreshRate);

            // Optimized 1080i30
            bool opt1080i30 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == XRes &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == YRes &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i30 == RefreshRate);

            // Optimized 1080i25
            bool opt1080i25 = (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == XRes &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == YRes &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i25 == RefreshRate);

            // The optimized match must also agree with the given mode type.
            return ((opt720p60 && mt == ModeType.m720p60) ||
                    (opt720p50 && mt == ModeType.m720p50) ||                    
                    (opt1080i30 && mt == ModeType.m1080i30) ||
                    (opt1080i25 && mt == ModeType.m1080i25));
        }

        /// <summary>
        /// Checks for an optimized version of an existing standard mode in the list box.
        /// OUT: indexAt, return param provides the index of the found optimized version of a mode
        /// </summary>
        /// <param name="m">input ModeType</param>
        /// <returns></returns>
        private bool TimingsListBoxContainsOptimizedMode(ModeType m, ref int indexAt)
        {
            // Scans the rows for an optimized row with the given type tag.
            bool bResult = false;
            // indexAt is 0 also when nothing is found, so the return value must be checked first.
            indexAt = 0;
            string s = "";

            // The first matching row wins.
            for (int count = 0; count < this.lbTimings.Items.Count; ++count)
            {
                s = (string)this.lbTimings.Items[count];

                // Only rows with the optimized label are considered.
                if (s.IndexOf(this.args.stringHolder.OptimizedFormatText) >= 0)
                {
                    if ((m == ModeType.m720p60 && s.IndexOf(AdvancedTimingsForm.S_720P60) >= 0) ||
                        (m == ModeType.m720p50 && s.IndexOf(AdvancedTimingsForm.S_720P50) >= 0) ||
                        (m == ModeType.m1080i30 && s.IndexOf(AdvancedTimingsForm.S_1080I30) >= 0) ||
                        (m == ModeType.m1080i25 && s.IndexOf(AdvancedTimingsForm.S_1080I25) >= 0))
                    {
                        // Records the matching row's index and stops the scan.
                        bResult = true;
                        indexAt = count;
                        break;
                    }
                }                
            }

            // true with indexAt set, or false with indexAt 0.
            return bResult;
        }

        /// <summary>
        /// Checks for presence of an same format within the timings list
        /// </summary>
        /// <param name="modeInfo"></param>
        /// <returns></returns>
        private bool TimingsListBoxContainsMode(DisplayCustomizedMode modeInfo)
        {
            // Builds the same text PopulateUI would add, so two modes that render alike count as
            // duplicates.
            string s = this.ModeToListString(modeInfo);
            bool bResult = false;

            for (int count = 0; count < this.lbTimings.Items.Count; ++count)
            {
                // Exact ordinal string equality on row text.
                if (((string)this.lbTimings.Items[count]).Equals(s))
                {
                    bResult = true;
                    break;
                }
            }

            // true if any row has the same text.
            return bResult;
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl 
        /// and optionally releases the managed resources.
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// The object was disposed, someone using it after a release
        /// </exception>
        protected sealed override void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!this.disposed)
            {
                // Releases the disposed variable
                this.disposed = true;

                // base.Dispose runs even if Reset or component disposal throws.
                try
                {
                    // Only the managed path hides the panel and unsubscribes.
                    if (disposing)
                    {
                        // Do the share dispose among the possible constructors
                        this.Reset();

                        // Dispose all the contained components (menus, tooltips, timers)
                        if (this.components != null)
                        {
                            // Disposes designer components such as tooltips.
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    // Runs in finally so the base class always releases its handle.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTimingsForm));
            this.timingsGroupBox = new System.Windows.Forms.GroupBox();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.lblCreateCustom = new System.Windows.Forms.Label();
            this.timingsPictureBox = new System.Windows.Forms.PictureBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbTimings = new System.Windows.Forms.ListBox();
            this.lblCustomTimeText = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.timingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timingsPictureBox)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // timingsGroupBox
            // 
            this.timingsGroupBox.Controls.Add(this.btnApplyFormat);
            this.timingsGroupBox.Controls.Add(this.lblCreateCustom);
            this.timingsGroupBox.Controls.Add(this.timingsPictureBox);
            this.timingsGroupBox.Controls.Add(this.btnRemove);
            this.timingsGroupBox.Controls.Add(this.btnAdd);
            this.timingsGroupBox.Controls.Add(this.lbTimings);
            this.timingsGroupBox.Controls.Add(this.lblCustomTimeText);
            this.timingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.timingsGroupBox, "timingsGroupBox");
            this.timingsGroupBox.Name = "timingsGroupBox";
            this.timingsGroupBox.TabStop = false;
            // 
            // btnApplyFormat
            // 
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // lblCreateCustom
            // 
            this.lblCreateCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCreateCustom, "lblCreateCustom");
            this.lblCreateCustom.Name = "lblCreateCustom";
            // 
            // timingsPictureBox
            // 
            resources.ApplyResources(this.timingsPictureBox, "timingsPictureBox");
            this.timingsPictureBox.Name = "timingsPictureBox";
            this.timingsPictureBox.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbTimings
            // 
            resources.ApplyResources(this.lbTimings, "lbTimings");
            this.lbTimings.Name = "lbTimings";
            this.lbTimings.SelectedIndexChanged += new System.EventHandler(this.lbTimings_SelectedIndexChanged);
            // 
            // lblCustomTimeText
            // 
            this.lblCustomTimeText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCustomTimeText, "lblCustomTimeText");
            this.lblCustomTimeText.Name = "lblCustomTimeText";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
            this.labelDisconnectMsg.Name = "labelDisconnectMsg";
            // 
            // AdvancedTimingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.timingsGroupBox);
            this.Name = AdvancedTimingsForm.FORM_NAME;
            this.timingsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timingsPictureBox)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Holds the list and buttons; the disconnected overlay is laid over it.
		/// </summary>
		private System.Windows.Forms.GroupBox timingsGroupBox;
		private System.Windows.Forms.Label lblCustomTimeText;
		/// <summary>
		/// Rows: numStandardModes standard and optimized rows, then custom format rows.
		/// </summary>
		private System.Windows.Forms.ListBox lbTimings;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		/// <summary>
		/// Overlay shown by ShowDisconnectedGroupBox while the display is not connected.
		/// </summary>
		private System.Windows.Forms.GroupBox gpBoxDisconnected;
		private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.Label lblCreateCustom;
        private System.Windows.Forms.Button btnApplyFormat;
        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.PictureBox timingsPictureBox;
	}
	#endregion
}
