/*
 * Shows two checked lists of video formats for an SDeviceCV: a fixed dongle list the user cannot
 * select in, and a custom list the user can toggle. The constructor fills the dongle list with
 * five base formats and attaches the custom list's ItemCheck handler. PopulateUI binds the device,
 * adds the optional 576 formats to the dongle list, builds the custom list from the supported
 * flags the first time, and sets every check state while the handler is detached. A user toggle is
 * routed by the item's leading format token to a per-format method, which writes one flag into
 * Requested, calls IAspect.Put and copies Requested into Client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
	/// <summary>
	/// A User Control containing common settings for Device CV.
	/// </summary>
	internal sealed class WZ_DeviceCVSelectControlSmartNA : UserControl
	{
		#region Fields

		// System Private variables.
		private Container components;

		/// <summary>
		/// Device data bound by PopulateUI; it stays null until then, so each per-format method
		/// checks it before writing.
		/// </summary>
		private SDeviceCV sDeviceCV;
		private StringHolder StringHolder;

		/// <summary>
		/// Tracks whether clbCustomSettings_ItemCheck is attached, so SetupEvents and RemoveEvents
		/// can be called repeatedly without subscribing the handler twice or unsubscribing when
		/// nothing is attached.
		/// </summary>
		private bool eventsSetup;

		/// <summary>
		/// Read-only list whose entries are bare format tokens such as "480i30", matched whole in
		/// PopulateUI.
		/// </summary>
		private CustomCheckedListBox clbDongleSettings;
		/// <summary>
		/// Editable list whose entries are a format token, one space and a trimmed NTSC or PAL
		/// label, e.g. "576i25 PAL"; code finds the token by cutting at the first space.
		/// </summary>
		private CustomCheckedListBox clbCustomSettings;
		private Label lblCustomSetting;
		private Label lblDongleSetting;
		private Label lblNote;
		#endregion Fields

		#region Method: WZ_DeviceCVSelectControlSmartNA()
		/// <summary>
		/// A User Control containing common settings for Device CV.
		/// </summary>
		internal WZ_DeviceCVSelectControlSmartNA(StringHolder stringHolder_)
		{
			// Controls must exist before ApplyResources and before the lists below are cleared and
			// filled.
			InitializeComponent();
			ResourceManager.ApplyResources(this);

			// Add shared strings
			clbCustomSettings.CheckOnClick = true;
			// Clearing both lists drops any designer or resource items, so only the entries added
			// in code remain.
			clbCustomSettings.Items.Clear();
			clbDongleSettings.Items.Clear();

			// The base dongle formats are added here, in this order; the 576 formats are appended
			// later in PopulateUI only when the device reports them.
			clbDongleSettings.Items.Add(S_480I30);
			clbDongleSettings.Items.Add(S_480P60);
			clbDongleSettings.Items.Add(S_720P60);
			clbDongleSettings.Items.Add(S_1080I30);
			clbDongleSettings.Items.Add(S_16BY9);
			// With SelectionMode.None the user cannot select dongle entries, so its check states
			// change only through PopulateUI.
			clbDongleSettings.SelectionMode = SelectionMode.None;
			IWZForm.AddToolTip(clbDongleSettings, stringHolder_.lblStrTTCustomSettings.Text);
			IWZForm.AddToolTip(clbCustomSettings, stringHolder_.lblStrTTCustomSettings.Text);
			// Kept for PopulateUI, which reads the NTSC and PAL label texts when building custom
			// entries.
			this.StringHolder = stringHolder_;
			// Attaches ItemCheck last, so the list setup above raises no handler calls.
			SetupEvents();
		}
		#endregion

		/// <summary>
		/// This method
		/// 1) sets up the UI Controls with values from the sDeviceCV.
		/// </summary>
		/// <param name="sDeviceCV">Device Data</param>
		internal void PopulateUI(SDeviceCV sDeviceCV)
		{
			try
			{
				// Stored before anything else so the per-format methods write to this device once
				// the handler is reattached.
				this.sDeviceCV = sDeviceCV;
				// SetItemCheckState raises ItemCheck; with the handler attached, every refresh
				// below would write flags back through IAspect.Put and the last-format guard could
				// alter the states being loaded.
				RemoveEvents();
				lblNote.Visible = false;
				// These two entries are appended after the five base formats, so when present they
				// sit at the end of the dongle list.
				if (sDeviceCV.FormatSettings.DongleSettings.F_576i25)
				{
					clbDongleSettings.Items.Add(S_576I25);
				}
				if (sDeviceCV.FormatSettings.DongleSettings.F_576p50)
				{
					clbDongleSettings.Items.Add(S_576P50);
				}

				// The custom list is built only while it is empty; later calls keep the existing
				// entries and refresh only their check states.
				if (clbCustomSettings.Items.Count == 0)
				{
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480i30_supported)
					{
						// Every entry gets OneSpace_ before its label, which the token extraction
						// in this method and in the ItemCheck handler relies on.
						clbCustomSettings.Items.Add(S_480I30 + OneSpace_ + StringHolder.lblNTSC.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60_supported)
					{
						clbCustomSettings.Items.Add(S_480P60 + OneSpace_ + StringHolder.lblNTSC.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576i25_supported)
					{
						clbCustomSettings.Items.Add(S_576I25 + OneSpace_ + StringHolder.lblPAL.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576p50_supported)
					{
						clbCustomSettings.Items.Add(S_576P50 + OneSpace_ + StringHolder.lblPAL.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60_supported)
					{
						clbCustomSettings.Items.Add(S_720P60 + OneSpace_ + StringHolder.lblNTSC.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50_supported)
					{
						clbCustomSettings.Items.Add(S_720P50 + OneSpace_ + StringHolder.lblPAL.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30_supported)
					{
						clbCustomSettings.Items.Add(S_1080I30 + OneSpace_ + StringHolder.lblNTSC.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25_supported)
					{
						clbCustomSettings.Items.Add(S_1080I25 + OneSpace_ + StringHolder.lblPAL.Text.Trim());
					}
					if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_16by9_supported)
					{
						// 16:9 is labelled with the NTSC text, the same as the 480 and 720p60
						// entries.
						clbCustomSettings.Items.Add(S_16BY9 + OneSpace_ + StringHolder.lblNTSC.Text.Trim());
					}


				}
				// Walks the entries by index because SetItemCheckState takes the position, not the
				// item.
				for (int index = 0; index < clbCustomSettings.Items.Count; index++)
				{
					string str = clbCustomSettings.Items[index].ToString();
					// Cuts at the first space, so "1080i25 PAL" becomes "1080i25"; an entry
					// without a space would make Remove throw, and the catch below would log it.
					str = str.Remove(str.IndexOf(" "));
					// Cases are string literals that must match the S_ constants used to build the
					// entries; a token with no case keeps its current check state.
					switch (str)
					{
						case "480i30":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_480i30 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "480p60":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "576i25":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_576i25 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "576p50":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_576p50 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "720p60":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "720p50":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "1080i30":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "1080i25":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "16:9":
							clbCustomSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.CustomSettings.Requested.F_16by9 ? CheckState.Checked : CheckState.Unchecked);
							break;
					}
				}
				// The list and its label are enabled only when the device requests custom
				// settings; disabling them does not change their check states.
				clbCustomSettings.Enabled = sDeviceCV.UseCustomSettings.Control.Requested;
				lblCustomSetting.Enabled = sDeviceCV.UseCustomSettings.Control.Requested;
				for (int index = 0; index < clbDongleSettings.Items.Count; index++)
				{
					// Dongle entries carry no label, so the whole text is the token.
					string str = clbDongleSettings.Items[index].ToString();
					switch (str)
					{
						case "480i30":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_480i30 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "480p60":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_480p60 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "576i25":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_576i25 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "576p50":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_576p50 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "720p60":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_720p60 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "720p50":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_720p50 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "1080i30":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_1080i30 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "1080i25":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_1080i25 ? CheckState.Checked : CheckState.Unchecked);
							break;
						case "16:9":
							clbDongleSettings.SetItemCheckState(index, sDeviceCV.FormatSettings.DongleSettings.F_16by9 ? CheckState.Checked : CheckState.Unchecked);
							break;
					}
				}
				// Reattaches the handler only after all check states are loaded, so later changes
				// come from the user.
				SetupEvents();
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown; if one happens before SetupEvents, the
				// handler stays detached until a later call reaches it.
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the WZ_DeviceCVSelectControlSmartNA and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose; the finalizer path leaves
			// managed objects alone.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Method: SetupEvents()
		/// <summary>
		/// This method sets up the UI Control event(s).
		/// </summary>
		private void SetupEvents()
		{
			if (!eventsSetup)
			{
				// eventsSetup is set right after subscribing so a second call does nothing.
				clbCustomSettings.ItemCheck += new ItemCheckEventHandler(clbCustomSettings_ItemCheck);
				eventsSetup = true;
			}
		}
		#endregion

		#region Method: RemoveEvents()
		/// <summary>
		/// This method removes the UI Control event(s).
		/// </summary>
		private void RemoveEvents()
		{
			if (eventsSetup)
			{
				// Removing a new delegate works because delegates compare equal when they share
				// the same target and method.
				clbCustomSettings.ItemCheck -= new ItemCheckEventHandler(clbCustomSettings_ItemCheck);
				eventsSetup = false;

			}


		}
		#endregion
		#region UI Event Handler: clbCustomSettings_ItemCheck (CheckedListBox)
		/// <summary>
		/// ItemCheck fires before the check state changes, so GetItemCheckState still returns the
		/// old state and e.NewValue is the one that will be applied.
		/// </summary>
		private void clbCustomSettings_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				// bChecked is the state being moved to: an item now Checked gives false
				// (unchecking), and Unchecked or Indeterminate gives true.
				bool bChecked = clbCustomSettings.GetItemCheckState(e.Index) == CheckState.Checked ? false : true;
				// When exactly one entry is checked and it is the one being unchecked, NewValue is
				// forced back to Checked, so at least one custom format stays selected and nothing
				// is written.
				if (!bChecked && IsLastFormatChecked())
				{
					e.NewValue = CheckState.Checked;
					return;
				}
				String strTemp = clbCustomSettings.Items[e.Index].ToString();
				// Same first-space token extraction as in PopulateUI, e.g. "16:9 NTSC" becomes
				// "16:9".
				strTemp = strTemp.Remove(strTemp.IndexOf(" "));
				// Each case forwards the new state to the method for that format; an unknown token
				// writes nothing.
				switch (strTemp)
				{

					case "480i30":
						chb480i30Custom_CheckedChanged(bChecked);
						break;
					case "480p60":
						chb480p60Custom_CheckedChanged(bChecked);
						break;
					case "576i25":
						chb576i25Custom_CheckedChanged(bChecked);
						break;
					case "576p50":
						chb576p50Custom_CheckedChanged(bChecked);
						break;
					case "720p60":
						chb720p60Custom_CheckedChanged(bChecked);
						break;
					case "720p50":
						chb720p50Custom_CheckedChanged(bChecked);
						break;
					case "1080i30":
						chb1080i30Custom_CheckedChanged(bChecked);
						break;
					case "1080i25":
						chb1080i25Custom_CheckedChanged(bChecked);
						break;
					case "16:9":
						chb16by9Custom_CheckedChanged(bChecked);
						break;


				} 
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}
		#endregion

		#region UI Event Handler: chb480i30Custom_CheckedChanged (CheckBox)
		/// <summary>
		/// Each per-format method runs in the same order: read Requested into a local, set one
		/// flag, assign it back, call IAspect.Put with the device, then copy Requested into Client.
		/// </summary>
		private void chb480i30Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				// The flag is set on a local and assigned back as a whole, so the change reaches
				// CustomSettings only through the Requested setter.
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_480i30 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				// Put runs before Client is updated, so Client is given the Requested value only
				// after the Put call returns.
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb480p60Custom_CheckedChanged (CheckBox)
		private void chb480p60Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_480p60 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb576i25Custom_CheckedChanged (CheckBox)
		private void chb576i25Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_576i25 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

			}
		}
		#endregion

		#region UI Event Handler: chb576p50Custom_CheckedChanged (CheckBox)
		private void chb576p50Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_576p50 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb720p60Custom_CheckedChanged (CheckBox)
		private void chb720p60Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_720p60 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb720p50Custom_CheckedChanged (CheckBox)
		private void chb720p50Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_720p50 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb1080i30Custom_CheckedChanged (CheckBox)
		private void chb1080i30Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_1080i30 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb1080i25Custom_CheckedChanged (CheckBox)
		private void chb1080i25Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_1080i25 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion

		#region UI Event Handler: chb16by9Custom_CheckedChanged (CheckBox)
		private void chb16by9Custom_CheckedChanged(bool bChecked)
		{
			if (sDeviceCV != null)
			{
				FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
				formatsInfo.F_16by9 = bChecked;
				sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
				sDeviceCV.IAspect.Put(sDeviceCV);
				// Update Client Info
				sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
			}
		}
		#endregion
		/// <summary>
		/// Counts entries in the Checked state, before the pending change is applied; it returns
		/// true only for a count of exactly one, so both an empty selection and two or more give
		/// false.
		/// </summary>
		private bool IsLastFormatChecked()
		{
			int nCount = 0;
			for (int index = 0; index < clbCustomSettings.Items.Count; index++)
			{

				// Only Checked counts; Indeterminate entries are treated as not selected.
				if (clbCustomSettings.GetItemCheckState(index) == CheckState.Checked)
					nCount++;

			}
			if (nCount != 1)
				return false;
			return true;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVSelectControlSmartNA));
			this.lblCustomSetting = new System.Windows.Forms.Label();
			this.lblDongleSetting = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.clbDongleSettings = new VELVIVEX.CLI.Foundation.Controls.CustomCheckedListBox();
			this.clbCustomSettings = new VELVIVEX.CLI.Foundation.Controls.CustomCheckedListBox();
			this.SuspendLayout();
			// 
			// lblCustomSetting
			// 
			this.lblCustomSetting.AccessibleDescription = null;
			this.lblCustomSetting.AccessibleName = null;
			resources.ApplyResources(this.lblCustomSetting, "lblCustomSetting");
			this.lblCustomSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCustomSetting.Font = null;
			this.lblCustomSetting.Name = "lblCustomSetting";
			// 
			// lblDongleSetting
			// 
			this.lblDongleSetting.AccessibleDescription = null;
			this.lblDongleSetting.AccessibleName = null;
			resources.ApplyResources(this.lblDongleSetting, "lblDongleSetting");
			this.lblDongleSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDongleSetting.Font = null;
			this.lblDongleSetting.Name = "lblDongleSetting";
			// 
			// lblNote
			// 
			this.lblNote.AccessibleDescription = null;
			this.lblNote.AccessibleName = null;
			resources.ApplyResources(this.lblNote, "lblNote");
			this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNote.Font = null;
			this.lblNote.Name = "lblNote";
			// 
			// clbDongleSettings
			// 
			this.clbDongleSettings.AccessibleDescription = null;
			this.clbDongleSettings.AccessibleName = null;
			resources.ApplyResources(this.clbDongleSettings, "clbDongleSettings");
			this.clbDongleSettings.BackgroundImage = null;
			this.clbDongleSettings.Font = null;
			this.clbDongleSettings.Name = "clbDongleSettings";
			// 
			// clbCustomSettings
			// 
			this.clbCustomSettings.AccessibleDescription = null;
			this.clbCustomSettings.AccessibleName = null;
			resources.ApplyResources(this.clbCustomSettings, "clbCustomSettings");
			this.clbCustomSettings.BackgroundImage = null;
			this.clbCustomSettings.Font = null;
			this.clbCustomSettings.Name = "clbCustomSettings";
			// 
			// WZ_DeviceCVSelectControlSmartNA
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundImage = null;
			this.Controls.Add(this.clbCustomSettings);
			this.Controls.Add(this.clbDongleSettings);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblCustomSetting);
			this.Controls.Add(this.lblDongleSetting);
			this.Font = null;
			this.Name = "WZ_DeviceCVSelectControlSmartNA";
			this.ResumeLayout(false);

		}
		#endregion
		#region Constants
		/// <summary>
		/// Separator placed between the format token and its label; the token parsing cuts at this
		/// character.
		/// </summary>
		static readonly String OneSpace_=" ";
		/// <summary>
		/// Format tokens used as list text for both lists; the switch statements match the same
		/// values as literals, so changing one here needs the matching case changed too.
		/// </summary>
		static readonly String S_480I30="480i30";
		static readonly String S_480P60="480p60";
		static readonly String S_576I25="576i25";
		static readonly String S_576P50="576p50";
		static readonly String S_720P60="720p60";
		static readonly String S_720P50="720p50";
		static readonly String S_1080I30="1080i30";
		static readonly String S_1080I25 = "1080i25";
		/// <summary>
		/// The only token that is an aspect ratio rather than a resolution; it still contains no
		/// space, so the first-space cut leaves it whole.
		/// </summary>
		static readonly String S_16BY9="16:9";

		#endregion Constants
	}
}
