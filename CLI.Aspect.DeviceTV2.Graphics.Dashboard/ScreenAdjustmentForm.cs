/*
 * Drives the screen adjustment page for a TV device: it shows signal attributes, a video mode
 * check box, an overscan track bar and buttons that move or resize the picture drawn by uiScrAdj.
 * Each user action edits Requested values in the SDeviceTV2 snapshot, sends the snapshot with
 * IAspect.Put, then rechecks which buttons stay enabled. Show(node) takes the aspect from the node
 * and subscribes AspectValueChanges, which swaps in newer snapshots and refills the controls while
 * the page is shown. Hide(node) and Dispose go through Reset, which unsubscribes and drops the
 * snapshot. NotifyPositionChangeStart and NotifyPositionChangeDone bracket a position change,
 * first unsubscribing and then resubscribing.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal sealed partial class ScreenAdjustmentForm : UserControl, DeviceTV.Graphics.Dashboard.IScreenAdjustmentControl
    {
        /// <summary>
        /// Width and height bounds for the adjustable picture inside uiScrAdj: width 80 to 120 and
        /// height 60 to 100. All four are passed first to both the ScreenAdjustmentsControl2
        /// constructor and UpdateScreenAdjustmentsControl2, so the two calls keep the same limits.
        /// </summary>
        private const int SCRADJOBJECTWIDTHMIN = 80;
        private const int SCRADJOBJECTWIDTHMAX = 120;
        private const int SCRADJOBJECTHEIGHTMIN = 60;
        private const int SCRADJOBJECTHEIGHTMAX = 100;
        
        /// <summary>
        /// Created in CreateScrAdjControl; if that call throws during construction, the error is
        /// logged and this stays unset. Its disAdjustObj supplies the indices read by the Notify
        /// methods and receives the indices set in UpdateScreenControlPosAndSizeWithTValues.
        /// </summary>
        internal DeviceTV.Graphics.Dashboard.ScreenAdjustmentsControl2 uiScrAdj;
        private StringHolder stringHolder;
        /// <summary>
        /// Device snapshot that every handler edits and Puts. It is replaced in Show, replaced by
        /// newer snapshots in AspectValueChanges, and set to null by Reset, so it is null between
        /// Reset and the next Show.
        /// </summary>
        private SDeviceTV2 sDeviceTV2;
        /// <summary>
        /// Aspect whose ValueChanges event carries updates. It is kept so that the same instance
        /// can later be unsubscribed in Reset.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// Set by Show when it subscribes AspectValueChanges and cleared by Reset when it
        /// unsubscribes. It keeps repeated Show calls from adding the handler twice, and it makes
        /// AspectValueChanges ignore updates while the page is hidden.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set by every Scroll and cleared by the KeyUp or MouseUp that sends the final value once
        /// more.
        /// </summary>
        private bool scrollTrackbar;
        /// <summary>
        /// A single delegate instance built in the constructor, so each -= in
        /// EnableAspectNotification removes the same handler that += added.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueChanges;        
        /// <summary>
        /// Once true, the public entry points and click handlers throw ObjectDisposedException
        /// carrying FORM_NAME.
        /// </summary>
        private bool disposed;                    // Track whether Dispose has been called.        
        private static readonly string FORM_NAME = "ScreenAdjustmentForm";
        

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="args">initial values</param>
        internal ScreenAdjustmentForm(DB_DeviceTV2ControlArgs args)
        {
            // A null args and an args with null fields both end here; the constructor needs
            // stringHolder and iDBAspect from it before any control is filled.
            if ((args == null) || args.AreFieldsNull())
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // Must run first, since every Init and Update call that follows writes to the
            // designer's controls.
            this.InitializeComponent();
            // Following used for setting Track bar value after an arrow key is released. 
            // Other functions rely on the value of this boolean.
            scrollTrackbar = false;

            //Retrieve Language Info
            stringHolder = args.stringHolder;

            //Init SCCAAs
            this.iDBAspect = args.iDBAspect;
            // The cast gives null when the aspect's SAspect is not an SDeviceTV2.
            // UpdateTVAttributes, InitOverscan and CreateScrAdjControl below all read this
            // snapshot.
            this.sDeviceTV2 = this.iDBAspect.SAspect as SDeviceTV2;

            //Init flags
            this.showing = false;
            this.disposed = false;

            //Init tooltip strings
            InitToolTips();

            //Screen Attributes
            UpdateTVAttributes();

            // Overscan/underscan controls
            InitOverscan();           

            //Init Screen Adjustments controls
            try
            {
                // A failure here is logged and construction goes on without uiScrAdj, so the rest
                // of the page is still built.
                CreateScrAdjControl();
            }
            catch (Exception exc)
            {
                Services.Exception(exc);
            }

            //Init CCC controls events
            InitEvents();

            //Create the value change notification handler
            this.tvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);


            // Make the yellow background of the TV picture transparent and reskin it.
            ((Bitmap)pictureBoxSDTV.Image).MakeTransparent(Color.Yellow);
            // Reskinning runs after the yellow key colour has been made transparent on the
            // picture's bitmap, so the new skin shows through those pixels.
            DBUI.IDBForm.ReSkinPictureBox(this.pictureBoxSDTV);

            // The page fills its parent container and stays hidden until Show(node) is called.
            Dock = DockStyle.Fill;

            // This is the inherited parameterless Hide, not Hide(IDBTreeNodeLeaf), so no Reset
            // runs during construction.
            Hide();
        }

        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        /// <param name="disposing">whether we're disposing (true) or being garbage collected (false)</param>
        protected sealed override void Dispose(bool disposing)
        {
            // The guard makes Dispose run its cleanup once. Because disposed is set before the
            // cleanup starts, a nested call made during Reset returns at once.
            if (!disposed)
            {
                disposed = true;

                try
                {
                    // Reset and components.Dispose only run for an explicit Dispose, not when the
                    // call comes from a finalizer.
                    if (disposing)
                    {
                        // Reset hides the page, drops the snapshot and unsubscribes from
                        // ValueChanges if Show had subscribed.
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // This sits in finally, so the base control is disposed even if Reset or
                    // components.Dispose throws.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Show all the components on the screen adjustment form
        /// </summary>
        /// <param name="nodeToShow">Node to Show</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Show, Hide, SetToDefault, PopulateUI and the click handlers all start with this same
            // check.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow == null)
            {
                // Whatever this service does, the next line reads nodeToShow.Root, so a null node
                // cannot get past this point.
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The aspect and its device snapshot are taken from the shown node each time,
            // replacing the ones from the constructor. Later enable and disable calls use them.
            this.iDBAspect = nodeToShow.Root.IDBAspect;
            // If the Root aspect's SAspect is not an SDeviceTV2, sDeviceTV2 becomes null. In that
            // case neither branch below runs, and the page becomes visible without being filled.
            this.sDeviceTV2 = this.iDBAspect.SAspect as SDeviceTV2;

            // Makes the control visible before the snapshot decides between the disconnected
            // overlay and the filled controls.
            base.Show();

            // Subscribes only on the first Show after construction or Reset. A second Show while
            // already showing keeps the existing subscription.
            if (!showing)
            {
                showing = true;

                EnableAspectNotification(showing, iDBAspect);
            }
            // A snapshot that is not Connected gets the overlay, and its controls are left as they
            // are. A Connected snapshot hides the overlay and refreshes every control through
            // PopulateUI.
            if ((this.sDeviceTV2 != null) && (((SDeviceProperty2)this.sDeviceTV2).DeviceInfo.DisplayState != DeviceProperty2State.Connected))
            {
                 ShowDisconnectedGroupBox(true);
            }
            
            else if ((this.sDeviceTV2 != null) && (((SDeviceProperty2)this.sDeviceTV2).DeviceInfo.DisplayState == DeviceProperty2State.Connected))
            {
                ShowDisconnectedGroupBox(false);
                PopulateUI();
            }           

        }

        /// <summary>
        /// Hide all the components on the screen adjustment form
        /// </summary>
        /// <param name="nodeToHide">Node to Hide</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // The node is only validated here; it is not compared with the shown node. Reset then
            // hides the control and unsubscribes.
            Reset();
        }

        /// <summary>
        /// Restore the default settings
        /// </summary>
        internal void SetToDefault()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // mySAspect and this.sDeviceTV2 name the same snapshot, so the Default reads below
                // come from the same object whichever name is used.
                SDeviceTV2 mySAspect = this.sDeviceTV2;

                if (mySAspect != null)
                {                    
                    // Notifications are switched off around the Put, so a ValueChanges raised
                    // while the defaults are written does not run AspectValueChanges. They are
                    // turned back on right after the Put.
                    EnableAspectNotification(false, iDBAspect);

                    // Each of the five settings gets its Default copied into Requested. Client is
                    // not touched here, unlike in the click handlers.
                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested = this.sDeviceTV2.ScreenAdjustment.ScreenSizeCtrl.Default;
                    mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Default;
                    mySAspect.ScreenAdjustment.TVInfoCtrl.Requested = this.sDeviceTV2.ScreenAdjustment.TVInfoCtrl.Default;
                    mySAspect.ScreenAdjustment.VideoMode.Requested = this.sDeviceTV2.ScreenAdjustment.VideoMode.Default;
                    mySAspect.ScreenAdjustment.Overscan.Requested = this.sDeviceTV2.ScreenAdjustment.Overscan.Default;

                    // A single Put sends all five defaults together.
                    mySAspect.IAspect.Put(mySAspect);
                    EnableAspectNotification(true, iDBAspect);
                }
                else
                {
                    // Reached after Reset until the next Show, or when the aspect's SAspect is not
                    // an SDeviceTV2.
                    Services.LogError("Unable to set defaults for Adjustments page, SDeviceTV2 is null");
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Method to notify Screen adjustment changes to Client side
        /// </summary>
        public void NotifyScreenAdjustmentToDem()
        {
            // Unlike the position buttons, the new position comes from the drawn object in
            // uiScrAdj: GetIndexX becomes HorCurrent and GetIndexY becomes VerCurrent.
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // Client is set from Requested before currentPos is taken from Client and edited,
            // which is the same sequence the click handlers use.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;

            currentPos.HorCurrent = uiScrAdj.disAdjustObj.GetIndexX();
            currentPos.VerCurrent = uiScrAdj.disAdjustObj.GetIndexY();
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);
            // After the Put, Client is set to the new Requested so that the next edit starts from
            // it.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
        }

        /// <summary>
        /// Method to notify Screen adjustment changes to UI
        /// </summary>
        /// <param name="nX_"></param>
        /// <param name="nY_"></param>
        public void NotifyScreenAdjustmentToUI(int nX_, int nY_)
        {
            // Places the four size buttons around the point (nX_, nY_), using
            // buttonScrSizeVerShrink's size for every offset. Example with a 20 by 16 button:
            // horOffst is 10 and verOffst is 24. VerShrink goes to (nX_-10, nY_+14), VerStretch to
            // (nX_-10, nY_-18), HorStretch to (nX_-24, nY_-2) and HorShrink to (nX_+10, nY_-2).
            int horOffst; int verOffst;
            horOffst = buttonScrSizeVerShrink.Size.Width / 2;
            verOffst = (int)(buttonScrSizeVerShrink.Size.Height * 1.5);

            buttonScrSizeVerShrink.Location = new System.Drawing.Point(nX_ - horOffst, nY_ + buttonScrSizeVerShrink.Size.Height - 2);
            buttonScrSizeVerStretch.Location = new System.Drawing.Point(nX_ - horOffst, nY_ - buttonScrSizeVerShrink.Size.Height - 2);
            buttonScrSizeHorStretch.Location = new System.Drawing.Point(nX_ - verOffst, nY_ - 2);
            buttonScrSizeHorShrink.Location = new System.Drawing.Point(nX_ + horOffst, nY_ - 2);
        }

        /// <summary>
        /// Method to notify TV screen while updating in Client side.
        /// </summary>
        public void NotifyPositionChangeDone()
        {
            // Ends the sequence begun by NotifyPositionChangeStart. It Puts the position read from
            // uiScrAdj's object, resubscribes AspectValueChanges, then rechecks the buttons and
            // redraws. The two calls must be paired, since this one adds the handler with += and
            // only Start removes it.
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;

            currentPos.HorCurrent = uiScrAdj.disAdjustObj.GetIndexX();
            currentPos.VerCurrent = uiScrAdj.disAdjustObj.GetIndexY();
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            //Enable change notifications
            EnableAspectNotification(true, iDBAspect);

            // Rechecks the button limits against the new Requested values and moves the drawn
            // object to match them.
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Method to disable aspect notifications while updating the Screen adjustment changes in Client side.
        /// </summary>
        public void NotifyPositionChangeStart()
        {
            //Disable Notification
            EnableAspectNotification(false, iDBAspect);
        }

        /// <summary>
        /// Method to enable or disable aspect notifications
        /// </summary>
        /// <param name="enable">true,it enables notifications;false,it disables notifications</param>
        /// <param name="myIDBAspect">DBAspect handling the notifications</param>
        private void EnableAspectNotification(bool enable, IDBAspect myIDBAspect)
        {
            // A null aspect is reported through Services before either += or -= is tried.
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            //Enable/Disable display config NotifyCCAAes
            if (enable)
            {
                // Nothing here stops the handler from being added a second time. Callers keep
                // track of this through showing, or through the Start and Done pairing.
                myIDBAspect.ValueChanges += this.tvNotifyAspectValueChanges;
            }
            else
            {
                // Removal uses the same delegate field, which is what lets this -= match the
                // earlier +=.
                myIDBAspect.ValueChanges -= this.tvNotifyAspectValueChanges;
            }
        }


        /// <summary>
        /// Update whole UI with new information
        /// </summary>
        /// <param name="newSCCAA">New SCCAA to update</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // newSCCAA may be any SCCAA. Anything that is not an SAspect becomes null here and is
            // reported below.
            SAspect newSAspect = newSCCAA as SAspect;
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            //Only update while shown
            if (showing)
            {
                // Updates that arrive while the page is hidden were dropped by the showing test.
                // Errors raised while filling the controls are logged here rather than passed back
                // to whoever raised ValueChanges.
                try
                {
                    SDeviceTV2 newSDeviceTV2 = newSAspect as SDeviceTV2;
                    if (newSDeviceTV2 == null)
                    {
                        Services.LogError("Invalid SDeviceTV2");
                        return;
                    }

                    // Only a snapshot for which IsNewerThan returns true replaces the current one.
                    // Otherwise the current snapshot, with any local Requested edits, is kept.
                    if (newSDeviceTV2.IsNewerThan(this.sDeviceTV2))
                    {
                        this.sDeviceTV2 = newSDeviceTV2;
                        // Writes the new snapshot back into the aspect, so the aspect and this
                        // form hold the same object.
                        this.iDBAspect.SAspect = this.sDeviceTV2;

                        // Same split as in Show: the overlay when the device is not Connected,
                        // otherwise the overlay is hidden and PopulateUI runs in full.
                        if (this.sDeviceTV2.DeviceInfo.DisplayState != DeviceProperty2State.Connected)
                        {
                            ShowDisconnectedGroupBox(true);
                        }

                        else if (this.sDeviceTV2.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI();
                        }                       

                    }
                }
                catch (Exception e)
                {
                    Services.Exception(e);
                }
            }
        }

        /// <summary>
        /// Reset metho to be called in dispose function
        /// </summary>
        private void Reset()
        {
            // Calls the inherited Hide, then drops the snapshot. The aspect is held in a local
            // before the field is cleared, so the unsubscribe below still reaches it.
            Hide();

            //No longer need an SAspect
            this.sDeviceTV2 = null;
            IDBAspect iDBAspectLast = this.iDBAspect;
            this.iDBAspect = null;           

            //Disable all notifications
            if (showing)
            {
                // showing is cleared first and then passed as the enable flag, so this call always
                // removes the handler.
                showing = false;

                EnableAspectNotification(showing, iDBAspectLast);
            }
        }

        /// <summary>
        /// Method to update the control values with the SDeviceTV2 data
        /// </summary>
        private void PopulateUI()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                //Info labels
                UpdateTVAttributes();
                // Order matters here. UpdateOverscan sets the track bar Value before UpdateFormGUI
                // runs, because the position check in UpdateFormGUI enables buttons only while the
                // track bar is at its Minimum. The redraw runs last so it uses the final values.
                // An exception from any step is logged, and the steps after it are skipped.
                UpdateScreenAdjustmentsControl();
                UpdateVideoMode();
                UpdateOverscan();
                UpdateFormGUI();
                UpdateScreenControlPosAndSizeWithTValues();

            }
            catch (Exception exc)
            {
                Services.Exception(exc);
            }
        }

        /// <summary>
        /// Method to show or hide the disconnected message group box
        /// </summary>
        public void ShowDisconnectedGroupBox(bool bShow)
        {
            // The overlay is moved to the corner and brought in front of the other group boxes
            // before it is made visible, so it covers them. Hiding it only clears Visible.
            try
            {
                if (bShow == false)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        #region Init_Methods

        /// <summary>
        /// Method to add tooltips for control in form
        /// </summary>
        private void InitToolTips()
        {
            // Tooltip texts come from stringHolder, so this must run after stringHolder is
            // assigned in the constructor.
            DBUI.IDBForm.AddToolTip(this.checkBoxVideoMode, this.stringHolder.GetVideoModeToolTip());
            DBUI.IDBForm.AddToolTip(this.trackBarOverscan, this.stringHolder.GetOverscanToolTip());
        }

        /// <summary>
        /// Method to initialize events with control
        /// </summary>
        private void InitEvents()
        {
            // Handlers are attached in code, once, from the constructor; calling this again would
            // attach each handler a second time. The track bar's three handlers all lead into
            // TrackBarEvent_Changed.
            this.trackBarOverscan.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyUp);
            this.trackBarOverscan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            this.trackBarOverscan.Scroll += new System.EventHandler(this.trackBarEvent);
            this.checkBoxVideoMode.Click += new System.EventHandler(this.checkBoxVideoMode_Click);
            this.buttonScrSizeVerStretch.Click += new System.EventHandler(this.buttonScrSizeVerStretch_Click);
            this.buttonScrSizeHorStretch.Click += new System.EventHandler(this.buttonScrSizeHorStretch_Click);
            this.buttonScrSizeHorShrink.Click += new System.EventHandler(this.buttonScrSizeHorShrink_Click);
            this.buttonScrSizeVerShrink.Click += new System.EventHandler(this.buttonScrSizeVerShrink_Click);
            this.buttonScrPosUp.Click += new System.EventHandler(this.buttonScrPosUp_Click);
            this.buttonScrPosDown.Click += new System.EventHandler(this.buttonScrPosDown_Click);
            this.buttonScrPosLeft.Click += new System.EventHandler(this.buttonScrPosLeft_Click);
            this.buttonScrPosRight.Click += new System.EventHandler(this.buttonScrPosRight_Click);
        }
        #endregion


        #region Events

        /// <summary>
        /// Runs on user clicks only. UpdateVideoMode sets Checked from the snapshot without raising
        /// Click, so filling the page does not Put anything.
        /// </summary>
        private void checkBoxVideoMode_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // groupBoxScreenPosition holds the position buttons, the overscan track bar and
            // groupBoxInterUI with the size buttons. Checking video mode therefore disables all of
            // them before the new state is Put through CheckBoxClicked.
            if (checkBoxVideoMode.Checked == true)
            {
                groupBoxScreenPosition.Enabled = false;
            }
            else
            {
                groupBoxScreenPosition.Enabled = true;
            }            

            CheckBoxClicked(CheckBoxType.VideoMode, checkBoxVideoMode.Checked);            
        }        

        /// <summary>
        /// Shared by the Scroll, KeyUp and MouseUp handlers, and the sender is matched by Name
        /// against trackBarOverscan. Local_Overscan_Changed first updates which controls are
        /// enabled, then SetTrackbarValue Puts the new value.
        /// </summary>
        public void TrackBarEvent_Changed(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (sender is TrackBar)
            {
                if (((TrackBar)sender).Name == trackBarOverscan.Name)
                {
                    Local_Overscan_Changed();
                    SetTrackbarValue(trackBarOverscan.Value);
                }
            }            
        }


        // Reason for use of "bool scrollTrackbar" - The handler TrackBarEvent_Changed is called
        // from the Scroll event and also from the KeyUp and MouseUp events. The purpose of this
        // is to update the trackBar.value after the arrow key or mouse button is released after
        // having held it down, since the Scroll event fires many times while it is held.
        private void trackBarEvent(object sender, EventArgs e)
        {
            // Marks that a scroll happened, so the next arrow, Home or End key-up, or the next
            // mouse-up, sends the final value once more.
            scrollTrackbar = true;
            TrackBarEvent_Changed(sender, e);
        }

        /// <summary>
        /// Only Up, Right, Down, Left, Home and End trigger the extra send on key-up. Any other key
        /// leaves scrollTrackbar set until a later key-up or mouse-up that qualifies.
        /// </summary>
        private void trackBar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                if (scrollTrackbar == true)
                {
                    TrackBarEvent_Changed(sender, e);
                    // Cleared after the send, so a further key-up with no new Scroll does nothing.
                    scrollTrackbar = false;
                }
            }
        }

        //For when the user scrolls, but doesn't hit enter. This catches their mouse click
        private void trackBarNP_MouseUp(object sender, MouseEventArgs e)
        {
            // Example: dragging the thumb from 0 to 1 raises Scroll, which Puts 1 and sets the
            // flag. The mouse-up then Puts 1 again and clears the flag.
            if (scrollTrackbar == true)
            {
                TrackBarEvent_Changed(sender, e);
                scrollTrackbar = false;
            }
        }

        //For when the track bar changes
        private void Local_Overscan_Changed()
        {
            // With the range of 0 to 1 set in InitOverscan, Maximum is 1. At 1 the position
            // buttons are always disabled, and groupBoxInterUI is disabled only when all four
            // supported flags are true. At 0 everything is re-enabled only when all four flags are
            // true; otherwise the controls keep their state.
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            if ((this.trackBarOverscan.Maximum == this.trackBarOverscan.Value))
            {
                if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported) &&
                     

                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerSupported))
                {
                    this.groupBoxInterUI.Enabled = false;
                }

                buttonScrPosUp.Enabled = false;
                buttonScrPosDown.Enabled = false;
                buttonScrPosLeft.Enabled = false;
                buttonScrPosRight.Enabled = false;

            }

            else
            {
                if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported) &&
                     

                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerSupported))
                {
                    this.groupBoxInterUI.Enabled = true;
                    buttonScrPosUp.Enabled = true;
                    buttonScrPosDown.Enabled = true;
                    buttonScrPosLeft.Enabled = true;
                    buttonScrPosRight.Enabled = true;  
                }
            }
        }        

        /// <summary>
        /// Event to move screen position up
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrPosUp_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // Every position handler follows the same order. It copies Requested to Client, edits
            // a position taken from Client, stores it as Requested, Puts the snapshot, copies
            // Requested back to Client, and then rechecks the limits.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
            // Up lowers VerCurrent by 1 with no range test of its own. ScreenPositionControlsCheck
            // disables this button once VerCurrent reaches 0, so a click from 1 ends at 0.
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent - 1;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;            

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);            

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            // Rechecks the buttons against the new values and redraws uiScrAdj. Without this call,
            // a button could stay enabled past a limit.
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to move screen position right
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrPosRight_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            // Right adds 1 to HorCurrent. The button is disabled once the position plus the size
            // HorCurrent reaches HorMax, for example position 10 plus size 90 with a HorMax of
            // 100.
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent + 1;
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;
            
            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);


            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to move screen position left
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrPosLeft_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // need to store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            // Left subtracts 1. At a HorCurrent of 0 the check disables this button, so a click
            // from 1 ends at 0 and goes no lower.
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent - 1;
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;            


             //set last Requested value
            mySAspect.IAspect.Put(mySAspect);


            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to move screen position down
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrPosDown_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            //Store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
            // Down adds 1 to VerCurrent. The button is disabled once the position plus the size
            // VerCurrent reaches VerMax.
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent + 1;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;
           
            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);
       

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to stretch screen position horizontally
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrSizeHorStretch_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            //Store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenSize currentSize = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client;
            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;

            // Four cases grow the width. It grows by 2 while room remains on the right (size plus
            // position plus 2 is at most HorMax), then by 1; failing both, it grows by 2 or 1
            // taken from the left by moving the position back. Example: size 90, position 4 and
            // HorMax 96 give 96 <= 96, so the size becomes 92 and the position 3. With size 93,
            // position 3 and HorMax 96, the first two tests fail and 3 - 2 >= 0 holds, so the size
            // becomes 95 and the position 1.
            if (((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.HorCurrent + mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent) + 2) <= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.HorMax)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 2;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                // When there is room on the right, the picture also moves left by 1 unless it
                // already sits at 0, so a growth of 2 spreads one step to each side.
                if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent > 0)
                {
                    currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent - 1;
                    currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
                }
            }
            else if (((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.HorCurrent + mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent) + 1) <= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.HorMax)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 1;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent > 0)
                {
                    currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent - 1;
                    currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
                }
            }
            else if ((mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent - 2) >= 0)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 2;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent - 2;
                currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
            }
            else if ((mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.HorCurrent - 1) >= 0)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 1;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent - 1;
                currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
            }

            // If none of the four cases holds, currentSize and currentPos are still the values
            // taken from Client, so the Put sends the unchanged Requested.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested = currentSize;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);           

            // Both Clients are refreshed after the Put, so the next click starts from the new
            // values.
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to stretch screen position vertically
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrSizeVerStretch_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            //Then, need to store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenSize currentSize = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client;
            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;

            // Same four cases as the horizontal stretch, applied to VerCurrent against VerMax.
            // Example: size 70, position 5 and VerMax 80 give 77 <= 80, so the size becomes 72 and
            // the position 4.
            if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.VerCurrent + mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.VerCurrent + 2) <= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 2;
                // This test reads Requested where the horizontal handler reads Client. Client was
                // just set from Requested, so both see the same value.
                if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent > 0)
                {
                    currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
                    currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent - 1;
                }
            }
            else if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.VerCurrent + mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.VerCurrent + 1) <= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 1;

                if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent > 0)
                {
                    currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
                    currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent - 1;
                }
            }
            else if ((mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.VerCurrent - 2) >= 0)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 2;

                currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
                currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent - 2;
            }
            else if ((mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client.VerCurrent - 1) >= 0)
            {
                currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 1;
                currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
                currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent - 1;
            }

            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested = currentSize;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to shrink screen position horizontally
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrSizeHorShrink_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            //Store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;

            ScreenSize currentSize = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client;
            // Shrinks the width by 2 and moves the position right by 1, taking one step from each
            // side. Size 90 at position 4 spans 4 to 94 and becomes size 88 at position 5,
            // spanning 5 to 93. No lower bound is tested here; ScreeSizeControlsCheck disables the
            // button once the width is within 2 of HorMin.
            currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent - 2;
            currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested = currentSize;

            // Unlike the stretch handlers, this one sets Client from Requested before the Put, for
            // size and position alike.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent + 1;
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Event to shrink screen position vertically
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">the event arguments</param>
        private void buttonScrSizeVerShrink_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            //Store client values here to indicate CCC that it is SET operation.
            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;

            ScreenSize currentSize = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client;
            currentSize.HorCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
            // Height shrinks by 2 and the position moves down by 1, mirroring the horizontal
            // shrink: height 70 at position 5 becomes 68 at position 6.
            currentSize.VerCurrent = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent - 2;

            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested = currentSize;

            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Client = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;

            ScreenPosition currentPos = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client;
            currentPos.HorCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;
            currentPos.VerCurrent = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent + 1;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested = currentPos;

            mySAspect.ScreenAdjustment.ScreenPositionCtrl.Client = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested;
            
            //set last Requested value
            mySAspect.IAspect.Put(mySAspect);            
            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// The event when the check box clicked
        /// </summary>
        /// <param name="checkBoxType">type of check box</param>
        /// <param name="bChecked">whether it was checked or not</param>
        private void CheckBoxClicked(CheckBoxType checkBoxType, bool bChecked)
        {
            // Only VideoMode is handled. Any other CheckBoxType leaves the snapshot unchanged but
            // still reaches the Put.
            SDeviceTV2 mySAspect = this.sDeviceTV2;
            try
            {
                switch (checkBoxType)
                {
                    case CheckBoxType.VideoMode:
                        if (bChecked)
                        {
                            mySAspect.ScreenAdjustment.VideoMode.Requested = true;
                        }
                        else
                        {
                            mySAspect.ScreenAdjustment.VideoMode.Requested = false;
                        }
                        break;
                }

                // Exceptions from the assignment or from the Put are logged by the catch and do
                // not propagate into the click.
                mySAspect.IAspect.Put(mySAspect);

            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        private void SetTrackbarValue(int iValue)
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;
            try
            {
                // iValue is the track bar Value, which is 0 or 1 under the range set in
                // InitOverscan. The whole snapshot is Put after the single field is written.
                mySAspect.ScreenAdjustment.Overscan.Requested.OverscanCurrent = iValue;     
                mySAspect.IAspect.Put(mySAspect);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }
        #endregion

        #region UpdateMethods

        private void UpdateTVAttributes()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            Int32 nTVFormatRequestedValue = mySAspect.Format.SignalFormat.Requested;

            // Each case is a single bit value from 1 to 131072, and only an exact match sets the
            // label. Zero, or a value with more than one bit set, leaves the label with its
            // previous text.
            switch (nTVFormatRequestedValue)
            {
                case 1:
                    lblSignalFormatValue.Text = "M/NTSC";
                    break;

                case 2:
                    lblSignalFormatValue.Text = "M(Japan)/NTSCM";
                    break;

                case 4:
                    lblSignalFormatValue.Text = "N/NTSC";
                    break;

                case 8:
                    lblSignalFormatValue.Text = "B/PAL";
                    break;

                case 16:
                    lblSignalFormatValue.Text = "COMB N/PAL";
                    break;

                case 32:
                    lblSignalFormatValue.Text = "D/PAL";
                    break;

                case 64:
                    lblSignalFormatValue.Text = "G/PAL";
                    break;

                case 128:
                    lblSignalFormatValue.Text = "H/PAL";
                    break;

                case 256:
                    lblSignalFormatValue.Text = "I/PAL";
                    break;

                case 512:
                    lblSignalFormatValue.Text = "K/PAL";
                    break;

                case 1024:
                    lblSignalFormatValue.Text = "K1/PAL";
                    break;

                case 2048:
                    lblSignalFormatValue.Text = "L/PAL";
                    break;

                case 4096:
                    lblSignalFormatValue.Text = "M/PAL";
                    break;

                case 8192:
                    lblSignalFormatValue.Text = "N/PAL";
                    break;

                case 16384:
                    lblSignalFormatValue.Text = "D/SECAM";
                    break;

                case 32768:
                    lblSignalFormatValue.Text = "K/SECAM";
                    break;

                case 65536:
                    lblSignalFormatValue.Text = "K1/SECAM";
                    break;

                case 131072:
                    lblSignalFormatValue.Text = "L/SECAM";
                    break;
            }

            // Example: a MaxReportedRR of 60 is shown as 60Hz. MaxReportedRes is shown as it is
            // given.
            lblMaxRefRateVal.Text = mySAspect.ScreenAdjustment.TVInfoCtrl.Requested.MaxReportedRR.ToString() + "Hz";
            lblMaxResVal.Text = mySAspect.ScreenAdjustment.TVInfoCtrl.Requested.MaxReportedRes;

            if (((SDeviceProperty2)mySAspect).DeviceInfo.DisplayState == DeviceProperty2State.Connected)
            {
                this.groupBoxAttributes.Enabled = true;
            }
            else
            {
                this.groupBoxAttributes.Enabled = true;
            }
        }

        /// <summary>
        /// Update Screen control width
        /// </summary>
        private void UpdateScreenAdjustmentsControl()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // Sends the four fixed bounds, then the current position, current size and size
            // limits, in the same argument order as the constructor call in CreateScrAdjControl.
            this.uiScrAdj.UpdateScreenAdjustmentsControl2(SCRADJOBJECTWIDTHMIN,
                                                         SCRADJOBJECTWIDTHMAX, SCRADJOBJECTHEIGHTMIN, SCRADJOBJECTHEIGHTMAX,
                                                         mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent,
                                                         mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMin,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMin,
                                                         mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax
                                                        );
        }



        /// <summary>
        /// Update the GUI form based on the control values
        /// </summary>
        private void UpdateFormGUI()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;
            //Handle the device disconnected case
            if (((SDeviceProperty2)mySAspect).DeviceInfo.DisplayState == DeviceProperty2State.Connected)
            {
                // Both checks run only for a Connected device; otherwise the buttons keep their
                // last state under the disconnected overlay.
                ScreenPositionControlsCheck();
                ScreeSizeControlsCheck();
            }
        }

        /// <summary>
        /// Set video mode attributes to the controls
        /// </summary>
        private void UpdateVideoMode()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // When video mode is supported, the check box follows Requested, and the position
            // group is enabled only while the box is unchecked, matching checkBoxVideoMode_Click.
            // Without support, the check box is cleared, its group is disabled and the position
            // group is enabled.
            if (mySAspect.VideoModeSupported.Supported) //Video Mode Supported
            {
                this.groupBoxVideoMode.Enabled = true;

                if (mySAspect.ScreenAdjustment.VideoMode.Requested)
                {
                    checkBoxVideoMode.Checked = true;
                    this.groupBoxScreenPosition.Enabled = false;
                }

                else
                {
                    checkBoxVideoMode.Checked = false;
                    this.groupBoxScreenPosition.Enabled = true;
                }

            }
            else                                      //Video Mode Not Supported
            {
                checkBoxVideoMode.Checked = false;
                this.groupBoxVideoMode.Enabled = false;  //Make Video Mode control unavailable
                this.groupBoxScreenPosition.Enabled = true;

            }

        }

        /// <summary>
        /// Init the Overscan
        /// </summary>
        private void InitOverscan()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;
            try
            {
                if (mySAspect.ScreenAdjustment.Overscan.Requested.OverscanSupported)
                {
                    trackBarOverscan.Enabled = true;
                }
                else
                {
                    trackBarOverscan.Enabled = false;
                }

                // Runs once from the constructor. The range is fixed at 0 to 1, the same as the
                // designer's Maximum, whether or not overscan is supported.
                trackBarOverscan.SetRange(0, 1);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }


        /// <summary>
        /// Method to update Overscan settings
        /// </summary>
        private void UpdateOverscan()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;
            try
            {
                //Set up the track bar if it is not enabled yet
                if (!trackBarOverscan.Enabled)
                {
                    // A track bar that was disabled earlier, for example before overscan support
                    // was reported, is enabled here once a newer snapshot reports support.
                    if (mySAspect.ScreenAdjustment.Overscan.Requested.OverscanSupported)
                    {
                        trackBarOverscan.Enabled = true;
                    }
                    else
                    {
                        trackBarOverscan.Enabled = false;

                    }
                    trackBarOverscan.SetRange(0, 1);
                }

                //Track bar stuff
                trackBarOverscan.Value = mySAspect.ScreenAdjustment.Overscan.Requested.OverscanCurrent;

                // Setting Value above does not raise Scroll, so this refresh does not Put anything
                // back. A value outside 0 to 1 makes TrackBar throw ArgumentOutOfRangeException,
                // which the catch logs, and the enabling below is then skipped.
                if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported) &&
                     

                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorSupported) &&
                     (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerSupported) &&
                      (trackBarOverscan.Enabled))
                {
                    // At Maximum, the adjustment surface and the position buttons are disabled;
                    // otherwise they are enabled. This happens only when all four supported flags
                    // are true and the track bar is enabled.
                    if ((trackBarOverscan.Maximum) == (trackBarOverscan.Value))
                    {
                       groupBoxInterUI.Enabled = false;
                       buttonScrPosUp.Enabled = false;
                       buttonScrPosDown.Enabled = false;
                       buttonScrPosLeft.Enabled = false;
                       buttonScrPosRight.Enabled = false;
                    }

                    else
                    {
                        groupBoxInterUI.Enabled = true;
                        buttonScrPosUp.Enabled = true;
                        buttonScrPosDown.Enabled = true;
                        buttonScrPosLeft.Enabled = true;
                        buttonScrPosRight.Enabled = true;
                    } 
                }
            }
            catch (Exception exc)
            {
                Services.Exception(exc);
            }
        }

        /// <summary>
        /// The event when the updating of control position and size
        /// </summary>
        private void UpdateScreenControlPosAndSizeWithTValues()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            // Moves the drawn object to the Requested position and size; Invalidate then asks
            // uiScrAdj to repaint with those values.
            this.uiScrAdj.disAdjustObj.SetIndexCurPos(mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent,
                                                    mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent);

            this.uiScrAdj.disAdjustObj.SetIndexCurSize(mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                                       mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent
                                                       );
            this.uiScrAdj.Invalidate();
        }

        #endregion

        /// <summary>
        /// Event to check the screen position controls
        /// </summary>
        private void ScreenPositionControlsCheck()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;


            // The starting values of -1 are overwritten before use when the axis is supported, and
            // they are unused otherwise.
            Int32 iPositionX = -1;
            Int32 iPositionY = -1;
            if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorSupported)//H-Position
            {
                this.uiScrAdj.Enabled = true;
                iPositionX = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent;

                // Right is disabled when the right edge reaches HorMax: position 10 and size 90
                // with a HorMax of 100 gives 100 >= 100. Otherwise it is enabled only while
                // overscan is at Minimum; with overscan on, the button keeps whatever state it
                // had.
                if ((iPositionX + mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent) >= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax)
                {
                    buttonScrPosRight.Enabled = false;
                }
                else if (this.trackBarOverscan.Minimum == this.trackBarOverscan.Value)
                {
                    buttonScrPosRight.Enabled = true;
                }
                // Left is disabled at position 0 or below, since the left handler subtracts 1
                // without a test of its own.
                if (0 >= iPositionX)
                {
                    buttonScrPosLeft.Enabled = false;
                }
                else if (this.trackBarOverscan.Minimum == this.trackBarOverscan.Value)
                {
                    buttonScrPosLeft.Enabled = true;
                }
            }
            else
            {
                // An unsupported axis disables both of its buttons, whatever the overscan state.
                buttonScrPosRight.Enabled = false;
                buttonScrPosLeft.Enabled = false;
            }


            if (mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerSupported)//V-Position
            {
                this.uiScrAdj.Enabled = true;
                iPositionY = mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent;
                // The same rule applies vertically: Down stops when the position plus the height
                // reaches VerMax, and Up stops at 0.
                if ((iPositionY + mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent) >= mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax)
                {
                    buttonScrPosDown.Enabled = false;
                }
                else if (this.trackBarOverscan.Minimum == this.trackBarOverscan.Value)
                {
                    buttonScrPosDown.Enabled = true;
                }
                if (0 >= iPositionY)
                {
                    buttonScrPosUp.Enabled = false;
                }
                else if (this.trackBarOverscan.Minimum == this.trackBarOverscan.Value)
                {
                    buttonScrPosUp.Enabled = true;
                }
            }
            else
            {
                buttonScrPosDown.Enabled = false;
                buttonScrPosUp.Enabled = false;
            }
        }

        /// <summary>
        /// Event to check the screen size controls
        /// </summary>
        private void ScreeSizeControlsCheck()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;

            Int32 iScreenSizeHor = -1;
            Int32 iScreenSizeVer = -1;

            if (mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported)
            {
                iScreenSizeHor = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                // Stretch is disabled when 2 or fewer steps remain below HorMax. With a HorMax of
                // 100, a width of 98 gives 2 and disables it; a width of 97 gives 3 and keeps it,
                // and a stretch of 2 from 97 ends at 99.
                if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax - iScreenSizeHor) <= 2)//H maximum Size
                {
                    buttonScrSizeHorStretch.Enabled = false;
                }
                else
                {
                    buttonScrSizeHorStretch.Enabled = true;
                }

                // Shrink uses the same margin above HorMin. With a HorMin of 60, a width of 63 can
                // shrink once to 61, and then the button is disabled.
                if ((iScreenSizeHor - mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMin) <= 2)//H min size
                {
                    buttonScrSizeHorShrink.Enabled = false;
                }
                else
                {
                    buttonScrSizeHorShrink.Enabled = true;
                }
            }
            else
            {
                buttonScrSizeHorStretch.Enabled = false;
                buttonScrSizeHorShrink.Enabled = false;
            }

            if (mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported)
            {
                iScreenSizeVer = mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                if ((mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax - iScreenSizeVer) <= 2)//V maximum size
                {
                    buttonScrSizeVerStretch.Enabled = false;
                }
                else
                {
                    buttonScrSizeVerStretch.Enabled = true;
                }


                if ((iScreenSizeVer - mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMin) <= 2)//V min size
                {
                    buttonScrSizeVerShrink.Enabled = false;
                    // Returning here skips only the enable line below, so the method ends in the
                    // same state an else branch would give.
                    return;
                }
                buttonScrSizeVerShrink.Enabled = true;
            }
            else
            {
                buttonScrSizeVerStretch.Enabled = false;
                buttonScrSizeVerShrink.Enabled = false;
            }
        }
        

        /// <summary>
        /// Create the uiScrAdj control and add it to the inner group box
        /// </summary>
        private void CreateScrAdjControl()
        {
            SDeviceTV2 mySAspect = this.sDeviceTV2;
           
            // The control fills groupBoxInterUI except for 8 pixels at the top, and it is placed
            // at y 8 to match.
            int uiWidth = groupBoxInterUI.Width;
            int uiHeight = groupBoxInterUI.Height - 8;
            // The form is passed as the first argument, followed by the same bounds and device
            // values that UpdateScreenAdjustmentsControl sends later.
            uiScrAdj = new DeviceTV.Graphics.Dashboard.ScreenAdjustmentsControl2(this, uiWidth, uiHeight, SCRADJOBJECTWIDTHMIN, SCRADJOBJECTWIDTHMAX, SCRADJOBJECTHEIGHTMIN, SCRADJOBJECTHEIGHTMAX,
                                                    mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.HorCurrent,
                                                    mySAspect.ScreenAdjustment.ScreenPositionCtrl.Requested.VerCurrent,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMin,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMin,
                                                    mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax);
                        
           
            //set for background image
            ResourceManager rm = new ResourceManager(typeof(ScreenAdjustmentForm));
            this.uiScrAdj.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.uiScrAdj.Location = new System.Drawing.Point(0, 8);
            this.uiScrAdj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uiScrAdj.Name = "uiScrAdj";
            this.uiScrAdj.Size = new System.Drawing.Size(uiWidth, uiHeight);
            this.uiScrAdj.TabIndex = 0;            
            // The optional image is looked up in the process's current directory, so whether it is
            // found depends on the directory the program was started from.
            string sCurdir = System.Environment.CurrentDirectory + @"\" + "CCC_Background_transparent.jpg";
            if (File.Exists(sCurdir))
            {
                // When the file exists, the group box and uiScrAdj each get their own Image loaded
                // from it. Otherwise only uiScrAdj is set, from the form resource named for the
                // group box's background image.
                this.groupBoxInterUI.BackgroundImage = Image.FromFile(sCurdir);
                this.uiScrAdj.BackgroundImage = Image.FromFile(sCurdir);
            }
            else
            {
                this.uiScrAdj.BackgroundImage = ((System.Drawing.Image)(rm.GetObject("groupBoxInterUI.BackgroundImage")));
            }

           
            //UICAA initialization.           
            this.groupBoxInterUI.Controls.Add(this.uiScrAdj);            
        }

        /// <summary>
        /// CheckAndUpdateScreenBoundary
        /// </summary>
        private void CheckAndUpdateScreenBoundary()
        {
            //Set the correct screen region
            UpdateFormGUI();
            // Button limits are rechecked first and the drawn object is redrawn second. Every size
            // and position click handler, and NotifyPositionChangeDone, ends here.
            UpdateScreenControlPosAndSizeWithTValues();
        }
    }
}
