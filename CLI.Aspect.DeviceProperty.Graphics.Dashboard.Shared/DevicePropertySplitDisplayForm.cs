/*
 * Shows and edits whether one display is split, on a WinForms page with a single check box.
 * UpdateCachedValues caches the split display feature from the device state, PopulateSettings
 * shows its requested state, and ReleaseCachedValues drops the cache. A click requests the state
 * and the split mode together and calls Put at once, so the pair never goes out of step.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The split display page of a display: whether the display is split into the halves of its
    /// split mode. The change is put to the device aspect at once and takes effect on Apply.
    /// </summary>
    public sealed class DevicePropertySplitDisplayForm : DevicePropertyPageForm
    {
        private SplitDisplayFeature splitDisplay;

        private GroupBox groupBoxSplitDisplay;
        private CheckBox cbEnableSplitDisplay;
        private Label lblSplitDisplay;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        public DevicePropertySplitDisplayForm(DBPageWinformHostViewModel viewModel_)
            : base(viewModel_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            cbEnableSplitDisplay.Click += cbEnableSplitDisplay_Click;
            Hide();
        }

        protected override GroupBox Settings { get { return groupBoxSplitDisplay; } }
        protected override GroupBox Disconnected { get { return gpBoxDisconnected; } }

        public override void SetDefaults()
        {
            if (showing && splitDisplay != null && splitDisplay.Usability.Accessible != Privilege.Nobody)
            {
                // State and mode are reset together so that they stay paired, and then both go out
                // with one Put.
                splitDisplay.SplitDisplayState.Requested = splitDisplay.SplitDisplayState.Default;
                splitDisplay.SplitDisplayMode.Requested = splitDisplay.SplitDisplayMode.Default;
                Put();
            }
        }

        protected override void UpdateCachedValues(SCCAA sCCAA_)
        {
            // sCCAA_ must implement ISSplitDisplay, or the as cast yields null and reading
            // GetSplitDisplay throws NullReferenceException.
            splitDisplay = (sCCAA_ as ISSplitDisplay).GetSplitDisplay;
        }

        protected override void ReleaseCachedValues()
        {
            splitDisplay = null;
        }

        protected override bool AtDefault()
        {
            return splitDisplay.AtDefault();
        }

        /// <summary>
        /// The group stays enabled while split is requested even when no split mode is listed, so
        /// such a display can still be switched off; an active feature whose list holds only None,
        /// with the state off, gives a disabled group.
        /// </summary>
        protected override void PopulateSettings()
        {
            // Split display can be turned on only where the display offers a split mode.
            groupBoxSplitDisplay.Enabled = splitDisplay.Active
                && (splitDisplay.SplitDisplayState.Requested || SplitMode() != SplitDisplayMode.None);
            cbEnableSplitDisplay.Checked = splitDisplay.SplitDisplayState.Requested;
        }

        /// <summary>
        /// The first split mode the display offers, None when it offers none.
        /// </summary>
        private SplitDisplayMode SplitMode()
        {
            // Walks the current mode list in order and skips None, so a list of None followed by a
            // mode X returns X.
            foreach (SplitDisplayMode mode in splitDisplay.SplitDisplayModeList.Current.SplitDisplayModeList)
            {
                if (mode != SplitDisplayMode.None)
                {
                    return mode;
                }
            }
            return SplitDisplayMode.None;
        }

        /// <summary>
        /// State and mode are requested together: on with the display's split mode, off with none.
        /// </summary>
        private void cbEnableSplitDisplay_Click(object sender, EventArgs e)
        {
            if (!populating && splitDisplay != null)
            {
                // SplitMode is read at click time, so the mode comes from the list as it stands at
                // that moment.
                splitDisplay.SplitDisplayMode.Requested = cbEnableSplitDisplay.Checked ? SplitMode() : SplitDisplayMode.None;
                splitDisplay.SplitDisplayState.Requested = cbEnableSplitDisplay.Checked;
                Put();
            }
        }

        /// <summary>
        /// Builds the controls and loads their texts, places and sizes from the form's resources,
        /// with layout suspended while they are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertySplitDisplayForm));
            this.groupBoxSplitDisplay = new System.Windows.Forms.GroupBox();
            this.cbEnableSplitDisplay = new System.Windows.Forms.CheckBox();
            this.lblSplitDisplay = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxSplitDisplay.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSplitDisplay
            // 
            this.groupBoxSplitDisplay.Controls.Add(this.cbEnableSplitDisplay);
            this.groupBoxSplitDisplay.Controls.Add(this.lblSplitDisplay);
            resources.ApplyResources(this.groupBoxSplitDisplay, "groupBoxSplitDisplay");
            this.groupBoxSplitDisplay.Name = "groupBoxSplitDisplay";
            this.groupBoxSplitDisplay.TabStop = false;
            // 
            // cbEnableSplitDisplay
            // 
            resources.ApplyResources(this.cbEnableSplitDisplay, "cbEnableSplitDisplay");
            this.cbEnableSplitDisplay.Name = "cbEnableSplitDisplay";
            this.cbEnableSplitDisplay.UseVisualStyleBackColor = true;
            // 
            // lblSplitDisplay
            // 
            resources.ApplyResources(this.lblSplitDisplay, "lblSplitDisplay");
            this.lblSplitDisplay.Name = "lblSplitDisplay";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // DevicePropertySplitDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxSplitDisplay);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "DevicePropertySplitDisplayForm";
            this.groupBoxSplitDisplay.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
