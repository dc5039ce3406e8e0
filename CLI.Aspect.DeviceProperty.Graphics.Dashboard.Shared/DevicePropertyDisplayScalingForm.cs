/*
 * A WinForms user control that shows and edits a display's underscan/overscan scaling and a "use
 * scaling values" checkbox for a DFP or CV device. It works from a cached SCCAA snapshot taken
 * from the dashboard aspect. The host calls Show(page) to cache the aspect's SAspect and its
 * feature objects, fill the controls and subscribe to ValueChanges. Hide(page) calls Reset, which
 * hides the control, drops the cached objects and unsubscribes. User edits write into a cached
 * feature's Requested value and send the snapshot with ICCAA.Put. Incoming notifications replace
 * the cache only when newer, and the ChangingValues and notified flags keep a slider drag from
 * being overwritten and throttle its Puts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    public sealed partial class DevicePropertyDisplayScalingForm
      : System.Windows.Forms.UserControl
      , CLI.Component.Dashboard.Shared.IDBPageForm
    {
        /// <summary>
        /// Used as the object name in every ObjectDisposedException this control throws.
        /// </summary>
        private static readonly string FORM_NAME = "DevicePropertyDisplayScalingForm";
        /// <summary>
        /// Bound once in the constructor to AspectValueChanges, so the same delegate instance is
        /// used for += in DBAspectConnect and -= in DBAspectDisconnect, and the unsubscription
        /// removes exactly the handler that was added.
        /// </summary>
        private readonly CLI.Foundation.NotifyCCAA DeviceNotifyAspectValueChanges;

        /// <summary>
        /// Set by Show and cleared by Reset; it supplies the SAspect snapshot and the ValueChanges
        /// event.
        /// </summary>
        private CLI.Component.Dashboard.Shared.IDBAspect iDBAspect;
        /// <summary>
        /// Cached snapshot; the feature objects below are read from it, and every edit is sent by
        /// passing this same snapshot to its ICCAA.Put.
        /// </summary>
        private CLI.Foundation.SCCAA sCCAA;
        private UnderscanScaling_Feature underscanScaling;
        private CustomizedSettings_Feature customizedSettings;
        private DeviceInfo deviceInfo;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect; SetDefaults and incoming
        /// notifications do nothing while it is false.
        /// </summary>
        private bool Showing;
        /// <summary>
        /// True from a trackbar mouse or key down until the matching up; while set, incoming
        /// notifications refresh only the Default button and leave the slider alone.
        /// </summary>
        private bool ChangingValues;
        private bool disposed;
        /// <summary>
        /// Starts true; each Put from Scroll clears it, and it is set again only when a newer
        /// notification arrives with the display enabled, so a drag sends at most one Scroll Put
        /// per notification received.
        /// </summary>
        private bool notified;
        /// <summary>
        /// Copied from the snapshot in Show; when true the disconnected panel is never shown and
        /// the controls are filled whatever the display state.
        /// </summary>
        private bool nullDriver;
        /// <summary>
        /// Selects the DFP or CV tooltip, label text and picture in CreateStringHolder.
        /// </summary>
        private DeviceTypes CurrentDeviceType;

        private CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel myViewModel_;

        private StringHolder _StringHolder;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnected;
        private System.Windows.Forms.GroupBox groupBoxScalingOptions;
        private System.Windows.Forms.TrackBar trackBarUnderscanScaling;
        private System.Windows.Forms.Label lblUnderscan;
        private System.Windows.Forms.Label lblOverscan;
        private System.Windows.Forms.Label lblUnderscanScale;
        private System.Windows.Forms.Label lblOverscanScale;
        private System.Windows.Forms.PictureBox pbDevice;
        private System.Windows.Forms.Label lblScalingValues;
        private System.Windows.Forms.CheckBox checkBoxUseScalingValues;

        /// <summary>
        /// Lazily creates the holder on first read; assigning null disposes the current holder,
        /// which Dispose relies on.
        /// </summary>
        private StringHolder stringHolder
        {
            get
            {
                if (_StringHolder == null)
                {
                    _StringHolder = new StringHolder();
                }

                if (_StringHolder == null)
                {
                    LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("_StringHolder");
                }

                return _StringHolder;
            }
            set
            {
                if (value == null
                  && _StringHolder != null)
                {
                    _StringHolder.Dispose();
                }

                _StringHolder = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run before InitEvents, because the event wiring needs the
        /// trackbar and checkbox to exist.
        /// </summary>
        public DevicePropertyDisplayScalingForm(DeviceTypes CurrentDeviceType_, CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel viewModel_)
          : base()
        {
            InitializeComponent();

            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.Showing = false;
            this.disposed = false;
            this.ChangingValues = false;
            // Starts true so the first Scroll of the first drag can send a value.
            this.notified = true;

            this.CurrentDeviceType = CurrentDeviceType_;
            this.myViewModel_ = viewModel_;

            this.DeviceNotifyAspectValueChanges = this.AspectValueChanges;

            this.InitEvents();

            // The control stays hidden until a host calls Show with a page.
            this.Hide();
        }

        /// <summary>
        /// Order matters: the cache must be filled before NullDriver is read and before PopulateUI
        /// reads deviceInfo and the features, and the connection is made last. A second Show
        /// without an intervening Hide re-caches and repopulates, then fails in DBAspectConnect.
        /// </summary>
        public void Show(CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (pageToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Reapplies the device-specific tooltip, label text and picture on every Show.
            this.CreateStringHolder();
            this.iDBAspect = pageToShow.IDBAspect;
            this.UpdateCashedValues();
            this.nullDriver = this.sCCAA.NullDriver;

            this.Show();
            this.PopulateUI();
            this.DBAspectConnect(this.iDBAspect);
        }

        /// <summary>
        /// The page being hidden is ignored; this just forwards to the single-page overload.
        /// </summary>
        public void Show(CLI.Component.Dashboard.Shared.IDBTreePage pageToShow, CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
            this.Show(pageToShow);
        }

        public void Hide(CLI.Component.Dashboard.Shared.IDBTreePage pageToHide)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (pageToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            this.Reset();
        }

        /// <summary>
        /// The page being shown is ignored; this just forwards to the single-page overload.
        /// </summary>
        public void Hide(CLI.Component.Dashboard.Shared.IDBTreePage pageToHide, CLI.Component.Dashboard.Shared.IDBTreePage pageToShow)
        {
            this.Hide(pageToHide);
        }

        /// <summary>
        /// Acts only while showing and with both features cached. Otherwise the call does nothing.
        /// </summary>
        public void SetDefaults()
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            if (this.Showing
              && this.underscanScaling != null
              && this.customizedSettings != null)
            {
                // Features whose Accessible is Nobody are left unchanged. Both requested values go out
                // together in the single Put below.
                if (this.underscanScaling.Usability.Accessible != CLI.Foundation.Privilege.Nobody)
                {
                    this.underscanScaling.UnderscanScaling.Requested =
                    this.underscanScaling.UnderscanScaling.Default;
                }
                if (this.customizedSettings.Usability.Accessible != CLI.Foundation.Privilege.Nobody)
                {
                    this.customizedSettings.Control.Requested =
                    this.customizedSettings.Control.Default;
                }

                this.sCCAA.ICCAA.Put(this.sCCAA);
            }
        }

        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Inaccessible features count as at default, and if either feature is missing the result
        /// stays true. The customized-settings check runs only when underscan is already at
        /// default. Example: underscan accessible and off default gives false without checking the
        /// other feature, and the Default button becomes enabled.
        /// </summary>
        private bool AtDefault()
        {
            bool AtDefault = true; //start as true

            if (this.underscanScaling != null
              && this.customizedSettings != null)
            {
                if (this.underscanScaling.Usability.Accessible != CLI.Foundation.Privilege.Nobody)
                {
                    AtDefault = this.underscanScaling.UnderscanScaling.AtDefault();
                }
                if (AtDefault)
                {
                    if (this.customizedSettings.Usability.Accessible != CLI.Foundation.Privilege.Nobody)
                    {
                        AtDefault = this.customizedSettings.Control.AtDefault();
                    }
                }
            }
            if (this.myViewModel_ != null)
            {
                this.myViewModel_.Default_Button_IsEnabled = !AtDefault;
            }

            return (AtDefault);
        }

        /// <summary>
        /// Subscribes once and marks the control as showing; a second connect without a disconnect
        /// is reported as an error.
        /// </summary>
        private void DBAspectConnect(CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (!this.Showing)
            {
                this.Showing = true;
                myIDBAspect.ValueChanges += this.DeviceNotifyAspectValueChanges;
            }
            else
            {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect: clears Showing and removes the same delegate instance.
        /// </summary>
        private void DBAspectDisconnect(CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (this.Showing)
            {
                this.Showing = false;
                myIDBAspect.ValueChanges -= this.DeviceNotifyAspectValueChanges;
            }
            else
            {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Shared by Hide and Dispose. It hides the control, then drops every cached object,
        /// including the view model.
        /// </summary>
        private void Reset()
        {
            this.Hide();
            this.customizedSettings = null;
            this.underscanScaling = null;
            this.deviceInfo = null;
            this.sCCAA = null;
            this.myViewModel_ = null;
            // The aspect is kept in a local before the field is cleared so the handler can still
            // be removed from it.
            CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect = this.iDBAspect;
            this.iDBAspect = null;
            // When Dispose runs after a Hide, Showing is already false, so no second disconnect is
            // attempted.
            if (this.Showing)
            {
                this.DBAspectDisconnect(myIDBAspect);
            }
        }

        /// <summary>
        /// The disposed and null checks sit outside the try and can throw to the caller. Failures
        /// while applying the snapshot are only logged. Notifications are ignored unless showing,
        /// and a snapshot not newer than the cached one is dropped.
        /// </summary>
        private void AspectValueChanges(CLI.Foundation.INamed sender, CLI.Foundation.SCCAA newSCCAA)
        {
            // The cast result is used only for the null check; the rest of the method works with
            // newSCCAA.
            CLI.Foundation.SAspect newSAspect = newSCCAA as CLI.Foundation.SAspect;

            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (this.Showing)
            {
                try
                {
                    if (newSCCAA.IsNewerThan(this.sCCAA))
                    {
                        this.UpdateCashedValues(newSCCAA);

                        if (this.iDBAspect != null) //Update IDBAspect object also
                        {
                            // Keeps the aspect's own SAspect in step with the cache.
                            this.iDBAspect.SAspect = newSCCAA as CLI.Foundation.SAspect;
                        }

                        // With the display enabled, the controls are repopulated unless a drag is
                        // in progress, and notified is re-armed so the next Scroll may send again.
                        // Otherwise PopulateUI shows the disconnected panel.
                        if (DevicePropertyState.Enabled == this.deviceInfo.DisplayState)
                        {
                            if (!this.ChangingValues)
                            {
                                this.PopulateUI();
                            }
                            else
                            {
                                // During a drag, only the Default button state is refreshed so the
                                // slider is not moved under the user.
                                this.AtDefault();   
                            }
                            this.notified = true;
                        }
                        else
                        {
                            this.PopulateUI();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Foundation.LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Without a null driver, a display state other than Enabled shows the disconnected panel
        /// and leaves the controls as they were. An enabled display, or any state with a null
        /// driver, refreshes the checkbox and slider. AtDefault always runs last, and exceptions
        /// are logged, not rethrown.
        /// </summary>
        private void PopulateUI()
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (!this.nullDriver)
                {
                    if (DevicePropertyState.Enabled != this.deviceInfo.DisplayState)
                    {
                        this.ShowDisconnectedGroupBox(true);
                    }
                    else if (DevicePropertyState.Enabled == this.deviceInfo.DisplayState)
                    {
                        this.ShowDisconnectedGroupBox(false);
                            this.UpdateUseScalingValuesCheckBox();
                            this.UpdateUnderscanScaling();
                    }
                }
                else
                {
                    this.ShowDisconnectedGroupBox(false);
                        this.UpdateUseScalingValuesCheckBox();
                        this.UpdateUnderscanScaling();
                }
                this.AtDefault();
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Feature objects are reached through interface casts on the snapshot. A snapshot lacking
        /// ISUnderscanScaling or ISCustomizedSettings gives null from "as", and the property access
        /// then throws NullReferenceException. deviceInfo also comes through ISUnderscanScaling.
        /// </summary>
        private void UpdateCashedValues()
        {
            this.sCCAA = this.iDBAspect.SAspect;
            this.underscanScaling = (this.iDBAspect.SAspect as ISUnderscanScaling).GetUnderscanScaling;
            this.customizedSettings = (this.iDBAspect.SAspect as ISCustomizedSettings).GetCustomizedSettings;
            this.deviceInfo = (this.iDBAspect.SAspect as ISUnderscanScaling).GetDeviceInfo;
        }

        /// <summary>
        /// Same as the parameterless overload but for a snapshot delivered by a notification. It
        /// does not touch iDBAspect.
        /// </summary>
        private void UpdateCashedValues(CLI.Foundation.SCCAA sCCAA_)
        {
            this.sCCAA = sCCAA_;
            this.underscanScaling = (sCCAA_ as ISUnderscanScaling).GetUnderscanScaling;
            this.customizedSettings = (sCCAA_ as ISCustomizedSettings).GetCustomizedSettings;
            this.deviceInfo = (sCCAA_ as ISUnderscanScaling).GetDeviceInfo;
        }

        /// <summary>
        /// Showing the panel disables the whole control, moves the panel to the origin and brings
        /// it in front of the scaling group. With a null driver the panel is always hidden and the
        /// control enabled.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!this.nullDriver)
                {
                    if (!bShow)
                    {
                        this.gpBoxDisconnected.Visible = false;
                        this.Enabled = true;
                    }
                    else
                    {
                        this.Enabled = false;
                        this.gpBoxDisconnected.Location = new Point(0, 0);
                        this.gpBoxDisconnected.BringToFront();
                        this.gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    this.gpBoxDisconnected.Visible = false;
                    this.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// disposed is set first, so repeated calls do nothing and the public methods throw
        /// ObjectDisposedException from then on. Reset unsubscribes from the aspect, and assigning
        /// null to stringHolder disposes the holder. base.Dispose runs in finally even if cleanup
        /// throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            if(!this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        this.Reset();
                        this.stringHolder = null;
                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// The checkbox is always visible but enabled only when the feature is active. Its tick
        /// shows the Requested value, not the current one.
        /// </summary>
        private void UpdateUseScalingValuesCheckBox()
        {
            if (this.customizedSettings.Active)
            {
                this.checkBoxUseScalingValues.Visible = true;
                this.checkBoxUseScalingValues.Enabled = true;
            }
            else
            {
                this.checkBoxUseScalingValues.Visible = true;
                this.checkBoxUseScalingValues.Enabled = false;
            }
            this.checkBoxUseScalingValues.Checked = this.customizedSettings.Control.Requested;          
        }
    
        #region Form Events
        /// <summary>
        /// A mouse drag runs MouseDown (start), Scroll (throttled Put) and MouseUp (final Put,
        /// end). Keyboard changes run KeyDown (start) and KeyUp (final Put, end).
        /// </summary>
        private void InitEvents()
        {
            this.checkBoxUseScalingValues.Click += new System.EventHandler(this.checkBoxUseScalingValues_Click);
            this.trackBarUnderscanScaling.Scroll += new System.EventHandler(this.trackBarUnderscanScaling_Scroll);
            this.trackBarUnderscanScaling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarUnderscanScaling_MouseUp);
            this.trackBarUnderscanScaling.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarUnderscanScaling_MouseDown);
            this.trackBarUnderscanScaling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackBarUnderscanScaling_KeyPress);
            this.trackBarUnderscanScaling.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarUnderscanScaling_KeyUp);
            this.trackBarUnderscanScaling.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarUnderscanScaling_KeyDown);
        }

        /// <summary>
        /// Reads the Requested value, sets UnderscanCurrent, assigns it back and sends the
        /// snapshot. Example: slider at 5 sets UnderscanCurrent to 5 and Puts once. Failures are
        /// logged.
        /// </summary>
        private void SetUnderscanScalingValue(int iValue)
        {
            try
            {
                UnderscanScaling uScaling = this.underscanScaling.UnderscanScaling.Requested;
                uScaling.UnderscanCurrent = iValue;
                this.underscanScaling.UnderscanScaling.Requested = uScaling;
                this.sCCAA.ICCAA.Put(sCCAA);
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            } 
        }

        void UnderscanScalingChangedStart()
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            this.ChangingValues = true;
        }

        /// <summary>
        /// Sends only when notified is set, then clears it, so further scrolls are skipped until a
        /// newer notification re-arms it.
        /// </summary>
        private void trackBarUnderscanScaling_Scroll(object sender_, EventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            if (this.notified)
            {
                this.SetUnderscanScalingValue(this.trackBarUnderscanScaling.Value);
                this.notified = false;
            }
        }

        /// <summary>
        /// Always sends the final slider position, ignoring notified, then ends the drag. Example:
        /// a drag from 2 to 7 Puts 3 on the first Scroll, skips 4 to 7 if no notification arrives,
        /// and Puts 7 here.
        /// </summary>
        private void trackBarUnderscanScaling_MouseUp(object sender_, MouseEventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                this.SetUnderscanScalingValue(this.trackBarUnderscanScaling.Value);
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
            this.ChangingValues = false;
        }

        /// <summary>
        /// A failure while starting the change clears ChangingValues so notifications are not
        /// blocked.
        /// </summary>
        private void trackBarUnderscanScaling_MouseDown(object sender_, MouseEventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                this.UnderscanScalingChangedStart();
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
                this.ChangingValues = false;
            }
        }

        private void trackBarUnderscanScaling_KeyPress(object sender_, KeyPressEventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                string keyChar = args_.KeyChar.ToString();
                if (keyChar == Keys.Up.ToString()
                    || keyChar == Keys.Right.ToString()
                      || keyChar == Keys.Down.ToString()
                        || keyChar == Keys.Left.ToString()
                          || keyChar == Keys.Home.ToString()
                            || keyChar == Keys.End.ToString())
                {
                    if (this.notified)
                    {
                        this.SetUnderscanScalingValue(this.trackBarUnderscanScaling.Value);
                        this.notified = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Releasing a navigation key sends the final position and ends the change, like MouseUp.
        /// </summary>
        private void trackBarUnderscanScaling_KeyUp(object sender_, KeyEventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (args_.KeyCode == Keys.Up
                    || args_.KeyCode == Keys.Right
                      || args_.KeyCode == Keys.Down
                        || args_.KeyCode == Keys.Left
                          || args_.KeyCode == Keys.Home
                            || args_.KeyCode == Keys.End)
                {
                    this.SetUnderscanScalingValue(this.trackBarUnderscanScaling.Value);
                    this.ChangingValues = false;
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Pressing a navigation key marks a change in progress so notifications do not repopulate
        /// the slider. On failure the flag is cleared.
        /// </summary>
        private void trackBarUnderscanScaling_KeyDown(object sender_, KeyEventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (args_.KeyCode == Keys.Up
                    || args_.KeyCode == Keys.Right
                      || args_.KeyCode == Keys.Down
                        || args_.KeyCode == Keys.Left
                          || args_.KeyCode == Keys.Home
                            || args_.KeyCode == Keys.End)
                {
                    this.UnderscanScalingChangedStart();
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
                this.ChangingValues = false;
            }
        }

        /// <summary>
        /// Copies the checkbox state into the Requested value and sends the snapshot. Nothing
        /// happens when the feature is not cached.
        /// </summary>
        private void checkBoxUseScalingValues_Click(object sender_, EventArgs args_)
        {
            if (this.disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (this.customizedSettings != null)
                {
                    this.customizedSettings.Control.Requested = this.checkBoxUseScalingValues.Checked ? true : false;
                    this.sCCAA.ICCAA.Put(sCCAA);

                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Uses the Requested value's range. A step of 0 is treated as non-adjustable: the slider
        /// is disabled, the scale labels are hidden and the range falls back to 0 to 1. Example:
        /// Min 0, Max 10, Current 4, Step 1 gives range 0 to 10, labels "10%" and "0%", and the
        /// thumb at 4.
        /// </summary>
        private void UpdateUnderscanScaling()
        {
            if (this.underscanScaling.Active)
            {
                this.trackBarUnderscanScaling.Visible = true;
                this.trackBarUnderscanScaling.Enabled = true;
                // The range is set before Value; TrackBar throws ArgumentOutOfRangeException for a
                // value outside its range, which PopulateUI's catch would log.
                this.trackBarUnderscanScaling.SetRange(this.underscanScaling.UnderscanScaling.Requested.UnderscanMin, this.underscanScaling.UnderscanScaling.Requested.UnderscanMax);
                {
                    UnderscanScaling uScalingRequested = this.underscanScaling.UnderscanScaling.Requested;
                    if (uScalingRequested.UnderscanStep != 0)
                    {
                        this.lblOverscan.Enabled = true;
                        this.lblUnderscan.Enabled = true;
                        this.lblUnderscanScale.Visible = true;
                        this.lblOverscanScale.Visible = true;
                        this.lblUnderscanScale.Text = this.underscanScaling.UnderscanScaling.Requested.UnderscanMax.ToString() + '%';
                        this.lblOverscanScale.Text = this.underscanScaling.UnderscanScaling.Requested.UnderscanMin.ToString() + '%';
                        this.trackBarUnderscanScaling.Value = this.underscanScaling.UnderscanScaling.Requested.UnderscanCurrent;
                    }
                    else
                    {
                        this.trackBarUnderscanScaling.Enabled = false;
                        this.lblUnderscanScale.Visible = false;
                        this.lblOverscanScale.Visible = false;

                        this.lblOverscan.Enabled = false;
                        this.lblUnderscan.Enabled = false;

                        // Matches the designer's initial Maximum of 1.
                        this.trackBarUnderscanScaling.SetRange(0, 1);
                    }
                }
            }
            else
            {
                // An inactive feature leaves the slider visible but disabled, with the same 0 to 1
                // fallback.
                this.trackBarUnderscanScaling.Visible = true;
                this.trackBarUnderscanScaling.Enabled = false;

                this.lblOverscan.Enabled = false;
                this.lblUnderscan.Enabled = false;

                this.lblUnderscanScale.Visible = false;
                this.lblOverscanScale.Visible = false;
                               
                this.trackBarUnderscanScaling.SetRange(0, 1);
            }
        }

        /// <summary>
        /// Bitmaps taken from the string holder's picture boxes; the one chosen is shown in
        /// pbDevice.
        /// </summary>
        private Bitmap bmpDevice_DFP;
        private Bitmap bmpDevice_CV;
        /// <summary>
        /// Reading stringHolder creates the holder if needed. The device type selects the checkbox
        /// tooltip, the scaling label text and the picture. The slider tooltip is the same for both
        /// types.
        /// </summary>
        private void CreateStringHolder()
        {
            bmpDevice_CV = this.stringHolder.pbDevice_CV.BackgroundImage as Bitmap;     
            bmpDevice_DFP = this.stringHolder.pbDevice_DFP.BackgroundImage as Bitmap;
            this.pbDevice.Enabled = true;
            CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(trackBarUnderscanScaling, stringHolder.lblUnderscanSliderToolTip.Text);
            if (DeviceTypes.Device_DFP == this.CurrentDeviceType)
            {
                CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(checkBoxUseScalingValues, stringHolder.lblCustSettingsCheckBoxDFPToolTip.Text);
                this.lblScalingValues.Text = stringHolder.lblScalingValuesDFPText.Text;
                this.pbDevice.Image = this.bmpDevice_DFP;
               
            }
            else if (DeviceTypes.Device_CV == this.CurrentDeviceType)
            {
                CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(checkBoxUseScalingValues, stringHolder.lblCustSettingsCheckBoxToolTip.Text);
                this.lblScalingValues.Text = stringHolder.lblScalingValuesCVText.Text;
                this.pbDevice.Image = this.bmpDevice_CV;
            }
            (this.pbDevice.Image as Bitmap).MakeTransparent(Color.Yellow);
           
        }

        /// <summary>
        /// Designer layout: controls take their placement and text from the resource file. The
        /// slider starts with range 0 to 1 and LargeChange 1. The constructor applies further
        /// resources after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertyDisplayScalingForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxScalingOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxUseScalingValues = new System.Windows.Forms.CheckBox();
            this.lblScalingValues = new System.Windows.Forms.Label();
            this.pbDevice = new System.Windows.Forms.PictureBox();
            this.lblOverscanScale = new System.Windows.Forms.Label();
            this.lblUnderscanScale = new System.Windows.Forms.Label();
            this.lblOverscan = new System.Windows.Forms.Label();
            this.lblUnderscan = new System.Windows.Forms.Label();
            this.trackBarUnderscanScaling = new System.Windows.Forms.TrackBar();
            this.gpBoxDisconnected.SuspendLayout();
            this.groupBoxScalingOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarUnderscanScaling)).BeginInit();
            this.SuspendLayout();
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            this.labelDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // groupBoxScalingOptions
            // 
            this.groupBoxScalingOptions.Controls.Add(this.checkBoxUseScalingValues);
            this.groupBoxScalingOptions.Controls.Add(this.lblScalingValues);
            this.groupBoxScalingOptions.Controls.Add(this.pbDevice);
            this.groupBoxScalingOptions.Controls.Add(this.lblOverscanScale);
            this.groupBoxScalingOptions.Controls.Add(this.lblUnderscanScale);
            this.groupBoxScalingOptions.Controls.Add(this.lblOverscan);
            this.groupBoxScalingOptions.Controls.Add(this.lblUnderscan);
            this.groupBoxScalingOptions.Controls.Add(this.trackBarUnderscanScaling);
            this.groupBoxScalingOptions.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxScalingOptions, "groupBoxScalingOptions");
            this.groupBoxScalingOptions.Name = "groupBoxScalingOptions";
            this.groupBoxScalingOptions.TabStop = false;
            // 
            // checkBoxUseScalingValues
            // 
            resources.ApplyResources(this.checkBoxUseScalingValues, "checkBoxUseScalingValues");
            this.checkBoxUseScalingValues.Name = "checkBoxUseScalingValues";
            this.checkBoxUseScalingValues.UseVisualStyleBackColor = true;
            // 
            // lblScalingValues
            // 
            this.lblScalingValues.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblScalingValues, "lblScalingValues");
            this.lblScalingValues.Name = "lblScalingValues";
            // 
            // pbDevice
            // 
            resources.ApplyResources(this.pbDevice, "pbDevice");
            this.pbDevice.Name = "pbDevice";
            this.pbDevice.TabStop = false;
            // 
            // lblOverscanScale
            // 
            this.lblOverscanScale.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblOverscanScale, "lblOverscanScale");
            this.lblOverscanScale.Name = "lblOverscanScale";
            // 
            // lblUnderscanScale
            // 
            this.lblUnderscanScale.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblUnderscanScale, "lblUnderscanScale");
            this.lblUnderscanScale.Name = "lblUnderscanScale";
            // 
            // lblOverscan
            // 
            this.lblOverscan.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblOverscan, "lblOverscan");
            this.lblOverscan.Name = "lblOverscan";
            // 
            // lblUnderscan
            // 
            this.lblUnderscan.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblUnderscan, "lblUnderscan");
            this.lblUnderscan.Name = "lblUnderscan";
            // 
            // trackBarUnderscanScaling
            // 
            resources.ApplyResources(this.trackBarUnderscanScaling, "trackBarUnderscanScaling");
            this.trackBarUnderscanScaling.LargeChange = 1;
            this.trackBarUnderscanScaling.Maximum = 1;
            this.trackBarUnderscanScaling.Name = "trackBarUnderscanScaling";
            // 
            // DevicePropertyDisplayScalingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxScalingOptions);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "DevicePropertyDisplayScalingForm";
            this.gpBoxDisconnected.ResumeLayout(false);
            this.groupBoxScalingOptions.ResumeLayout(false);
            this.groupBoxScalingOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarUnderscanScaling)).EndInit();
            this.ResumeLayout(false);

        }
    
        #endregion Form events
    }
}
