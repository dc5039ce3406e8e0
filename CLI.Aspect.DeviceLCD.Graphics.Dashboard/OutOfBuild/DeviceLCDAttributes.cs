/*
 * Hosts a WinForms page that shows an LCD panel's maximum resolution and refresh rate and lets the
 * user pick one of three image scaling modes. The host drives it through IDBPageForm: Show binds
 * the page's aspect, loads localized text and images, fills the controls from the SDeviceLCD
 * snapshot and subscribes to the aspect's ValueChanges. Hide and Dispose undo that through Reset.
 * While subscribed, the Showing flag lets incoming updates through, and only snapshots newer than
 * the one held repaint the controls. Radio button clicks and SetToDefault write the changed
 * snapshot back with IAspect.Put, and AtDefault keeps the view model's Default button in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.viewmodels;
using VELVIVEX.CLI.Caste.Graphics.Dashboard; 
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.Globalization;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// Page control that the dashboard shows and hides through IDBPageForm; one instance is reused
    /// across Show and Hide cycles until it is disposed.
    /// </summary>
    internal sealed class DeviceLCDAttributes : System.Windows.Forms.UserControl, IDBPageForm
    {
        /// <summary>
        /// Used as the object name in every ObjectDisposedException this page throws.
        /// </summary>
        private const string FORM_NAME = "DeviceLCDAttributes";
        private const string Dashboard_Name = "Dashboard";
        /// <summary>
        /// Settings path read in the constructor for the HideCenterTiming flag.
        /// </summary>
        private string[] DeviceLCDLocation = new string[] { "Graphics" };
        /// <summary>
        /// English fallback, replaced in CreateStringHolder by the localized text when the shared
        /// string holder exists.
        /// </summary>
        private string strNotSupportedText_ = "Not Supported";

        #region Class Variables

        /// <summary>
        /// Kept in a field so the same delegate that DBAspectConnect subscribes is the one
        /// DBAspectDisconnect removes.
        /// </summary>
        private readonly NotifyCCAA LCDNotifyAspectValueChanges;

        #region Component Designer Variables

        #endregion Component Designer Variables

        /// <summary>
        /// The three scaling pictures are picked in CreateStringHolder and swapped into
        /// pbImageScale by PopulateUI to match the current scale mode.
        /// </summary>
        System.Drawing.Bitmap bmpImageFullScreenTransparent;
        System.Drawing.Bitmap bmpImageUseCenterTransparent;
        System.Drawing.Bitmap bmpImageMaintainAspectRatioTransparent;

        #region Class Data

        /// <summary>
        /// Args.iDBAspect is rebound on every Show and is the aspect whose ValueChanges the page is
        /// attached to.
        /// </summary>
        DB_DeviceLCDControlArgs Args;
        /// <summary>
        /// Snapshot of the device LCD state the controls show; Reset clears it so the next Show
        /// reloads it from the aspect.
        /// </summary>
        SDeviceLCD sDeviceLCD;
        bool IntegratedLCD;
        IGraphicsCaste iGraphicsCaste;
        /// <summary>
        /// Adapter index used when reading the integrated LCD flag from the driver path.
        /// </summary>
        int CurrentSelectIndex;
        bool BHideCenterTiming;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect; AspectValueChanges ignores
        /// updates while it is false.
        /// </summary>
        bool Showing;
        bool disposed;
        /// <summary>
        /// Set in Show from the snapshot; PopulateUI treats a null driver as connected so the
        /// controls still get filled.
        /// </summary>
        bool nullDriver;
        #endregion Class Data
        #endregion Class Variables

        DBPageWinformHostViewModel myViewModel_ = null;

        /// <summary>
        /// Builds the controls before checking arguments, so a null or incomplete args_ is logged
        /// and throws ArgumentNullException after InitializeComponent has already run.
        /// </summary>
        internal DeviceLCDAttributes(DB_DeviceLCDControlArgs args_, DBPageWinformHostViewModel viewModel)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            if (args_ == null || args_.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            myViewModel_ = viewModel;

            // When this setting reads as true, PopulateUI hides the center timing radio button.
            BHideCenterTiming = Settings.ReadSetting(DeviceLCDLocation, "HideCenterTiming").TRUE();

            LCDNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            Args = args_;
            Showing = false;
            disposed = false;

            sDeviceLCD = (Args.iDBAspect.SAspect as SDeviceLCD);
            // iGraphicsCaste and CurrentSelectIndex must be set before CheckIntegratedLCD, which
            // reads the driver registry through them.
            iGraphicsCaste = Args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            CurrentSelectIndex = Args.iDBAspect.Adapter.SAdapter.Index;

            CheckIntegratedLCD();

            // The page starts hidden; it only becomes visible through Show(IDBTreePage).
            Hide();
        }
        /// <summary>
        /// Exposes the scaling picture box to callers outside the page.
        /// </summary>
        internal System.Windows.Forms.PictureBox GetImageScalePictureBox()
        {
            return pbImageScale;
        }

        #region IDBPageForm Members

        /// <summary>
        /// Order matters here: the bitmaps and localized text are loaded before PopulateUI uses
        /// them, nullDriver is set before PopulateUI reads it, and the subscription comes last.
        /// Calling Show twice without a Hide in between reaches the repeated-connect error in
        /// DBAspectConnect.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            Args.iDBAspect = pageToShow.IDBAspect;
            myViewModel_ = (DBPageWinformHostViewModel)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();
            iGraphicsCaste = pageToShow.IDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            CurrentSelectIndex = pageToShow.IDBAspect.Adapter.SAdapter.Index;

            CreateStringHolder();
            Show();

            // After Reset the snapshot is null and is reloaded from the newly bound aspect; on the
            // first Show the one taken in the constructor is kept.
            if (sDeviceLCD == null)
            {
                sDeviceLCD = Args.iDBAspect.SAspect as SDeviceLCD;
            }

            nullDriver = sDeviceLCD != null && sDeviceLCD.NullDriver;

            // With no SDeviceLCD the controls keep their previous contents, but the page still
            // subscribes so a later update can fill them.
            if (sDeviceLCD != null)
            {
                PopulateUI(sDeviceLCD);
            }
            DBAspectConnect(Args.iDBAspect);
        }

        /// <summary>
        /// pageToHide is ignored; only the page being shown matters here.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        /// <summary>
        /// Throws on a disposed page or a null page, then hides the control and detaches from the
        /// aspect through Reset.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            this.Hide(pageToHide);
        }



        public void SetDefaults()
        {
            SetToDefault();
        }

        /// <summary>
        /// Returns false only when Utilities.OSVersion equals Utilities.OSType.X, and true on every
        /// other OS; AtDefault skips its work in the same case.
        /// </summary>
        public bool ShowDefault()
        {
            bool bRetVal = true;

            if (Utilities.OSType.X == Utilities.OSVersion)
            {
                bRetVal = false;
            }

            return bRetVal;
        }
        #endregion IDBPageForm Members

        /// <summary>
        /// Copies Default into Requested for each group whose Accessible privilege is not NEVER,
        /// then writes the whole snapshot back once. Put runs even when both groups are NEVER, and
        /// any failure is logged rather than thrown.
        /// </summary>
        internal void SetToDefault()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            try
            {
                if (sDeviceLCD != null)  
                {
                    if (sDeviceLCD.LCDInfoText.Usability.Accessible != Privilege.NEVER)
                    {
                        sDeviceLCD.LCDInfoText.Control.Requested = sDeviceLCD.LCDInfoText.Control.Default;
                    }
                    if (sDeviceLCD.LCDImageScaleControls.Usability.Accessible != Privilege.NEVER)
                    {
                        sDeviceLCD.LCDImageScaleControls.Control.Requested = sDeviceLCD.LCDImageScaleControls.Control.Default;
                    }

                    sDeviceLCD.IAspect.Put(sDeviceLCD);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Subscribes AspectValueChanges to the aspect and raises Showing; a second connect without
        /// a disconnect is reported as an error instead of adding the handler twice.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect_");
            }
            if (!Showing)
            {
                Showing = true;
                myIDBAspect_.ValueChanges += LCDNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect: drops Showing and removes the same delegate, reporting a
        /// disconnect while not showing as an error.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect_");
            }
            if (Showing)
            {
                Showing = false;
                myIDBAspect_.ValueChanges -= LCDNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }

        }
        /// <summary>
        /// Safe to call when the page was never shown, because the disconnect runs only while
        /// Showing is true. It leaves Args.iDBAspect in place so the handler is removed from the
        /// same aspect it was added to.
        /// </summary>
        private void Reset()
        {
            Hide();

            myViewModel_ = null;
            sDeviceLCD = null;
            IDBAspect im_IDBAspect = Args.iDBAspect;
            if (Showing)
            {
                DBAspectDisconnect(im_IDBAspect);
            }
        }

        /// <summary>
        /// The driver registry value is checked first and the Dashboard setting only if the driver
        /// did not turn the flag on. Matching ignores case and accepts only "1" or "true": "TRUE"
        /// from the driver sets it, while "0" falls through to the setting, where "1" still sets it
        /// and "yes" leaves it false. Errors are logged and leave the flag as already set.
        /// </summary>
        private void CheckIntegratedLCD()
        {
            try
            {
                IntegratedLCD = false;

                string lcdValue = iGraphicsCaste.ReadRegistryFromDriverPath(CurrentSelectIndex, 
                    SGraphicsCaste.integratedLCD_Name);

                if (lcdValue != null)
                {
                    lcdValue = lcdValue.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                    switch (lcdValue)
                    {
                        case "1":
                        case "true":
                            IntegratedLCD = true;
                            break;
                    }
                }

                if (!IntegratedLCD)
                {
                    lcdValue = Settings.ReadSetting(new string[] { Dashboard_Name }, 
                        SGraphicsCaste.integratedLCD_Name);

                    if (lcdValue != null)
                    {
                        lcdValue = lcdValue.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                        switch (lcdValue)
                        {
                            case "1":
                            case "true":
                                IntegratedLCD = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        private void ShowDisconnectedGroupBox(bool bShow_)
        {
            try
            {
                if (bShow_ == false)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // Moving the disconnected box to the top left and in front lets it cover the
                    // scaling and panel info boxes.
                    gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        #region Event Handlers

        /// <summary>
        /// Updates are ignored unless the page is connected. The disposed check sits outside the
        /// try, so that exception reaches the caller. A snapshot that is not an SDeviceLCD is only
        /// logged, and one that is not newer than the current snapshot is dropped.
        /// </summary>
        public void AspectValueChanges(SCCAA newSCCAA_)
        {
            SAspect tempSAspect = newSCCAA_ as SAspect;

            if (Showing)
            {
                if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

                try
                {
                    SDeviceLCD testDeviceLCD_ = tempSAspect as SDeviceLCD;

                    if (testDeviceLCD_ == null)
                    {
                        LogMessages.LogError("Invalid SDeviceLCD");
                    }
                    else if (testDeviceLCD_.IsNewerThan(sDeviceLCD))
                    {
                        sDeviceLCD = testDeviceLCD_;
                        // Stores the newer snapshot on the bound aspect as well, so it is found
                        // there later.
                        Args.iDBAspect.SAspect = sDeviceLCD;
                        PopulateUI(sDeviceLCD);
                    }
                }
                catch (Exception e)
                {
                    string strErr = "Failed to update device LCD attributes page with the new aspect value changes";
                    LogMessages.Exception(e, strErr);
                }
            }
        }

        /// <summary>
        /// Fills the controls from the requested values when the display is connected or the driver
        /// is null; otherwise both info labels show the not-supported text and the disconnected box
        /// covers the page. AtDefault runs in both cases so the Default button follows what was
        /// loaded.
        /// </summary>
        private void PopulateUI(SDeviceLCD s_)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (s_ != null)
                {
                    // Don't enable the controls if the attributes are not shown/available to user (bug 362455)
                    if ((!nullDriver && s_.DeviceInfo.DisplayState == VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.CONNECTED) || nullDriver)
                    {
                        // Hide Maintain Aspect Ratio option if Maintain Aspect Ratio is false at BIOS
                        if (s_.LCDImageScaleControls.Control.Requested.MaintainAspectRatioEnabled)
                        {
                            rbAspectRatio.Visible = true;
                        }
                        else
                        {
                            rbAspectRatio.Visible = false;
                        }

                        // ImageScaleEnabled decides whether the user can change the mode; the
                        // buttons still show the current selection when disabled.
                        if (s_.LCDImageScaleControls.Control.Requested.ImageScaleEnabled)
                        {
                            rbAspectRatio.Enabled = true;
                            rbFullPanelSize.Enabled = true;
                            rbUseCenterTiming.Enabled = true;
                            pbImageScale.Enabled = true;
                        }
                        else
                        {
                            rbAspectRatio.Enabled = false;
                            rbFullPanelSize.Enabled = false;
                            rbUseCenterTiming.Enabled = false;
                            pbImageScale.Enabled = false;
                        }

                        // Set Scale Image Controls
                        if (s_.LCDImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.FullPanelSize)
                        {
                            rbAspectRatio.Checked = false;
                            rbFullPanelSize.Checked = true;
                            rbUseCenterTiming.Checked = false;
                            pbImageScale.Image = this.bmpImageFullScreenTransparent;
                        }
                        else if (s_.LCDImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.MaintainAspectRatio)
                        {
                            rbAspectRatio.Checked = true;
                            rbFullPanelSize.Checked = false;
                            rbUseCenterTiming.Checked = false;
                            pbImageScale.Image = this.bmpImageMaintainAspectRatioTransparent;
                        }
                        else
                        {
                            // Every scale value other than FullPanelSize and MaintainAspectRatio,
                            // including ActiveRequested, shows as center timing.
                            rbAspectRatio.Checked = false;
                            rbFullPanelSize.Checked = false;
                            rbUseCenterTiming.Checked = true;
                            pbImageScale.Image = this.bmpImageUseCenterTransparent;
                        }

                        // Information Text field
                        labelMaxResolution.Text = s_.LCDInfoText.Control.Requested.StrMaxReportedRes;
                        // Appends the unit text from lblstrHz after a space, so a reported value
                        // of 60 is shown as 60 followed by that unit text.
                        labelMaxRR.Text = s_.LCDInfoText.Control.Requested.StrMaxReportedRR + " " + lblstrHz.Text;

                        //Set Limited Buttons
                        if (BHideCenterTiming)
                        {
                            rbUseCenterTiming.Visible = false;

                            if (!rbAspectRatio.Visible)
                            {
                                groupBoxImageScaling.Visible = false;
                            }
                            else
                            {
                                groupBoxImageScaling.Visible = true;
                            }
                        }

                        //Set visibility of Image Scale controls (public HCF release bug 352033) 
                        groupBoxImageScaling.Visible = s_.LCDImageScaleControls.VisibleToAnyone;
                        ShowDisconnectedGroupBox(false);
                    }
                    else
                    {
                        labelMaxResolution.Text = strNotSupportedText_;
                        labelMaxRR.Text = strNotSupportedText_;
                        ShowDisconnectedGroupBox(true);
                    }
                    AtDefault();
                }
            }
            catch (Exception e)
            {
                string strErr = "PopulateUI failed to well .. populate";
                LogMessages.Exception(e, strErr);
            }
        }

        /// <summary>
        /// Wired to Click in InitializeComponent. Reads Requested, sets the scale to
        /// MaintainAspectRatio, writes it back, sends the snapshot with Put and then records the
        /// same value as Client. The picture box image is not changed here.
        /// </summary>
        private void rbAspectRatio_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD != null)
            {
                LCDImageScale temp = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                temp.CurrentImageScale = IMAGESCALE.MaintainAspectRatio;
                sDeviceLCD.LCDImageScaleControls.Control.Requested = temp;
                sDeviceLCD.IAspect.Put(sDeviceLCD);
                sDeviceLCD.LCDImageScaleControls.Control.Client = sDeviceLCD.LCDImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Same steps as rbAspectRatio_CheckedChanged, with FullPanelSize as the requested scale.
        /// </summary>
        private void rbFullPanelSize_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD != null)
            {
                LCDImageScale temp = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                temp.CurrentImageScale = IMAGESCALE.FullPanelSize;
                sDeviceLCD.LCDImageScaleControls.Control.Requested = temp;
                sDeviceLCD.IAspect.Put(sDeviceLCD);
                sDeviceLCD.LCDImageScaleControls.Control.Client = sDeviceLCD.LCDImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Same steps as the other scale handlers; center timing is stored as ActiveRequested, the
        /// value PopulateUI treats as center timing.
        /// </summary>
        private void rbUseCenterTiming_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD != null)
            {
                LCDImageScale temp = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                temp.CurrentImageScale = IMAGESCALE.ActiveRequested;
                sDeviceLCD.LCDImageScaleControls.Control.Requested = temp;
                sDeviceLCD.IAspect.Put(sDeviceLCD);
                sDeviceLCD.LCDImageScaleControls.Control.Client = sDeviceLCD.LCDImageScaleControls.Control.Requested;
            }
        }
        #endregion Event Handlers

        #region Disposal
        /// <summary>
        /// disposed is set first so a second Dispose does nothing. Reset detaches from the aspect
        /// before the components are released, and base.Dispose runs even when that cleanup throws,
        /// because the exception is caught and logged.
        /// </summary>
        protected override sealed void Dispose(bool disposing_)
        {
            if (!disposed)
            {
                disposed = true;

                try
                {
                    if (disposing_)
                    {
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
                base.Dispose(disposing_);
            }
        }
        #endregion 
        
        /// <summary>
        /// Starts from true and checks the info text first, then the image scale group only if the
        /// info text is still at default; groups marked NEVER are skipped. The Default button is
        /// enabled exactly when something differs from default, and on Utilities.OSType.X the
        /// method returns true without touching the button.
        /// </summary>
        private bool AtDefault()
        {
            bool bDefault = true; // assume

            if (Utilities.OSType.X != Utilities.OSVersion) //not supported on X
            {
                if (sDeviceLCD != null)
                {
                    Usability usability_information_text = sDeviceLCD.LCDInfoText.Usability;

                    if (usability_information_text.Accessible != Privilege.NEVER)
                    {
                        bDefault = (sDeviceLCD.LCDInfoText.Control.AtDefault());
                    }

                    if (bDefault)
                    {
                        if (sDeviceLCD.LCDImageScaleControls.Usability.Accessible != Privilege.NEVER)
                        {
                            bDefault = (sDeviceLCD.LCDImageScaleControls.Control.AtDefault());
                        }
                    }
                }
                
                if(myViewModel_ != null)
                {
                    myViewModel_.Default_Button_IsEnabled = !bDefault;
                }
            }
            return bDefault;
        }
        private void CreateStringHolder()
        {
            // Text and images come from the shared DB_DeviceLCD.stringHolder; when it is null
            // every field here keeps its earlier value, including the English not-supported text.
            StringHolder stringHolder = DB_DeviceLCD.stringHolder;
            if (stringHolder != null)
            {
                strNotSupportedText_ = stringHolder.lblNotSupported.Text;
                // IntegratedLCD was set by CheckIntegratedLCD in the constructor and decides which
                // image set is used.
                if (IntegratedLCD == true)
                {
                    bmpImageFullScreenTransparent = stringHolder.pbFullSizeIntegratedLCD.BackgroundImage as System.Drawing.Bitmap;
                    bmpImageUseCenterTransparent = stringHolder.pbCenterTimingIntegratedLCD.BackgroundImage as System.Drawing.Bitmap;
                    bmpImageMaintainAspectRatioTransparent = stringHolder.pbAspectRatioIntegratedLCD.BackgroundImage as System.Drawing.Bitmap;
                }
                else
                {
                    bmpImageFullScreenTransparent = stringHolder.pbFullSize.BackgroundImage as System.Drawing.Bitmap;
                    bmpImageUseCenterTransparent = stringHolder.pbCenterTiming.BackgroundImage as System.Drawing.Bitmap;
                    bmpImageMaintainAspectRatioTransparent = stringHolder.pbAspectRatio.BackgroundImage as System.Drawing.Bitmap;
                }

                if (bmpImageFullScreenTransparent != null)
                {
                    // MakeTransparent changes the bitmap taken from the string holder's picture
                    // box, so yellow pixels become transparent wherever that bitmap is shown.
                    bmpImageFullScreenTransparent.MakeTransparent(System.Drawing.Color.Yellow);
                }

                if (bmpImageUseCenterTransparent != null)
                {
                    bmpImageUseCenterTransparent.MakeTransparent(System.Drawing.Color.Yellow);
                }

                if (bmpImageMaintainAspectRatioTransparent != null)
                {
                    bmpImageMaintainAspectRatioTransparent.MakeTransparent(System.Drawing.Color.Yellow);
                }

                // Tooltips come from the localized labels of the string holder and are added on
                // each Show.
                DBUI.IDBForm.AddToolTip(this.rbAspectRatio, stringHolder.lblScaleImageAspectRatio.Text);
                DBUI.IDBForm.AddToolTip(this.rbFullPanelSize, stringHolder.lblScaleImageFullPanel.Text);
                DBUI.IDBForm.AddToolTip(this.rbUseCenterTiming, stringHolder.lblUseCenteredTimings.Text);
            }
        }
        #region Designer Code
        private System.Windows.Forms.GroupBox groupBoxImageScaling;
        private System.Windows.Forms.PictureBox pbImageScale;
        private System.Windows.Forms.RadioButton rbUseCenterTiming;
        private System.Windows.Forms.RadioButton rbFullPanelSize;
        private System.Windows.Forms.GroupBox groupBoxPanelInfo;
        private System.Windows.Forms.Label labelMaxRR;
        private System.Windows.Forms.Label labelMaxResolution;
        private System.Windows.Forms.Label labelStaticTextMaxRR;
        private System.Windows.Forms.Label labelStaticTextMaxRes;
        private System.Windows.Forms.RadioButton rbAspectRatio;
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnected;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label lblstrHz;

        /// <summary>
        /// The three radio buttons raise their handlers on Click rather than CheckedChanged, so
        /// setting Checked from PopulateUI does not send anything back to the aspect.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceLCDAttributes));
            this.groupBoxImageScaling = new System.Windows.Forms.GroupBox();
            this.rbAspectRatio = new System.Windows.Forms.RadioButton();
            this.pbImageScale = new System.Windows.Forms.PictureBox();
            this.rbUseCenterTiming = new System.Windows.Forms.RadioButton();
            this.rbFullPanelSize = new System.Windows.Forms.RadioButton();
            this.groupBoxPanelInfo = new System.Windows.Forms.GroupBox();
            this.lblstrHz = new System.Windows.Forms.Label();
            this.labelMaxRR = new System.Windows.Forms.Label();
            this.labelMaxResolution = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRR = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRes = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxImageScaling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
            this.groupBoxPanelInfo.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxImageScaling
            // 
            this.groupBoxImageScaling.Controls.Add(this.rbAspectRatio);
            this.groupBoxImageScaling.Controls.Add(this.pbImageScale);
            this.groupBoxImageScaling.Controls.Add(this.rbUseCenterTiming);
            this.groupBoxImageScaling.Controls.Add(this.rbFullPanelSize);
            this.groupBoxImageScaling.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxImageScaling, "groupBoxImageScaling");
            this.groupBoxImageScaling.Name = "groupBoxImageScaling";
            this.groupBoxImageScaling.TabStop = false;
            // 
            // rbAspectRatio
            // 
            resources.ApplyResources(this.rbAspectRatio, "rbAspectRatio");
            this.rbAspectRatio.Name = "rbAspectRatio";
            this.rbAspectRatio.Click += new System.EventHandler(this.rbAspectRatio_CheckedChanged);
            // 
            // pbImageScale
            // 
            resources.ApplyResources(this.pbImageScale, "pbImageScale");
            this.pbImageScale.Name = "pbImageScale";
            this.pbImageScale.TabStop = false;
            // 
            // rbUseCenterTiming
            // 
            resources.ApplyResources(this.rbUseCenterTiming, "rbUseCenterTiming");
            this.rbUseCenterTiming.Name = "rbUseCenterTiming";
            this.rbUseCenterTiming.Click += new System.EventHandler(this.rbUseCenterTiming_CheckedChanged);
            // 
            // rbFullPanelSize
            // 
            resources.ApplyResources(this.rbFullPanelSize, "rbFullPanelSize");
            this.rbFullPanelSize.Name = "rbFullPanelSize";
            this.rbFullPanelSize.Click += new System.EventHandler(this.rbFullPanelSize_CheckedChanged);
            // 
            // groupBoxPanelInfo
            // 
            this.groupBoxPanelInfo.Controls.Add(this.lblstrHz);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRes);
            this.groupBoxPanelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxPanelInfo, "groupBoxPanelInfo");
            this.groupBoxPanelInfo.Name = "groupBoxPanelInfo";
            this.groupBoxPanelInfo.TabStop = false;
            // 
            // lblstrHz
            // 
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
            this.lblstrHz.Name = "lblstrHz";
            // 
            // labelMaxRR
            // 
            this.labelMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMaxRR, "labelMaxRR");
            this.labelMaxRR.Name = "labelMaxRR";
            // 
            // labelMaxResolution
            // 
            this.labelMaxResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMaxResolution, "labelMaxResolution");
            this.labelMaxResolution.Name = "labelMaxResolution";
            // 
            // labelStaticTextMaxRR
            // 
            this.labelStaticTextMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelStaticTextMaxRR, "labelStaticTextMaxRR");
            this.labelStaticTextMaxRR.Name = "labelStaticTextMaxRR";
            // 
            // labelStaticTextMaxRes
            // 
            this.labelStaticTextMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelStaticTextMaxRes, "labelStaticTextMaxRes");
            this.labelStaticTextMaxRes.Name = "labelStaticTextMaxRes";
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
            // DeviceLCDAttributes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxImageScaling);
            this.Controls.Add(this.groupBoxPanelInfo);
            this.Name = "DeviceLCDAttributes";
            this.groupBoxImageScaling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
            this.groupBoxPanelInfo.ResumeLayout(false);
            this.groupBoxPanelInfo.PerformLayout();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer Code
    }
}
