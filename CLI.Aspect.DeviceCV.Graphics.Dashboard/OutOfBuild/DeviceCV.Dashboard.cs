/*
 * Presents a choice among four custom format options for a device aspect whose connect type is
 * reported as DumbJPN, and writes the user's pick back to that aspect. Show takes the page's
 * aspect and its SDeviceCV snapshot. It then either shows the disconnected box or fills the radio
 * buttons, and finally subscribes to the aspect's value changes. Hide and Dispose both go through
 * Reset, which clears the snapshot and unsubscribes. The showing flag keeps subscribe and
 * unsubscribe strictly alternating, and the eventsSetup flag lets PopulateUI set Checked states
 * without the handler sending them back through Put.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using Component.Dashboard.Shared;
    
    using LOG.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

    /// <summary>
    /// An IDBForm that must be implemented for dongle type "Dumb JPN" on #ConnectA where the dongle type is not controllable.
    /// </summary>
    internal sealed class FormatsDumbJPNForm : UserControl, IFormatForm, IDBPageForm
    {
        #region Private Data Members and Defaults

        /// <summary>
        /// Name given to every ObjectDisposedException this control throws.
        /// </summary>
        private const string FORM_NAME = "FormatsDumbJPNForm";
        /// <summary>
        /// One delegate instance, kept so that SetupEvents and RemoveEvents attach and detach the
        /// same handler on all four radio buttons.
        /// </summary>
        private System.EventHandler rbCustomCheckedHandler;
        /// <summary>
        /// True while rbCustomCheckedHandler is attached to the radio buttons, so SetupEvents and
        /// RemoveEvents each act at most once in a row.
        /// </summary>
        private bool eventsSetup;
        /// <summary>
        /// True while subscribed to the aspect's ValueChanges. AspectValueChanges ignores
        /// notifications while it is false, and DBAspectConnect and DBAspectDisconnect use it to
        /// enforce alternation.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once in Dispose(bool). Most public members check it and throw afterwards.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Taken from SDeviceCV.NullDriver in Show. When true, the disconnected box stays hidden
        /// and all four options are shown regardless of any restriction.
        /// </summary>
        private bool nullDriver;

        /// <summary>
        /// Current device snapshot. AspectValueChanges replaces it only with newer snapshots, and
        /// Reset clears it.
        /// </summary>
        private SDeviceCV sDeviceCV;

        /// <summary>
        /// Built once so the same delegate instance is added in DBAspectConnect and removed in
        /// DBAspectDisconnect.
        /// </summary>
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA cvNotifyAspectValueChanges;

        /// <summary>
        /// Shared argument object. Its iDBAspect is overwritten on each Show, and
        /// rbCustom_CheckedChanged reaches the aspect through the snapshot instead.
        /// </summary>
        private readonly DB_DeviceCVControlArgs args;

        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.GroupBox gbFormats;
        private System.Windows.Forms.PictureBox pbCVImage;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSupportedD;
        private System.Windows.Forms.Label lblD4;
        private System.Windows.Forms.Label lblD3;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.Panel plCustom;
        private System.Windows.Forms.RadioButton rbD4Custom;
        private System.Windows.Forms.RadioButton rbD3Custom;
        private System.Windows.Forms.RadioButton rbD2Custom;
        private System.Windows.Forms.RadioButton rbD1Custom;
        /// <summary>
        /// Designer container, disposed and cleared in Dispose(true).
        /// </summary>
        private System.ComponentModel.Container components = null;
     
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls, applies resources, captures the initial snapshot if the args
        /// already carry an aspect, and wires the radio handler. The control then starts hidden
        /// until Show(node) is called.
        /// </summary>
        internal FormatsDumbJPNForm(DB_DeviceCVControlArgs _args)
            : base()
        {
            // Must run first, because the following lines use controls that are created here.
            InitializeComponent();

            // Applies resources to the control tree, and the next line then makes yellow pixels of
            // the format image transparent. The cast assumes the loaded image is a Bitmap.
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            ((Bitmap)this.pbCVImage.Image).MakeTransparent(Color.Yellow);
            
            args = _args;

            this.rbCustomCheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            this.eventsSetup = false;
            this.showing = false;
            this.disposed = false;

            // With no aspect yet, sDeviceCV stays null and is filled in by Show.
            if( null != _args.iDBAspect )
            {
                this.sDeviceCV = _args.iDBAspect.SAspect as SDeviceCV;
            }

            this.cvNotifyAspectValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(AspectValueChanges);

            // The radio buttons are wired from the start, and PopulateUI detaches and reattaches
            // them around its own Checked changes.
            this.SetupEvents();
            this.Hide();
        }
        #endregion

        #region IDBForm Implementation
        /// <summary>
        /// Order matters here: validate, adopt the page's aspect, add tooltips, make the control
        /// visible, choose between the disconnected box and the populated options, and subscribe
        /// last. Calling this twice without a Hide in between reaches the "connect more than once"
        /// error in DBAspectConnect, because showing is still true.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow)
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (null == nodeToShow)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // The control is reused across pages, so the aspect is replaced on each call. An
            // existing snapshot is kept, which is why Reset nulls it on hide so the next Show
            // reads the new aspect's state.
            this.args.iDBAspect = nodeToShow.IDBAspect;

            if (this.sDeviceCV == null)
            {
                this.sDeviceCV = this.args.iDBAspect.SAspect as SDeviceCV;
            }

            // Set Tool Tips
            StringHolder myRM = DB_DeviceCV.stringHolder;
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBForm myDBForm = VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm;
            // Tooltips are added only when both the string holder and the dashboard form exist.
            // The same text is attached to the label and all four radio buttons on every Show.
            if ((myRM != null) && (myDBForm != null))
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(this.lblSupportedD, myRM.CustomDConnectorTooptip);
                VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(this.rbD1Custom, myRM.CustomDConnectorTooptip);
                VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(this.rbD2Custom, myRM.CustomDConnectorTooptip);
                VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(this.rbD3Custom, myRM.CustomDConnectorTooptip);
                VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(this.rbD4Custom, myRM.CustomDConnectorTooptip);
            }

            this.Show();

            if (this.sDeviceCV == null)
            {
                this.sDeviceCV = this.args.iDBAspect.SAspect as SDeviceCV;
            }

            // False when there is no snapshot, so the null-driver branch below is reached only
            // with a non-null sDeviceCV, which PopulateUI dereferences.
            this.nullDriver = this.sDeviceCV != null && this.sDeviceCV.NullDriver;
            if (!this.nullDriver)
            {
                // For example, any DisplayState other than DriverON shows the disconnected box
                // over the options, while DriverON hides it and fills the options. With a null
                // snapshot neither branch runs and the UI is left as it was.
                if ((null != sDeviceCV) && (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.DriverON != sDeviceCV.DeviceInfo.DisplayState))
                {
                    // Present the groupbox saying that the device is disconnected
                    this.ShowDisconnectedGroupBox(true);
                }
                else if ((null != sDeviceCV) && (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.DriverON == sDeviceCV.DeviceInfo.DisplayState))
                {
                    this.ShowDisconnectedGroupBox(false);
                    this.PopulateUI(sDeviceCV);
                }
            }
            else
            {
                // With a null driver, DisplayState is not consulted and the options are always
                // populated.
                this.ShowDisconnectedGroupBox(false);
                this.PopulateUI(sDeviceCV);
            }
           
            this.DBAspectConnect(args.iDBAspect);
        }
        /// <summary>
        /// nodeToHide is not used, and the call is handed to the single-page Show.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide)
        {
            if (null == nodeToShow)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            this.Show(nodeToShow);
        }
        /// <summary>
        /// Hides the control and unsubscribes through Reset. The node only has to be non-null.
        /// </summary>
        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide)
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (null == nodeToHide)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            this.Reset();
        }
        /// <summary>
        /// nodeToShow is not used.
        /// </summary>
        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow)
        {
            if (null == nodeToHide)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            this.Hide(nodeToHide);
        }
        #endregion

        #region IFormatForm Implementation
        /// <summary>
        /// Fixed value identifying which connect type this form handles.
        /// </summary>
        public VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.ConnectType DongleType
        {
            get { return VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.ConnectType.DumbJPN; }
        }
        /// <summary>
        /// Exposes the format image control itself, not a copy.
        /// </summary>
        public PictureBox GetFormatsPictureBox()
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);

            return this.pbCVImage;
        }
        #endregion

        #region IFormatForm Private Methods
        /// <summary>
        /// Component.Dispose() routes to the Dispose(bool) override below with true, so this also
        /// runs Reset and sets disposed.
        /// </summary>
        public void DisposeFormatForm()
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);

            base.Dispose();
        }


        /// <summary>
        /// When not in null-driver mode, showing moves the box to the origin and raises it above
        /// gbFormats, which shares the same parent. In null-driver mode the box is hidden whatever
        /// bShow says. Any exception is logged, not rethrown.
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
                        return;
                    }
                    else
                    {
                        this.gpBoxDisconnected.Location = new Point(0, 0);
                        this.gpBoxDisconnected.BringToFront();
                        this.gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    this.gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }
        #endregion

        #region ClassEventStuff

        /// <summary>
        /// Subscribes to the aspect's value changes and marks the control as showing. A second call
        /// without a disconnect between is reported as an error.
        /// </summary>
        void DBAspectConnect( VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect )
        {
            if (null == myIDBAspect)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (false == this.showing)
            {
                this.showing = true;
                myIDBAspect.ValueChanges += this.cvNotifyAspectValueChanges;
            }
            else
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");

        }

        /// <summary>
        /// Mirror of DBAspectConnect: it unsubscribes the same delegate instance and clears
        /// showing.
        /// </summary>
        void DBAspectDisconnect( VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect )
        {
            if (null == myIDBAspect)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (this.showing)
            {
                this.showing = false;
                myIDBAspect.ValueChanges -= this.cvNotifyAspectValueChanges;
            }
            else
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");

        }

        /// <summary>
        /// Hides the control and drops the snapshot so the next Show reads from the new page's
        /// aspect. It unsubscribes only when subscribed, so repeated Reset calls (Hide and then
        /// Dispose) do not reach the disconnect error.
        /// </summary>
        void Reset()
        {
            this.Hide();
            this.sDeviceCV = null;

            VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect = this.args.iDBAspect;
            if (this.showing)
                DBAspectDisconnect(myIDBAspect);

        }

        /// <summary>
        /// Receives aspect updates. Anything that is not an SDeviceCV is logged and dropped, and
        /// only snapshots newer than the current one are applied. This also filters the echo of
        /// this control's own Put unless that echo is newer.
        /// </summary>
        public void AspectValueChanges( VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            // Ignore events when GUI is not Displayed to User.

            VELVIVEX.CLI.Foundation.SAspect s = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;
            if (this.showing)
            {
                if (this.disposed)
                    throw new ObjectDisposedException(FORM_NAME);
                try
                {
                    SDeviceCV tmp = s as SDeviceCV;
                    if (tmp == null)
                    {
                        LogMessages.LogError("Invalid SDeviceCV");
                        return;
                    }
                    else
                    {
                        // Newer, don't compare for equality.
                        // If the configuration has changed this cannot be a echo.
                        if (tmp.IsNewerThan(this.sDeviceCV))
                        {
                            // The newer snapshot is also written back into the aspect, so a later
                            // Show on the same aspect starts from it.
                            this.sDeviceCV = tmp;
                            this.args.iDBAspect.SAspect = this.sDeviceCV;

                            // Same disconnected-versus-populate choice as in Show.
                            // ShowDisconnectedGroupBox still uses the nullDriver value set by the
                            // last Show.
                            if (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.DriverON != this.sDeviceCV.DeviceInfo.DisplayState)
                            {
                                // Present the groupbox saying that the device is disconnected
                                this.ShowDisconnectedGroupBox(true);
                            }
                            else if (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.DriverON == this.sDeviceCV.DeviceInfo.DisplayState)
                            {
                                this.ShowDisconnectedGroupBox(false);
                                this.PopulateUI(this.sDeviceCV);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }
        #endregion

        #region BusinessLogic
        /// <summary>
        /// Detaches the radio handler first so that setting Checked from the snapshot does not fire
        /// rbCustom_CheckedChanged and Put the value straight back. The handler is reattached at
        /// the end. Exceptions are logged.
        /// </summary>
        void PopulateUI(SDeviceCV s)
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);
            try
            {
                this.RemoveEvents();
 
                // The first option, which maps to None, is shown in every mode.
                this.rbD1Custom.Visible = true;
                
                if (!this.nullDriver)
                {
                    // Under restriction, DongleSettings sets the highest option shown. For
                    // example, LowMaskOnly shows options 1 and 2 and hides 3 and 4 with their
                    // labels, and LowAndHighMask shows options 1 to 3. Any other value, including
                    // LowHighAndSuperSetMask, shows all four.
                    if (s.JapaneseFormatSettings.RestrictFormatSelection)
                    {
                        // Only display the radiobuttons that the user is restricted to.
                        if (s.JapaneseFormatSettings.DongleSettings == VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.None)
                        {
                            this.rbD2Custom.Visible = false;
                            this.rbD3Custom.Visible = false;
                            this.rbD4Custom.Visible = false;

                            this.lblD2.Visible = false;
                            this.lblD3.Visible = false;
                            this.lblD4.Visible = false;
                        }
                        else if (VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowMaskOnly == s.JapaneseFormatSettings.DongleSettings)
                        {
                            this.rbD2Custom.Visible = true;
                            this.rbD3Custom.Visible = false;
                            this.rbD4Custom.Visible = false;

                            this.lblD2.Visible = true;
                            this.lblD3.Visible = false;
                            this.lblD4.Visible = false;
                        }
                        else if (VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowAndHighMask == s.JapaneseFormatSettings.DongleSettings)
                        {
                            this.rbD2Custom.Visible = true;
                            this.rbD3Custom.Visible = true;
                            this.rbD4Custom.Visible = false;

                            this.lblD2.Visible = true;
                            this.lblD3.Visible = true;
                            this.lblD4.Visible = false;
                        }
                        else 
                        {
                            this.rbD2Custom.Visible = true;
                            this.rbD3Custom.Visible = true;
                            this.rbD4Custom.Visible = true;

                            this.lblD2.Visible = true;
                            this.lblD3.Visible = true;
                            this.lblD4.Visible = true;
                        }
                    }
                    else
                    {
                        this.rbD2Custom.Visible = true;
                        this.rbD3Custom.Visible = true;
                        this.rbD4Custom.Visible = true;

                        this.lblD2.Visible = true;
                        this.lblD3.Visible = true;
                        this.lblD4.Visible = true;
                    }
                }
                else
                {
                    this.rbD2Custom.Visible = true;
                    this.rbD3Custom.Visible = true;
                    this.rbD4Custom.Visible = true;

                    this.lblD2.Visible = true;
                    this.lblD3.Visible = true;
                    this.lblD4.Visible = true;
                }

                // Requested selects which button is checked. Buttons in the same panel uncheck
                // each other, and a value matching none of the four leaves the previous selection
                // in place.
                if (s.JapaneseFormatSettings.CustomSettings.Requested == VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.None)
                {
                    this.rbD1Custom.Checked = true;
                }
                else if (VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowMaskOnly == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    this.rbD2Custom.Checked = true;
                }
                else if (VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowAndHighMask == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    this.rbD3Custom.Checked = true;
                }
                else if (VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowHighAndSuperSetMask == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    this.rbD4Custom.Checked = true;
                }


                // Reattaches the handler so that later user clicks are sent to the aspect.
                this.SetupEvents();
                
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion

        #region EventHandlers
        // Custom Controls
        void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Reads all four buttons rather than the sender, so the value comes from whichever
            // button is checked at that moment. If none is checked, the value falls back to None.
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (null != this.sDeviceCV)
            {
                VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats newID = VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.None;

                if (this.rbD1Custom.Checked)
                {
                    newID = VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.None;
                }
                else if (this.rbD2Custom.Checked)
                {
                    newID = VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowMaskOnly;
                }
                else if (this.rbD3Custom.Checked)
                {
                    newID = VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowAndHighMask;
                }
                else if (this.rbD4Custom.Checked)
                {
                    newID = VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.JapaneseFormats.LowHighAndSuperSetMask;
                }

                // The choice is written into the current snapshot, and the whole snapshot is then
                // pushed back through its own aspect.
                this.sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested = newID;
                this.sDeviceCV.IAspect.Put(this.sDeviceCV);

            }
            else
            {
                LogMessages.LogError("SDeviceCV reference is null in rbCustom_CheckedChanged");
            }

        }

        /// <summary>
        /// Attaches the shared handler once. Further calls do nothing until RemoveEvents runs.
        /// </summary>
        private void SetupEvents()
        {
            if (!this.eventsSetup)
            {
                rbD1Custom.CheckedChanged += this.rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged += this.rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged += this.rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged += this.rbCustomCheckedHandler;

                this.eventsSetup = true;
            }
        }

        /// <summary>
        /// Detaches the shared handler if attached, so unmatched calls do not remove anything
        /// twice.
        /// </summary>
        private void RemoveEvents()
        {
            if (this.eventsSetup)
            {
                rbD1Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged -= this.rbCustomCheckedHandler;

                this.eventsSetup = false;
            }
        }

        #endregion EventHandler Code

        #region Dispose
        /// <summary>
        /// disposed is set before any cleanup, so repeated calls do nothing. Reset and the
        /// container's disposal run only for explicit disposal, and base.Dispose runs in finally
        /// even if Reset throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            if (this.disposed == false)
            {
                this.disposed = true;

                try
                {
                    if (disposing == true)
                    {
                        this.Reset();
                        if (null != components)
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
        #endregion

        /// <summary>
        /// Returns false unconditionally.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        /// <summary>
        /// Only checks for disposal, since this form has no defaults to restore.
        /// </summary>
        public void SetDefaults()
        {
            if (this.disposed)
                throw new ObjectDisposedException(FORM_NAME);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. The four radio buttons sit in plCustom inside gbFormats, and
        /// gpBoxDisconnected is a sibling of gbFormats, which is why ShowDisconnectedGroupBox
        /// brings it to the front. Text, sizes and positions come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsDumbJPNForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.gbFormats = new System.Windows.Forms.GroupBox();
            this.plCustom = new System.Windows.Forms.Panel();
            this.rbD4Custom = new System.Windows.Forms.RadioButton();
            this.rbD3Custom = new System.Windows.Forms.RadioButton();
            this.rbD2Custom = new System.Windows.Forms.RadioButton();
            this.rbD1Custom = new System.Windows.Forms.RadioButton();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblSupportedD = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pbCVImage = new System.Windows.Forms.PictureBox();
            this.gpBoxDisconnected.SuspendLayout();
            this.gbFormats.SuspendLayout();
            this.plCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).BeginInit();
            this.SuspendLayout();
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
            // gbFormats
            // 
            this.gbFormats.Controls.Add(this.plCustom);
            this.gbFormats.Controls.Add(this.lblD4);
            this.gbFormats.Controls.Add(this.lblD3);
            this.gbFormats.Controls.Add(this.lblD2);
            this.gbFormats.Controls.Add(this.lblD1);
            this.gbFormats.Controls.Add(this.lblSupportedD);
            this.gbFormats.Controls.Add(this.lblDescription);
            this.gbFormats.Controls.Add(this.pbCVImage);
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gbFormats, "gbFormats");
            this.gbFormats.Name = "gbFormats";
            this.gbFormats.TabStop = false;
            // 
            // plCustom
            // 
            this.plCustom.Controls.Add(this.rbD4Custom);
            this.plCustom.Controls.Add(this.rbD3Custom);
            this.plCustom.Controls.Add(this.rbD2Custom);
            this.plCustom.Controls.Add(this.rbD1Custom);
            resources.ApplyResources(this.plCustom, "plCustom");
            this.plCustom.Name = "plCustom";
            // 
            // rbD4Custom
            // 
            resources.ApplyResources(this.rbD4Custom, "rbD4Custom");
            this.rbD4Custom.Name = "rbD4Custom";
            // 
            // rbD3Custom
            // 
            resources.ApplyResources(this.rbD3Custom, "rbD3Custom");
            this.rbD3Custom.Name = "rbD3Custom";
            // 
            // rbD2Custom
            // 
            resources.ApplyResources(this.rbD2Custom, "rbD2Custom");
            this.rbD2Custom.Name = "rbD2Custom";
            // 
            // rbD1Custom
            // 
            resources.ApplyResources(this.rbD1Custom, "rbD1Custom");
            this.rbD1Custom.Name = "rbD1Custom";
            // 
            // lblD4
            // 
            this.lblD4.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD4, "lblD4");
            this.lblD4.Name = "lblD4";
            // 
            // lblD3
            // 
            this.lblD3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD3, "lblD3");
            this.lblD3.Name = "lblD3";
            // 
            // lblD2
            // 
            this.lblD2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD2, "lblD2");
            this.lblD2.Name = "lblD2";
            // 
            // lblD1
            // 
            this.lblD1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD1, "lblD1");
            this.lblD1.Name = "lblD1";
            // 
            // lblSupportedD
            // 
            this.lblSupportedD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSupportedD, "lblSupportedD");
            this.lblSupportedD.Name = "lblSupportedD";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // pbCVImage
            // 
            resources.ApplyResources(this.pbCVImage, "pbCVImage");
            this.pbCVImage.Name = "pbCVImage";
            this.pbCVImage.TabStop = false;
            // 
            // FormatsDumbJPNForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbFormats);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "FormatsDumbJPNForm";
            this.gpBoxDisconnected.ResumeLayout(false);
            this.gbFormats.ResumeLayout(false);
            this.plCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
