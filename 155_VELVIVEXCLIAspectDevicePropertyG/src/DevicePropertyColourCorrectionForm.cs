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
    /// The colour page of a display device: hue, saturation, brightness, contrast and colour
    /// temperature sliders, and whether the colour temperature comes from the display's EDID or
    /// from the user. A slider's value is put to the device aspect when it is let go.
    /// </summary>
    public sealed class DevicePropertyColourCorrectionForm : UserControl, IDBPageForm
    {
        private const string FORM_NAME = "DevicePropertyColourCorrectionForm";

        private readonly NotifyCCAA DeviceNotifyAspectValueChanges;
        private readonly ColourCorrectionComponents[] Components = new ColourCorrectionComponents[5];
        private DBPageWinformHostViewModel myViewModel_;
        private IDBAspect iDBAspect;
        private SCCAA sCCAA;
        private ColourCorrection_Feature colourCorrection;
        private Usability colourAdjustments;
        private DeviceInfo deviceInfo;
        private bool NullDriver;
        private bool tempDisabled;
        private bool showing;
        private bool populating;
        private bool disposed;

        private GroupBox groupBoxColourCorrection;
        private RadioButton rbTemperatureEDID;
        private RadioButton rbTemperatureUser;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        public DevicePropertyColourCorrectionForm(DBPageWinformHostViewModel viewModel_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            myViewModel_ = viewModel_;
            DeviceNotifyAspectValueChanges = AspectValueChanges;
            foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
            {
                ColourCorrectionType channel = type;
                ColourCorrectionComponents c = Components[(int)channel];
                c.trackBar.Scroll += (sender, e) => ShowValue(channel, c.trackBar.Value);
                c.trackBar.MouseUp += (sender, e) => SetValue(channel, c.trackBar.Value);
                c.trackBar.KeyUp += (sender, e) => SetValue(channel, c.trackBar.Value);
                c.vScrollBar.Scroll += (sender, e) => ScrollBarScroll(channel, e);
                c.resetButton.Click += (sender, e) => ResetValue(channel);
            }
            rbTemperatureEDID.Click += TemperatureSource_Click;
            rbTemperatureUser.Click += TemperatureSource_Click;
            Hide();
        }

        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            iDBAspect = pageToShow.IDBAspect;
            UpdateCachedValues(iDBAspect.SAspect);
            NullDriver = sCCAA.NullDriver;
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
            if (showing && colourCorrection != null && colourCorrection.Usability.Accessible != Privilege.Nobody)
            {
                foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
                {
                    Setting(type).Requested = Setting(type).Default;
                }
                colourCorrection.TemperatureStateControl.Requested = colourCorrection.TemperatureStateControl.Default;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Disables every setting while the device takes no colour changes (a TV in video mode).
        /// </summary>
        public void SetTempDisabled(bool disabled)
        {
            tempDisabled = disabled;
            if (showing)
            {
                PopulateUI();
            }
        }

        private Device2ColourCorrection_Control Setting(ColourCorrectionType type)
        {
            switch (type)
            {
                case ColourCorrectionType.Hue: return colourCorrection.HueControl;
                case ColourCorrectionType.Saturation: return colourCorrection.SaturationControl;
                case ColourCorrectionType.Brightness: return colourCorrection.BrightnessControl;
                case ColourCorrectionType.Contrast: return colourCorrection.ContrastControl;
                default: return colourCorrection.TemperatureControl;
            }
        }

        private void UpdateCachedValues(SCCAA sCCAA_)
        {
            sCCAA = sCCAA_;
            ISColourCorrection iSColourCorrection = sCCAA_ as ISColourCorrection;
            colourCorrection = iSColourCorrection.GetColourCorrection;
            colourAdjustments = iSColourCorrection.GetColorAdjustmentsUsability;
            deviceInfo = iSColourCorrection.GetDeviceInfo;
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
                    TemperatureState_Control state = colourCorrection.TemperatureStateControl;
                    bool user = ColourTemperature.User == state.Requested;
                    foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
                    {
                        Device2ColourCorrection_Control control = Setting(type);
                        bool adjustable = control.Adjustable && colourCorrection.Active && !tempDisabled;
                        if (ColourCorrectionType.Brightness == type || ColourCorrectionType.Contrast == type)
                        {
                            adjustable = adjustable && colourAdjustments.Active;
                        }
                        if (ColourCorrectionType.Temperature == type)
                        {
                            // The user's temperature counts only while the EDID one is not taken.
                            adjustable = adjustable && user;
                        }
                        SetComponents(Components[(int)type], control);
                        Components[(int)type].SetEnabled(adjustable);
                    }
                    rbTemperatureEDID.Checked = !user;
                    rbTemperatureUser.Checked = user;
                    rbTemperatureEDID.Enabled = state.EDIDSupported && !tempDisabled;
                    rbTemperatureUser.Enabled = state.UserSupported && !tempDisabled;
                }
                if (myViewModel_ != null)
                {
                    myViewModel_.Default_Button_IsEnabled = !colourCorrection.AtDefault();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            populating = false;
        }

        /// <summary>
        /// Shows a control's range and requested value. The range goes first, as the track bar
        /// and the scroll bar check their value against it; the scroll bar runs upside down, so
        /// that up is more.
        /// </summary>
        private static void SetComponents(ColourCorrectionComponents c, Device2ColourCorrection_Control control)
        {
            int min = control.Device2_MIN_VALUE;
            int max = control.Device2_MAX_VALUE;
            int value = Math.Min(Math.Max(control.Requested, min), max);
            c.trackBar.SetRange(min, max);
            c.trackBar.SmallChange = Math.Max(1, control.Step);
            c.trackBar.Value = value;
            c.vScrollBar.Minimum = min;
            c.vScrollBar.Maximum = max + c.vScrollBar.LargeChange - 1;
            c.vScrollBar.SmallChange = Math.Max(1, control.Step);
            c.vScrollBar.Value = min + max - value;
            c.min.Text = min.ToString();
            c.max.Text = max.ToString();
            c.textBox.Text = value.ToString();
        }

        private void ShowDisconnectedGroupBox(bool show)
        {
            groupBoxColourCorrection.Visible = !show;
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
            colourCorrection = null;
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

        private void ShowValue(ColourCorrectionType type, int value)
        {
            ColourCorrectionComponents c = Components[(int)type];
            c.textBox.Text = value.ToString();
            c.vScrollBar.Value = c.trackBar.Minimum + c.trackBar.Maximum - value;
        }

        private void SetValue(ColourCorrectionType type, int value)
        {
            if (!populating && colourCorrection != null && Setting(type).Requested != value)
            {
                Setting(type).Requested = value;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        private void ScrollBarScroll(ColourCorrectionType type, ScrollEventArgs e)
        {
            ColourCorrectionComponents c = Components[(int)type];
            int value = Math.Min(Math.Max(c.trackBar.Minimum + c.trackBar.Maximum - e.NewValue, c.trackBar.Minimum), c.trackBar.Maximum);
            c.trackBar.Value = value;
            c.textBox.Text = value.ToString();
            if (ScrollEventType.EndScroll == e.Type)
            {
                SetValue(type, value);
            }
        }

        /// <summary>
        /// Drops the pending value of one setting: it goes back to the current one.
        /// </summary>
        private void ResetValue(ColourCorrectionType type)
        {
            if (colourCorrection != null && Setting(type).Requested != Setting(type).Current)
            {
                Setting(type).Requested = Setting(type).Current;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        private void TemperatureSource_Click(object sender, EventArgs e)
        {
            if (!populating && colourCorrection != null)
            {
                colourCorrection.TemperatureStateControl.Requested = rbTemperatureEDID.Checked ? ColourTemperature.EDID : ColourTemperature.User;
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

        /// <summary>
        /// The controls of one setting, named after it (trackBarHue, lblMinHue, btnResetHue ...).
        /// </summary>
        private ColourCorrectionComponents NewComponents(System.ComponentModel.ComponentResourceManager resources, ColourCorrectionType type)
        {
            string name = type.ToString();
            ColourCorrectionComponents c = new ColourCorrectionComponents();
            c.title = new System.Windows.Forms.Label();
            c.min = new System.Windows.Forms.Label();
            c.trackBar = new System.Windows.Forms.TrackBar();
            c.max = new System.Windows.Forms.Label();
            c.textBox = new System.Windows.Forms.TextBox();
            c.vScrollBar = new System.Windows.Forms.VScrollBar();
            c.resetButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(c.trackBar)).BeginInit();
            Control[] controls = { c.title, c.min, c.trackBar, c.max, c.textBox, c.vScrollBar, c.resetButton };
            string[] names = { "lbl" + name, "lblMin" + name, "trackBar" + name, "lblMax" + name, "tb" + name, "sb" + name, "btnReset" + name };
            for (int i = 0; i < controls.Length; i++)
            {
                resources.ApplyResources(controls[i], names[i]);
                controls[i].Name = names[i];
                this.groupBoxColourCorrection.Controls.Add(controls[i]);
            }
            c.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            c.textBox.ReadOnly = true;
            c.vScrollBar.LargeChange = 5;
            ((System.ComponentModel.ISupportInitialize)(c.trackBar)).EndInit();
            return c;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertyColourCorrectionForm));
            this.groupBoxColourCorrection = new System.Windows.Forms.GroupBox();
            this.rbTemperatureEDID = new System.Windows.Forms.RadioButton();
            this.rbTemperatureUser = new System.Windows.Forms.RadioButton();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxColourCorrection.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxColourCorrection
            // 
            foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
            {
                this.Components[(int)type] = NewComponents(resources, type);
            }
            this.groupBoxColourCorrection.Controls.Add(this.rbTemperatureEDID);
            this.groupBoxColourCorrection.Controls.Add(this.rbTemperatureUser);
            resources.ApplyResources(this.groupBoxColourCorrection, "groupBoxColourCorrection");
            this.groupBoxColourCorrection.Name = "groupBoxColourCorrection";
            this.groupBoxColourCorrection.TabStop = false;
            // 
            // rbTemperatureEDID
            // 
            resources.ApplyResources(this.rbTemperatureEDID, "rbTemperatureEDID");
            this.rbTemperatureEDID.Name = "rbTemperatureEDID";
            // 
            // rbTemperatureUser
            // 
            resources.ApplyResources(this.rbTemperatureUser, "rbTemperatureUser");
            this.rbTemperatureUser.Name = "rbTemperatureUser";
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
            // DevicePropertyColourCorrectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxColourCorrection);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "DevicePropertyColourCorrectionForm";
            this.groupBoxColourCorrection.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
