using System;
using System.Drawing;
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
    public sealed class DevicePropertyLcdOverdriveForm : UserControl, IDBPageForm
    {
        private const string FORM_NAME = "DevicePropertyLcdOverdriveForm";

        private readonly NotifyCCAA DeviceNotifyAspectValueChanges;
        private DBPageWinformHostViewModel myViewModel_;
        private IDBAspect iDBAspect;
        private SCCAA sCCAA;
        private LcdOverdrive_Feature lcdOverdrive;
        private DeviceInfo deviceInfo;
        private bool NullDriver;
        private bool showing;
        private bool populating;
        private bool disposed;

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
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            myViewModel_ = viewModel_;
            DeviceNotifyAspectValueChanges = AspectValueChanges;
            cbEnableLcdOverdrive.Click += cbEnableLcdOverdrive_Click;
            trackBarCalibration.Scroll += trackBarCalibration_Scroll;
            trackBarCalibration.MouseUp += trackBarCalibration_Changed;
            trackBarCalibration.KeyUp += trackBarCalibration_Changed;
            Hide();
        }

        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            iDBAspect = pageToShow.IDBAspect;
            UpdateCachedValues(iDBAspect.SAspect);
            NullDriver = sCCAA.NullDriver;
            lblDisplayName.Text = DisplayName;
            Show();
            PopulateUI();
            DBAspectConnect(iDBAspect);
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        public void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (showing && lcdOverdrive != null && lcdOverdrive.Usability.Accessible != Privilege.Nobody)
            {
                lcdOverdrive.EnabledControl.Requested = lcdOverdrive.EnabledControl.Default;
                lcdOverdrive.CalibrationControl.Requested = lcdOverdrive.CalibrationControl.Default;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Lets go of the device aspect, as when the page is left for good.
        /// </summary>
        public void Control_Destroy()
        {
            Reset();
        }

        private void UpdateCachedValues(SCCAA sCCAA_)
        {
            sCCAA = sCCAA_;
            lcdOverdrive = (sCCAA_ as ISLcdOverdrive).GetLcdOverdrive;
            deviceInfo = (sCCAA_ as ISLcdOverdrive).GetDeviceInfo;
        }

        private void PopulateUI()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            populating = true;
            try
            {
                bool connected = NullDriver || DevicePropertyState.Enabled == deviceInfo.DisplayState;
                ShowDisconnectedGroupBox(!connected);
                if (connected)
                {
                    groupBoxLcdOverdrive.Enabled = lcdOverdrive.Active;
                    cbEnableLcdOverdrive.Checked = lcdOverdrive.EnabledControl.Requested;

                    LcdOverdriveCalibration_Control calibration = lcdOverdrive.CalibrationControl;
                    // The range before the value, which the track bar checks against it.
                    trackBarCalibration.SetRange(calibration.Device_MIN_VALUE, calibration.Device_MAX_VALUE);
                    trackBarCalibration.SmallChange = Math.Max(1, calibration.Step);
                    trackBarCalibration.Value = Math.Min(Math.Max(calibration.Requested, calibration.Device_MIN_VALUE), calibration.Device_MAX_VALUE);
                    trackBarCalibration.Enabled = lcdOverdrive.EnabledControl.Requested;
                    lblCalibrationValue.Text = trackBarCalibration.Value.ToString();
                }
                if (myViewModel_ != null)
                {
                    myViewModel_.Default_Button_IsEnabled = !lcdOverdrive.AtDefault();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            populating = false;
        }

        private void ShowDisconnectedGroupBox(bool show)
        {
            groupBoxLcdOverdrive.Visible = !show;
            gpBoxDisconnected.Location = new Point(0, 0);
            gpBoxDisconnected.Visible = show;
            if (show)
            {
                gpBoxDisconnected.BringToFront();
            }
        }

        private void Reset()
        {
            Hide();
            lcdOverdrive = null;
            deviceInfo = null;
            sCCAA = null;
            IDBAspect holdAspect = iDBAspect;
            iDBAspect = null;
            if (showing) { DBAspectDisconnect(holdAspect); }
        }

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }
            if (showing)
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            showing = true;
            myIDBAspect.ValueChanges += DeviceNotifyAspectValueChanges;
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }
            showing = false;
            myIDBAspect.ValueChanges -= DeviceNotifyAspectValueChanges;
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (!(newSCCAA is SAspect)) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            // Older or repeated states are dropped, so a late notification cannot undo a newer one.
            if (showing && newSCCAA.IsNewerThan(sCCAA))
            {
                UpdateCachedValues(newSCCAA);
                if (iDBAspect != null)
                {
                    iDBAspect.SAspect = newSCCAA as SAspect;
                }
                PopulateUI();
            }
        }

        private void cbEnableLcdOverdrive_Click(object sender, EventArgs e)
        {
            if (lcdOverdrive != null)
            {
                lcdOverdrive.EnabledControl.Requested = cbEnableLcdOverdrive.Checked;
                sCCAA.ICCAA.Put(sCCAA);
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
            if (!populating && lcdOverdrive != null && lcdOverdrive.CalibrationControl.Requested != trackBarCalibration.Value)
            {
                lcdOverdrive.CalibrationControl.Requested = trackBarCalibration.Value;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        Reset();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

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
