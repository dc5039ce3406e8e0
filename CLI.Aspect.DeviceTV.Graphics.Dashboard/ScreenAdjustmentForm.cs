/*
 * Hosts a TV device's screen adjustment settings (position, size, overscan scaling, video mode and
 * automatic settings) as a dashboard page. Show(node) binds the control to that node's aspect and
 * view model, builds the adjustment control, subscribes once to the aspect's ValueChanges and
 * fills the UI from the device snapshot. Change notifications replace the snapshot only when the
 * incoming one is newer. Edits and default resets go back through IAspect.Put, with the handler
 * detached while the write happens. Hide and Dispose both go through Reset, which unsubscribes and
 * drops every bound reference.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// Summary description for ScreenAdjustmentForm.
    /// </summary>
    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, VELVIVEX.CLI.Component.Dashboard.Shared.IDBPageForm
    {
        private const int SCRADJOBJECTWIDTHMIN = 80;    // Min Width percentage for an adjustment object
        private const int SCRADJOBJECTWIDTHMAX = 120;    // Max Width percentage for an adjustment object

        private const int SCRADJOBJECTHEIGHTMIN = 60;    // Min height percentage for an adjustment object
        private const int SCRADJOBJECTHEIGHTMAX = 100;   // Max height percentage for an adjustment object

        internal ScreenAdjustmentsControl uiScrAdj;
        /// <summary>
        /// Its disAdjustObj supplies the horizontal and vertical indices that both position
        /// notifications copy into ScreenPosition2 before writing it back.
        /// </summary>
        internal ScreenAdjustmentsControl2 uiScrAdj2;

        /// <summary>
        /// Current device snapshot. It is replaced on each Show and by any newer snapshot arriving
        /// through AspectValueChanges, and it is null after Reset.
        /// </summary>
        private SDeviceTV                      sDeviceTV         = null;
        /// <summary>
        /// Source of the snapshot and target of the ValueChanges subscription. It is null after
        /// Reset, so code that needs it must run between Show and Hide.
        /// </summary>
        private IDBAspect                      iDBAspect         = null;
        /// <summary>
        /// True while the handler is attached to iDBAspect.ValueChanges. It stops Show from
        /// attaching twice and Reset from detaching when nothing is attached, and
        /// AspectValueChanges ignores updates while it is false.
        /// </summary>
        private bool                           showing           = false;
        private bool                           scrollTrackbar    = false;
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is used for every add and
        /// every remove on ValueChanges.
        /// </summary>
        private NotifyCCAA                     tvNotifyAspectValueChanges;
        /// <summary>
        /// Set before any cleanup runs; from then on the public entry points throw
        /// ObjectDisposedException.
        /// </summary>
        private bool                           disposed          = false;
        /// <summary>
        /// Copied from the snapshot in Show. When true, the UI is populated whatever the display
        /// state is; if the snapshot is null, the previous value is kept.
        /// </summary>
        private bool                           nullDriver        = false;
        private System.Windows.Forms.GroupBox groupBoxVideoMode;
        private System.Windows.Forms.CheckBox checkBoxVideoMode;
        private System.Windows.Forms.GroupBox groupBoxScreenPosition;
        private System.Windows.Forms.Button buttonScrPosUp;
        private System.Windows.Forms.Button buttonScrPosDown;
        private System.Windows.Forms.Button buttonScrPosLeft;
        private System.Windows.Forms.Button buttonScrPosRight;
        private System.Windows.Forms.GroupBox groupBoxInterUI;
        private System.Windows.Forms.Button buttonScrSizeVerStretch;
        private System.Windows.Forms.Button buttonScrSizeVerShrink;
        private System.Windows.Forms.Button buttonScrSizeHorStretch;
        private System.Windows.Forms.Button buttonScrSizeHorShrink;
        private System.Windows.Forms.Label lblOverscan;
        private System.Windows.Forms.Label lblUnderscan;
        private System.Windows.Forms.TrackBar trackBarOverscan;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Receives Default_Button_IsEnabled from AtDefault. Show replaces it with a fresh view
        /// model and Reset clears it.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_ = null;
        private CheckBox checkBoxAutomaticSettings;
        private Label lblAutomaticSettings;
        private Label lblOverscanScale;
        private Label lblUnderscanScale;

        internal ScreenAdjustmentForm(DB_DeviceTVControlArgs args, DBPageWinformHostViewModel _viewModel)
        {
			// Rejects a null argument set or one whose fields are null: it logs and then throws
			// before any control is built.
			if (null == args || args.AreFieldsNull())
			{
                LogMessages.LogError( "Null Parameters: " );
				throw new ArgumentNullException("Null Parameters: ");
			}
        
            // Must come before InitEvents, because the handlers attach to controls that this call
            // creates.
            InitializeComponent();
            // OPE_Dashboard_Apply_Localization_To_UI
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.scrollTrackbar = false;

            this.iDBAspect = args.iDBAspect;
            // The as cast yields null if the aspect does not hold an SDeviceTV, and the later null
            // checks on sDeviceTV cover that case.
            this.sDeviceTV = this.iDBAspect.SAspect as SDeviceTV;
            this.myViewModel_ = _viewModel;

            this.showing = false;
            this.disposed = false;

            InitEvents();

            // Only created here, not attached; attaching waits for Show, so a control that has
            // been built but not shown gets no change notifications.
            this.tvNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);

            // The control starts hidden and only becomes visible through Show(node).
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            // Makes disposal idempotent: the flag is set first, so a second call does nothing.
            if (!this.disposed)
            {
                this.disposed = true;

                try
                {
                    if (disposing)
                    {
                        // Reset hides the control and detaches the aspect handler before the
                        // designer components are released.
                        this.Reset();

                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    // Base dispose
                    base.Dispose(disposing);
                }
            }
        }

        public void Show(IDBTreePage nodeToShow)
        {
            if (this.disposed)
            {
                // A disposed form refuses to be shown again.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Each Show rebinds to the node's aspect and view model, and takes the device
            // snapshot from that aspect.
            this.iDBAspect = nodeToShow.IDBAspect;
            this.sDeviceTV = this.iDBAspect.SAspect as SDeviceTV;
            // The node's view-model controller must be a DB_GraphicsAspectVMController; otherwise
            // the as cast yields null and calling Create throws a NullReferenceException.
            myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();
            this.InitAutomaticSettingsLabels();
            this.InitToolTips();
            // If creating the adjustment control fails, the exception is only logged and the page
            // is still shown.
            try
            {
                // Function call to create instance of Adjustment control
                CreateScrAdjControl2();
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        
            this.Show();

            // Attaches only on the first Show after construction or Reset, so repeated Show calls
            // never stack the handler.
            if (!this.showing)
            {
                this.showing = true;

                this.EnableAspectNotification(this.showing, this.iDBAspect);
            }

            if (null != this.sDeviceTV)
            {
                this.nullDriver = this.sDeviceTV.NullDriver;
            }
            // Decides whether to populate. With a null driver it always populates; otherwise it
            // needs a snapshot whose DisplayState is Enabled. For example, a real driver with the
            // display disabled leaves the UI unfilled.
            if (!this.nullDriver)
            {
                if (this.sDeviceTV != null && DevicePropertyState.Enabled == this.sDeviceTV.DeviceInfo.DisplayState)
                {
                    this.PopulateUI();
                }
            }
            else
            {
                this.PopulateUI();
            }
        }

        /// <summary>
        /// nodeToHide is not used; this overload checks nodeToShow and then defers to
        /// Show(nodeToShow).
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.Show(nodeToShow);
        }

        /// <summary>
        /// Only the null check looks at the node. Reset does the actual work: it hides the control,
        /// clears the bindings and detaches the handler.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.Reset();
        }

        /// <summary>
        /// nodeToShow is not used; this overload defers to Hide(nodeToHide).
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.Hide(nodeToHide);
        }

        /// <summary>
        /// Reports whether every accessible setting equals its default and enables the Default
        /// button only when one does not. A group whose Usability is Privilege.Nobody is skipped
        /// and counts as default. With a null snapshot it returns true and leaves the view model
        /// untouched.
        /// </summary>
        private bool AtDefault()
        {
            bool bAtDefault = true;
            Usability adjUsability;

            if (this.sDeviceTV != null)
            {
                Usability PIUsability = this.sDeviceTV.AutomaticSettings.Usability;
                // Position and size are compared only when automatic settings are accessible and
                // switched off. For example, with automatic settings on, only underscan, TV info
                // and video mode decide the result.
                if (PIUsability.Accessible != Privilege.Nobody && !this.sDeviceTV.AutomaticSettings.Control.Current)
                {
                    adjUsability = this.sDeviceTV.ScreenAdjustment.Usability;

                    if (adjUsability.Accessible != Privilege.Nobody)
                    {
                        bAtDefault = (this.sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.AtDefault() &&
                                      this.sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.AtDefault());
                    }
                    // Underscan is checked only if position and size are still at default, because
                    // one differing value already settles the result.
                    if (bAtDefault)
                    {
                        adjUsability = this.sDeviceTV.UnderscanScaling.Usability;
                        if (adjUsability.Accessible != Privilege.Nobody)
                        {
                            bAtDefault = this.sDeviceTV.UnderscanScaling.UnderscanScaling.AtDefault();
                        }
                    }
                }
                else
                {
                    adjUsability = this.sDeviceTV.UnderscanScaling.Usability;
                    if (adjUsability.Accessible != Privilege.Nobody)
                    {
                        bAtDefault = this.sDeviceTV.UnderscanScaling.UnderscanScaling.AtDefault();
                    }
                }

                // TV info and video mode are checked in either branch, but only if everything
                // before them was at default.
                if (bAtDefault)
                {
                    adjUsability = this.sDeviceTV.ScreenAdjustment.Usability;
                    if (adjUsability.Accessible != Privilege.Nobody)
                    {
                        bAtDefault = this.sDeviceTV.ScreenAdjustment.TVInfoCtrl.AtDefault() &&
                                     this.sDeviceTV.ScreenAdjustment.VideoMode.AtDefault();
                    }
                }

                if (this.myViewModel_ != null)
                {
                    this.myViewModel_.Default_Button_IsEnabled = !bAtDefault;
                }
            }

            return bAtDefault;
        }

        /// <summary>
        /// Writes each accessible setting's Default into its Requested value. The conditions mirror
        /// those in AtDefault, so exactly the values AtDefault compares get reset. Everything is
        /// sent in one Put, and exceptions are logged rather than rethrown.
        /// </summary>
        public void SetDefaults()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                SDeviceTV mySAspect = this.sDeviceTV;
                if(mySAspect != null)
                {
                    Usability adjUsability;

                    // Detaches the handler so that change notifications raised while this form's
                    // own Put runs do not reach AspectValueChanges.
                    this.EnableAspectNotification(false, this.iDBAspect);
                    Usability PIUsability = mySAspect.AutomaticSettings.Usability;
                    // Position and size are reset only when automatic settings are accessible and
                    // off; otherwise only underscan scaling is reset here.
                    if (PIUsability.Accessible != Privilege.Nobody && !mySAspect.AutomaticSettings.Control.Current)
                    {

                        adjUsability = mySAspect.ScreenAdjustment.Usability;
                        if (adjUsability.Accessible != Privilege.Nobody)
                        {
                            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested = this.sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Default;
                            mySAspect.ScreenAdjustment.ScreenSizeCtrl.Requested      = this.sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Default;
                        }

                        adjUsability = mySAspect.UnderscanScaling.Usability;
                        if (adjUsability.Accessible != Privilege.Nobody)
                        {
                            mySAspect.UnderscanScaling.UnderscanScaling.Requested = this.sDeviceTV.UnderscanScaling.UnderscanScaling.Default;
                        }
                    }
                    else
                    {
                        adjUsability = mySAspect.UnderscanScaling.Usability;
                        if (adjUsability.Accessible != Privilege.Nobody)
                        {
                            mySAspect.UnderscanScaling.UnderscanScaling.Requested = this.sDeviceTV.UnderscanScaling.UnderscanScaling.Default;
                        }
                    }

                    adjUsability = mySAspect.ScreenAdjustment.Usability;
                    if (adjUsability.Accessible != Privilege.Nobody)
                    {
                        mySAspect.ScreenAdjustment.TVInfoCtrl.Requested   = this.sDeviceTV.ScreenAdjustment.TVInfoCtrl.Default;
                        mySAspect.ScreenAdjustment.VideoMode.Requested    = this.sDeviceTV.ScreenAdjustment.VideoMode.Default;
                    }
                    // One Put sends all the Requested changes made above together.
                    mySAspect.IAspect.Put(mySAspect);

                    this.EnableAspectNotification(true, this.iDBAspect);

                }
                else
                {
                    LogMessages.LogError("Unable to set defaults for Adjustments page, SDeviceTV is null");
                }
            }
            catch( Exception e )
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Returns true in every case; whether the Default button is enabled is handled separately
        /// by AtDefault through the view model.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Notify DEM about change in PI/CI
        /// </summary>
        public void NotifyScreenAdjustmentToDem()
        {
            // Needs a bound snapshot; after Reset sDeviceTV is null and the first access throws a
            // NullReferenceException.
            SDeviceTV mySAspect = this.sDeviceTV;

            // Syncs Client to Requested, overrides only the current horizontal and vertical
            // indices with those of the adjustment object, and stores the result as both Requested
            // and Client before the Put.
            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 position = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            position.HorCurrent = this.uiScrAdj2.disAdjustObj.GetIndexX();
            position.VerCurrent = this.uiScrAdj2.disAdjustObj.GetIndexY();
            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested = position;

            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            mySAspect.IAspect.Put(mySAspect);
        }

        /// <summary>
        /// Graphically updated Screen Adjustment Control
        /// </summary>
        /// <param name="nX">New X location given by DEM for the center of the screen adjustment object</param>
        /// <param name="nY">New Y location given by DEM for the center of the screen adjustment object</param>
        public void NotifyScreenAdjustmentToUI(int nX, int nY)
        {
            int nButtonWidthHalved, nButtonHeight;

            nButtonWidthHalved = this.buttonScrSizeVerShrink.Size.Width / 2;
            // One and a half button heights, truncated to an int. For example, a height of 10
            // gives 15, which is how far HorStretch is offset to the left.
            nButtonHeight = (int)(this.buttonScrSizeVerShrink.Size.Height * 1.5);

            // Update Screen Size buttons to keep them enclosed with screen adjustment rectangle
            this.buttonScrSizeVerShrink.Location = new System.Drawing.Point(nX - nButtonWidthHalved, nY + this.buttonScrSizeVerShrink.Size.Height - 2);
            this.buttonScrSizeVerStretch.Location = new System.Drawing.Point(nX - nButtonWidthHalved, nY - this.buttonScrSizeVerShrink.Size.Height - 2);
            this.buttonScrSizeHorStretch.Location = new System.Drawing.Point(nX - nButtonHeight, nY - 2);
            this.buttonScrSizeHorShrink.Location = new System.Drawing.Point(nX + nButtonWidthHalved, nY - 2);
        }

        /// <summary>
        /// Ends a drag that NotifyPositionChangeStart began. It writes the final indices the same
        /// way NotifyScreenAdjustmentToDem does, then reattaches the handler and checks the
        /// boundary.
        /// </summary>
        public void NotifyPositionChangeDone() 
        {   
            SDeviceTV mySAspect = this.sDeviceTV;

            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 position = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            position.HorCurrent = this.uiScrAdj2.disAdjustObj.GetIndexX();
            position.VerCurrent = this.uiScrAdj2.disAdjustObj.GetIndexY();
            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested = position;

            mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Client = mySAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            mySAspect.IAspect.Put(mySAspect);

            // Attaches without checking showing, so each call must follow a matching
            // NotifyPositionChangeStart; otherwise the handler ends up attached one extra time.
            this.EnableAspectNotification(true, this.iDBAspect);
            this.CheckAndUpdateScreenBoundary();
        }

        public void NotifyPositionChangeStart()
        {
            // Detaches the handler for the length of a drag, so outside value changes do not
            // repopulate the UI while the user is moving the object.
            this.EnableAspectNotification(false, this.iDBAspect);
        }

        /// <summary>
        /// Handles ValueChanges from the bound aspect. It throws if the form is disposed or if the
        /// payload is not an SAspect, and does nothing unless the page is showing.
        /// </summary>
        void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == newSAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (this.showing)
            {
                try
                {
                    // A payload that is not an SDeviceTV is logged and ignored, and the current
                    // snapshot is kept.
                    SDeviceTV newSAspect1 = newSAspect as SDeviceTV;
                    if (null == newSAspect1)
                    {
                        LogMessages.LogError("Invalid SDeviceTV");
                    }
                    else if (newSAspect1.IsNewerThan(this.sDeviceTV))
                    {
                        // New sAspect is newer (incremented eTag)
                        // Switch all new pointers to be the ones contained in the new sAspect
                        this.sDeviceTV = newSAspect1;
                        // Pushes the newer snapshot back into the aspect, so it holds the same
                        // object that this form reads.
                        this.iDBAspect.SAspect = this.sDeviceTV;

                        // Unlike Show, this path does not consult nullDriver; it repopulates only
                        // when DisplayState is Enabled.
                        if (DevicePropertyState.Enabled == this.sDeviceTV.DeviceInfo.DisplayState)
                        {
                            this.PopulateUI();
                        }
                    }

                }
                catch (System.Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Shared teardown for Hide and Dispose. It calls the base Hide, clears the bindings and
        /// detaches the handler.
        /// </summary>
        private void Reset()
        {
            this.Hide();
            this.myViewModel_ = null;
            this.sDeviceTV = null;

            // The aspect is saved before the field is cleared, because detaching the handler still
            // needs it.
            IDBAspect tempCopyMyIDBAspect = this.iDBAspect;
            this.iDBAspect = null;

            // Detaches only if Show attached, so a Reset on a page that was never shown leaves
            // ValueChanges untouched.
            if (this.showing)
            {
                this.showing = false;

                this.EnableAspectNotification(this.showing, tempCopyMyIDBAspect);
            }
        }

        /// <summary>
        /// Texts come from the shared static stringHolder; when it is null the labels keep their
        /// resource text.
        /// </summary>
        private void InitAutomaticSettingsLabels()
        {
            // Get text from stringHolder class
            StringHolder sHolder = DB_DeviceTV.stringHolder;
            if (sHolder != null)
            {
                this.lblAutomaticSettings.Text = sHolder.lblASText.Text;
                this.checkBoxAutomaticSettings.Text = sHolder.lblASCheckBox.Text;
            }
        }

        /// <summary>
        /// Runs the update steps in a fixed order. Any exception is logged and skips the remaining
        /// steps, but AtDefault still runs afterwards to refresh the Default button.
        /// </summary>
        private void PopulateUI()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // Init the screen adjustment control
                this.UpdateScreenAdjustmentsControl();
                this.UpdateVideoMode();
                this.UpdateAutomaticSettings();
                this.UpdateUnderscanScaling();
                this.UpdateFormGUI();
                this.UpdateScreenControlPosAndSizeWithTValues();
                // With automatic settings on, the position and size buttons and the inter-UI group
                // are disabled after the updates, so this overrides any enabling done by the steps
                // above.
                if (this.sDeviceTV.AutomaticSettings.Control.Current)
                {
                    this.ScrPositionButtonsEnable(false);
                    this.ScrSizeButtonsEnable(false);
                    this.groupBoxInterUI.Enabled = false;
                }

            }
            catch(System.Exception e)
            {
                LogMessages.Exception(e);
            }
            this.AtDefault();
        }

        /// <summary>
        /// Adds or removes the one shared delegate. A null aspect is reported and thrown.
        /// </summary>
        private void EnableAspectNotification(bool enable, IDBAspect myIDBAspect)
        {
            if (null == myIDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (enable)
            {
                myIDBAspect.ValueChanges += this.tvNotifyAspectValueChanges;
            }
            else
            {
                myIDBAspect.ValueChanges -= this.tvNotifyAspectValueChanges;
            }
        }

        /// <summary>
        /// Runs on every Show; when stringHolder is null, no tooltips are added.
        /// </summary>
        private void InitToolTips()
        {
            // Get text from stringHolder class
            StringHolder sHolder = DB_DeviceTV.stringHolder;
            if (sHolder != null)
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.checkBoxVideoMode, sHolder.GetVideoModeToolTip());
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.trackBarOverscan, sHolder.GetOverscanToolTip());
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(this.checkBoxAutomaticSettings, sHolder.GetAutomaticSettingsToolTip());

            }
        }

        /// <summary>
        /// Called only from the constructor, so each control handler is attached exactly once
        /// during the lifetime of the form.
        /// </summary>
        private void InitEvents()
        {
            #region Overscan
            // tick happens using the down and up arrow keys
            this.trackBarOverscan.KeyUp += new KeyEventHandler(trackBar_KeyUp);
            // tick happens using the mouse
            this.trackBarOverscan.MouseUp += new MouseEventHandler(trackBarNP_MouseUp);
            // this we need to adjust the left and right scales so that the limits display for only the valid values
            this.trackBarOverscan.Scroll += new System.EventHandler(trackBarEvent);
            #endregion

            #region VideoMode
            this.checkBoxVideoMode.Click += new EventHandler(this.checkBoxVideoMode_Click);
            #endregion

            #region Automatic Settings
            this.checkBoxAutomaticSettings.Click += new EventHandler(this.checkBoxAutomaticSettings_Click);
            #endregion
            #region ScreenSize

            #region VerStretch
            this.buttonScrSizeVerStretch.Click += new System.EventHandler(this.buttonScrSizeVerStretch2_Click);
            #endregion VerStretch

            #region HorStretch
            this.buttonScrSizeHorStretch.Click += new System.EventHandler(this.buttonScrSizeHorStretch2_Click);
            #endregion HorStretch

            #region HorShrink
            this.buttonScrSizeHorShrink.Click += new System.EventHandler(this.buttonScrSizeHorShrink2_Click);
            #endregion HorShrink

            #region VerShrink
            this.buttonScrSizeVerShrink.Click += new System.EventHandler(this.buttonScrSizeVerShrink2_Click);
            #endregion VerShrink

            #endregion ScreenSize

            #region ScreenPosition

            #region Up
            this.buttonScrPosUp.Click += new System.EventHandler(this.buttonScrPosUp2_Click);
            #endregion Up

            #region Down
            this.buttonScrPosDown.Click += new System.EventHandler(this.buttonScrPosDown2_Click);
            #endregion Down

            #region Left
            this.buttonScrPosLeft.Click += new System.EventHandler(this.buttonScrPosLeft2_Click);
            #endregion Left

            #region Right
            this.buttonScrPosRight.Click += new System.EventHandler(this.buttonScrPosRight2_Click);
            #endregion Right


            #endregion ScreenPosition

        }

        /// <summary>
        /// Sets up the overscan trackbar from the requested underscan bounds. Exceptions, including
        /// a null snapshot, are logged.
        /// </summary>
        private void InitOverscan()
        {
            SDeviceTV mySAspect = this.sDeviceTV;

            try
            {
                // When the setting is not visible, the trackbar is hidden; the scale labels are
                // left as they were.
                if (mySAspect.UnderscanScaling.VisibleToPRIRETIA)
                {
                    if (mySAspect.UnderscanScaling.Active)
                    {
                        this.trackBarOverscan.Visible = true;
                        this.trackBarOverscan.Enabled = true;

                        // The trackbar runs from 0 to Max minus Min. For example, Max 10 and Min 0
                        // give SetRange(0,10).
                        int warpRange = mySAspect.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax - 
                                    mySAspect.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin;
                      
                        this.trackBarOverscan.SetRange(0, warpRange);

                        // With more than one step, the trackbar is laid out right to left and both
                        // end labels show the bounds; with Max 10 and Min 0, lblUnderscanScale
                        // shows 10% and lblOverscanScale shows 0%. With one step or none, the
                        // labels are hidden.
                        if (warpRange > 1)
                        {
                            this.trackBarOverscan.RightToLeft = RightToLeft.Yes;
                            this.trackBarOverscan.RightToLeftLayout = true;
                            this.lblUnderscanScale.Visible = true;
                            this.lblOverscanScale.Visible = true;

                            this.lblUnderscanScale.Text = mySAspect.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax.ToString() + '%';
                            this.lblOverscanScale.Text = mySAspect.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin.ToString() + '%';
                        }
                        else
                        {
                            this.trackBarOverscan.RightToLeft = RightToLeft.No;
                            this.trackBarOverscan.RightToLeftLayout = false;
                            this.lblUnderscanScale.Visible = false;
                            this.lblOverscanScale.Visible = false;
                        }

                    }
                    else
                    {
                        // When inactive, the trackbar stays visible but disabled with a fixed 0..1
                        // range.
                        this.trackBarOverscan.Visible = true;
                        this.trackBarOverscan.Enabled = false;
                        this.trackBarOverscan.SetRange(0, 1);
                    }
                }
                else
                {
                    this.trackBarOverscan.Visible = false;
                }


            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }
}
}
