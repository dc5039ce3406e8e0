/*
 * Shows and edits a device's hue, saturation and colour-temperature correction as a docked
 * control. Each row pairs a horizontal trackbar with an inverted vertical scroll bar and a
 * read-only text box. Show(node) reads the state of the node root's aspect, fills the controls in
 * PopulateUI, makes the control visible and subscribes to the aspect's ValueChanges. Hide(node)
 * and Dispose undo this through Reset. User input writes a Requested value into the held
 * SDeviceProperty2 and sends it back with IAspect.Put, while AspectValueChanges accepts only newer
 * states and refreshes the controls. The ChangingValues, notified and bPopulateUI flags keep user
 * drags, incoming notifications and programmatic updates from overriding each other.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared
{
    /// <summary>
    /// This class includes the color correction UI tabs.
    /// Shows color correction
    /// </summary>
    public sealed class DeviceProperty2ColourCorrectionForm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Name reported in the ObjectDisposedException thrown by the methods that check the
        /// disposed flag.
        /// </summary>
        private static readonly string FORM_NAME = "DeviceProperty2ColorCorrectionForm";
        /// <summary>
        /// Appended to temperature values in the text box and the min/max labels. Temperature is
        /// the only row shown with a unit; SetMinMaxValues is always given an empty one.
        /// </summary>
        private static readonly string TEMPERATURE_UNIT ="K";
     
        /// <summary>
        /// Delegate invoked when device state is changed by another client
        /// </summary>
        private readonly NotifyCCAA Device2NotifyAspectValueChanges;

        /// <summary>
        /// An instance of DeviceProperty2Control and its DeviceProperty2Form
        /// </summary>
        private IDBAspect iDBAspect;

        /// <summary>
        /// Current setting. Always attempt to set this object (refer to the ControlCenter class Put method).
        /// Never set the public fields of this sSetting directly. ControlCenter will not detect the change.
        /// </summary>
        private SDeviceProperty2 sDeviceProperty2 = null;

        /// <summary>
        /// Each container groups one row's labels, text box, trackbar, scroll bar and reset button,
        /// so PopulateUI can enable, hide or set the range of a whole row with one call. They are
        /// filled once in the constructor.
        /// </summary>
        private ColourCorrectionComponents HueComponents;
        private ColourCorrectionComponents SaturationComponents;
        private ColourCorrectionComponents TemperatureComponents;

        // UI Form Flags
        private bool Showing;
        /// <summary>
        /// True from a mouse-down or navigation key-down on a trackbar until ColourCorrectionSet
        /// commits the value. While it is true, a connected-state notification is stored but does
        /// not repopulate the controls, so the slider is not moved under the user's hand.
        /// </summary>
        private bool ChangingValues;
        /// <summary>
        /// Set once in Dispose. After that, every method that checks it throws
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Lets ColourCorrectionChanged send only one Put per round trip. It starts true, is
        /// cleared after the first send during a scroll, and is set again only when a newer
        /// connected state arrives. Scroll events in between update the display only; the mouse-up
        /// or key-up commit is sent regardless of this flag.
        /// </summary>
        private bool notified;
        /// <summary>
        /// True while PopulateUI writes control values, so the scroll bar handlers ignore those
        /// changes rather than sending them back to the device as requests.
        /// </summary>
        bool bPopulateUI = false;
        /// <summary>
        /// String holder
        /// </summary>
        private StringHolder _StringHolder = null;
        /// <summary>
        /// Created lazily on first read. Assigning null disposes the current instance, which
        /// Dispose relies on.
        /// </summary>
        private StringHolder stringHolder
        {
            get
            {
                if (_StringHolder == null) { _StringHolder = new StringHolder(); }
                if (_StringHolder == null) { Services.ReportNullObjectAndThrowException("_StringHolder"); }
                return _StringHolder;
            }
            set
            {
                // Only a null assignment disposes. Assigning a new holder replaces the old one
                // without disposing it.
                if ((value == null) && (_StringHolder != null)) { _StringHolder.Dispose(); }
                _StringHolder = value;
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new form
        /// </summary>
        public DeviceProperty2ColourCorrectionForm()
        {
            // Must run first, because the tooltips, component containers and event wiring below
            // all use controls it creates.
            InitializeComponent();
            Showing = false;
            disposed = false;
            ChangingValues = false;
            // Starts true so that the first scroll after the control is shown is sent at once.
            notified = true;
            // Kept in a field so that the same delegate instance is added in DBAspectConnect and
            // removed in DBAspectDisconnect.
            Device2NotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            //init tooltip explanations
            VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.trackBarHue, stringHolder.lblHueTooltip.Text);
            VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.trackBarSaturation, stringHolder.lblSaturationTooltip.Text);
            VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.trackBarTemperature, stringHolder.lblTemperatureTooltip.Text);

            // Built after InitializeComponent so each container refers to the live row controls.
            HueComponents = GetHueComponentsContainer();
            SaturationComponents = GetSaturationComponentsContainer();
            TemperatureComponents = GetTemperatureComponentsContainer();

            // Called once only. A second call would attach every handler twice.
            InitEvents();
            this.Dock = DockStyle.Fill;
            // Starts hidden; Show(node) makes it visible once state has been loaded.
            Hide();
        }
        #endregion
       
        #region Public methods
        /// <summary>
        /// Shows device2 color correction view and item as appropriate
        /// </summary>
        /// <param name="nodeToShow">node whose aspects will be controlled</param>
        public void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToShow == null) { Services.ReportNullArgumentAndThrowException("nodeToShow"); }

            // Uses the aspect of the node's root. If that aspect's state is not an
            // SDeviceProperty2, the cast below yields null, and PopulateUI then reports a null
            // argument.
            iDBAspect = nodeToShow.Root.IDBAspect;
            //current state
            sDeviceProperty2 = iDBAspect.SAspect as SDeviceProperty2;
            // The controls are filled before the control becomes visible and before it subscribes.
            // The first notification is therefore compared against the state just loaded.
            PopulateUI(sDeviceProperty2);
            Show();

            // Throws if already connected, so each Show(node) must be followed by Hide(node)
            // before Show is called again.
            DBAspectConnect(iDBAspect);
        }

        /// <summary>
        /// Hides device2 color correction view and item as appropriate
        /// </summary>
        /// <param name="nodeToHide">node whose aspects will be controlled</param>
        public void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToHide == null) { Services.ReportNullArgumentAndThrowException("nodeToHide"); }

            // The node argument is checked but not otherwise used; Reset works on the aspect
            // stored by Show.
            Reset();
        }

        /// <summary>
        /// Sets the values for features to their defaults
        /// </summary>
        public void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Acts only while connected to an aspect with loaded state; otherwise nothing is sent.
            if (Showing && sDeviceProperty2 != null)
            {
                sDeviceProperty2.ColourCorrection.HueControl.Requested = sDeviceProperty2.ColourCorrection.HueControl.Default;
                sDeviceProperty2.ColourCorrection.SaturationControl.Requested = sDeviceProperty2.ColourCorrection.SaturationControl.Default;
                sDeviceProperty2.ColourCorrection.TemperatureControl.Requested = sDeviceProperty2.ColourCorrection.TemperatureControl.Default;

                // One Put carries all three defaults. The controls are not touched here; they
                // change when a newer state arrives through AspectValueChanges.
                sDeviceProperty2.IAspect.Put(sDeviceProperty2);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Connects to a DBAspect
        /// </summary>
        /// <param name="myIDBAspect">asupect to connect to</param>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { Services.ReportNullArgumentAndThrowException("myIDBAspect"); }

            // Showing doubles as the connected flag: it is set here and cleared only in
            // DBAspectDisconnect.
            if (!Showing)
            {
                Showing = true;
                myIDBAspect.ValueChanges += Device2NotifyAspectValueChanges;
            }
            else
            { Services.ReportErrorAndThrowException("Attempted to connect more than once"); }
        }

        /// <summary>
        /// Disconnects from a DBAspect
        /// </summary>
        /// <param name="myIDBAspect">aspect to disconnect from</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { Services.ReportNullArgumentAndThrowException("myIDBAspect"); }

            if (Showing)
            {
                Showing = false;
                myIDBAspect.ValueChanges -= Device2NotifyAspectValueChanges;
            }
            else
            { Services.ReportErrorAndThrowException("Attempted to disconnect more than once"); }
        }

        /// <summary>
        /// Back to initial state
        /// </summary>
        private void Reset()
        {
            // Hides first, then clears the state. The aspect is copied to a local before the field
            // is nulled, because the disconnect below needs it.
            Hide();
            sDeviceProperty2 = null;
            IDBAspect myIDBAspect = iDBAspect;
            iDBAspect = null;

            // Skipped when the control was never shown or is already disconnected, so Hide(node)
            // and then Dispose can both call Reset without the double-disconnect error.
            if (Showing) { DBAspectDisconnect(myIDBAspect); }
        }

        /// <summary>
        /// New state notification
        /// </summary>
        /// <param name="newSCCAA">device2 state</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The null check below covers both a null argument and a state that is not an SAspect.
            SAspect newSAspect = newSCCAA as SAspect;
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect == null) { Services.ReportNullArgumentAndThrowException("newSAspect"); }

            // Notifications that arrive after disconnection are ignored.
            if (Showing)
            {
                SDeviceProperty2 s = newSAspect as SDeviceProperty2;
                if (s == null) { Services.ReportNullObjectAndThrowException("s"); }
                try
                {
                    // Stale or repeated states are dropped. Only a state newer than the one held
                    // replaces it.
                    if (s.IsNewerThan(this.sDeviceProperty2))
                    {
                        // Save state
                        sDeviceProperty2 = s;
                        // Writes the accepted state back to the aspect, so its SAspect matches
                        // what this control now holds.
                        if (iDBAspect != null) { iDBAspect.SAspect = sDeviceProperty2; }

#region handle display state changed
                        if (sDeviceProperty2.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
                        {
                            // During a user drag or key hold the controls are left as they are.
                            // The state is still stored, and notified is re-armed so the next
                            // scroll can send again.
                            if (!ChangingValues)
                                PopulateUI(s);
                            notified = true;
                        }
                        else
                        {
                            // A display state other than Connected always repaints, which shows
                            // the disconnected box even in the middle of a user change.
                            PopulateUI(s);
                        }
#endregion
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the comparison or the repaint are reported through Services
                    // and not rethrown into the aspect's event.
                    Services.Exception(ex);
                }
            }

        }

        /// <summary>
        /// populate Device2 Color Correction setting onto UI
        /// </summary>
        /// <param name="s"></param>
        private void PopulateUI(SDeviceProperty2 s)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (s == null) { Services.ReportNullArgumentAndThrowException("s"); }

            try
            {
                bPopulateUI = true;

                // The else-if condition is the exact complement of this one, so exactly one branch
                // runs.
                if (DeviceProperty2State.Connected != s.DeviceInfo.DisplayState)
                    ShowDisconnectedGroupBox(true);
                else if (DeviceProperty2State.Connected == s.DeviceInfo.DisplayState)
                {
                    ShowDisconnectedGroupBox(false);

                    //hue
                    HueComponents.SetEnabled(s.ColourCorrection.HueControl.Adjustable);
                    // A row that is not adjustable is disabled, and its range and value are left
                    // as they were.
                    if (s.ColourCorrection.HueControl.Adjustable)
                    {
                        // The range is set before Value because a WinForms TrackBar throws when
                        // Value falls outside Minimum..Maximum.
                        SetMinMaxValues(s.ColourCorrection.HueControl.Device2_MIN_VALUE, s.ColourCorrection.HueControl.Device2_MAX_VALUE, s.ColourCorrection.HueControl.Step, HueComponents, String.Empty);
                        this.trackBarHue.Value = s.ColourCorrection.HueControl.Requested;
                        // Inverts the trackbar value onto the scroll bar. The scroll bar's Maximum
                        // is max + 4, and with LargeChange 5 its highest reachable Value is
                        // Maximum - 4, so both controls span min..max. For hue -100..100 and a
                        // value of 30: -100 + 104 - 4 - 30 = -30.
                        this.sbHue.Value = sbHue.Minimum + sbHue.Maximum - 4 - this.trackBarHue.Value;
                        this.tbHue.Text = this.trackBarHue.Value.ToString();
                    }

                    //Saturation
                    SaturationComponents.SetEnabled(s.ColourCorrection.SaturationControl.Adjustable);
                    if (s.ColourCorrection.SaturationControl.Adjustable)
                    {
                        SetMinMaxValues(s.ColourCorrection.SaturationControl.Device2_MIN_VALUE, s.ColourCorrection.SaturationControl.Device2_MAX_VALUE, s.ColourCorrection.SaturationControl.Step, SaturationComponents, String.Empty);
                        this.trackBarSaturation.Value = s.ColourCorrection.SaturationControl.Requested;

                        this.tbSaturation.Text = this.trackBarSaturation.Value.ToString();
                        this.sbSaturation.Value = sbSaturation.Minimum + sbSaturation.Maximum - 4 - this.trackBarSaturation.Value;
                    }

                    // Temperature
                    TemperatureComponents.SetEnabled(s.ColourCorrection.TemperatureControl.Adjustable);
                    // Only the temperature row is also hidden when it is not adjustable; hue and
                    // saturation stay visible but disabled.
                    TemperatureComponents.SetVisible(s.ColourCorrection.TemperatureControl.Adjustable);

                    if (s.ColourCorrection.TemperatureControl.Adjustable)
                    {
                        // The temperature trackbar and scroll bar count steps, not kelvin.
                        int step = s.ColourCorrection.TemperatureControl.Step;
                        SetMinMaxTemperatureValues(s.ColourCorrection.TemperatureControl.Device2_MIN_VALUE, s.ColourCorrection.TemperatureControl.Device2_MAX_VALUE, step);

                        int temperature = s.ColourCorrection.TemperatureControl.Requested;
                        // Integer division rounds down to a whole step. With step 100 and a
                        // requested 6550, the trackbar gets 65, and the line below turns that back
                        // into 6500 for the text box.
                        trackBarTemperature.Value = temperature/step;
                        temperature = trackBarTemperature.Value * step;

                        tbTemperature.Text = temperature.ToString() + TEMPERATURE_UNIT;
                        sbTemperature.Value = sbTemperature.Minimum + sbTemperature.Maximum - 4 - this.trackBarTemperature.Value;
                    }
                }
                bPopulateUI = false;
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }


        /// <summary>
        /// Shows the disconnected group box and disables the form, or hides it and enables the form
        /// </summary>
        /// <param name="bShow">true to show the disconnected group box</param>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!bShow)
                {
                    this.gpBoxDisconnected.Visible = false;
                    this.Enabled = true;
                }
                else
                {
                    // Disabling the whole control blocks input to every row. The box is moved to
                    // the top-left corner and brought in front of the rows.
                    this.Enabled = false;
                    this.gpBoxDisconnected.Location = new Point(0, 0);
                    this.gpBoxDisconnected.BringToFront();
                    this.gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                return;
            }
        }
        /// <summary>
        /// The control's position changed somewhere else so we show the new setting
        /// </summary>
        /// <param name="adjType">ColourCorrectionType</param>
        /// <param name="val">new setting value</param>
        private void ColourCorrectionChanged(ColourCorrectionType adjType, int val)
        {
            // Called on every trackbar scroll event.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            // Only the first scroll after each newer connected notification is sent. Later scrolls
            // until the next notification change only the display.
            if (notified)
            {
                SetColourCorrectionValue(adjType, val);
                notified = false;
            }
        }


        /// <summary>
        /// Set the new setting as a result of UI iterations
        /// </summary>
        /// <param name="adjType">ColourCorrectionType</param>
        /// <param name="val">new setting value</param>
        private void ColourCorrectionSet(ColourCorrectionType adjType, int val)
        {
            // Commits the final value at mouse-up or key-up regardless of notified, then ends the
            // change so that notifications repaint again.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            try
            {
                SetColourCorrectionValue(adjType, val);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            // Cleared even when the send fails, so later notifications are not blocked.
            ChangingValues = false;
        }

        /// <summary>
        /// Selection value is started to change. ChangingValues is set to true.
        /// </summary>
        private void ColourCorrectionChangedStart()
        {
            // Called on trackbar mouse-down or navigation key-down, before the value moves.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            ChangingValues = true;

        }

        /// <summary>
        /// Set the Color Correction adjustment value based on type
        /// </summary>
        /// <param name="adjType">tye of the Color Correction to adjust</param>
        /// <param name="val">adjustment value</param>
        private void SetColourCorrectionValue(ColourCorrectionType adjType, int val)
        {
            // Works on the held state object itself, and the Put hands that same object back to
            // the aspect. When no state is held, the value is dropped.
            SDeviceProperty2 s = sDeviceProperty2;

            try
            {
                if (s != null)
                {
                    if (ColourCorrectionType.Hue == adjType)
                    {
                        s.ColourCorrection.HueControl.Requested = val;
                    }
                    else if (ColourCorrectionType.Temperature == adjType)
                    {
                        s.ColourCorrection.TemperatureControl.Requested = val;
                    }
                    else if (ColourCorrectionType.Saturation == adjType)
                    {
                        s.ColourCorrection.SaturationControl.Requested = val;
                    }

                    s.IAspect.Put(s);
                }
            }
            catch (Exception ex)
            {

                Services.Exception(ex);
            }
        }

        #region Init and Draw UI
        private void InitEvents()
        {
            // All three trackbars share the MouseDown and KeyDown handlers, which only start a
            // change. The per-row Scroll, KeyUp and MouseUp handlers send or commit the value.
            this.trackBarHue.Scroll +=new EventHandler(trackBarHue_Scroll);
            this.trackBarHue.MouseUp += new MouseEventHandler(trackBarHue_MouseUp);
            this.trackBarHue.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            this.trackBarHue.KeyPress += new KeyPressEventHandler(trackBarHue_KeyPress);
            this.trackBarHue.KeyUp += new KeyEventHandler(trackBarHue_KeyUp);
            this.trackBarHue.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            this.sbHue.Scroll += new ScrollEventHandler(sbHue_Scroll);

            this.trackBarTemperature.Scroll += new EventHandler(trackBarTemperature_Scroll);
            this.trackBarTemperature.MouseUp += new MouseEventHandler(trackBarTemperature_MouseUp);
            this.trackBarTemperature.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            this.trackBarTemperature.KeyPress += new KeyPressEventHandler(trackBarTemperature_KeyPress);
            this.trackBarTemperature.KeyUp += new KeyEventHandler(trackBarTemperature_KeyUp);
            this.trackBarTemperature.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            this.sbTemperature.Scroll += new ScrollEventHandler(sbTemperature_Scroll);

            this.trackBarSaturation.Scroll += new EventHandler(trackBarSaturation_Scroll);
            this.trackBarSaturation.MouseUp += new MouseEventHandler(trackBarSaturation_MouseUp);
            this.trackBarSaturation.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            this.trackBarSaturation.KeyPress += new KeyPressEventHandler(trackBarSaturation_KeyPress);
            this.trackBarSaturation.KeyUp += new KeyEventHandler(trackBarSaturation_KeyUp);
            this.trackBarSaturation.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            this.sbSaturation.Scroll += new ScrollEventHandler(sbSaturation_Scroll);

        }

        /// <summary>
        /// These six keys move a TrackBar. The KeyUp handlers commit on the same list, so a
        /// key-down here and a key-up there bracket one change.
        /// </summary>
        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                this.ColourCorrectionChangedStart();
            }
        }
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            this.ColourCorrectionChangedStart();
        }

        /// <summary>
        /// Calls the scroll handler when the typed character's text equals one of the navigation
        /// key names.
        /// </summary>
        private void trackBarHue_KeyPress(object sender, KeyPressEventArgs e)
        {
            String key = e.KeyChar.ToString();
            if (key == Keys.Up.ToString() || key == Keys.Right.ToString() ||
                key == Keys.Down.ToString() || key == Keys.Left.ToString() ||
                key == Keys.Home.ToString() || key == Keys.End.ToString())
            {
                trackBarHue_Scroll(sender, EventArgs.Empty);
            }
        }

        private void trackBarTemperature_KeyPress(object sender, KeyPressEventArgs e)
        {
            String key = e.KeyChar.ToString();
            if (key == Keys.Up.ToString() || key == Keys.Right.ToString() ||
                key == Keys.Down.ToString() || key == Keys.Left.ToString() ||
                key == Keys.Home.ToString() || key == Keys.End.ToString())
            {
                trackBarTemperature_Scroll(sender, EventArgs.Empty);
            }
        }

        private void trackBarSaturation_KeyPress(object sender, KeyPressEventArgs e)
        {
            String key = e.KeyChar.ToString();
            if (key == Keys.Up.ToString() || key == Keys.Right.ToString() ||
                key == Keys.Down.ToString() || key == Keys.Left.ToString() ||
                key == Keys.Home.ToString() || key == Keys.End.ToString())
            {
                trackBarSaturation_Scroll(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps the text box and the inverted scroll bar in step with the trackbar on every move,
        /// then offers the value to ColourCorrectionChanged, which may hold it back.
        /// </summary>
        private void trackBarHue_Scroll(object sender, EventArgs e)
        {
            tbHue.Text = this.trackBarHue.Value.ToString();
            this.sbHue.Value = sbHue.Minimum + sbHue.Maximum - 4 - this.trackBarHue.Value;
            ColourCorrectionChanged(ColourCorrectionType.Hue, this.trackBarHue.Value);
        }

        private void trackBarTemperature_Scroll(object sender, EventArgs e)
        {
            // Converts the step index back to kelvin before it is shown and sent: with step 100
            // and trackbar 65, 6500 is sent. It reads the held state's Step, so it needs
            // Show(node) to have loaded state.
            int temperature = trackBarTemperature.Value * sDeviceProperty2.ColourCorrection.TemperatureControl.Step;
            tbTemperature.Text = temperature.ToString() + TEMPERATURE_UNIT;
            this.sbTemperature.Value = sbTemperature.Minimum + sbTemperature.Maximum - 4 - this.trackBarTemperature.Value;
            // The kelvin value, not the step index, is stored as Requested.
            ColourCorrectionChanged(ColourCorrectionType.Temperature, temperature);
        }

        private void trackBarSaturation_Scroll(object sender, EventArgs e)
        {
            tbSaturation.Text = this.trackBarSaturation.Value.ToString();
            this.sbSaturation.Value = sbSaturation.Minimum + sbSaturation.Maximum - 4 - this.trackBarSaturation.Value;
            ColourCorrectionChanged(ColourCorrectionType.Saturation, this.trackBarSaturation.Value);
        }

        /// <summary>
        /// Commits once a navigation key is released; other keys leave the value unsent.
        /// </summary>
        private void trackBarHue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                tbHue.Text = this.trackBarHue.Value.ToString();
                this.sbHue.Value = sbHue.Minimum + sbHue.Maximum - 4 - this.trackBarHue.Value;

                ColourCorrectionSet(ColourCorrectionType.Hue, this.trackBarHue.Value);
            }
        }

        private void trackBarTemperature_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                int temperature = trackBarTemperature.Value * sDeviceProperty2.ColourCorrection.TemperatureControl.Step;
                tbTemperature.Text = temperature.ToString() + TEMPERATURE_UNIT;
                this.sbTemperature.Value = sbTemperature.Minimum + sbTemperature.Maximum - 4 - this.trackBarTemperature.Value;
                ColourCorrectionSet(ColourCorrectionType.Temperature, temperature);
            }
        }

        private void trackBarSaturation_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                tbSaturation.Text = this.trackBarSaturation.Value.ToString();
                this.sbSaturation.Value = sbSaturation.Minimum + sbSaturation.Maximum - 4 - this.trackBarSaturation.Value;
                
                ColourCorrectionSet(ColourCorrectionType.Saturation, this.trackBarSaturation.Value);
            }
        }

        /// <summary>
        /// Mouse-up commits whatever value the drag ended on, including values that
        /// ColourCorrectionChanged held back.
        /// </summary>
        private void trackBarHue_MouseUp(object sender, MouseEventArgs e)
        {
            tbHue.Text = this.trackBarHue.Value.ToString();
            this.sbHue.Value = sbHue.Minimum + sbHue.Maximum - 4 - this.trackBarHue.Value;
            ColourCorrectionSet(ColourCorrectionType.Hue, this.trackBarHue.Value);
        }

        private void trackBarTemperature_MouseUp(object sender, MouseEventArgs e)
        {
            int temperature = trackBarTemperature.Value * sDeviceProperty2.ColourCorrection.TemperatureControl.Step;
            tbTemperature.Text = temperature.ToString() + TEMPERATURE_UNIT;
            this.sbTemperature.Value = sbTemperature.Minimum + sbTemperature.Maximum - 4 - this.trackBarTemperature.Value;
            ColourCorrectionSet(ColourCorrectionType.Temperature, temperature);
        }

        private void trackBarSaturation_MouseUp(object sender, MouseEventArgs e)
        {
            tbSaturation.Text = this.trackBarSaturation.Value.ToString();
            this.sbSaturation.Value = sbSaturation.Minimum + sbSaturation.Maximum - 4 - this.trackBarSaturation.Value;
            ColourCorrectionSet(ColourCorrectionType.Saturation, this.trackBarSaturation.Value);
        }

        /// <summary>
        /// Each reset button restores its row's requested value to the device's current value.
        /// Nothing is done before state is loaded.
        /// </summary>
        private void btnResetHue_Click(object sender, EventArgs e)
        {
            if (sDeviceProperty2 != null)
                ResetColourCorrectionSetting(sDeviceProperty2.ColourCorrection.HueControl);
        }

        private void btnResetSaturation_Click(object sender, EventArgs e)
        {
            if (sDeviceProperty2 != null)
                ResetColourCorrectionSetting(sDeviceProperty2.ColourCorrection.SaturationControl);
        }

        private void btnResetTemperature_Click(object sender, EventArgs e)
        {
            if (sDeviceProperty2 != null)
                ResetColourCorrectionSetting(sDeviceProperty2.ColourCorrection.TemperatureControl);
        }

        /// <summary>
        /// Changes the passed control object in place, then Puts the held state that contains it.
        /// </summary>
        private void ResetColourCorrectionSetting(DeviceProperty.Graphics.Shared.Device2ColourCorrection_Control ccc)
        {
            // Sends only when the row is adjustable and the request differs from the current
            // value, so an unchanged row causes no Put.
            if (!ccc.Requested.Equals(ccc.Current) && ccc.Adjustable)
            {
                ccc.Requested = ccc.Current;
                sDeviceProperty2.IAspect.Put(sDeviceProperty2);
            }
        }

        /// <summary>
        /// OnSb_scroll happens when the vertical scrollbar value is changed. The scroll bar is upside down.
        /// The value change to c# here is evaluated as being inverted. Converting the value to be inverted is needed
        /// when the Control Center requests a value
        /// 
        /// Note: When out's notification happens. TrackBar's Max and Min are as same as scrollbars Max and Min and
        /// its orientation is fixed. So we do not inverte TrackBar Value.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbHue_Scroll(object sender, ScrollEventArgs e)
        {
            // Skips changes made while PopulateUI runs and events that do not move the value. This
            // path sends without the notified throttle and without moving the trackbar or text
            // box; those are refreshed when a newer state reaches PopulateUI.
            if ((!bPopulateUI) && (this.sbHue.Value != e.NewValue))
            {
                // Reads the held state directly, so this needs Show(node) to have loaded it.
                if (sDeviceProperty2.ColourCorrection.HueControl.Adjustable)
                {
                    int step = sDeviceProperty2.ColourCorrection.HueControl.Step;
                    SetScrollValue(ColourCorrectionType.Hue, trackBarHue, sbHue, step, e.NewValue);
                }
            }
        }

        /// <summary>
        /// OnSb_scroll happens when the vertical scrollbar value is changed. The scroll bar is upside down.
        /// The value change to c# here is evaluated as being inverted. Converting the value to be inverted is needed
        /// when the Control Center requests a value
        /// 
        /// Note: When out's notification happens. TrackBar's Max and Min are as same as scrollbars Max and Min and
        /// its orientation is fixed. So we do not inverte TrackBar Value.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbSaturation_Scroll(object sender, ScrollEventArgs e)
        {
            if ((!bPopulateUI) && (this.sbSaturation.Value != e.NewValue))
            {
                if (sDeviceProperty2.ColourCorrection.SaturationControl.Adjustable)
                {
                    int step = sDeviceProperty2.ColourCorrection.SaturationControl.Step;
                    SetScrollValue(ColourCorrectionType.Saturation, trackBarSaturation, sbSaturation, step, e.NewValue);
                }
            }
        }

        /// <summary>
        /// OnSb_scroll happens when the vertical scrollbar value is changed. The scroll bar is upside down.
        /// The value change to c# here is evaluated as being inverted. Converting the value to be inverted is needed
        /// when the Control Center requests a value
        /// 
        /// Note: When out's notification happens. TrackBar's Max and Min are as same as scrollbars Max and Min and
        /// its orientation is fixed. So we do not inverte TrackBar Value.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbTemperature_Scroll(object sender, ScrollEventArgs e)
        {
            if ((!bPopulateUI) && (this.sbTemperature.Value != e.NewValue))
            {
                // Passes the temperature step so SetScrollValue can turn the step index back into
                // kelvin.
                if (sDeviceProperty2.ColourCorrection.TemperatureControl.Adjustable)
                {
                    int step = sDeviceProperty2.ColourCorrection.TemperatureControl.Step;
                    SetScrollValue(ColourCorrectionType.Temperature, trackBarTemperature, sbTemperature, step, e.NewValue);
                }
            }
        }

        private void SetScrollValue(ColourCorrectionType type, TrackBar trackBar, VScrollBar sb, int Step, int NewValue)
        {
            // This undoes the inversion and scales by step. With Min -100, Maximum 104 and
            // NewValue -30, the result is 30. Only temperature is multiplied by step, since the
            // hue and saturation sliders are not scaled.
            int val = sb.Minimum + sb.Maximum - 4 - NewValue;
            if (ColourCorrectionType.Temperature == type) { val *= Step; }
            // Sends straight to SetColourCorrectionValue; the trackbar and text box are not
            // changed here.
            SetColourCorrectionValue(type, val);
        }

        /// <summary>
        /// Replaces the designer's ranges each time state is shown. The labels show the device's
        /// range, and the trackbar and scroll bar take it directly.
        /// </summary>
        private void SetMinMaxValues(int min, int max, int steps, ColourCorrectionComponents comp, String unit)
        {
            comp.min.Text = min.ToString() + unit;
            comp.max.Text = max.ToString() + unit;
            comp.trackBar.Minimum = min;
            comp.trackBar.Maximum = max;
            comp.vScrollBar.Minimum = min;
            // The extra 4 offsets LargeChange 5, so the highest value a user can reach on the
            // scroll bar equals max and matches the trackbar.
            comp.vScrollBar.Maximum = max + 4;
        }

        private void SetMinMaxTemperatureValues(int min, int max, int step)
        {
            // Converts the kelvin range to step indices, while the labels keep kelvin. With
            // 3000..9000 and step 100, the trackbar runs 30..90 and the scroll bar's Maximum is
            // 94.
            int minStep = min / step;
            int maxStep = max / step;

            TemperatureComponents.min.Text = min.ToString() + TEMPERATURE_UNIT;
            TemperatureComponents.max.Text = max.ToString() + TEMPERATURE_UNIT;
            TemperatureComponents.trackBar.Minimum = minStep;
            TemperatureComponents.trackBar.Maximum = maxStep;
            TemperatureComponents.vScrollBar.Minimum = minStep;
            TemperatureComponents.vScrollBar.Maximum = maxStep + 4;
        }

        /// <summary>
        /// The three container builders differ only in which row's controls they pick.
        /// </summary>
        private ColourCorrectionComponents GetHueComponentsContainer()
        {
            ColourCorrectionComponents components = new ColourCorrectionComponents();
            components.min = this.lblMinHue;
            components.max = this.lblMaxHue;
            components.title = this.lblHue;
            components.textBox = this.tbHue;
            components.trackBar = this.trackBarHue;
            components.vScrollBar = this.sbHue;
            components.resetButton = this.btnResetHue;
            return components;
        }

        private ColourCorrectionComponents GetSaturationComponentsContainer()
        {
            ColourCorrectionComponents components = new ColourCorrectionComponents();
            components.min = this.lblMinSaturation;
            components.max = this.lblSaturationMax;
            components.title = this.lblSaturation;
            components.textBox = this.tbSaturation;
            components.trackBar = this.trackBarSaturation;
            components.vScrollBar = this.sbSaturation;
            components.resetButton = this.btnResetSaturation;
            return components;
        }

        private ColourCorrectionComponents GetTemperatureComponentsContainer()
        {
            ColourCorrectionComponents components = new ColourCorrectionComponents();
            components.min = this.lblTemperatureMin;
            components.max = this.lblTemperatureMax;
            components.title = this.lblTemperature;
            components.textBox = this.tbTemperature;
            components.trackBar = this.trackBarTemperature;
            components.vScrollBar = this.sbTemperature;
            components.resetButton = this.btnResetTemperature;
            return components;
        }
#endregion
#endregion

        /// <summary>
        /// Clean up of the resourcs used
        /// </summary>
        /// <param name="disposing"></param>
        protected sealed override void Dispose(bool disposing)
        {
            // Setting disposed before cleanup makes repeated calls do nothing and makes the
            // checked methods throw from here on.
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Reset unsubscribes from the aspect's ValueChanges if still connected, so
                        // the aspect no longer calls into this control.
                        Reset();
                        // Assigning null through the property disposes the StringHolder.
                        stringHolder = null;

                        if (null != components)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // The base cleanup runs even if Reset or the disposals throw.
                    base.Dispose(disposing);
                }
            }
        }

        #region UI
        /// <summary>
        /// Designer-created controls. Each row's trackbar, scroll bar, text box, labels and reset
        /// button are also reached through the component containers.
        /// </summary>
        private PictureBox pbColorImage;
        private GroupBox groupBoxColourCorrection;
        private Label lblHue;
        private Label lblReset;
        private Button btnResetHue;
        private VScrollBar sbHue;
        private TextBox tbHue;
        private TrackBar trackBarHue;
        private Label lblMaxHue;
        private Label lblMinHue;
        private Label lblMinSaturation;
        private TrackBar trackBarSaturation;
        private Label lblSaturationMax;
        private VScrollBar sbSaturation;
        private TextBox tbSaturation;
        private Button btnResetSaturation;
        private Label lblSaturation;
        private Button btnResetTemperature;
        private VScrollBar sbTemperature;
        private TextBox tbTemperature;
        private Label lblTemperature;
        private Label lblTemperatureMin;
        private TrackBar trackBarTemperature;
        private Label lblTemperatureMax;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;
        /// <summary>
        /// Designer container, disposed with the control when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls and loads their layout and text from the form's resources. The
        /// ranges and values set here are replaced by SetMinMaxValues and PopulateUI once state is
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceProperty2ColourCorrectionForm));
            this.pbColorImage = new System.Windows.Forms.PictureBox();
            this.groupBoxColourCorrection = new System.Windows.Forms.GroupBox();
            this.lblHue = new System.Windows.Forms.Label();
            this.lblSaturation = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblTemperatureMax = new System.Windows.Forms.Label();
            this.lblSaturationMax = new System.Windows.Forms.Label();
            this.lblMaxHue = new System.Windows.Forms.Label();
            this.lblTemperatureMin = new System.Windows.Forms.Label();
            this.lblMinSaturation = new System.Windows.Forms.Label();
            this.sbTemperature = new System.Windows.Forms.VScrollBar();
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.btnResetTemperature = new System.Windows.Forms.Button();
            this.sbSaturation = new System.Windows.Forms.VScrollBar();
            this.tbSaturation = new System.Windows.Forms.TextBox();
            this.btnResetSaturation = new System.Windows.Forms.Button();
            this.lblMinHue = new System.Windows.Forms.Label();
            this.sbHue = new System.Windows.Forms.VScrollBar();
            this.tbHue = new System.Windows.Forms.TextBox();
            this.btnResetHue = new System.Windows.Forms.Button();
            this.lblReset = new System.Windows.Forms.Label();
            this.trackBarTemperature = new System.Windows.Forms.TrackBar();
            this.trackBarSaturation = new System.Windows.Forms.TrackBar();
            this.trackBarHue = new System.Windows.Forms.TrackBar();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorImage)).BeginInit();
            this.groupBoxColourCorrection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbColorImage
            // 
            resources.ApplyResources(this.pbColorImage, "pbColorImage");
            this.pbColorImage.Name = "pbColorImage";
            this.pbColorImage.TabStop = false;
            // 
            // groupBoxColourCorrection
            // 
            this.groupBoxColourCorrection.Controls.Add(this.lblHue);
            this.groupBoxColourCorrection.Controls.Add(this.lblSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.lblTemperature);
            this.groupBoxColourCorrection.Controls.Add(this.lblTemperatureMax);
            this.groupBoxColourCorrection.Controls.Add(this.lblSaturationMax);
            this.groupBoxColourCorrection.Controls.Add(this.lblMaxHue);
            this.groupBoxColourCorrection.Controls.Add(this.lblTemperatureMin);
            this.groupBoxColourCorrection.Controls.Add(this.lblMinSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.sbTemperature);
            this.groupBoxColourCorrection.Controls.Add(this.tbTemperature);
            this.groupBoxColourCorrection.Controls.Add(this.btnResetTemperature);
            this.groupBoxColourCorrection.Controls.Add(this.sbSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.tbSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.btnResetSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.lblMinHue);
            this.groupBoxColourCorrection.Controls.Add(this.sbHue);
            this.groupBoxColourCorrection.Controls.Add(this.tbHue);
            this.groupBoxColourCorrection.Controls.Add(this.btnResetHue);
            this.groupBoxColourCorrection.Controls.Add(this.lblReset);
            this.groupBoxColourCorrection.Controls.Add(this.trackBarTemperature);
            this.groupBoxColourCorrection.Controls.Add(this.trackBarSaturation);
            this.groupBoxColourCorrection.Controls.Add(this.trackBarHue);
            this.groupBoxColourCorrection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxColourCorrection, "groupBoxColourCorrection");
            this.groupBoxColourCorrection.Name = "groupBoxColourCorrection";
            this.groupBoxColourCorrection.TabStop = false;
            // 
            // lblHue
            // 
            this.lblHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblHue, "lblHue");
            this.lblHue.Name = "lblHue";
            // 
            // lblSaturation
            // 
            this.lblSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSaturation, "lblSaturation");
            this.lblSaturation.Name = "lblSaturation";
            // 
            // lblTemperature
            // 
            this.lblTemperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTemperature, "lblTemperature");
            this.lblTemperature.Name = "lblTemperature";
            // 
            // lblTemperatureMax
            // 
            this.lblTemperatureMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTemperatureMax, "lblTemperatureMax");
            this.lblTemperatureMax.Name = "lblTemperatureMax";
            // 
            // lblSaturationMax
            // 
            this.lblSaturationMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSaturationMax, "lblSaturationMax");
            this.lblSaturationMax.Name = "lblSaturationMax";
            // 
            // lblMaxHue
            // 
            this.lblMaxHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMaxHue, "lblMaxHue");
            this.lblMaxHue.Name = "lblMaxHue";
            // 
            // lblTemperatureMin
            // 
            this.lblTemperatureMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTemperatureMin, "lblTemperatureMin");
            this.lblTemperatureMin.Name = "lblTemperatureMin";
            // 
            // lblMinSaturation
            // 
            this.lblMinSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMinSaturation, "lblMinSaturation");
            this.lblMinSaturation.Name = "lblMinSaturation";
            // 
            // sbTemperature
            // 
            resources.ApplyResources(this.sbTemperature, "sbTemperature");
            this.sbTemperature.LargeChange = 5;
            this.sbTemperature.Maximum = 64;
            this.sbTemperature.Name = "sbTemperature";
            this.sbTemperature.TabStop = true;
            this.sbTemperature.Value = 10;
            // 
            // tbTemperature
            // 
            resources.ApplyResources(this.tbTemperature, "tbTemperature");
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.ReadOnly = true;
            this.tbTemperature.TabStop = false;
            // 
            // btnResetTemperature
            // 
            resources.ApplyResources(this.btnResetTemperature, "btnResetTemperature");
            this.btnResetTemperature.Name = "btnResetTemperature";
            this.btnResetTemperature.Click += new System.EventHandler(this.btnResetTemperature_Click);
            // 
            // sbSaturation
            // 
            resources.ApplyResources(this.sbSaturation, "sbSaturation");
            this.sbSaturation.LargeChange = 5;
            this.sbSaturation.Maximum = 64;
            this.sbSaturation.Name = "sbSaturation";
            this.sbSaturation.TabStop = true;
            this.sbSaturation.Value = 10;
            // 
            // tbSaturation
            // 
            resources.ApplyResources(this.tbSaturation, "tbSaturation");
            this.tbSaturation.Name = "tbSaturation";
            this.tbSaturation.ReadOnly = true;
            this.tbSaturation.TabStop = false;
            // 
            // btnResetSaturation
            // 
            resources.ApplyResources(this.btnResetSaturation, "btnResetSaturation");
            this.btnResetSaturation.Name = "btnResetSaturation";
            this.btnResetSaturation.Click += new System.EventHandler(this.btnResetSaturation_Click);
            // 
            // lblMinHue
            // 
            this.lblMinHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMinHue, "lblMinHue");
            this.lblMinHue.Name = "lblMinHue";
            // 
            // sbHue
            // 
            resources.ApplyResources(this.sbHue, "sbHue");
            this.sbHue.LargeChange = 5;
            this.sbHue.Maximum = 64;
            this.sbHue.Name = "sbHue";
            this.sbHue.TabStop = true;
            this.sbHue.Value = 10;
            // 
            // tbHue
            // 
            resources.ApplyResources(this.tbHue, "tbHue");
            this.tbHue.Name = "tbHue";
            this.tbHue.ReadOnly = true;
            this.tbHue.TabStop = false;
            // 
            // btnResetHue
            // 
            resources.ApplyResources(this.btnResetHue, "btnResetHue");
            this.btnResetHue.Name = "btnResetHue";
            this.btnResetHue.Click += new System.EventHandler(this.btnResetHue_Click);
            // 
            // lblReset
            // 
            this.lblReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblReset, "lblReset");
            this.lblReset.Name = "lblReset";
            // 
            // trackBarTemperature
            // 
            resources.ApplyResources(this.trackBarTemperature, "trackBarTemperature");
            this.trackBarTemperature.Maximum = 100;
            this.trackBarTemperature.Minimum = 50;
            this.trackBarTemperature.Name = "trackBarTemperature";
            this.trackBarTemperature.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTemperature.Value = 71;
            // 
            // trackBarSaturation
            // 
            resources.ApplyResources(this.trackBarSaturation, "trackBarSaturation");
            this.trackBarSaturation.Maximum = 100;
            this.trackBarSaturation.Minimum = -100;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSaturation.Value = 1;
            // 
            // trackBarHue
            // 
            resources.ApplyResources(this.trackBarHue, "trackBarHue");
            this.trackBarHue.Maximum = 100;
            this.trackBarHue.Minimum = -100;
            this.trackBarHue.Name = "trackBarHue";
            this.trackBarHue.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarHue.Value = 1;
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            this.labelDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // DeviceProperty2ColourCorrectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxColourCorrection);
            this.Controls.Add(this.pbColorImage);
            this.Name = "DeviceProperty2ColourCorrectionForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbColorImage)).EndInit();
            this.groupBoxColourCorrection.ResumeLayout(false);
            this.groupBoxColourCorrection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
