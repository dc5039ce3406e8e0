/*
 * Shows a device's video format flags in two checked lists. One is a display-only list mirroring
 * FormatSettings.DongleSettings. The other is an editable list built from
 * FormatSettings.CustomSettings.Requested. The constructor adds the fixed dongle items and
 * attaches the ItemCheck handler. PopulateUI must then be given the device to build the custom
 * items, set every check mark and enable the custom list. While PopulateUI sets marks it detaches
 * the handler, so its own updates are never written back. Each click on a custom item updates one
 * Requested flag, sends the whole device through IAspect.Put and then copies Requested into
 * Client.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation.Controls;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    /// <summary>
    /// Summary description for WZ_DeviceCV2SelectControlSmartNA.
    /// </summary>
    internal sealed class WZ_DeviceCV2SelectControlSmartNA : UserControl
    {
        /// <summary>
        /// These strings are both the text shown for each list item and the keys that every switch
        /// below matches. The case labels repeat them as literals, so changing a value here without
        /// changing the matching cases leaves that item unhandled.
        /// </summary>
        private static readonly string S_480I30 = "480i30";
        private static readonly string S_480P60 = "480p60";
        private static readonly string S_720P60 = "720p60";
        private static readonly string S_720P50 = "720p50";
        private static readonly string S_1080I30 = "1080i30";
        private static readonly string S_1080I25 = "1080i25";
        private static readonly string S_16BY9 = "16:9";

        /// <summary>
        /// Device last given to PopulateUI and read by the per-format handlers. It stays null until
        /// PopulateUI runs, and until then those handlers do nothing.
        /// </summary>
        private SDeviceCV2 sDeviceCV2;
        /// <summary>
        /// True while clbCustomSettings_ItemCheck is attached. SetupEvents and RemoveEvents check
        /// it so the handler is never attached twice or detached when absent.
        /// </summary>
        private bool eventsSetup;
        /// <summary>
        /// Display-only list holding the five fixed items the constructor adds.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbDongleSettings;
        /// <summary>
        /// Editable list, filled by PopulateUI with only the formats the device marks as supported.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbCustomSettings;
        private System.Windows.Forms.Label lblCustomSetting;
        private System.Windows.Forms.Label lblDongleSetting;
        private System.Windows.Forms.Label lblNote;
        private System.ComponentModel.Container components = null;

		internal WZ_DeviceCV2SelectControlSmartNA(StringHolder stringHolder_)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            // With CheckOnClick a single click toggles an item's mark, instead of the first click
            // only selecting it.
            this.clbCustomSettings.CheckOnClick = true;
            this.clbCustomSettings.Items.Clear();

            // The dongle list always holds these five items; 720p50 and 1080i25 are not among
            // them. SelectionMode None keeps the user from selecting items, so the list only shows
            // the marks PopulateUI sets.
            this.clbDongleSettings.Items.Clear();
            this.clbDongleSettings.Items.Add(S_480I30);
            this.clbDongleSettings.Items.Add(S_480P60);
            this.clbDongleSettings.Items.Add(S_720P60);
            this.clbDongleSettings.Items.Add(S_1080I30);
            this.clbDongleSettings.Items.Add(S_16BY9);
            this.clbDongleSettings.SelectionMode = SelectionMode.None;
            // Tooltip text for both lists is read from stringHolder_.
            WZUI.IWZForm.AddToolTip(this.clbDongleSettings, stringHolder_.lblStrTTCustomSettings.Text);
            WZUI.IWZForm.AddToolTip(this.clbCustomSettings, stringHolder_.lblStrTTCustomSettings.Text);

            // Attaching here raises no events yet, because the custom list stays empty until
            // PopulateUI adds items.
            SetupEvents();
        }

        /// <summary>
        /// Refreshes both lists from sDeviceCV2 and stores it for the click handlers. It may be
        /// called more than once: the custom item set is built only while the list is empty, and
        /// later calls only refresh marks and the enabled state.
        /// </summary>
        internal void PopulateUI(SDeviceCV2 sDeviceCV2)
        {
            // Any exception is logged and not rethrown, so the caller never sees a failure, and
            // the lists may be left partly updated.
            try
            {

                this.sDeviceCV2 = sDeviceCV2;

                // Detach first, so the SetItemCheckState calls below do not run
                // clbCustomSettings_ItemCheck. Otherwise each mark set here would write its flag
                // back and call IAspect.Put once per item.
                RemoveEvents();
                 
                // Items are added only on the first fill. For example, a first device supporting
                // just 480p60 and 16:9 yields two items, and later calls keep those two even if
                // the supported flags change.
                if (this.clbCustomSettings.Items.Count == 0)
                {
                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480i30_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_480I30);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_480P60);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_720P60);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_720P50);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_1080I30);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_1080I25);
                    }

                    if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_16by9_supported)
                    {
                        this.clbCustomSettings.Items.Add(S_16BY9);
				    }
                }


                // Each item is matched by its text and its mark is set from the Requested flag.
                // The mark is set explicitly both ways, so marks left from an earlier call are
                // cleared when the flag is false.
                for(int i=0; i<this.clbCustomSettings.Items.Count; i++)
                {
                    string sItem = clbCustomSettings.Items[i].ToString();
                    switch (sItem)
                    {
                        case "480i30":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480i30)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "480p60":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "720p60":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "720p50":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "1080i30":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "1080i25":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "16:9":
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_16by9)
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbCustomSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;
                    }
                }

                // Both the list and its label follow UseCustomSettings.Control.Requested. The
                // marks above are set whether or not the list ends up enabled.
                this.clbCustomSettings.Enabled = sDeviceCV2.UseCustomSettings.Control.Requested;
                this.lblCustomSetting.Enabled = sDeviceCV2.UseCustomSettings.Control.Requested;

                // Dongle marks come from DongleSettings. This list cannot be edited, so nothing is
                // written back from it.
                for (int i = 0; i < this.clbDongleSettings.Items.Count; i++)
                {
                    string sItem = clbDongleSettings.Items[i].ToString();
                    switch (sItem)
                    {
                        case "480i30":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_480i30)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "480p60":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_480p60)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "720p60":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_720p60)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "720p50":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_720p50)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "1080i30":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i30)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "1080i25":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i25)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;

                        case "16:9":
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_16by9)
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                            }
                            else
                            {
                                this.clbDongleSettings.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                            }
                            break;
                    }
                }

                // Reattach only after every mark is set, so only later check changes reach the
                // handler.
                SetupEvents();
            }
            catch (Exception exception)
            {
                LOG.Foundation.Services.Exception(exception);
            }
        }

		/// <summary>
		/// The designer's components container is disposed only when disposing is true.
		/// base.Dispose then handles the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Attaches the custom list's ItemCheck handler unless eventsSetup shows it is already
        /// attached.
        /// </summary>
        private void SetupEvents()
        {
            if (eventsSetup == false)
            {
                this.clbCustomSettings.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbCustomSettings_ItemCheck);

                eventsSetup = true;
            }
        }

        /// <summary>
        /// Detaches the handler only if it is attached, and clears eventsSetup so SetupEvents can
        /// attach it again.
        /// </summary>
        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                // Removing a newly built delegate works because delegates with the same target and
                // method compare equal.
                this.clbCustomSettings.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.clbCustomSettings_ItemCheck);

                eventsSetup = false;
            }
        }


        /// <summary>
        /// Runs when the user toggles a custom item, and routes the new state to the per-format
        /// method that stores it on the device. Exceptions are logged and not rethrown.
        /// </summary>
        private void clbCustomSettings_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                // ItemCheck fires before the mark changes, so GetItemCheckState returns the old
                // state. bValue is therefore the new checked value: an item that was Checked gives
                // false, and one that was Unchecked or Indeterminate gives true.
                bool bValue = this.clbCustomSettings.GetItemCheckState(e.Index) == CheckState.Checked ? false : true;
                string sItem = clbCustomSettings.Items[e.Index].ToString();
                switch (sItem)
                {
                    // 480i30 can be turned on but not off. When unchecking, e.NewValue is forced
                    // back to Checked, so the mark stays and nothing is written. When checking,
                    // true is stored as for the other formats.
                    case "480i30":
                        if (!bValue)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        else
                        {
                            chb480i30Custom_CheckedChanged(bValue);
                        }
                        break;

                    // Every other format passes the new value through in both directions.
                    case "480p60":
                        chb480p60Custom_CheckedChanged(bValue);
                        break;

                    case "720p60":
                        chb720p60Custom_CheckedChanged(bValue);
                        break;

                    case "720p50":
                        chb720p50Custom_CheckedChanged(bValue);
                        break;

                    case "1080i30":
                        chb1080i30Custom_CheckedChanged(bValue);
                        break;

                    case "1080i25":
                        chb1080i25Custom_CheckedChanged(bValue);
                        break;

                    case "16:9":
                        chb16by9Custom_CheckedChanged(bValue);
                        break;
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.Services.Exception(exception);
            }
        }

        /// <summary>
        /// Writes the 480i30 flag into Requested, sends the device through IAspect.Put and then
        /// sets Client from Requested. It does nothing if PopulateUI has not stored a device.
        /// </summary>
        private void chb480i30Custom_CheckedChanged(bool bChecked)
        {
            if(this.sDeviceCV2 != null)
            {
                // Reading Requested into a local, changing one flag and assigning it back stores
                // the change whether Requested is a value type or a reference type.
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_480i30 =  bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                // Put receives the whole device after Requested already holds the new flag. Client
                // is set from Requested only after Put returns.
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same read, modify, assign, Put and Client sequence as chb480i30Custom_CheckedChanged,
        /// here for F_480p60.
        /// </summary>
        private void chb480p60Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_480p60 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence as chb480i30Custom_CheckedChanged, here for F_720p60.
        /// </summary>
        private void chb720p60Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_720p60 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence as chb480i30Custom_CheckedChanged, here for F_720p50.
        /// </summary>
        private void chb720p50Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_720p50 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence as chb480i30Custom_CheckedChanged, here for F_1080i30.
        /// </summary>
        private void chb1080i30Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_1080i30 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence as chb480i30Custom_CheckedChanged, here for F_1080i25.
        /// </summary>
        private void chb1080i25Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_1080i25 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence as chb480i30Custom_CheckedChanged, here for F_16by9.
        /// </summary>
        private void chb16by9Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                var sTempFormats = sDeviceCV2.FormatSettings.CustomSettings.Requested;
                sTempFormats.F_16by9 = bChecked;
                sDeviceCV2.FormatSettings.CustomSettings.Requested = sTempFormats;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2SelectControlSmartNA));
            this.lblCustomSetting = new System.Windows.Forms.Label();
            this.lblDongleSetting = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.clbDongleSettings = new System.Windows.Forms.CheckedListBox();
            this.clbCustomSettings = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lblCustomSetting
            // 
            this.lblCustomSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCustomSetting, "lblCustomSetting");
            this.lblCustomSetting.Name = "lblCustomSetting";
            // 
            // lblDongleSetting
            // 
            resources.ApplyResources(this.lblDongleSetting, "lblDongleSetting");
            this.lblDongleSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDongleSetting.Name = "lblDongleSetting";
            // 
            // lblNote
            // 
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // clbDongleSettings
            // 
            resources.ApplyResources(this.clbDongleSettings, "clbDongleSettings");
            this.clbDongleSettings.Name = "clbDongleSettings";
            // 
            // clbCustomSettings
            // 
            resources.ApplyResources(this.clbCustomSettings, "clbCustomSettings");
            this.clbCustomSettings.Name = "clbCustomSettings";
            // 
            // WZ_DeviceCV2SelectControlSmartNA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.clbCustomSettings);
            this.Controls.Add(this.clbDongleSettings);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblCustomSetting);
            this.Controls.Add(this.lblDongleSetting);
            this.Name = "WZ_DeviceCV2SelectControlSmartNA";
            this.ResumeLayout(false);

		}
		#endregion



    }
}
