/*
 * Shows a device's custom format options as a checked list and writes each user change straight
 * back to the device settings. PopulateUI stores the SDeviceCV2 object, fills the list on its
 * first run with one entry per format whose supported flag is set in Requested, and sets each
 * check mark from the matching Requested flag. While it does this the ItemCheck handler is
 * detached, so only user clicks reach clbCustomSettings_ItemCheck. That handler maps the item text
 * to one of the per-format methods. Each of those sets one flag in Requested, passes the whole
 * object to IAspect.Put and then copies Requested into Client.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

using D=VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using WD=VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    /// <summary>
    /// A UserControl that displays the custom format settings of a device.
    /// </summary>
    sealed class WZ_DeviceCV2SelectControlDumbNA : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each constant is both the text shown for an item and, by value, the label that the two
        /// switch statements compare against. A changed constant without matching case literals
        /// leaves that item unread and unsaved.
        /// </summary>
        private static readonly string S_480I30 = "480i30";
        private static readonly string S_480P60 = "480p60";
        private static readonly string S_720P60 = "720p60";
        private static readonly string S_720P50 = "720p50";
        private static readonly string S_1080I30 = "1080i30";
        private static readonly string S_1080I25 = "1080i25";
        private static readonly string S_16BY9 = "16:9";

        #region number

        #endregion

        #region string

        #endregion

        #region class

        /// <summary>
        /// The settings object given to the latest PopulateUI call. The per-format handlers read
        /// and change its Requested formats, and they do nothing while it is null.
        /// </summary>
        SDeviceCV2 sDeviceCV2;

        #endregion

        #region struct

        #endregion

        #region bool
        /// <summary>
        /// True while ItemCheck is subscribed. SetupEvents and RemoveEvents check it, so the
        /// handler is attached at most once and is detached only when it is attached.
        /// </summary>
        bool eventsSetup;
        #endregion

        #region other
        #endregion

        #region UI

        Label lblDongleSetting;
        Label lblNote;
        /// <summary>
        /// Its items are plain strings added by PopulateUI, and an item's text decides which format
        /// flag the entry stands for.
        /// </summary>
        private CheckedListBox clbCustomSettings;

        #endregion

        private System.ComponentModel.Container components = null;

        #region constructor
        internal WZ_DeviceCV2SelectControlDumbNA(StringHolder stringHolder_)
        {
            // Must run first, because the lines below use clbCustomSettings, which it creates.
            InitializeComponent();
            clbCustomSettings.CheckOnClick = true;
            // Emptying the list here makes the first PopulateUI call see zero items and build the
            // list from the device's supported formats.
            this.clbCustomSettings.Items.Clear();

            // The tooltip text comes from the label held by stringHolder_.
            WZUI.IWZForm.AddToolTip(this.clbCustomSettings, stringHolder_.lblStrTTCustomSettings.Text);

            // eventsSetup starts false, so this attaches the ItemCheck handler once.
            this.SetupEvents();
        }
        #endregion

        #region methods

        /// <summary>
        /// Routine to setup the UI
        /// </summary>
        /// <param name="sDeviceCV2_">device settings whose custom formats are shown</param>
        internal void PopulateUI(SDeviceCV2 sDeviceCV2_)
        {
            try
            {
                // Stored before anything else, so the check handlers later work on this object.
                this.sDeviceCV2 = sDeviceCV2_;

                // SetItemCheckState below raises ItemCheck. With the handler detached, those
                // programmatic changes are not treated as user clicks and are not sent through
                // IAspect.Put.
                this.RemoveEvents();

                // The list is built only while it is empty, that is, on the first call. Later
                // calls keep the existing items, even for a device with other supported flags, and
                // only refresh the check marks.
                if (clbCustomSettings.Items.Count == 0)
                {
                    this.clbCustomSettings.CheckOnClick = true;

                    // Items are added in a fixed order and only for supported formats, so an
                    // item's index depends on which flags are set. For example, if only 720p60 and
                    // 16:9 are supported, they sit at indexes 0 and 1.
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_480i30_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_480I30);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_480p60_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_480P60);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_720p60_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_720P60);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_720p50_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_720P50);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_1080i30_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_1080I30);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_1080i25_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_1080I25);
                    }
                    if (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_16by9_supported == true)
                    {
                        this.clbCustomSettings.Items.Add(S_16BY9);
                    }
                }

                // Each item's check mark is set from its Requested flag, found by the item's text.
                // An item whose text matches no case keeps its current state.
                for (int i = 0; i < this.clbCustomSettings.Items.Count; i++)
                {
                    string sName = this.clbCustomSettings.Items[i].ToString();

                    switch (sName)
                    {
                        case "480i30":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_480i30 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "480p60":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_480p60 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "720p60":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_720p60 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "720p50":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_720p50 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "1080i30":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_1080i30 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "1080i25":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_1080i25 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                        case "16:9":
                            this.clbCustomSettings.SetItemCheckState(i, (sDeviceCV2_.FormatSettings.CustomSettings.Requested.F_16by9 == true) ? CheckState.Checked : CheckState.Unchecked);
                            break;
                    }
                }

                // Re-attached only after every check mark is set. An exception above skips this
                // line and goes straight to the catch.
                this.SetupEvents();
            }
            catch (Exception eException)
            {
                // Errors are handed to Services.Exception rather than thrown to the caller.
                Services.Exception(eException);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            // The designer container is released only on an explicit Dispose call, and the base
            // class then releases the child controls.
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Routine to Setup Events
        /// </summary>
        private void SetupEvents()
        {
            if (this.eventsSetup == false)
            {
                // Subscribes the handler that turns a user's click into a saved format flag.
                this.clbCustomSettings.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbCustomSettings_ItemCheck);

                this.eventsSetup = true;
            }
        }

        /// <summary>
        /// Routine to Remove Events
        /// </summary>
        private void RemoveEvents()
        {
            if (this.eventsSetup == true)
            {
                // A new delegate for the same target and method compares equal to the one added,
                // so this removes the subscription made in SetupEvents.
                this.clbCustomSettings.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.clbCustomSettings_ItemCheck);

                this.eventsSetup = false;
            }
        }

        /// <summary>
        /// Routine to call respected event handler on item check event
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">item check arguments</param>
        private void clbCustomSettings_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                // ItemCheck fires before the item's state changes, so the new state is taken as
                // the opposite of the current one. Clicking a Checked item gives false, while
                // clicking an Unchecked or Indeterminate item gives true.
                bool bChecked = (this.clbCustomSettings.GetItemCheckState(e.Index) == CheckState.Checked) ? false : true;
                // The item's text, not its index, selects the format, because indexes shift with
                // the supported set.
                string sName = this.clbCustomSettings.Items[e.Index].ToString();

                switch (sName)
                {
                    // 480i30 cannot be switched off. An uncheck is turned back to Checked and is
                    // not saved, while a check is saved.
                    case "480i30":
                        if (bChecked == false)
                        {
                            e.NewValue = System.Windows.Forms.CheckState.Checked;
                        }
                        else
                        {
                            this.chb480i30Custom_CheckedChanged(bChecked);
                        }
                        break;
                    case "480p60":
                        this.chb480p60Custom_CheckedChanged(bChecked);
                        break;
                    case "720p60":
                        this.chb720p60Custom_CheckedChanged(bChecked);
                        break;
                    case "720p50":
                        this.chb720p50Custom_CheckedChanged(bChecked);
                        break;
                    case "1080i30":
                        this.chb1080i30Custom_CheckedChanged(bChecked);
                        break;
                    case "1080i25":
                        this.chb1080i25Custom_CheckedChanged(bChecked);
                        break;
                    case "16:9":
                        this.chb16by9Custom_CheckedChanged(bChecked);
                        break;
                }
            }
            catch (Exception eException)
            {
                // An exception from a per-format method, including one from IAspect.Put, ends up
                // here, and the check mark still changes to e.NewValue.
                Services.Exception(eException);
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "480i30" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb480i30Custom_CheckedChanged(bool bChecked_)
        {
            // Does nothing until PopulateUI has stored a device object.
            if (this.sDeviceCV2 != null)
            {
                // Requested is read, changed in one flag and assigned back, so the property's
                // setter receives the new value.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_480i30 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                // The whole device object, carrying the updated Requested formats, is handed to
                // IAspect.Put.
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                // Client is set only after Put returns. If Put throws, Client keeps its previous
                // formats.
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "480p60" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb480p60Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Same steps as the 480i30 method, for the F_480p60 flag.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_480p60 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "720p60" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb720p60Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Example: clicking a checked "720p60" item gives false, so F_720p60 becomes false
                // in Requested, is sent through Put, and then appears in Client too.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_720p60 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "720p50" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb720p50Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Same read, change and write-back of Requested, here for F_720p50.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_720p50 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "1080i30" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb1080i30Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Same pattern, for F_1080i30. Put sees the flag only because Requested was
                // assigned back first.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_1080i30 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "1080i25" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb1080i25Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Same pattern, for F_1080i25.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_1080i25 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Routine to handle the event occurs while checkbox "16:9" value changes
        /// </summary>
        /// <param name="bChecked_">new checked state</param>
        private void chb16by9Custom_CheckedChanged(bool bChecked_)
        {
            if (this.sDeviceCV2 != null)
            {
                // Same pattern, for F_16by9, the only item that is not a resolution and rate.
                FormatsInfo modes = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                modes.F_16by9 = bChecked_;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = modes;

                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                // Client mirrors Requested only after the device object has been put.
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }
        #endregion

        #region UserCode
        #endregion

        /// <summary>
        /// Creates the two labels and the list and takes their text, position and size from this
        /// type's resources. It also sets DPI scaling and adds all three controls to this
        /// UserControl.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2SelectControlDumbNA));
            this.lblDongleSetting = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.clbCustomSettings = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lblDongleSetting
            // 
            this.lblDongleSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDongleSetting, "lblDongleSetting");
            this.lblDongleSetting.Name = "lblDongleSetting";
            // 
            // lblNote
            // 
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // clbCustomSettings
            // 
            resources.ApplyResources(this.clbCustomSettings, "clbCustomSettings");
            this.clbCustomSettings.Name = "clbCustomSettings";
            // 
            // WZ_DeviceCV2SelectControlDumbNA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.clbCustomSettings);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblDongleSetting);
            this.Name = "WZ_DeviceCV2SelectControlDumbNA";
            this.ResumeLayout(false);

        }
    }
}
