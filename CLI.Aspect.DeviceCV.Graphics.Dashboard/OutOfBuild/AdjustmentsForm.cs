/*
 * A WinForms page that shows brightness, contrast and saturation sliders for a device's colour
 * adjustments and keeps them in step with the device aspect in both directions. Show reads the
 * cached SDeviceCV, sets each slider's range, fills the controls and subscribes to the aspect's
 * ValueChanges; Hide hides the page and unsubscribes, so Show and Hide are meant to alternate,
 * since each adds or removes one subscription. Slider moves write Requested values into the cached
 * snapshot and Put it back to the aspect. Incoming notifications replace the snapshot when newer
 * and repopulate the UI. The changingValues and notified flags throttle Puts while a slider is
 * held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
	///////////////////////////////////////////////////////////////////////////
	// C O N T R O L L E R
	///////////////////////////////////////////////////////////////////////////
	internal sealed class AdjustmentsForm : System.Windows.Forms.UserControl, IDBPageForm
	{
		#region Fields

		/// <summary>
		/// Passed as the object name in every ObjectDisposedException thrown by the public and
		/// private entry points once Dispose has run.
		/// </summary>
		private const string FORM_NAME = "AdjustmentsForm";

		private System.Windows.Forms.PictureBox adjustmentImageBox;
		private System.Windows.Forms.GroupBox adjImageGroupBox;
		private System.Windows.Forms.GroupBox cvAdjgroupBox;
		private System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.Label lblContrast;
		private System.Windows.Forms.Label lblSaturation;
        private System.Windows.Forms.TrackBar trbBrightness;
        private System.Windows.Forms.TrackBar trbContrast;
        private System.Windows.Forms.TrackBar trbSaturation;
        private System.Windows.Forms.Label lblBrightMin;
        private System.Windows.Forms.Label lblConstrastMin;
        private System.Windows.Forms.Label lblSaturationMin;
        private System.Windows.Forms.Label lblBrightnessMax;
        private System.Windows.Forms.Label lblConstrastMax;
        private System.Windows.Forms.Label lblSasturationMax;
        private System.Windows.Forms.Label lblValues;
        private System.Windows.Forms.TextBox tbBrightValue;
        private System.Windows.Forms.TextBox tbContrastValue;
        private System.Windows.Forms.TextBox tbSaturationValue;
        /// <summary>
        /// Overlay shown over the whole page at (0,0) when the device is not connected, hiding the
        /// sliders beneath it; always kept hidden in the null-driver case.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.ComponentModel.Container components;

		// ----------
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA cvNotifyAspectValueChanges;
        /// <summary>
        /// Cached device snapshot that the sliders read from and write into; AspectValueChanges
        /// replaces it only with a snapshot that reports itself newer, and also writes it back into
        /// the HAspect.
        /// </summary>
        private SDeviceCV sDeviceCV;
		private IDBAspect iDBAspect;

        /// <summary>
        /// True between Show and Hide; AspectValueChanges ignores notifications while false, and
        /// Dispose uses it to decide whether a subscription is still live to remove.
        /// </summary>
        private bool showing;
        private bool disposed;
        /// <summary>
        /// Throttle token for held slider moves: AdjustmentChanged clears it after each sent value,
        /// and AspectValueChanges sets it again when a newer connected snapshot arrives. It starts
        /// true so the first scroll is always sent.
        /// </summary>
        private bool notified;
        /// <summary>
        /// Recomputed on every Show; true only when a snapshot exists and reports NullDriver, in
        /// which case the disconnected overlay stays hidden and the group box stays enabled.
        /// </summary>
        private bool nullDriver;
        /// <summary>
        /// Set by mouse down or a navigation key down and cleared by AdjustmentSet on release;
        /// while set, scrolls are throttled and incoming notifications do not overwrite the slider
        /// positions.
        /// </summary>
        private bool changingValues;        

		/// <summary>
		/// Replaced on every Show from the page's controller and cleared on Hide; AtDefault updates
		/// its Default button only while it is set.
		/// </summary>
		private DBPageWinformHostViewModel myViewModel_;

        #endregion Fields

        #region Constructors

		/// <summary>
		/// The controls must exist before InitEvents wires handlers to them, hence
		/// InitializeComponent first. args must be non-null with its fields set, and its iDBAspect
		/// must be an HAspect (for the snapshot) and an HClientCCAA (for subscription), or later
		/// casts fail.
		/// </summary>
		internal AdjustmentsForm(DB_DeviceCVControlArgs args, DBPageWinformHostViewModel _viewModel)
		{
			this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            this.InitEvents();

			if (args == null || args.AreFieldsNull())
			{
                LogMessages.LogError("Null Parameters: ");
				throw new System.ArgumentNullException("Null Parameters: ");
			}
			// -------------------

			this.cvNotifyAspectValueChanges = new CLI.Foundation.NotifyCCAA(this.AspectValueChanges);

			this.iDBAspect = args.iDBAspect;
			this.myViewModel_ = _viewModel;

			// The starting snapshot is taken from the aspect handle rather than from args; it can
			// be null, which Show and SetDefaults both check.
			this.sDeviceCV = (this.iDBAspect as HAspect).SAspect as SDeviceCV;

			// ------------------

            this.showing = false;
            this.disposed = false;

            this.notified = true;
            this.changingValues = false;

            //to change above the picture box
            this.trbBrightness.BringToFront();
            this.trbContrast.BringToFront();
            this.trbSaturation.BringToFront();

			// The page stays hidden and unsubscribed until a Show call from the tree page host.
			this.Hide();
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Subscribes before reading the snapshot so later changes are not missed. The ranges are
        /// set before PopulateUI because assigning a TrackBar Value outside Minimum..Maximum
        /// throws. With a non-null-driver snapshot that is null, the page is shown but nothing is
        /// filled in.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {
            if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);
            if (nodeToShow == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            // ----------
            this.showing = true;

            // The view model is recreated on every Show from the node's controller, replacing the
            // one given to the constructor.
            this.myViewModel_ = ((nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create() as DBPageWinformHostViewModel);

            // Tooltips come from a shared static holder; when it is null the sliders simply get
            // none.
            StringHolder sh = DB_DeviceCV.stringHolder;
            if (sh != null)
            {
                this.trbBrightness.AddToolTip(sh.BrightnessSliderTooltip);
                this.trbContrast.AddToolTip(sh.ConstrastSliderTooltip);
                this.trbSaturation.AddToolTip(sh.SaturationSliderTooltip);

            }
            // -------------

			this.Show();
			this.EnableAspectNotification(this.showing);
            // Null driver wins over the connection state: the overlay is hidden and the UI is
            // filled with whatever values the snapshot holds.
            this.nullDriver = this.sDeviceCV != null && this.sDeviceCV.NullDriver;
            if (!this.nullDriver)
            {
                // check the device info state, if DEVICE_STATE_CONNECTED do nothing else show the groupbox
                if (this.sDeviceCV != null && this.sDeviceCV.DeviceInfo.DisplayState != DevicePropertyState.Connected)
                    this.ShowDisconnectedGroupBox(true);

                // if device is connected
                if (this.sDeviceCV != null && this.sDeviceCV.DeviceInfo.DisplayState == DevicePropertyState.Connected)
                {
                    // Connected: each slider takes its range from the device's CV_MIN_VALUE and
                    // CV_MAX_VALUE, replacing the designer defaults, then PopulateUI sets
                    // positions and text.
                    this.ShowDisconnectedGroupBox(false);
                    this.SetMinMaxValues(this.sDeviceCV.Adjustments.BrightnessControl.CV_MIN_VALUE, this.sDeviceCV.Adjustments.BrightnessControl.CV_MAX_VALUE,
                        this.sDeviceCV.Adjustments.BrightnessControl.Step, lblBrightMin, lblBrightnessMax, this.trbBrightness);
                    this.SetMinMaxValues(this.sDeviceCV.Adjustments.ContrastControl.CV_MIN_VALUE, this.sDeviceCV.Adjustments.ContrastControl.CV_MAX_VALUE,
                        this.sDeviceCV.Adjustments.ContrastControl.Step, lblConstrastMin, lblConstrastMax, this.trbContrast);
                    this.SetMinMaxValues(this.sDeviceCV.Adjustments.SaturationControl.CV_MIN_VALUE, this.sDeviceCV.Adjustments.SaturationControl.CV_MAX_VALUE,
                        this.sDeviceCV.Adjustments.SaturationControl.Step, lblSaturationMin, lblSasturationMax, this.trbSaturation);
                    this.PopulateUI(this.sDeviceCV);
                }
            }
            else
            {
                this.ShowDisconnectedGroupBox(false);
                this.PopulateUI(this.sDeviceCV);
            }
        }

		// -------------------------
		public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
		{
			if (nodeToShow == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
			this.Show(nodeToShow); // ignoring nodeToHide
		}
		// -------------------------

		// -------------------------
        public void Hide(IDBTreePage nodeToHide)
		{
			// The null check runs before the disposed check, so a null node is reported even on a
			// disposed page.
			if (nodeToHide == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            // ----------
            if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);
            // ----------
            this.Hide();
            // Clearing the view model stops AtDefault from touching the Default button while the
            // page is hidden.
            this.myViewModel_ = null;
            this.showing = false;
            this.EnableAspectNotification(this.showing);
        }

		public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
		{
			if (nodeToHide == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
			this.Hide(nodeToHide);
		}

		// -------------------------

		public void SetDefaults()
		{
            // Resets every adjustment whose Requested differs from its Default, then sends one
            // Put. Notification is switched off around the change so the page does not react to
            // its own write. When adjustments are Disallowed no value is reset, but the unchanged
            // snapshot is still Put.
            if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);

			try
			{
                SDeviceCV sDeviceCV = this.sDeviceCV;

				if (sDeviceCV != null)
				{
					// No need/want to be notified of the changes
					// we are about to make as we are already
					this.EnableAspectNotification(false);
					// ----------

                    if (sDeviceCV.Adjustments.Usability.Accessible != Privilege.Disallowed)
                    {
                        if (sDeviceCV.Adjustments.ContrastControl.Requested != sDeviceCV.Adjustments.ContrastControl.Default)
                        {
                            sDeviceCV.Adjustments.ContrastControl.Requested = sDeviceCV.Adjustments.ContrastControl.Default;
                        }
                        if (sDeviceCV.Adjustments.BrightnessControl.Requested != sDeviceCV.Adjustments.BrightnessControl.Default)
                        {
                            sDeviceCV.Adjustments.BrightnessControl.Requested = sDeviceCV.Adjustments.BrightnessControl.Default;
                        }
                        if (sDeviceCV.Adjustments.SaturationControl.Requested != sDeviceCV.Adjustments.SaturationControl.Default)
                        {
                            sDeviceCV.Adjustments.SaturationControl.Requested = sDeviceCV.Adjustments.SaturationControl.Default;
                        }
					}
					sDeviceCV.IAspect.Put(sDeviceCV);
					// ----------
					this.EnableAspectNotification(true);
                }
				else LogMessages.LogError("Unable to set defaults for Adjustments page, SDeviceCV is null");               
            }
			catch (System.Exception e)
			{
				LogMessages.Exception(e);
			}
        }

        /// <summary>
        /// Always true; this page always offers a Default action to the host.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Computes whether all three adjustments sit at their defaults and mirrors the inverse
        /// into the Default button. Example: brightness moved off its default gives false, so the
        /// button is enabled. With no snapshot, or Disallowed usability, the result stays true and
        /// the button is disabled.
        /// </summary>
        private bool AtDefault()
        {
           
            bool default_selection = true;

            if (sDeviceCV != null)
            {
                if (sDeviceCV.Adjustments.Usability.Accessible != Privilege.Disallowed)
                {
                    default_selection = (sDeviceCV.Adjustments.BrightnessControl.AtDefault() && sDeviceCV.Adjustments.ContrastControl.AtDefault() && sDeviceCV.Adjustments.SaturationControl.AtDefault() );
                }
               
            }


            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !default_selection;
            }
            return (default_selection);

        }

        /// <summary>
        /// Exceptions while moving or showing the overlay are logged and swallowed so a layout
        /// failure does not abort Show or a notification.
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
                    } // end if
                    else
                    {
                        // Show the group box on top of all groups
                        this.gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                        this.gpBoxDisconnected.BringToFront();
                        this.gpBoxDisconnected.Visible = true;
                    } // end else
                } // end if
                else
                {
                    this.gpBoxDisconnected.Visible = false;
                } // end else
            } // end try
            catch (Exception e)
            {
                LogMessages.Exception(e);
            } // end catch
        } // end func

		/// <summary>
		/// Runs for each change raised on the aspect while subscribed, but does nothing unless the
		/// page is showing. Slider ranges are updated first, even for an older snapshot, so that
		/// any following PopulateUI assignment fits the range.
		/// </summary>
		public void AspectValueChanges(SCCAA newSCCAA)
        {
            var newSAspect = newSCCAA as SAspect;
            if (this.showing == true)
            {
                if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);
                // ------------------
                try
                {
                    var newSDeviceCV = newSAspect as SDeviceCV;
                    if (newSDeviceCV == null) LogMessages.LogError("Invalid SDeviceCV");
                    else
                    {

                        // Each range is reapplied only when its bounds differ from the slider's
                        // current ones, so unchanged notifications leave the controls alone.
                        if (this.trbBrightness.Minimum != newSDeviceCV.Adjustments.BrightnessControl.CV_MIN_VALUE ||
                            this.trbBrightness.Maximum != newSDeviceCV.Adjustments.BrightnessControl.CV_MAX_VALUE)

                            this.SetMinMaxValues(newSDeviceCV.Adjustments.BrightnessControl.CV_MIN_VALUE, newSDeviceCV.Adjustments.BrightnessControl.CV_MAX_VALUE,
                                newSDeviceCV.Adjustments.BrightnessControl.Step, lblBrightMin, lblBrightnessMax, this.trbBrightness);


                        if (this.trbContrast.Minimum != newSDeviceCV.Adjustments.ContrastControl.CV_MIN_VALUE ||
                            this.trbContrast.Maximum != newSDeviceCV.Adjustments.ContrastControl.CV_MAX_VALUE)
                        
                            this.SetMinMaxValues(newSDeviceCV.Adjustments.ContrastControl.CV_MIN_VALUE,  newSDeviceCV.Adjustments.ContrastControl.CV_MAX_VALUE,
                                newSDeviceCV.Adjustments.ContrastControl.Step, lblConstrastMin, lblConstrastMax,this.trbContrast);



                        if(this.trbSaturation.Minimum != newSDeviceCV.Adjustments.SaturationControl.CV_MIN_VALUE ||
                           this.trbSaturation.Maximum != newSDeviceCV.Adjustments.SaturationControl.CV_MAX_VALUE)
                        
                            this.SetMinMaxValues(newSDeviceCV.Adjustments.SaturationControl.CV_MIN_VALUE, newSDeviceCV.Adjustments.SaturationControl.CV_MAX_VALUE,
                                newSDeviceCV.Adjustments.SaturationControl.Step, lblSaturationMin, lblSasturationMax, this.trbSaturation);
                        // -------------
                        if (newSDeviceCV.IsNewerThan(this.sDeviceCV) == true)
                        {
                            // Adopting the newer snapshot and pushing it back into the HAspect
                            // keeps the cached copy used by SetAdjustmentValue in step with the
                            // device.
                            this.sDeviceCV = newSDeviceCV;
                            (this.iDBAspect as HAspect).SAspect = this.sDeviceCV;
                            // ------------
                            // Check the device info state, if DEVICE_STATE_CONNECTED do nothing else show the groupbox
                            if (this.sDeviceCV.DeviceInfo.DisplayState != DevicePropertyState.Connected)
                            {
                                this.ShowDisconnectedGroupBox(true); // Update anyway
                            }
                            // ------------
                            if (this.sDeviceCV.DeviceInfo.DisplayState == DevicePropertyState.Connected)
                            {
                                this.ShowDisconnectedGroupBox(false); // Update anyway
                                // While the user is still holding a slider, repopulating would
                                // move the thumb back to the snapshot's Requested value, so only
                                // the overlay is updated.
                                if (this.changingValues == false) this.PopulateUI(this.sDeviceCV);
                                // Reaching a connected, newer snapshot releases the throttle so
                                // the next held scroll step is sent; a disconnected or older
                                // snapshot leaves it closed.
                                this.notified = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Programmatic Value assignments do not raise TrackBar Scroll, so filling the sliders does
		/// not echo back as a Put. An out-of-range Requested value throws from the Value setter and
		/// is logged, leaving later sliders unfilled, but AtDefault still runs.
		/// </summary>
		private void PopulateUI(SDeviceCV s)
		{
			if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);
			// ------------------
			try
			{
                // Sort out safety for null driver scenario by disabling the UI
                if (!this.nullDriver)
                {
                    // Check if the feature is active/acquired
                    if (s.Adjustments.Active)
                    {
                        // An active feature enables the group; whether it is shown at all is then
                        // decided by VisibleToPRIRETIA. An inactive feature only disables the
                        // group and leaves its visibility unchanged.
                        this.cvAdjgroupBox.Enabled = true;
                        // Check if the feature is enabled for user else hide the feature
                        if (s.Adjustments.VisibleToPRIRETIA)
                        {
                            this.cvAdjgroupBox.Visible = true;

                            // Values are written before the text boxes are set, so each box shows
                            // the slider's value as the TrackBar holds it.
                            this.trbBrightness.Value = s.Adjustments.BrightnessControl.Requested;
                            this.trbContrast.Value = s.Adjustments.ContrastControl.Requested;
                            this.trbSaturation.Value = s.Adjustments.SaturationControl.Requested;

                            this.tbBrightValue.Text = this.trbBrightness.Value.ToString();
                            this.tbContrastValue.Text = this.trbContrast.Value.ToString();
                            this.tbSaturationValue.Text = this.trbSaturation.Value.ToString();
                        }
                        else 
                        {
                            this.cvAdjgroupBox.Visible = false;
                        }
                    }
                    else
                    {                      
                        this.cvAdjgroupBox.Enabled = false;                      
                    }
                }
                else
                {
                    // Null driver scenario: keep the UI enabled to show the default values.
                    this.cvAdjgroupBox.Enabled = true;
                    // With a null driver the slider positions are not touched; the group shows
                    // whatever values the controls already hold.
                    this.cvAdjgroupBox.Visible = true;
                }
			}
			catch (System.Exception e)
			{
				LogMessages.Exception(e);
            }
            // Runs after every populate, including after a caught exception, so the Default button
            // reflects the snapshot on each refresh.
            this.AtDefault();

		}

		// -------------------------
		private void AdjustmentChanged(AdjustmentType adjType, int val)
		{
			// Example of a held drag: mouse down sets changingValues; scroll to 51 is sent and
			// clears notified; 52 and 53 are dropped; a newer connected notification sets
			// notified; 54 is sent; mouse up then sends the final value through AdjustmentSet.
			if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);

			// While dragging, only the first scroll value after each device notification is sent.
			// Later steps wait until AspectValueChanges sets notified again. The release handlers
			// always send the final value through AdjustmentSet.
			// Steps with no hold (mouse wheel, page keys) have no release, so each one is sent.
			if (this.notified || !this.changingValues)
			{
				this.SetAdjustmentValue(adjType, val);
                this.notified = false;
			}
		}

		/// <summary>
		/// Sends the final value of a hold and ends it. changingValues is cleared after the send,
		/// even if it failed, so later notifications repopulate the sliders again.
		/// </summary>
		private void AdjustmentSet(AdjustmentType adjType, int val)
		{
			if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);
			try
			{
				this.SetAdjustmentValue(adjType, val);
			}
			catch (System.Exception e)
			{
				LogMessages.Exception(e);
			}
            this.changingValues = false;
		}

        /// <summary>
        /// Marks the start of a hold so AdjustmentChanged throttles later scrolls and
        /// AspectValueChanges stops repopulating.
        /// </summary>
        private void AdjustmentChangedStart()
        {
            if (this.disposed == true) throw new ObjectDisposedException(AdjustmentsForm.FORM_NAME);

            this.changingValues = true;
        }

		/// <summary>
		/// The same stored delegate instance is used for adding and removing, so removal matches
		/// the earlier addition. iDBAspect is cast to HClientCCAA directly and throws
		/// InvalidCastException if it is not one.
		/// </summary>
		private void EnableAspectNotification(bool enable)
		{
			if (enable)
			{
				((HClientCCAA)this.iDBAspect).ValueChanges += this.cvNotifyAspectValueChanges;
			}
			else
			{
				((HClientCCAA)this.iDBAspect).ValueChanges -= this.cvNotifyAspectValueChanges;
			}
		}

		/// <summary>
		/// The snapshot field is read once so the same object is changed and Put. With no snapshot
		/// nothing is sent; an unrecognised adjType changes no value but still Puts the snapshot.
		/// Failures are logged and swallowed.
		/// </summary>
		private void SetAdjustmentValue(AdjustmentType adjType, int val)
		{
			SDeviceCV sDeviceCV = this.sDeviceCV;
			try
			{
				if (sDeviceCV != null)
				{
					if (adjType == AdjustmentType.Brightness)
					{
						sDeviceCV.Adjustments.BrightnessControl.Requested = val;
					}
					else if (AdjustmentType.Contrast == adjType)
					{
						sDeviceCV.Adjustments.ContrastControl.Requested = val;
					}
					else if (AdjustmentType.Saturation == adjType)
					{
						sDeviceCV.Adjustments.SaturationControl.Requested = val;
					}				
					// -----
					sDeviceCV.IAspect.Put(sDeviceCV);
				}
			}
			catch (System.Exception e)
			{
				LogMessages.Exception(e);
			}
		}

        /// <summary>
        /// For each slider: mouse down and navigation key down start a hold, scroll mirrors the
        /// value and sends it subject to the throttle, and mouse up or navigation key up sends the
        /// final value.
        /// </summary>
        private void InitEvents()
        {
            this.trbBrightness.Scroll += new System.EventHandler(this.trbBrightness_Scroll);
            this.trbBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trbBrightness_MouseUp);
            this.trbBrightness.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trbBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbBrightness_KeyPress);
            this.trbBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbBrightness_KeyUp);
            this.trbBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
            
            this.trbContrast.Scroll += new System.EventHandler(this.trbContrast_Scroll);
            this.trbContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trbContrast_MouseUp);
            this.trbContrast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trbContrast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbContrast_KeyPress);
            this.trbContrast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbContrast_KeyUp);
            this.trbContrast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);

            this.trbSaturation.Scroll += new System.EventHandler(this.trbSaturation_Scroll);
            this.trbSaturation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trbSaturation_MouseUp);
            this.trbSaturation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trbSaturation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbSaturation_KeyPress);
            this.trbSaturation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbSaturation_KeyUp);
            this.trbSaturation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
        }

        /// <summary>
        /// Only arrows, Home and End start a hold; PageUp and PageDown do not, so each of their
        /// steps is sent directly by AdjustmentChanged.
        /// </summary>
        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
               e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
               e.KeyCode == Keys.Home || e.KeyCode == Keys.End)

                this.AdjustmentChangedStart();

        }

        /// <summary>
        /// Any mouse button starts a hold, including a click on the track that moves the thumb by a
        /// page.
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
                AdjustmentChangedStart();
        }

        private void trbBrightness_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyChar = e.KeyChar.ToString();
            if (keyChar == Keys.Up.ToString() || keyChar == Keys.Right.ToString() ||
               keyChar == Keys.Down.ToString() || keyChar == Keys.Left.ToString() ||
               keyChar == Keys.Home.ToString() || keyChar == Keys.End.ToString())

                trbBrightness_Scroll(sender, EventArgs.Empty);
        }

        private void trbContrast_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyChar = e.KeyChar.ToString();
            if (keyChar == Keys.Up.ToString() || keyChar == Keys.Right.ToString() ||
               keyChar == Keys.Down.ToString() || keyChar == Keys.Left.ToString() ||
               keyChar == Keys.Home.ToString() || keyChar == Keys.End.ToString())

                trbContrast_Scroll(sender, EventArgs.Empty);
        }

        private void trbSaturation_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyChar = e.KeyChar.ToString();
            if (keyChar == Keys.Up.ToString() || keyChar == Keys.Right.ToString() ||
               keyChar == Keys.Down.ToString() || keyChar == Keys.Left.ToString() ||
               keyChar == Keys.Home.ToString() || keyChar == Keys.End.ToString())

                trbSaturation_Scroll(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The read-only text box is updated before the send so it shows the position even when the
        /// throttle drops the Put.
        /// </summary>
        private void trbBrightness_Scroll(object sender, EventArgs e)
        {

            this.tbBrightValue.Text = this.trbBrightness.Value.ToString();
            AdjustmentChanged(AdjustmentType.Brightness, trbBrightness.Value);
        }

        private void trbContrast_Scroll(object sender, EventArgs e)
        {
            this.tbContrastValue.Text = this.trbContrast.Value.ToString();
            AdjustmentChanged(AdjustmentType.Contrast, trbContrast.Value);
        }           

        private void trbSaturation_Scroll(object sender, EventArgs e)
        {
            this.tbSaturationValue.Text = this.trbSaturation.Value.ToString();
            AdjustmentChanged(AdjustmentType.Saturation ,trbSaturation.Value);
        }

        /// <summary>
        /// Uses the same key set as trackBar_KeyDown, so a hold started by a key down is ended and
        /// committed by its key up.
        /// </summary>
        private void trbBrightness_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                this.tbBrightValue.Text = this.trbBrightness.Value.ToString();
                AdjustmentSet(AdjustmentType.Brightness, trbBrightness.Value);
            }
        }

        private void trbContrast_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                this.tbContrastValue.Text = this.trbContrast.Value.ToString();
                AdjustmentSet(AdjustmentType.Contrast, trbContrast.Value);
            }
        }

        private void trbSaturation_KeyUp(object sender, KeyEventArgs e)
        {            
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                this.tbSaturationValue.Text = this.trbSaturation.Value.ToString();
                AdjustmentSet(AdjustmentType.Saturation, trbSaturation.Value);
            }
        }

        /// <summary>
        /// Releasing any mouse button commits the current position, whether or not it changed
        /// during the hold.
        /// </summary>
        private void trbBrightness_MouseUp(object sender, MouseEventArgs e)
        {
            this.tbBrightValue.Text = this.trbBrightness.Value.ToString();
            this.AdjustmentSet(AdjustmentType.Brightness, trbBrightness.Value);
        }

        private void trbContrast_MouseUp(object sender, MouseEventArgs e)
        {
            this.tbContrastValue.Text = this.trbContrast.Value.ToString();
            AdjustmentSet(AdjustmentType.Contrast, trbContrast.Value);
        }

        private void trbSaturation_MouseUp(object sender, MouseEventArgs e)
        {
            this.tbSaturationValue.Text = this.trbSaturation.Value.ToString();
            AdjustmentSet(AdjustmentType.Saturation, trbSaturation.Value);
        }

		/// <summary>
		/// Sets the labels and then the TrackBar bounds; the TrackBar keeps its Value inside the
		/// new range. Example: moving Brightness from 0..100 to 0..50 while Value is 80 leaves
		/// Value at 50.
		/// </summary>
		private void SetMinMaxValues(int min, int max, int steps, Label lblMin, Label lblMax,  TrackBar trackBar)
        {
            // Min
            lblMin.Text = min.ToString();

            // Max
            lblMax.Text = max.ToString();
            // ----------        
            trackBar.Minimum = min;
            trackBar.Maximum = max;
        }
        #region IDisposable Support

        /// <summary>
        /// The disposed flag makes a second call a no-op and makes every entry point throw
        /// afterwards. The subscription is removed only if Show left one in place; base.Dispose
        /// runs even when that cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed == false)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        if (this.showing)
                        {
                            // No need/want to be notified of the changes
                            this.EnableAspectNotification(false);
                        }
                        if (this.components != null)
                        {
                            this.components.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
                base.Dispose(disposing);
            }
        }
        #endregion IDisposable Support
        /// <summary>
        /// Builds the controls with designer ranges (saturation and contrast 0..200 at 100,
        /// brightness 0..100), which SetMinMaxValues replaces from the device. The disconnected
        /// group box is added first, placing it frontmost in the page's z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustmentsForm));
            this.adjImageGroupBox = new System.Windows.Forms.GroupBox();
            this.adjustmentImageBox = new System.Windows.Forms.PictureBox();
            this.cvAdjgroupBox = new System.Windows.Forms.GroupBox();
            this.tbSaturationValue = new System.Windows.Forms.TextBox();
            this.tbContrastValue = new System.Windows.Forms.TextBox();
            this.tbBrightValue = new System.Windows.Forms.TextBox();
            this.lblValues = new System.Windows.Forms.Label();
            this.lblSasturationMax = new System.Windows.Forms.Label();
            this.lblConstrastMax = new System.Windows.Forms.Label();
            this.lblBrightnessMax = new System.Windows.Forms.Label();
            this.lblSaturationMin = new System.Windows.Forms.Label();
            this.lblConstrastMin = new System.Windows.Forms.Label();
            this.lblBrightMin = new System.Windows.Forms.Label();
            this.lblSaturation = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trbSaturation = new System.Windows.Forms.TrackBar();
            this.trbContrast = new System.Windows.Forms.TrackBar();
            this.trbBrightness = new System.Windows.Forms.TrackBar();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.adjImageGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentImageBox)).BeginInit();
            this.cvAdjgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // adjImageGroupBox
            // 
            this.adjImageGroupBox.Controls.Add(this.adjustmentImageBox);
            this.adjImageGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.adjImageGroupBox, "adjImageGroupBox");
            this.adjImageGroupBox.Name = "adjImageGroupBox";
            this.adjImageGroupBox.TabStop = false;
            // 
            // adjustmentImageBox
            // 
            resources.ApplyResources(this.adjustmentImageBox, "adjustmentImageBox");
            this.adjustmentImageBox.Name = "adjustmentImageBox";
            this.adjustmentImageBox.TabStop = false;
            // 
            // cvAdjgroupBox
            // 
            this.cvAdjgroupBox.Controls.Add(this.tbSaturationValue);
            this.cvAdjgroupBox.Controls.Add(this.tbContrastValue);
            this.cvAdjgroupBox.Controls.Add(this.tbBrightValue);
            this.cvAdjgroupBox.Controls.Add(this.lblValues);
            this.cvAdjgroupBox.Controls.Add(this.lblSasturationMax);
            this.cvAdjgroupBox.Controls.Add(this.lblConstrastMax);
            this.cvAdjgroupBox.Controls.Add(this.lblBrightnessMax);
            this.cvAdjgroupBox.Controls.Add(this.lblSaturationMin);
            this.cvAdjgroupBox.Controls.Add(this.lblConstrastMin);
            this.cvAdjgroupBox.Controls.Add(this.lblBrightMin);
            this.cvAdjgroupBox.Controls.Add(this.lblSaturation);
            this.cvAdjgroupBox.Controls.Add(this.lblContrast);
            this.cvAdjgroupBox.Controls.Add(this.lblBrightness);
            this.cvAdjgroupBox.Controls.Add(this.trbSaturation);
            this.cvAdjgroupBox.Controls.Add(this.trbContrast);
            this.cvAdjgroupBox.Controls.Add(this.trbBrightness);
            this.cvAdjgroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.cvAdjgroupBox, "cvAdjgroupBox");
            this.cvAdjgroupBox.Name = "cvAdjgroupBox";
            this.cvAdjgroupBox.TabStop = false;
            // 
            // tbSaturationValue
            // 
            resources.ApplyResources(this.tbSaturationValue, "tbSaturationValue");
            this.tbSaturationValue.Name = "tbSaturationValue";
            this.tbSaturationValue.ReadOnly = true;
            // 
            // tbContrastValue
            // 
            resources.ApplyResources(this.tbContrastValue, "tbContrastValue");
            this.tbContrastValue.Name = "tbContrastValue";
            this.tbContrastValue.ReadOnly = true;
            // 
            // tbBrightValue
            // 
            resources.ApplyResources(this.tbBrightValue, "tbBrightValue");
            this.tbBrightValue.Name = "tbBrightValue";
            this.tbBrightValue.ReadOnly = true;
            // 
            // lblValues
            // 
            this.lblValues.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblValues, "lblValues");
            this.lblValues.Name = "lblValues";
            // 
            // lblSasturationMax
            // 
            this.lblSasturationMax.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSasturationMax, "lblSasturationMax");
            this.lblSasturationMax.Name = "lblSasturationMax";
            // 
            // lblConstrastMax
            // 
            this.lblConstrastMax.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblConstrastMax, "lblConstrastMax");
            this.lblConstrastMax.Name = "lblConstrastMax";
            // 
            // lblBrightnessMax
            // 
            this.lblBrightnessMax.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblBrightnessMax, "lblBrightnessMax");
            this.lblBrightnessMax.Name = "lblBrightnessMax";
            // 
            // lblSaturationMin
            // 
            this.lblSaturationMin.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSaturationMin, "lblSaturationMin");
            this.lblSaturationMin.Name = "lblSaturationMin";
            // 
            // lblConstrastMin
            // 
            this.lblConstrastMin.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblConstrastMin, "lblConstrastMin");
            this.lblConstrastMin.Name = "lblConstrastMin";
            // 
            // lblBrightMin
            // 
            this.lblBrightMin.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblBrightMin, "lblBrightMin");
            this.lblBrightMin.Name = "lblBrightMin";
            // 
            // lblSaturation
            // 
            this.lblSaturation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSaturation, "lblSaturation");
            this.lblSaturation.Name = "lblSaturation";
            // 
            // lblContrast
            // 
            this.lblContrast.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblContrast, "lblContrast");
            this.lblContrast.Name = "lblContrast";
            // 
            // lblBrightness
            // 
            this.lblBrightness.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblBrightness, "lblBrightness");
            this.lblBrightness.Name = "lblBrightness";
            // 
            // trbSaturation
            // 
            resources.ApplyResources(this.trbSaturation, "trbSaturation");
            this.trbSaturation.Maximum = 200;
            this.trbSaturation.Name = "trbSaturation";
            this.trbSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trbSaturation.Value = 100;
            this.trbSaturation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbSaturation_KeyUp);
            this.trbSaturation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbSaturation_KeyPress);
            this.trbSaturation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
            // 
            // trbContrast
            // 
            resources.ApplyResources(this.trbContrast, "trbContrast");
            this.trbContrast.Maximum = 200;
            this.trbContrast.Name = "trbContrast";
            this.trbContrast.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trbContrast.Value = 100;
            this.trbContrast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbContrast_KeyUp);
            this.trbContrast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbContrast_KeyPress);
            this.trbContrast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
            // 
            // trbBrightness
            // 
            resources.ApplyResources(this.trbBrightness, "trbBrightness");
            this.trbBrightness.Maximum = 100;
            this.trbBrightness.Name = "trbBrightness";
            this.trbBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trbBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trbBrightness_KeyUp);
            this.trbBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trbBrightness_KeyPress);
            this.trbBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
            this.labelDisconnectMsg.Name = "labelDisconnectMsg";
            // 
            // AdjustmentsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.cvAdjgroupBox);
            this.Controls.Add(this.adjImageGroupBox);
            this.Name = "AdjustmentsForm";
            this.adjImageGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentImageBox)).EndInit();
            this.cvAdjgroupBox.ResumeLayout(false);
            this.cvAdjgroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Private Methods
    }
}
