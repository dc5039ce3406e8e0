/*
 * Shows and edits one display's LCD overdrive on a WinForms page, where a check box turns it on or
 * off and a track bar sets its calibration. UpdateCachedValues caches the feature from the device
 * state, PopulateSettings copies its requested values into the controls, and ReleaseCachedValues
 * drops the cache. PopulateSettings and AtDefault read the cache without a null check, so it must
 * be set before they run.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The LCD overdrive page of a flat panel: overdrive on or off and its calibration. Each change
    /// is put to the device aspect at once.
    /// </summary>
    public sealed class DevicePropertyLcdOverdriveForm : DevicePropertyPageForm
    {
        private LcdOverdrive_Feature lcdOverdrive;

        private GroupBox groupBoxLcdOverdrive;
        private Label lblDisplayName;
        private CheckBox cbEnableLcdOverdrive;
        private Label lblCalibration;
        private TrackBar trackBarCalibration;
        private Label lblCalibrationValue;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        /// <summary>
        /// The name of the display, shown above the settings from the next Show on.
        /// </summary>
        public string DisplayName { get; set; }

        public DevicePropertyLcdOverdriveForm(DBPageWinformHostViewModel viewModel_)
            : base(viewModel_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // Scroll only refreshes the number label, while MouseUp and KeyUp share the handler
            // that puts the value, so keyboard moves are put as well as mouse drags.
            cbEnableLcdOverdrive.Click += cbEnableLcdOverdrive_Click;
            trackBarCalibration.Scroll += trackBarCalibration_Scroll;
            trackBarCalibration.MouseUp += trackBarCalibration_Changed;
            trackBarCalibration.KeyUp += trackBarCalibration_Changed;
            Hide();
        }

        protected override GroupBox Settings { get { return groupBoxLcdOverdrive; } }
        protected override GroupBox Disconnected { get { return gpBoxDisconnected; } }

        public override void SetDefaults()
        {
            // Nothing happens while the page is hidden, when no feature is cached or when nobody
            // may access it; otherwise both defaults are requested before a single Put.
            if (showing && lcdOverdrive != null && lcdOverdrive.Usability.Accessible != Privilege.Nobody)
            {
                lcdOverdrive.EnabledControl.Requested = lcdOverdrive.EnabledControl.Default;
                lcdOverdrive.CalibrationControl.Requested = lcdOverdrive.CalibrationControl.Default;
                Put();
            }
        }

        /// <summary>
        /// Lets go of the device aspect, as when the page is left for good.
        /// </summary>
        public void Control_Destroy()
        {
            Reset();
        }

        protected override void UpdateCachedValues(SCCAA sCCAA_)
        {
            // sCCAA_ must implement ISLcdOverdrive, or the as cast yields null and reading
            // GetLcdOverdrive throws NullReferenceException.
            lcdOverdrive = (sCCAA_ as ISLcdOverdrive).GetLcdOverdrive;
        }

        protected override void ReleaseCachedValues()
        {
            lcdOverdrive = null;
        }

        protected override bool AtDefault()
        {
            return lcdOverdrive.AtDefault();
        }

        protected override void PopulateSettings()
        {
            lblDisplayName.Text = DisplayName;
            groupBoxLcdOverdrive.Enabled = lcdOverdrive.Active;
            cbEnableLcdOverdrive.Checked = lcdOverdrive.EnabledControl.Requested;

            LcdOverdriveCalibration_Control calibration = lcdOverdrive.CalibrationControl;
            // The range before the value, which the track bar checks against it.
            trackBarCalibration.SetRange(calibration.Device_MIN_VALUE, calibration.Device_MAX_VALUE);
            // At least 1, so a step of 0 still lets the arrow keys move the slider.
            trackBarCalibration.SmallChange = Math.Max(1, calibration.Step);
            // Clamped because TrackBar throws ArgumentOutOfRangeException for a Value outside its
            // range; with a range of 0 to 10, a request of 12 shows as 10 while the feature still
            // holds 12.
            trackBarCalibration.Value = Math.Min(Math.Max(calibration.Requested, calibration.Device_MIN_VALUE), calibration.Device_MAX_VALUE);
            // Calibration can be moved only while overdrive is requested on.
            trackBarCalibration.Enabled = lcdOverdrive.EnabledControl.Requested;
            lblCalibrationValue.Text = trackBarCalibration.Value.ToString();
        }

        private void cbEnableLcdOverdrive_Click(object sender, EventArgs e)
        {
            if (lcdOverdrive != null)
            {
                // Click, unlike CheckedChanged, is not raised when PopulateSettings sets Checked,
                // so only user input writes the request here.
                lcdOverdrive.EnabledControl.Requested = cbEnableLcdOverdrive.Checked;
                Put();
            }
        }

        private void trackBarCalibration_Scroll(object sender, EventArgs e)
        {
            lblCalibrationValue.Text = trackBarCalibration.Value.ToString();
        }

        /// <summary>
        /// The calibration is put when the slider is let go, not at each step of a drag.
        /// </summary>
        private void trackBarCalibration_Changed(object sender, EventArgs e)
        {
            // No Put while populating is set or when the slider did not move, as on the KeyUp of a
            // Tab or a click on the thumb, because the shown value is then already the request.
            if (!populating && lcdOverdrive != null && lcdOverdrive.CalibrationControl.Requested != trackBarCalibration.Value)
            {
                lcdOverdrive.CalibrationControl.Requested = trackBarCalibration.Value;
                Put();
            }
        }

        /// <summary>
        /// Builds the controls and loads their texts, places and sizes from the form's resources,
        /// with layout suspended and the track bar held inside BeginInit/EndInit until every
        /// property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertyLcdOverdriveForm));
            this.groupBoxLcdOverdrive = new System.Windows.Forms.GroupBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.cbEnableLcdOverdrive = new System.Windows.Forms.CheckBox();
            this.lblCalibration = new System.Windows.Forms.Label();
            this.trackBarCalibration = new System.Windows.Forms.TrackBar();
            this.lblCalibrationValue = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxLcdOverdrive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCalibration)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLcdOverdrive
            // 
            this.groupBoxLcdOverdrive.Controls.Add(this.lblDisplayName);
            this.groupBoxLcdOverdrive.Controls.Add(this.cbEnableLcdOverdrive);
            this.groupBoxLcdOverdrive.Controls.Add(this.lblCalibration);
            this.groupBoxLcdOverdrive.Controls.Add(this.trackBarCalibration);
            this.groupBoxLcdOverdrive.Controls.Add(this.lblCalibrationValue);
            resources.ApplyResources(this.groupBoxLcdOverdrive, "groupBoxLcdOverdrive");
            this.groupBoxLcdOverdrive.Name = "groupBoxLcdOverdrive";
            this.groupBoxLcdOverdrive.TabStop = false;
            // 
            // lblDisplayName
            // 
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.Name = "lblDisplayName";
            // 
            // cbEnableLcdOverdrive
            // 
            resources.ApplyResources(this.cbEnableLcdOverdrive, "cbEnableLcdOverdrive");
            this.cbEnableLcdOverdrive.Name = "cbEnableLcdOverdrive";
            this.cbEnableLcdOverdrive.UseVisualStyleBackColor = true;
            // 
            // lblCalibration
            // 
            resources.ApplyResources(this.lblCalibration, "lblCalibration");
            this.lblCalibration.Name = "lblCalibration";
            // 
            // trackBarCalibration
            // 
            resources.ApplyResources(this.trackBarCalibration, "trackBarCalibration");
            this.trackBarCalibration.Name = "trackBarCalibration";
            // 
            // lblCalibrationValue
            // 
            resources.ApplyResources(this.lblCalibrationValue, "lblCalibrationValue");
            this.lblCalibrationValue.Name = "lblCalibrationValue";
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
            // DevicePropertyLcdOverdriveForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxLcdOverdrive);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "DevicePropertyLcdOverdriveForm";
            this.groupBoxLcdOverdrive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCalibration)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
