/*
 * Shows and edits a device's video format settings as a docked tile. The tile has one checked list
 * for custom modes, one for dongle modes, and a checkbox that turns custom settings on. The
 * constructor builds both lists from the device snapshot held by args.iDBAspect and leaves the
 * control hidden. Show(node) subscribes to the aspect's ValueChanges and fills the check states,
 * while Hide(node) or Dispose unsubscribes and hides the control. The current snapshot is kept in
 * sDeviceCV2; newer ones from AspectValueChanges replace it and are stored back on the aspect, and
 * user edits go into its Requested settings and out through IAspect.Put.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard 
{
	/// <summary>
	/// Implements IFormatForm for the single connection type returned by DongleType.
	/// </summary>
	internal sealed class FormatsSmartNAForm : UserControl, IFormatForm
	{
        /// <summary>
        /// Name passed to every ObjectDisposedException thrown in this class.
        /// </summary>
        private const string FORM_NAME = "FormatsSmartNAForm";

		/// <summary>
		/// Display texts of the list items. PopulateUI and both ItemCheck handlers match items
		/// against these same texts written again as case literals, so changing a value here
		/// without changing those labels leaves that item unmatched.
		/// </summary>
		private static readonly String S_480I30  = "480i30";
		private static readonly String S_480P60  = "480p60";
		private static readonly String S_576I25  = "576i25";
		private static readonly String S_576P50  = "576p50";
		private static readonly String S_720P60  = "720p60";
		private static readonly String S_720P50  = "720p50";
		private static readonly String S_1080I30 = "1080i30";
		private static readonly String S_1080I25 = "1080i25";
		private static readonly String S_16BY9	 = "16:9";

        private StringHolder stringHolder;

		/// <summary>
		/// Snapshot being shown and edited. It is set from the aspect at construction and in Show,
		/// replaced only by a newer snapshot in AspectValueChanges, and set to null by Reset, after
		/// which the edit handlers write nothing.
		/// </summary>
		private DeviceCV2.Graphics.Shared.SDeviceCV2 sDeviceCV2 = null;
		/// <summary>
		/// True while the checkbox and custom-list handlers are attached, so SetupEvents and
		/// RemoveEvents never attach or detach them twice; the dongle-list handler is not governed
		/// by this flag.
		/// </summary>
		private bool eventsSetup = false;
        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect, that is, while subscribed to
        /// ValueChanges; AspectValueChanges ignores notifications while it is false.
        /// </summary>
        private bool showing = false;
        private bool disposed = false;
		/// <summary>
		/// One delegate instance, so Show subscribes and Reset unsubscribes the same handler.
		/// </summary>
		private readonly NotifyCCAA cvNotifyAspectValueChanges = null;
		private CheckedListBox checkedListBox_HDTVCustomModes;
		private CheckedListBox checkedListBox_HDTVDongleModes;
		private readonly DB_DeviceCV2ControlArgs args;

		private GroupBox gpBoxDisconnected;
		private Label labelDisconnectMsg;
		private GroupBox gbFormats;
		private PictureBox pbCVImage;
		private Label lblDescription;
		private Label lblCustomSettings;
		private Label lblDongleSettings;
		private CheckBox chbUseCustomSettings;
        private Container components;

		/// <summary>
		/// Decides once which items each list holds, from the snapshot available now; later
		/// snapshots only change check states, never the set of items.
		/// </summary>
		public FormatsSmartNAForm(DB_DeviceCV2ControlArgs _args)
		{
			InitializeComponent();
			
			this.args = _args;

            this.stringHolder = _args.stringHolder;
			 
			(pbCVImage.Image as Bitmap).MakeTransparent(Color.Yellow);

			// InitializeComponent has already attached the checkbox and custom list handlers.
			eventsSetup = true;
            showing = false;
            disposed = false;

			if ( null != this.args.iDBAspect ) this.sDeviceCV2 = this.args.iDBAspect.SAspect as DeviceCV2.Graphics.Shared.SDeviceCV2;

			// With CheckOnClick a single click toggles a custom item and raises ItemCheck at once;
			// the dongle list keeps the default, where the first click only selects.
			this.checkedListBox_HDTVCustomModes.CheckOnClick = true;

			this.checkedListBox_HDTVCustomModes.Items.Clear();
			this.checkedListBox_HDTVDongleModes.Items.Clear();

			// Only modes whose _supported flag is set in the requested custom settings get an
			// item; for example, support for just 480i30 and 720p60 yields a two-item list in that
			// order.
			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480i30_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_480I30);
			}

			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_480P60);
			}

			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_576i25_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_576I25);
			}

			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_576p50_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_576P50);
			}
			
			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_720P60);
			}

			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_720P50);
			}
			
			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_1080I30);
			}
			
			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_1080I25);
			}

			if (true == this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_16by9_supported)
			{
				this.checkedListBox_HDTVCustomModes.Items.Add(S_16BY9);
			}

			// The dongle list always holds 480i30, 480p60, 720p60, 1080i30 and 16:9, and adds
			// 576i25 and 576p50 only when the dongle settings flag them; 720p50 and 1080i25 are
			// not added.
			this.checkedListBox_HDTVDongleModes.Items.Add(S_480I30);
			this.checkedListBox_HDTVDongleModes.Items.Add(S_480P60);
			if (true == this.sDeviceCV2.FormatSettings.DongleSettings.F_576i25)
			{
				this.checkedListBox_HDTVDongleModes.Items.Add(S_576I25);
			}
			if (true == this.sDeviceCV2.FormatSettings.DongleSettings.F_576p50)
			{
				this.checkedListBox_HDTVDongleModes.Items.Add(S_576P50);
			}
			this.checkedListBox_HDTVDongleModes.Items.Add(S_720P60);
			this.checkedListBox_HDTVDongleModes.Items.Add(S_1080I30);
			this.checkedListBox_HDTVDongleModes.Items.Add(S_16BY9);
			this.checkedListBox_HDTVDongleModes.Enabled = true;

			// Created in the constructor because the field is readonly.
			this.cvNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);
			
			Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.chbUseCustomSettings, args.stringHolder.UseCustomSettingsTooltipText);			
			Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.lblCustomSettings, args.stringHolder.CustomSettingsTooltip);			
			Component.Dashboard.Shared.DBUI.IDBForm.ReSkinPictureBox(GetFormatsPictureBox());

            // Has no effect here because eventsSetup is already true; it only reattaches handlers
            // after RemoveEvents has run.
            SetupEvents();

            // -----------------------------------------------------
            // Fix for DE2495
            this.Dock = DockStyle.Fill;

            // TT#2973 Graphics Dashboard  Clock to Output tile not showing information
            Hide();
		}

		/// <summary>
		/// Subscribes to value changes, rereads the aspect's snapshot, then either raises the
		/// disconnected box or fills the check states. Calling Show again before Hide throws from
		/// DBAspectConnect because showing is still true.
		/// </summary>
		public void Show(IDBTreeNodeLeaf nodeToShow)
		{
            if (disposed)
            {
                throw new ObjectDisposedException( FORM_NAME );
            }

            // The node is only checked for null; what is shown always comes from args.iDBAspect.
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            DBAspectConnect(this.args.iDBAspect);

			this.sDeviceCV2 = this.args.iDBAspect.SAspect as DeviceCV2.Graphics.Shared.SDeviceCV2;

			// If the aspect does not hold an SDeviceCV2, neither box is changed and the control is
			// shown with its previous state.
			if ( null != this.sDeviceCV2 )
			{
				// Any display state other than Connected shows the disconnected box and leaves the
				// lists as they were.
				if ( DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected != this.sDeviceCV2.DeviceInfo.DisplayState )
				{
					ShowDisconnectedGroupBox(true);
				}
				else if ( DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected == this.sDeviceCV2.DeviceInfo.DisplayState )
				{
					ShowDisconnectedGroupBox(false);
					PopulateUI(this.sDeviceCV2);
				}
			}

            base.Show();
		}

        /// <summary>
        /// Fixed value: this form serves the HDMI-with-NA connection type only.
        /// </summary>
        public Shared.ConnectType DongleType
        {
            get
            {
                return Shared.ConnectType.ct_HDMI_WITH_NA;
            }
        }

        /// <summary>
        /// Delegates to Reset. Unlike Show, a call while not showing does not throw, because Reset
        /// disconnects only when showing is true.
        /// </summary>
        public void Hide( IDBTreeNodeLeaf nodeToHide )
        {
            if (disposed)
            {
                throw new ObjectDisposedException( FORM_NAME );
            }

            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            Reset();
        }

        public PictureBox GetFormatsPictureBox()
        {
            if (disposed)
            {
                throw new ObjectDisposedException( FORM_NAME );
            }

            return pbCVImage;
        }

		/// <summary>
		/// Throws when already disposed, so a second call fails instead of being skipped as a
		/// repeated Dispose() would be.
		/// </summary>
		public void DisposeFormatForm()
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			Dispose();
		}

        /// <summary>
        /// Paired with DBAspectDisconnect through the showing flag: a second connect without a
        /// disconnect throws rather than adding the handler twice.
        /// </summary>
        private void DBAspectConnect( IDBAspect myIDBAspect )
        {
			if (null == myIDBAspect)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if ( false == this.showing )
            {
                this.showing = true;

                myIDBAspect.ValueChanges += this.cvNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// A disconnect while not subscribed throws; Reset avoids this by checking showing first.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if ( true == this.showing )
            {
                this.showing = false;

                myIDBAspect.ValueChanges -= this.cvNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Clears the snapshot first so the edit handlers stop writing, unsubscribes only if
        /// subscribed, then hides through the parameterless Control.Hide, not Hide(node).
        /// </summary>
        private void Reset()
        {
			this.sDeviceCV2 = null;
            IDBAspect myIDBAspect = args.iDBAspect;
            if ( true == this.showing )
            {
                DBAspectDisconnect(myIDBAspect);
            }
            Hide();
        }

		/// <summary>
		/// The disconnected box is moved to the top-left and raised above gbFormats, which stays
		/// visible beneath it, so hiding the box reveals the formats again. Exceptions are logged
		/// through Services.Exception, not thrown.
		/// </summary>
		private void ShowDisconnectedGroupBox(bool bShow)
		{
			try
			{
				if ( false == bShow )
				{
					this.gpBoxDisconnected.Visible = false;
				}
				else
				{
					this.gpBoxDisconnected.Location = new Point(0, 0);
					this.gpBoxDisconnected.BringToFront();
					this.gpBoxDisconnected.Visible = true;
				}
			}
			catch ( Exception ex )
			{
				Services.Exception(ex);
			}
		}

        /// <summary>
        /// Handler for the aspect's ValueChanges. A value that is not an SDeviceCV2 is logged as an
        /// error. One for which IsNewerThan returns false is dropped. Otherwise it replaces the
        /// snapshot, is stored back on the aspect, and drives the same connected or disconnected
        /// choice as Show.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            if ( this.showing )
            {
                // This check sits outside the try, so the ObjectDisposedException reaches the
                // caller instead of being logged.
                if (this.disposed)
                {
                    throw new ObjectDisposedException( FORM_NAME );
                }

                try
                {
					DeviceCV2.Graphics.Shared.SDeviceCV2 newSDeviceCV2 = newSAspect as DeviceCV2.Graphics.Shared.SDeviceCV2;
					if ( null == newSDeviceCV2 )
					{
						Services.LogError("Invalid SDeviceCV2");
					}
					else if (newSDeviceCV2.IsNewerThan(this.sDeviceCV2))
					{
						sDeviceCV2 = newSDeviceCV2;
						// Storing it on the aspect makes the next Show start from this snapshot.
						this.args.iDBAspect.SAspect = sDeviceCV2;
						
						if ( DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected != sDeviceCV2.DeviceInfo.DisplayState )
						{
							ShowDisconnectedGroupBox(true);
						}
						else if ( DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected == sDeviceCV2.DeviceInfo.DisplayState )
						{
							ShowDisconnectedGroupBox(false);
							PopulateUI(this.sDeviceCV2);
						}
					}

				}
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }
        }

		/// <summary>
		/// Copies the snapshot's flags onto the checkbox and both lists. The checkbox and
		/// custom-list handlers are detached meanwhile, so these programmatic changes do not run
		/// the edit handlers and Put the values straight back. The dongle-list handler stays
		/// attached and runs for each SetItemCheckState call there.
		/// </summary>
		private void PopulateUI(DeviceCV2.Graphics.Shared.SDeviceCV2 s)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			try
			{
				RemoveEvents();

                this.chbUseCustomSettings.Checked = s.UseCustomSettings.Control.Requested;

				// The label and the custom list are enabled only when custom settings are
				// requested.
				lblCustomSettings.Enabled = this.chbUseCustomSettings.Checked;
						
				// Items are matched by text, not position, because the custom list holds only the
				// supported subset and its indexes differ between devices.
				for (int i = 0; i < this.checkedListBox_HDTVCustomModes.Items.Count; i++)
				{
					string strItem = this.checkedListBox_HDTVCustomModes.Items[i].ToString();

					switch(strItem)
					{
						case "480i30":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_480i30 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "480p60":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_480p60 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "576i25":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_576i25 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "576p50":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_576p50 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "720p60":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_720p60 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "720p50":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_720p50 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "1080i30":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_1080i30 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "1080i25":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_1080i25 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "16:9":
							this.checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_16by9 ? CheckState.Checked : CheckState.Unchecked));
							break;
						default:
							break;
					}
				}
			
				this.checkedListBox_HDTVCustomModes.Enabled = (s.UseCustomSettings.Control.Requested ? true : false);
				for (int i = 0; i < this.checkedListBox_HDTVDongleModes.Items.Count; i++)
				{
					string strItem = this.checkedListBox_HDTVDongleModes.Items[i].ToString();

					switch(strItem)
					{
						case "480i30":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_480i30 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "480p60":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_480p60 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "576i25":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_576i25 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "576p50":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_576p50 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "720p60":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_720p60 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "720p50":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_720p50 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "1080i30":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_1080i30 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "1080i25":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_1080i25 ? CheckState.Checked : CheckState.Unchecked));
							break;
						case "16:9":
							this.checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_16by9 ? CheckState.Checked : CheckState.Unchecked));
							break;
						default:
							break;
					}
				}
                // The dongle list stays enabled whether or not custom settings are in use.
                this.checkedListBox_HDTVDongleModes.Enabled = true;

				// Reattaches the handlers removed at the top; this runs only when nothing above
				// threw.
				SetupEvents();
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Writes the checkbox state into UseCustomSettings and sends the whole snapshot through
		/// IAspect.Put. It does nothing when no snapshot is held, as after Reset, and PopulateUI's
		/// own Checked change does not reach it because the handler is detached then.
		/// </summary>
		private void chbUseCustomSettings_CheckedChanged(object sender, EventArgs e)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (null != this.sDeviceCV2)
			{
				this.sDeviceCV2.UseCustomSettings.Control.Requested = this.chbUseCustomSettings.Checked;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
			}
		}

		/// <summary>
		/// ItemCheck runs before the state changes, so GetItemCheckState still returns the old
		/// state and !wasChecked is the state being applied. 480i30, 576i25 and 576p50 can be
		/// checked but never unchecked: a checked one has NewValue forced back to Checked, and
		/// nothing is written to the device for them. Each other item passes its new state to its
		/// Custom_CheckedChanged method, which writes the device.
		/// </summary>
		private void checkedListBoxHDTVCustomModes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (this.disposed)
				{
					throw new ObjectDisposedException(FORM_NAME);
				}

				bool wasChecked	= (CheckState.Checked == this.checkedListBox_HDTVCustomModes.GetItemCheckState(e.Index)) ? true : false;
				string theValue = this.checkedListBox_HDTVCustomModes.Items[e.Index].ToString();

				switch(theValue)
				{
					case "480i30":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "480p60":
						chb480p60Custom_CheckedChanged(!wasChecked);
						break;
					case "576i25":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "576p50":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "720p60":
						chb720p60Custom_CheckedChanged(!wasChecked);
						break;
					case "720p50":
						chb720p50Custom_CheckedChanged(!wasChecked);
						break;
					case "1080i30":
						chb1080i30Custom_CheckedChanged(!wasChecked);
						break;
					case "1080i25":
						chb1080i25Custom_CheckedChanged(!wasChecked);
						break;
					case "16:9":
						chb16by9Custom_CheckedChanged(!wasChecked);
						break;
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Dongle items are never written to the device. 480i30, 480p60, 720p60, 720p50, 1080i30
		/// and 1080i25 can go from unchecked to checked but not back. 576i25, 576p50 and 16:9 get
		/// NewValue equal to their old state, so clicking a checked 16:9 gives wasChecked true,
		/// NewValue Checked, and no change.
		/// </summary>
		private void checkedListBoxHDTVDongleModes_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (this.disposed)
				{
					throw new ObjectDisposedException(FORM_NAME);
				}

				bool wasChecked	= (CheckState.Checked == this.checkedListBox_HDTVDongleModes.GetItemCheckState(e.Index)) ? true : false;
				string theValue = this.checkedListBox_HDTVDongleModes.Items[e.Index].ToString();

				switch(theValue)
				{
					case "480i30":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "480p60":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "576i25":
						if (wasChecked)
						{
							e.NewValue = CheckState.Checked;
						}
						else
						{
							e.NewValue = CheckState.Unchecked;
						}
						break;
					case "576p50":
						if (wasChecked)
						{
							e.NewValue = CheckState.Checked;
						}
						else
						{
							e.NewValue = CheckState.Unchecked;
						}
						break;
					case "720p60":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "720p50":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
					case "1080i30":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;
						
					case "1080i25":
						if (!wasChecked) //do nothing
						{
						}
						else	//must always be checked
						{	
							e.NewValue = CheckState.Checked;
						}
						break;

					case "16:9":
						if (wasChecked)
						{
							e.NewValue = CheckState.Checked;
						}
						else
						{
							e.NewValue = CheckState.Unchecked;
						}
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Changes one flag of the requested custom formats. It reads Requested into a local, sets
		/// the flag, and assigns the local back, which keeps the change even if FormatsInfo is a
		/// value type. It then Puts the whole snapshot and only afterwards copies Requested into
		/// Client. It does nothing without a snapshot.
		/// </summary>
		private void chb480i30Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480i30 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                // Client is updated only after Put returns, so a Put that throws leaves Client at
                // its previous value.
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		/// <summary>
		/// Reached from the custom-list ItemCheck with the 480p60 item's new state; the methods
		/// below follow the same steps for their own flag.
		/// </summary>
		private void chb480p60Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480p60 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb576i25Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576i25 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb576p50Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576p50 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb720p60Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p60 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb720p50Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p50 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb1080i30Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i30 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb1080i25Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i25 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		private void chb16by9Custom_CheckedChanged(bool bChecked)
		{
			if (null != this.sDeviceCV2)
			{
                FormatsInfo formatsInfo = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_16by9 = bChecked;
				this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formatsInfo;
				this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
			}
		}

		/// <summary>
		/// Attaches only the checkbox and custom-list handlers; the dongle-list handler from
		/// InitializeComponent is never detached or reattached here.
		/// </summary>
		private void SetupEvents()
		{
			if (false == this.eventsSetup)
			{
				this.chbUseCustomSettings.CheckedChanged += new System.EventHandler(this.chbUseCustomSettings_CheckedChanged);
				this.checkedListBox_HDTVCustomModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVCustomModes_ItemCheck);
				eventsSetup = true;
			}
		}

		/// <summary>
		/// Removal works by delegate equality, so these new delegate objects detach the ones
		/// InitializeComponent attached.
		/// </summary>
		private void RemoveEvents()
		{
			if (this.eventsSetup)
			{
				this.chbUseCustomSettings.CheckedChanged -= new System.EventHandler(this.chbUseCustomSettings_CheckedChanged);
				this.checkedListBox_HDTVCustomModes.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVCustomModes_ItemCheck);
				this.eventsSetup = false;
			}
		}

        /// <summary>
        /// disposed is set before any cleanup, so a repeated Dispose is skipped and the public
        /// methods throw from then on. base.Dispose runs in finally, so the control is disposed
        /// even when Reset throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

                try
                {
                    // Only on explicit disposal does this unsubscribe from the aspect through
                    // Reset and dispose the designer components; a finalizer call skips both.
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
                    base.Dispose(disposing);
                }
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsSmartNAForm));
			this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
			this.labelDisconnectMsg = new System.Windows.Forms.Label();
			this.gbFormats = new System.Windows.Forms.GroupBox();
			this.checkedListBox_HDTVCustomModes = new System.Windows.Forms.CheckedListBox();
			this.checkedListBox_HDTVDongleModes = new System.Windows.Forms.CheckedListBox();
			this.chbUseCustomSettings = new System.Windows.Forms.CheckBox();
			this.lblCustomSettings = new System.Windows.Forms.Label();
			this.lblDongleSettings = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.pbCVImage = new System.Windows.Forms.PictureBox();
			this.gpBoxDisconnected.SuspendLayout();
			this.gbFormats.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).BeginInit();
			this.SuspendLayout();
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
			// gbFormats
			// 
			this.gbFormats.Controls.Add(this.checkedListBox_HDTVCustomModes);
			this.gbFormats.Controls.Add(this.checkedListBox_HDTVDongleModes);
			this.gbFormats.Controls.Add(this.chbUseCustomSettings);
			this.gbFormats.Controls.Add(this.lblCustomSettings);
			this.gbFormats.Controls.Add(this.lblDongleSettings);
			this.gbFormats.Controls.Add(this.lblDescription);
			this.gbFormats.Controls.Add(this.pbCVImage);
			this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.gbFormats, "gbFormats");
			this.gbFormats.Name = "gbFormats";
			this.gbFormats.TabStop = false;
			// 
			// checkedListBox_HDTVCustomModes
			// 
			this.checkedListBox_HDTVCustomModes.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBox_HDTVCustomModes, "checkedListBox_HDTVCustomModes");
			this.checkedListBox_HDTVCustomModes.Name = "checkedListBox_HDTVCustomModes";
			this.checkedListBox_HDTVCustomModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVCustomModes_ItemCheck);
			// 
			// checkedListBox_HDTVDongleModes
			// 
			this.checkedListBox_HDTVDongleModes.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBox_HDTVDongleModes, "checkedListBox_HDTVDongleModes");
			this.checkedListBox_HDTVDongleModes.Name = "checkedListBox_HDTVDongleModes";
			this.checkedListBox_HDTVDongleModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVDongleModes_ItemCheck);
			// 
			// chbUseCustomSettings
			// 
			resources.ApplyResources(this.chbUseCustomSettings, "chbUseCustomSettings");
			this.chbUseCustomSettings.Name = "chbUseCustomSettings";
			this.chbUseCustomSettings.CheckedChanged += new System.EventHandler(this.chbUseCustomSettings_CheckedChanged);
			// 
			// lblCustomSettings
			// 
			this.lblCustomSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCustomSettings, "lblCustomSettings");
			this.lblCustomSettings.Name = "lblCustomSettings";
			// 
			// lblDongleSettings
			// 
			resources.ApplyResources(this.lblDongleSettings, "lblDongleSettings");
			this.lblDongleSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDongleSettings.Name = "lblDongleSettings";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDescription.Name = "lblDescription";
			// 
			// pbCVImage
			// 
			resources.ApplyResources(this.pbCVImage, "pbCVImage");
			this.pbCVImage.Name = "pbCVImage";
			this.pbCVImage.TabStop = false;
			// 
			// FormatsSmartNAForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gbFormats);
			this.Controls.Add(this.gpBoxDisconnected);
			this.Name = "FormatsSmartNAForm";
			this.gpBoxDisconnected.ResumeLayout(false);
			this.gbFormats.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
