/*
 * Shows and edits a power-play aspect as a WinForms user control. Show takes the aspect from the
 * given node's root and subscribes to its ValueChanges, and each notification goes through
 * Populate. Populate keeps only a newer SPowerPlay4 snapshot and rebuilds every control from it in
 * PopulateUI. User edits on the check boxes, combo boxes and trackbar write Requested values into
 * that stored snapshot and push the whole snapshot back with IAspect.Put. Hide, Reset and Dispose
 * unsubscribe and drop the snapshot. Showing_ records whether the control is subscribed, and
 * Disposed_ makes the public entry points throw once the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Dashboard
{
    internal sealed class PowerPlay4Form : UserControl
    {
        /// <summary>
        /// Length of FivePowerStatesText_ and the number of bits PopulateUI tests in each
        /// NumOfStatesEnabled mask.
        /// </summary>
        private static readonly int MAX_POWER_SETTINGS  = 5;
        // invalid battery level for when the battery is not connected
        private static readonly int NO_SYSTEM_BATTERY = -1;
        // name for the component
        private static readonly string FORM_NAME = "DB_PowerPlay4Form";
        /// <summary>
        /// True exactly while the notify delegate is attached to an aspect's ValueChanges;
        /// DBAspectConnect and DBAspectDisconnect throw when it is already in the state they would
        /// set.
        /// </summary>
        private bool                Showing_;
        /// <summary>
        /// Set once by Dispose; every handler and internal entry point checks it first and throws
        /// ObjectDisposedException.
        /// </summary>
        private bool                Disposed_;
        /// <summary>
        /// Aspect of the node root passed to Show; Reset clears it.
        /// </summary>
        private IDBAspect           IDBAspect_;
        /// <summary>
        /// Localized names of the five power states, filled by BuildStrings; index j matches the
        /// j-th bit tested in PopulateUI.
        /// </summary>
        private String[]            FivePowerStatesText_;        
        // The NotifyMethod to call when the aspect is updated
    
        private readonly NotifyCCAA PowerPlayNotifyAspectValueChanges_;

        // Store a copy of the spowerplay4 information on a tree node basis
        private SPowerPlay4 SPowerPlay4_ = null;
        /// <summary>
        /// Source of all localized text for labels and tooltips; it must be set before SetupToolTip
        /// and BuildStrings run.
        /// </summary>
        private StringHolder StringHolder_;

        /// <summary>
        /// Order matters: StringHolder_ is assigned before SetupToolTip and BuildStrings read it,
        /// and InitializeComponent runs before SetupToolTip touches the picture boxes. The notify
        /// delegate is built once here, so += and -= always use the same instance.
        /// </summary>
        public PowerPlay4Form(StringHolder stringHolder)
        {
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            this.StringHolder_ = stringHolder;
            // May be null, in which case SetupToolTip adds no tooltips.
            IDBForm iDBForm = DBUI.IDBForm;
            this.Showing_ = false;
            this.PowerPlayNotifyAspectValueChanges_ = AspectValueChangesOrUpdated;
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);
            SetupToolTip(iDBForm);
            this.BuildStrings();
            this.Dock = DBUI.IDBForm.AspectUIDockStyle;
            // Stays hidden until Show(IDBTreeNodeLeaf) attaches an aspect.
            this.Hide();            // initially hidden
        }

        /// <summary>
        /// Subscribes to the aspect's ValueChanges and sets Showing_. A second connect without a
        /// disconnect in between throws.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (!this.Showing_)
            {
                this.Showing_ = true;
                myIDBAspect.ValueChanges += this.PowerPlayNotifyAspectValueChanges_;
            } else {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Reverses DBAspectConnect. It throws when the control is not subscribed, so callers check
        /// Showing_ first, as Reset does.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (this.Showing_)
            {
                this.Showing_ = false;
                myIDBAspect.ValueChanges -= this.PowerPlayNotifyAspectValueChanges_;
            }
            else 
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        // this function is called when the aspect has changed or has been fetched
        private void AspectValueChangesOrUpdated(INamed sender, SCCAA newSCCAA)
        {
            SAspect sAspect = newSCCAA as SAspect;

            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (sAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            if (this.Showing_)
            {
                this.Populate(sAspect);
            }
        }

        /// <summary>
        /// Hides the control, forgets the snapshot and detaches from the aspect. The aspect is
        /// copied to a local before IDBAspect_ is nulled so the disconnect can still unsubscribe
        /// from it. The Showing_ check lets Dispose call Reset on a control that was never shown
        /// without throwing.
        /// </summary>
        private void Reset()
        {
            this.Hide();
            this.SPowerPlay4_ = null; 
            IDBAspect IDBAspect = this.IDBAspect_;
            this.IDBAspect_ = null;
            if (this.Showing_)
            {
                DBAspectDisconnect(IDBAspect);
            }           
        }

        /// <summary>
        /// Accepts only SPowerPlay4 payloads. The IsNewerThan check keeps an older or repeated
        /// notification from overwriting a newer stored snapshot.
        /// </summary>
        private void Populate(SAspect newSAspect)
        {
            // Assume USER's have the right arguments, and check for developer error only
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            SPowerPlay4 newSPowerPlay4Aspect = newSAspect as SPowerPlay4;
            if (newSPowerPlay4Aspect == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSPowerPlay4Aspect");
            }
            if (newSPowerPlay4Aspect == null)
            {
                LogMessages.LogError("Invalid SPowerPlay4Aspect");
                return;
            }
            // only repopulate if the sPowerPlay is newer than the currently stored SPowerPlay4
            if (newSPowerPlay4Aspect.IsNewerThan(this.SPowerPlay4_))
            {
                // Stored before PopulateUI because PopulateUI and the edit handlers all read
                // SPowerPlay4_.
                this.SPowerPlay4_ = newSPowerPlay4Aspect;
                PopulateUI();
            }
        }

        /// <summary>
        /// Takes the aspect from the node's root, shows the control, then subscribes. Controls are
        /// filled only when ValueChanges fires later. Calling Show twice without Hide throws in
        /// DBAspectConnect.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);            
            }
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            this.IDBAspect_ = nodeToShow.Root.IDBAspect;
            this.Show();
            DBAspectConnect(this.IDBAspect_);
        }

        /// <summary>
        /// The node is only null-checked; Reset decides what to detach from.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToShow)
        {
            // Assume USER's have the right arguments, and check for developer error only
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);            
            }
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            this.Reset();
        }

        /// <summary>
        /// Does nothing unless the control is showing and holds a snapshot. When the snapshot's
        /// IAspect is also an IPowerPlay4Aspect, defaults are requested from that aspect; any other
        /// aspect type is ignored.
        /// </summary>
        internal void SetDefaults()
        {
            // Assume USER's have the right arguments, and check for developer error only
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);            
            }
            if (this.Showing_ && this.SPowerPlay4_ != null)
            {
                IPowerPlay4Aspect iPowerPlayAspect = this.SPowerPlay4_.IAspect as IPowerPlay4Aspect;
                if (iPowerPlayAspect != null)
                {
                    iPowerPlayAspect.SetDefaults();
                }
            }
        }

        // Function to create item tooltips
        internal void SetupToolTip(IDBForm iDBForm)
        {
            PictureBox myPictureBox = this.pbPluggedIn;
            (myPictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);
            myPictureBox = this.pbBattery;
            (myPictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);

            //if dbForm is being passed in then we can set the tooltips right away, if not we need to wait until its passed in
            if (iDBForm != null)
            {
                iDBForm.AddToolTip(this.cbPluggedIn, this.StringHolder_.lblstrTTtbPluggedIn.Text);
                iDBForm.AddToolTip(this.cbBattery, this.StringHolder_.lblstrTTtbBattery.Text);
                iDBForm.AddToolTip(this.cbEnablePowerPlay, this.StringHolder_.lblstrTTcbEnablePowerPlay.Text);
                iDBForm.AddToolTip(this.cbAllowColorDepthReduction, this.StringHolder_.lblstrTTcbAllowColorDepthReduction.Text);
                iDBForm.AddToolTip(this.cbAllowRefreshRateReduction, this.StringHolder_.lblstrTTcbAllowRefreshRateReduction.Text);
                iDBForm.AddToolTip(this.cbEnableVariBright, this.StringHolder_.lblstrTTcbEnableVariBright.Text);
                iDBForm.AddToolTip(this.tbVariBright, this.StringHolder_.lblstrTTtbVariBright.Text);
            }
        }

        /// <summary>
        /// Order 0 to 4 runs from optimal battery life to maximum performance, which is the order
        /// of the bits PopulateUI tests.
        /// </summary>
        private void BuildStrings()
        {
            this.FivePowerStatesText_ = new String[PowerPlay4Form.MAX_POWER_SETTINGS];
            this.FivePowerStatesText_[0] = this.StringHolder_.lblstrOptimalBatteryLife.Text;
            this.FivePowerStatesText_[1] = this.StringHolder_.lblstrHighBatteryLife.Text;
            this.FivePowerStatesText_[2] = this.StringHolder_.lblstrBalanced.Text;
            this.FivePowerStatesText_[3] = this.StringHolder_.lblstrHighPerformance.Text;
            this.FivePowerStatesText_[4] = this.StringHolder_.lblstrMaxlPerformance.Text;
        }
        /// <summary>
        /// Rebuilds every control from SPowerPlay4_, which must be non-null. Setting values here
        /// does not raise the Click or SelectionChangeCommitted handlers, so populating sends
        /// nothing back through Put.
        /// </summary>
        private void PopulateUI()
        {
            if (this.SPowerPlay4_.PluggedIn.VisibleToPRIRETIA)
            {
                int numOfStatesEnabled;
                int j;
                // Cleared first so that a repeated populate does not duplicate entries.
                this.cbPluggedIn.Items.Clear();
                // Plug state
                numOfStatesEnabled = 32;
                for (j = 0; j < PowerPlay4Form.MAX_POWER_SETTINGS; ++j)
                {
                    if ((this.SPowerPlay4_.PluggedIn.NumOfStatesEnabled.Current & numOfStatesEnabled) != 0)
                    {
                        this.cbPluggedIn.Items.Add(FivePowerStatesText_[j]);
                    }
                    numOfStatesEnabled >>= 1;
                }       
            }
            if (this.SPowerPlay4_.HighBattery.VisibleToPRIRETIA)
            {
                Int32 numOfStatesEnabled;
                Int32 j;
                this.cbBattery.Items.Clear();
                // Battery state
                numOfStatesEnabled = 32;
                for (j = 0; j < PowerPlay4Form.MAX_POWER_SETTINGS; ++j)
                {
                    if ((this.SPowerPlay4_.HighBattery.NumOfStatesEnabled.Current & numOfStatesEnabled) != 0)
                    {
                        this.cbBattery.Items.Add(FivePowerStatesText_[j]);
                    }
                    numOfStatesEnabled >>= 1;
                }                
            }
            //if the power setting indices are not empty, fill up their contents from the item spec
            // Plug state
            if (this.SPowerPlay4_.PluggedIn.VisibleToPRIRETIA)
            {
                // SelectedIndex is a position in the filtered list just built, not in the
                // five-entry text array. With the 42 example, Requested = 1 selects the Balanced
                // entry.
                this.cbPluggedIn.SelectedIndex = this.SPowerPlay4_.PluggedIn.PreferredSetting.Requested;
            }
            // Battery state
            if (this.SPowerPlay4_.HighBattery.VisibleToPRIRETIA)
            {
                this.cbBattery.SelectedIndex = this.SPowerPlay4_.HighBattery.PreferredSetting.Requested;
            }
            // Visibility and value come from separate fields: a hidden check box still carries the
            // requested state.
            this.cbEnablePowerPlay.Visible = this.SPowerPlay4_.PowerPlayEnabled.VisibleToPRIRETIA;
            this.cbEnablePowerPlay.Checked = this.SPowerPlay4_.PowerPlayEnabled.enabled.Requested;

            // options
            this.cbAllowColorDepthReduction.Visible = this.SPowerPlay4_.Options[0].VisibleToPRIRETIA;
            // Options[0] drives color depth reduction and Options[1] drives refresh rate
            // reduction; cb_Click writes back to the same indices.
            this.cbAllowColorDepthReduction.Checked = this.SPowerPlay4_.Options[0].OptionEnabled.Requested;
            this.cbAllowRefreshRateReduction.Visible = this.SPowerPlay4_.Options[1].VisibleToPRIRETIA;
            this.cbAllowRefreshRateReduction.Checked = this.SPowerPlay4_.Options[1].OptionEnabled.Requested;
            // show the active source
            if (this.SPowerPlay4_.PluggedIn.ActivePowerSource.Current)
            {
                this.lblPowerSourceValue.Text = this.StringHolder_.lblstrPluggedIn.Text;
                this.pbPowerSource.Image = this.pbPluggedIn.Image;
            }
            else if (this.SPowerPlay4_.HighBattery.ActivePowerSource.Current)
            {
                this.lblPowerSourceValue.Text = this.StringHolder_.lblstrBattery.Text;
                // The picture is taken from the hidden battery picture box, whose yellow was made
                // transparent in SetupToolTip.
                this.pbPowerSource.Image = this.pbBattery.Image;                
            }

            // display the system battery level
            this.lblBatteryLevel.Enabled = true;
            // The value -1 means no system battery, so the not-connected text replaces the number
            // and the percent sign is hidden.
            if (PowerPlay4Form.NO_SYSTEM_BATTERY == this.SPowerPlay4_.HighBattery.BatteryLevel.Current)
            {
                this.lblBatteyLevelValue.Text = this.StringHolder_.lblstrNotConnected.Text;
                this.lblstrPercentageSymbol.Visible = false;
                
                // Hebrew: In case of 'not connected', we want to override graphic or text mirroring
                this.lblBatteyLevelValue.RightToLeft = RightToLeft.No;
            }
            else
            {
                // Any other level is shown as its plain integer followed by the separate
                // percent-sign label.
                this.lblBatteyLevelValue.Text = this.SPowerPlay4_.HighBattery.BatteryLevel.Current.ToString();
                this.lblstrPercentageSymbol.Visible = true;
                this.lblBatteyLevelValue.RightToLeft = RightToLeft.Yes;
            }

            // varibright
            this.cbEnableVariBright.Visible = this.SPowerPlay4_.VariBright.VisibleToPRIRETIA;
            this.cbEnableVariBright.Checked = this.SPowerPlay4_.VariBright.OptionEnabled.Requested;
            // varibright levels
            if (2 <= this.SPowerPlay4_.VariBright.OptionVersion.Current)
            {
                this.tbVariBright.Visible = this.cbEnableVariBright.Visible;
                // The trackbar is usable only when VariBright is both checked and enabled; the two
                // labels follow the trackbar's state.
                this.tbVariBright.Enabled = this.cbEnableVariBright.Checked && this.cbEnableVariBright.Enabled;
                this.lblVariBrightQuality.Visible = this.tbVariBright.Visible;
                this.lblVariBrightQuality.Enabled = this.tbVariBright.Enabled;
                this.lblVariBrightBattery.Visible = this.tbVariBright.Visible;
                this.lblVariBrightBattery.Enabled = this.tbVariBright.Enabled;

                // Minimum and Maximum are set before Value, because TrackBar throws when Value
                // falls outside its current range.
                this.tbVariBright.Minimum = this.SPowerPlay4_.VariBright.OptionLevel.Device_MIN_VALUE;
                this.tbVariBright.Maximum = this.SPowerPlay4_.VariBright.OptionLevel.Device_MAX_VALUE;
                this.tbVariBright.TickFrequency = this.SPowerPlay4_.VariBright.OptionLevel.Step;
                // Both change sizes equal the device step, so a key press or page move jumps one
                // tick. For example, with Step 2, an arrow key moves the value by 2.
                this.tbVariBright.LargeChange = this.tbVariBright.TickFrequency;
                this.tbVariBright.SmallChange = this.tbVariBright.TickFrequency;
                this.tbVariBright.Value = this.SPowerPlay4_.VariBright.OptionLevel.Requested;
                // set invisible of default varibright system battery level 
                this.lblBatteyLevelValue.Visible = false;
                this.lblstrPercentageSymbol.Visible = false;
                this.lblBatteryLevel.Visible = false;
                // move power source up
                Point controlPoint = new Point();
                // The power-source row is placed 23 pixels below the group box's top, keeping each
                // control's own X.
                controlPoint.Y = this.gbPowerPlaySettings.Location.Y + 23;
                controlPoint.X = this.lblPowerSourceValue.Location.X;
                this.lblPowerSourceValue.Location = controlPoint;
                controlPoint.X = this.lblPowerSource.Location.X;
                this.lblPowerSource.Location = controlPoint;
                controlPoint.X = this.pbPowerSource.Location.X;
                this.pbPowerSource.Location = controlPoint;
            }

            // Run last so the enabled state matches PowerPlayEnabled after all values above have
            // been set.
            EnablePowerPlayControls();
        }

        /// <summary>
        /// Dispatches on the control's Name, so the case strings must match the designer names.
        /// Every click, including the default case, ends with a Put of the whole snapshot. It
        /// relies on PopulateUI having stored a snapshot first.
        /// </summary>
        private void cb_Click(object sender, EventArgs e)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            CheckBox myCheckBox = (CheckBox)sender;

            switch (myCheckBox.Name)
            {
                case "cbEnablePowerPlay":
                    this.SPowerPlay4_.PowerPlayEnabled.enabled.Requested = myCheckBox.Checked;
                    // Turning PowerPlay on or off greys or ungreys every dependent control at
                    // once.
                    EnablePowerPlayControls();
                    break;
                case "cbAllowColorDepthReduction":
                    this.SPowerPlay4_.Options[0].OptionEnabled.Requested = myCheckBox.Checked;
                    break;
                case "cbAllowRefreshRateReduction":
                    this.SPowerPlay4_.Options[1].OptionEnabled.Requested = myCheckBox.Checked;
                    break;
                case "cbEnableVariBright":
                    this.SPowerPlay4_.VariBright.OptionEnabled.Requested = myCheckBox.Checked;
                    // varibright levels
                    if (2 <= this.SPowerPlay4_.VariBright.OptionVersion.Current)
                    {
                        this.tbVariBright.Enabled = this.cbEnableVariBright.Checked && this.cbEnableVariBright.Enabled;                            
                        this.lblVariBrightQuality.Enabled = this.tbVariBright.Enabled;
                        this.lblVariBrightBattery.Enabled = this.tbVariBright.Enabled;                            
                    }
                    break;
                default:
                    // don't do anything
                    break;
            }
            // update the whole SPowerPlay4Aspect
            this.SPowerPlay4_.IAspect.Put(this.SPowerPlay4_);
        }

        /// <summary>
        /// Enabling or disabling PowerPlay greys out every dependent control but leaves its value
        /// unchanged. Visibility follows each source's VisibleToPRIRETIA flag.
        /// </summary>
        private void EnablePowerPlayControls()
        {
            if (this.SPowerPlay4_ != null)
            {
                Boolean powerPlayEnabled = this.SPowerPlay4_.PowerPlayEnabled.enabled.Requested;

                this.cbPluggedIn.Enabled = powerPlayEnabled;
                this.cbBattery.Enabled = powerPlayEnabled;

                // Enabled and Visible are set separately: PowerPlayEnabled greys the combo boxes,
                // while each source's flag decides whether its combo box, picture and label
                // appear.
                Boolean iVisible = this.SPowerPlay4_.PluggedIn.VisibleToPRIRETIA;
                this.cbPluggedIn.Visible = iVisible;
                this.pbPluggedIn.Visible = iVisible;
                this.lblPluggedIn.Visible = iVisible;

                iVisible = this.SPowerPlay4_.HighBattery.VisibleToPRIRETIA;
                this.cbBattery.Visible = iVisible;
                this.pbBattery.Visible = iVisible;
                this.lblBattery.Visible = iVisible;

                this.cbAllowColorDepthReduction.Enabled = powerPlayEnabled;
                this.cbAllowRefreshRateReduction.Enabled = powerPlayEnabled;

                this.cbEnableVariBright.Enabled = powerPlayEnabled;
                // varibright levels, disable if the varibright is not enabled
                if (2 <= this.SPowerPlay4_.VariBright.OptionVersion.Current)
                {
                    // The trackbar needs both conditions, so disabling PowerPlay also disables the
                    // trackbar even when VariBright is checked.
                    this.tbVariBright.Enabled = this.cbEnableVariBright.Checked && this.cbEnableVariBright.Enabled;                        
                    this.lblVariBrightQuality.Enabled = this.tbVariBright.Enabled;
                    this.lblVariBrightBattery.Enabled = this.tbVariBright.Enabled;
                }
            }
        }
        /// <summary>
        /// SelectionChangeCommitted fires only for user changes, so the SelectedIndex assignments
        /// in PopulateUI do not reach this handler. The stored index is the position in the
        /// filtered list.
        /// </summary>
        private void cbPowerSettings_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            ComboBox myComboBox = (ComboBox)sender;

            switch (myComboBox.Name)
            {
                case "cbPluggedIn":
                    this.SPowerPlay4_.PluggedIn.PreferredSetting.Requested = myComboBox.SelectedIndex;
                    break;
                case "cbBattery":
                    this.SPowerPlay4_.HighBattery.PreferredSetting.Requested = myComboBox.SelectedIndex;
                    break;
                default:
                    // don't do anything
                    break;
            }
            // update the whole SPowerPlay4Aspect
            this.SPowerPlay4_.IAspect.Put(this.SPowerPlay4_);
        }

        /// <summary>
        /// Scroll fires for both mouse and keyboard moves, including every step of a drag, so each
        /// step sends a Put.
        /// </summary>
        private void tbVariBright_Scroll(object sender, EventArgs e)
        {
            SetVariBrightLevelValue(this.tbVariBright.Value);
        }

        /// <summary>
        /// Sends the final position again when the mouse is released.
        /// </summary>
        private void tbVariBright_MouseUp(object sender, MouseEventArgs e)
        {
            SetVariBrightLevelValue(this.tbVariBright.Value);
        }

        /// <summary>
        /// Sends the final position again after one of the navigation keys is released; other keys
        /// send nothing from here.
        /// </summary>
        private void tbVariBright_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || 
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || 
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                SetVariBrightLevelValue(this.tbVariBright.Value);
            }
        }

        /// <summary>
        /// Skips the write when there is no snapshot or the VariBright version is below 2. Any
        /// exception from Put is logged instead of escaping into the UI event loop.
        /// </summary>
        private void SetVariBrightLevelValue(int val_)
        {
            try
            {
                if (this.SPowerPlay4_ != null)
                {
                    if (2 <= this.SPowerPlay4_.VariBright.OptionVersion.Current)
                    {
                        this.SPowerPlay4_.VariBright.OptionLevel.Requested = val_;
                        // update the whole SPowerPlay4Aspect
                        this.SPowerPlay4_.IAspect.Put(this.SPowerPlay4_);
                    }
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// Disposed_ is set first so a second call does nothing. Reset unsubscribes from the aspect
        /// before the child components go, and the base class is disposed even if Reset throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.Disposed_)
            {
                this.Disposed_ = true;
                try
                {
                    if (disposing)
                    {
                        this.Reset();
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPlay4Form));
            this.lblstrPercentageSymbol = new System.Windows.Forms.Label();
            this.pbPowerSource = new System.Windows.Forms.PictureBox();
            this.lblBatteyLevelValue = new System.Windows.Forms.Label();
            this.lblBatteryLevel = new System.Windows.Forms.Label();
            this.lblPowerSource = new System.Windows.Forms.Label();
            this.gbPowerPlaySettings = new System.Windows.Forms.GroupBox();
            this.lblVariBrightQuality = new System.Windows.Forms.Label();
            this.lblVariBrightBattery = new System.Windows.Forms.Label();
            this.tbVariBright = new System.Windows.Forms.TrackBar();
            this.lblPowerSourceValue = new System.Windows.Forms.Label();
            this.cbBattery = new System.Windows.Forms.ComboBox();
            this.cbPluggedIn = new System.Windows.Forms.ComboBox();
            this.cbEnableVariBright = new System.Windows.Forms.CheckBox();
            this.cbAllowRefreshRateReduction = new System.Windows.Forms.CheckBox();
            this.lblSettingSeperator = new System.Windows.Forms.Label();
            this.cbAllowColorDepthReduction = new System.Windows.Forms.CheckBox();
            this.cbEnablePowerPlay = new System.Windows.Forms.CheckBox();
            this.lblBattery = new System.Windows.Forms.Label();
            this.lblPluggedIn = new System.Windows.Forms.Label();
            this.pbBattery = new System.Windows.Forms.PictureBox();
            this.pbPluggedIn = new System.Windows.Forms.PictureBox();
            this.lblPreferedSetting = new System.Windows.Forms.Label();
            this.lblPowerSourceSelection = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ppToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbPowerSource)).BeginInit();
            this.gbPowerPlaySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbVariBright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBattery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPluggedIn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrPercentageSymbol
            // 
            this.lblstrPercentageSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrPercentageSymbol, "lblstrPercentageSymbol");
            this.lblstrPercentageSymbol.Name = "lblstrPercentageSymbol";
            // 
            // pbPowerSource
            // 
            resources.ApplyResources(this.pbPowerSource, "pbPowerSource");
            this.pbPowerSource.Name = "pbPowerSource";
            this.pbPowerSource.TabStop = false;
            // 
            // lblBatteyLevelValue
            // 
            resources.ApplyResources(this.lblBatteyLevelValue, "lblBatteyLevelValue");
            this.lblBatteyLevelValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBatteyLevelValue.Name = "lblBatteyLevelValue";
            // 
            // lblBatteryLevel
            // 
            this.lblBatteryLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblBatteryLevel, "lblBatteryLevel");
            this.lblBatteryLevel.Name = "lblBatteryLevel";
            // 
            // lblPowerSource
            // 
            this.lblPowerSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPowerSource, "lblPowerSource");
            this.lblPowerSource.Name = "lblPowerSource";
            // 
            // gbPowerPlaySettings
            // 
            this.gbPowerPlaySettings.Controls.Add(this.lblVariBrightQuality);
            this.gbPowerPlaySettings.Controls.Add(this.lblVariBrightBattery);
            this.gbPowerPlaySettings.Controls.Add(this.tbVariBright);
            this.gbPowerPlaySettings.Controls.Add(this.lblPowerSourceValue);
            this.gbPowerPlaySettings.Controls.Add(this.cbBattery);
            this.gbPowerPlaySettings.Controls.Add(this.cbPluggedIn);
            this.gbPowerPlaySettings.Controls.Add(this.pbPowerSource);
            this.gbPowerPlaySettings.Controls.Add(this.lblstrPercentageSymbol);
            this.gbPowerPlaySettings.Controls.Add(this.cbEnableVariBright);
            this.gbPowerPlaySettings.Controls.Add(this.lblPowerSource);
            this.gbPowerPlaySettings.Controls.Add(this.cbAllowRefreshRateReduction);
            this.gbPowerPlaySettings.Controls.Add(this.lblBatteryLevel);
            this.gbPowerPlaySettings.Controls.Add(this.lblBatteyLevelValue);
            this.gbPowerPlaySettings.Controls.Add(this.lblSettingSeperator);
            this.gbPowerPlaySettings.Controls.Add(this.cbAllowColorDepthReduction);
            this.gbPowerPlaySettings.Controls.Add(this.cbEnablePowerPlay);
            this.gbPowerPlaySettings.Controls.Add(this.lblBattery);
            this.gbPowerPlaySettings.Controls.Add(this.lblPluggedIn);
            this.gbPowerPlaySettings.Controls.Add(this.pbBattery);
            this.gbPowerPlaySettings.Controls.Add(this.pbPluggedIn);
            this.gbPowerPlaySettings.Controls.Add(this.lblPreferedSetting);
            this.gbPowerPlaySettings.Controls.Add(this.lblPowerSourceSelection);
            this.gbPowerPlaySettings.Controls.Add(this.lblDescription);
            this.gbPowerPlaySettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbPowerPlaySettings, "gbPowerPlaySettings");
            this.gbPowerPlaySettings.Name = "gbPowerPlaySettings";
            this.gbPowerPlaySettings.TabStop = false;
            // 
            // lblVariBrightQuality
            // 
            this.lblVariBrightQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVariBrightQuality, "lblVariBrightQuality");
            this.lblVariBrightQuality.Name = "lblVariBrightQuality";
            // 
            // lblVariBrightBattery
            // 
            this.lblVariBrightBattery.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVariBrightBattery, "lblVariBrightBattery");
            this.lblVariBrightBattery.Name = "lblVariBrightBattery";
            // 
            // tbVariBright
            // 
            resources.ApplyResources(this.tbVariBright, "tbVariBright");
            this.tbVariBright.Maximum = 5;
            this.tbVariBright.Name = "tbVariBright";
            this.tbVariBright.Scroll += new System.EventHandler(this.tbVariBright_Scroll);
            this.tbVariBright.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbVariBright_KeyUp);
            this.tbVariBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbVariBright_MouseUp);
            // 
            // lblPowerSourceValue
            // 
            this.lblPowerSourceValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPowerSourceValue, "lblPowerSourceValue");
            this.lblPowerSourceValue.Name = "lblPowerSourceValue";
            // 
            // cbBattery
            // 
            resources.ApplyResources(this.cbBattery, "cbBattery");
            this.cbBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBattery.FormattingEnabled = true;
            this.cbBattery.Name = "cbBattery";
            this.cbBattery.SelectionChangeCommitted += new System.EventHandler(this.cbPowerSettings_SelectionChangeCommitted);
            // 
            // cbPluggedIn
            // 
            resources.ApplyResources(this.cbPluggedIn, "cbPluggedIn");
            this.cbPluggedIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPluggedIn.FormattingEnabled = true;
            this.cbPluggedIn.Name = "cbPluggedIn";
            this.cbPluggedIn.SelectionChangeCommitted += new System.EventHandler(this.cbPowerSettings_SelectionChangeCommitted);
            // 
            // cbEnableVariBright
            // 
            resources.ApplyResources(this.cbEnableVariBright, "cbEnableVariBright");
            this.cbEnableVariBright.Name = "cbEnableVariBright";
            this.cbEnableVariBright.Click += new System.EventHandler(this.cb_Click);
            // 
            // cbAllowRefreshRateReduction
            // 
            resources.ApplyResources(this.cbAllowRefreshRateReduction, "cbAllowRefreshRateReduction");
            this.cbAllowRefreshRateReduction.Name = "cbAllowRefreshRateReduction";
            this.cbAllowRefreshRateReduction.Click += new System.EventHandler(this.cb_Click);
            // 
            // lblSettingSeperator
            // 
            this.lblSettingSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSettingSeperator, "lblSettingSeperator");
            this.lblSettingSeperator.Name = "lblSettingSeperator";
            // 
            // cbAllowColorDepthReduction
            // 
            resources.ApplyResources(this.cbAllowColorDepthReduction, "cbAllowColorDepthReduction");
            this.cbAllowColorDepthReduction.Name = "cbAllowColorDepthReduction";
            this.cbAllowColorDepthReduction.Click += new System.EventHandler(this.cb_Click);
            // 
            // cbEnablePowerPlay
            // 
            resources.ApplyResources(this.cbEnablePowerPlay, "cbEnablePowerPlay");
            this.cbEnablePowerPlay.Name = "cbEnablePowerPlay";
            this.cbEnablePowerPlay.Click += new System.EventHandler(this.cb_Click);
            // 
            // lblBattery
            // 
            this.lblBattery.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblBattery, "lblBattery");
            this.lblBattery.Name = "lblBattery";
            // 
            // lblPluggedIn
            // 
            this.lblPluggedIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPluggedIn, "lblPluggedIn");
            this.lblPluggedIn.Name = "lblPluggedIn";
            // 
            // pbBattery
            // 
            resources.ApplyResources(this.pbBattery, "pbBattery");
            this.pbBattery.Name = "pbBattery";
            this.pbBattery.TabStop = false;
            // 
            // pbPluggedIn
            // 
            resources.ApplyResources(this.pbPluggedIn, "pbPluggedIn");
            this.pbPluggedIn.Name = "pbPluggedIn";
            this.pbPluggedIn.TabStop = false;
            // 
            // lblPreferedSetting
            // 
            this.lblPreferedSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPreferedSetting, "lblPreferedSetting");
            this.lblPreferedSetting.Name = "lblPreferedSetting";
            // 
            // lblPowerSourceSelection
            // 
            this.lblPowerSourceSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPowerSourceSelection, "lblPowerSourceSelection");
            this.lblPowerSourceSelection.Name = "lblPowerSourceSelection";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // PowerPlay4Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbPowerPlaySettings);
            this.Name = "PowerPlay4Form";
            ((System.ComponentModel.ISupportInitialize)(this.pbPowerSource)).EndInit();
            this.gbPowerPlaySettings.ResumeLayout(false);
            this.gbPowerPlaySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbVariBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBattery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPluggedIn)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lblBattery;
        private System.Windows.Forms.Label lblPluggedIn;
        private System.Windows.Forms.Label lblPreferedSetting;
        private System.Windows.Forms.Label lblBatteyLevelValue;
        private System.Windows.Forms.Label lblBatteryLevel;
        private System.Windows.Forms.Label lblPowerSource;
        /// <summary>
        /// Internal picture boxes whose images are copied into pbPowerSource by PopulateUI.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbBattery;
        internal System.Windows.Forms.PictureBox pbPluggedIn;
        /// <summary>
        /// Its image is replaced at runtime with the plugged-in or battery image, depending on the
        /// active source.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbPowerSource;
        private System.Windows.Forms.GroupBox gbPowerPlaySettings;
        private System.Windows.Forms.CheckBox cbAllowColorDepthReduction;
        private System.Windows.Forms.CheckBox cbEnablePowerPlay;
        private System.Windows.Forms.Label lblPowerSourceSelection;
        private System.Windows.Forms.ToolTip ppToolTip;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSettingSeperator;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbAllowRefreshRateReduction;
        private System.Windows.Forms.Label lblstrPercentageSymbol;
        private System.Windows.Forms.CheckBox cbEnableVariBright;
        /// <summary>
        /// Both combo boxes share cbPowerSettings_SelectionChangeCommitted and are told apart by
        /// Name.
        /// </summary>
        private ComboBox cbBattery;
        private ComboBox cbPluggedIn;
        internal Label lblPowerSourceValue;
        /// <summary>
        /// The designer Maximum of 5 is replaced by the device range in PopulateUI when the
        /// VariBright option version is 2 or higher.
        /// </summary>
        private TrackBar tbVariBright;
        private Label lblVariBrightBattery;
        private Label lblVariBrightQuality;
        internal bool Refreshed = false;
    }
}
