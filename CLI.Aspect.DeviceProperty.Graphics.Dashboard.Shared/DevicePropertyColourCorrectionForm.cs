/*
 * Runs the colour page of a display: it builds one group of controls per ColourCorrectionType,
 * wires their events, and moves values between them and the cached colour correction feature.
 * Every step reads the feature and usability cached by UpdateCachedValues, and the handlers check
 * for null once ReleaseCachedValues clears the feature. Moving a slider or scroll bar only shows
 * the value. A mouse or key release, or the end of a scroll, writes it as the requested value and
 * calls Put. The populating check keeps these writes from firing while the controls are being
 * filled.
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
    /// The colour page of a display device: hue, saturation, brightness, contrast and colour
    /// temperature sliders, and whether the colour temperature comes from the display's EDID or
    /// from the user. A slider's value is put to the device aspect when it is let go.
    /// </summary>
    public sealed class DevicePropertyColourCorrectionForm : DevicePropertyPageForm
    {
        /// <summary>
        /// One entry per ColourCorrectionType, indexed by its value; InitializeComponent fills it,
        /// so the constructor's event wiring must come after that call.
        /// </summary>
        private readonly ColourCorrectionComponents[] Components = new ColourCorrectionComponents[5];
        private ColourCorrection_Feature colourCorrection;
        /// <summary>
        /// Brightness and contrast are enabled only while this usability is active.
        /// </summary>
        private Usability colourAdjustments;
        /// <summary>
        /// Set by SetTempDisabled; while it is true, every slider and both temperature source
        /// buttons are disabled.
        /// </summary>
        private bool tempDisabled;

        private GroupBox groupBoxColourCorrection;
        private RadioButton rbTemperatureEDID;
        private RadioButton rbTemperatureUser;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        public DevicePropertyColourCorrectionForm(DBPageWinformHostViewModel viewModel_)
            : base(viewModel_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
            {
                // Each handler captures its own copy of the setting, so every group of controls
                // acts on its own setting.
                ColourCorrectionType channel = type;
                ColourCorrectionComponents c = Components[(int)channel];
                // Scroll only shows the value, while MouseUp and KeyUp commit it, so a drag sends
                // one change instead of one per step.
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

        protected override GroupBox Settings { get { return groupBoxColourCorrection; } }
        protected override GroupBox Disconnected { get { return gpBoxDisconnected; } }

        public override void SetDefaults()
        {
            // Does nothing when the page is not shown, when no feature is cached, or when nobody
            // may access the feature.
            if (showing && colourCorrection != null && colourCorrection.Usability.Accessible != Privilege.Nobody)
            {
                foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
                {
                    Setting(type).Requested = Setting(type).Default;
                }
                colourCorrection.TemperatureStateControl.Requested = colourCorrection.TemperatureStateControl.Default;
                // One Put after all the requests, so the defaults of every setting and of the
                // temperature source go out together.
                Put();
            }
        }

        /// <summary>
        /// Disables every setting while the device takes no colour changes (a TV in video mode).
        /// </summary>
        public void SetTempDisabled(bool disabled)
        {
            tempDisabled = disabled;
            // When the page is not shown, the flag is only stored and takes effect the next time
            // the page is populated.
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
                // Any value other than the first four maps to temperature.
                default: return colourCorrection.TemperatureControl;
            }
        }

        protected override void UpdateCachedValues(SCCAA sCCAA_)
        {
            // Expects the cached aspect to implement ISColourCorrection; both values are read here
            // once and reused until the next update.
            ISColourCorrection iSColourCorrection = sCCAA_ as ISColourCorrection;
            colourCorrection = iSColourCorrection.GetColourCorrection;
            colourAdjustments = iSColourCorrection.GetColorAdjustmentsUsability;
        }

        protected override void ReleaseCachedValues()
        {
            colourCorrection = null;
        }

        protected override bool AtDefault()
        {
            return colourCorrection.AtDefault();
        }

        protected override void PopulateSettings()
        {
            TemperatureState_Control state = colourCorrection.TemperatureStateControl;
            bool user = ColourTemperature.User == state.Requested;
            foreach (ColourCorrectionType type in Enum.GetValues(typeof(ColourCorrectionType)))
            {
                Device2ColourCorrection_Control control = Setting(type);
                // A setting is enabled only if its control is adjustable, the feature is active,
                // and the page is not temporarily disabled.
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
                // Values are filled in even for disabled settings, so a disabled slider still
                // shows the requested value.
                SetComponents(Components[(int)type], control);
                Components[(int)type].SetEnabled(adjustable);
            }
            rbTemperatureEDID.Checked = !user;
            rbTemperatureUser.Checked = user;
            // Each source button is enabled only if the device supports that source, while the
            // checked button follows the requested source.
            rbTemperatureEDID.Enabled = state.EDIDSupported && !tempDisabled;
            rbTemperatureUser.Enabled = state.UserSupported && !tempDisabled;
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
            // The requested value is clamped into the range for display only; 120 in a range of 0
            // to 100 shows as 100, while the control keeps 120.
            int value = Math.Min(Math.Max(control.Requested, min), max);
            c.trackBar.SetRange(min, max);
            // A step of zero or less becomes 1.
            c.trackBar.SmallChange = Math.Max(1, control.Step);
            c.trackBar.Value = value;
            c.vScrollBar.Minimum = min;
            // A scroll bar can only reach Maximum - LargeChange + 1, so this makes max reachable:
            // with max 100 and LargeChange 5, Maximum is 104 and the top reachable value is 100.
            c.vScrollBar.Maximum = max + c.vScrollBar.LargeChange - 1;
            c.vScrollBar.SmallChange = Math.Max(1, control.Step);
            // Inverts the value: with min 0, max 100 and value 30, the scroll bar sits at 70, near
            // its top.
            c.vScrollBar.Value = min + max - value;
            c.min.Text = min.ToString();
            c.max.Text = max.ToString();
            c.textBox.Text = value.ToString();
        }

        private void ShowValue(ColourCorrectionType type, int value)
        {
            ColourCorrectionComponents c = Components[(int)type];
            c.textBox.Text = value.ToString();
            // Keeps the scroll bar mirrored while the track bar moves; nothing is sent to the
            // device here.
            c.vScrollBar.Value = c.trackBar.Minimum + c.trackBar.Maximum - value;
        }

        private void SetValue(ColourCorrectionType type, int value)
        {
            // Writes only when not populating, when a feature is cached, and when the value really
            // changes, so a click without movement calls no Put.
            if (!populating && colourCorrection != null && Setting(type).Requested != value)
            {
                Setting(type).Requested = value;
                Put();
            }
        }

        private void ScrollBarScroll(ColourCorrectionType type, ScrollEventArgs e)
        {
            ColourCorrectionComponents c = Components[(int)type];
            // Turns the scroll position back into a track bar value and clamps it; position 70 in
            // a range of 0 to 100 gives 30.
            int value = Math.Min(Math.Max(c.trackBar.Minimum + c.trackBar.Maximum - e.NewValue, c.trackBar.Minimum), c.trackBar.Maximum);
            c.trackBar.Value = value;
            c.textBox.Text = value.ToString();
            // Only the end of a scroll commits the value, just as the release of the track bar
            // does.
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
            // Acts only when a change is pending, so a reset with nothing pending calls no Put.
            if (colourCorrection != null && Setting(type).Requested != Setting(type).Current)
            {
                Setting(type).Requested = Setting(type).Current;
                Put();
            }
        }

        private void TemperatureSource_Click(object sender, EventArgs e)
        {
            if (!populating && colourCorrection != null)
            {
                // Both radio buttons share this handler; the source follows whichever button is
                // checked after the click.
                colourCorrection.TemperatureStateControl.Requested = rbTemperatureEDID.Checked ? ColourTemperature.EDID : ColourTemperature.User;
                Put();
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
            // Same order as controls; each name is both the control's Name and its resource key.
            string[] names = { "lbl" + name, "lblMin" + name, "trackBar" + name, "lblMax" + name, "tb" + name, "sb" + name, "btnReset" + name };
            for (int i = 0; i < controls.Length; i++)
            {
                resources.ApplyResources(controls[i], names[i]);
                controls[i].Name = names[i];
                this.groupBoxColourCorrection.Controls.Add(controls[i]);
            }
            c.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            c.textBox.ReadOnly = true;
            // SetComponents reads LargeChange when it sets the scroll bar's Maximum, so it must be
            // set here first.
            c.vScrollBar.LargeChange = 5;
            ((System.ComponentModel.ISupportInitialize)(c.trackBar)).EndInit();
            return c;
        }

        /// <summary>
        /// Creates the five component groups before adding the radio buttons, then applies the
        /// resources of the group boxes and of the page.
        /// </summary>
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
