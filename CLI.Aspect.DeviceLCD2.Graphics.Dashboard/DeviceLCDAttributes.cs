/*
 * A WinForms page shows an LCD panel's image-scaling choice and its maximum reported resolution
 * and refresh rate, and sends the user's scaling choice back to the aspect. The constructor checks
 * its arguments, reads two system settings, picks the bitmap set for an integrated or external
 * panel, and leaves the control hidden. Show binds the page to a tree node's aspect, fills the
 * controls and subscribes to the aspect's value changes. Hide and Dispose undo that subscription
 * through Reset. The Showing flag records whether a subscription is live, and connecting or
 * disconnecting out of turn throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
    /// <summary>
    /// Keeps a cached SDeviceLCD2 snapshot. Incoming value changes and user clicks both update that
    /// snapshot, and PopulateUI copies it into the controls.
    /// </summary>
    internal sealed class DeviceLCDAttributes : UserControl
    {
        /// <summary>
        /// Name passed to ObjectDisposedException by every guarded entry point.
        /// </summary>
        private const string FORM_NAME = "DeviceLCD2Attributes";
        private const string Dashboard_Name = "Dashboard";
        /// <summary>
        /// Holds one delegate, bound once in the constructor, which DBAspectConnect adds to
        /// ValueChanges and DBAspectDisconnect removes from it.
        /// </summary>
        private readonly NotifyCCAA LCDNotifyAspectValueChanges;
        private Bitmap BMPImageFullScreenTransparent;
        private Bitmap BMPImageUseCenterTransparent;
        private Bitmap BMPImageMaintainAspectRatioTransparent;
        /// <summary>
        /// Settings path used to read the HideCenterTiming value.
        /// </summary>
        private string[] DeviceLCDLocation = { "Graphics" };
        private DB_DeviceLCD2ControlArgs Args;
        private SDeviceLCD2 sDeviceLCD2;
        /// <summary>
        /// Decided once by CheckIntegratedLCD in the constructor, and used only to choose which
        /// bitmap set the page shows.
        /// </summary>
        private bool integratedLCD;
        private IGraphicsCaste iGraphicsCaste = null;
        /// <summary>
        /// Adapter index passed to the driver registry read in CheckIntegratedLCD, and refreshed
        /// from the node on each Show.
        /// </summary>
        private int CurrentSelectIndex = 0;
        /// <summary>
        /// When true, PopulateUI hides the center-timing radio button and may hide the whole
        /// scaling group.
        /// </summary>
        private Boolean BHideCenterTiming = false;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect. While it is false,
        /// AspectValueChanges ignores every notification.
        /// </summary>
        private bool Showing;
        private bool disposed;
        private GroupBox groupBoxImageScaling;
        private PictureBox pbImageScale;
        private RadioButton rbUseCenterTiming;
        private RadioButton rbFullPanelSize;
        private GroupBox groupBoxPanelInfo;
        private Label labelMaxRR;
        private Label labelMaxResolution;
        private Label labelStaticTextMaxRR;
        private Label labelStaticTextMaxRes;
        private RadioButton rbAspectRatio;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Throws ArgumentNullException when args_ is null or AreFieldsNull reports unset fields.
        /// Controls are still created first, because InitializeComponent runs before the check.
        /// </summary>
        internal DeviceLCDAttributes(DB_DeviceLCD2ControlArgs args_)
        {
            InitializeComponent();
            if (args_ == null || args_.AreFieldsNull())
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            BHideCenterTiming = false;
            // A missing setting leaves BHideCenterTiming false. A present one is interpreted by
            // Services.TRUE.
            string hideCenterTiming = Services.ReadSettingFromSystem(DeviceLCDLocation, "HideCenterTiming");
            
            if (hideCenterTiming != null)
            {
                BHideCenterTiming = Services.TRUE(hideCenterTiming);
            }
            LCDNotifyAspectValueChanges = AspectValueChanges;

            Args = args_;
            Showing = false;
            disposed = false;
            sDeviceLCD2 = Args.iDBAspect.SAspect as SDeviceLCD2;
            iGraphicsCaste = Args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            CurrentSelectIndex = Args.iDBAspect.Adapter.SAdapter.Index;
            // Must run after iGraphicsCaste and CurrentSelectIndex are set above, because
            // CheckIntegratedLCD reads both.
            CheckIntegratedLCD();
            if (integratedLCD)
            {
                BMPImageFullScreenTransparent = Args.stringHolder.pbFullSizeIntegratedLCD.BackgroundImage as Bitmap;
                BMPImageUseCenterTransparent = Args.stringHolder.pbCenterTimingIntegratedLCD.BackgroundImage as Bitmap;
                BMPImageMaintainAspectRatioTransparent = Args.stringHolder.pbAspectRatioIntegratedLCD.BackgroundImage as Bitmap;
            }
            else
            {
                BMPImageFullScreenTransparent = Args.stringHolder.pbFullSize.BackgroundImage as Bitmap;
                BMPImageUseCenterTransparent = Args.stringHolder.pbCenterTiming.BackgroundImage as Bitmap;
                BMPImageMaintainAspectRatioTransparent = Args.stringHolder.pbAspectRatio.BackgroundImage as Bitmap;
            }
           
            // MakeTransparent changes the Bitmap object itself, and that object is the same one
            // held as the stringHolder picture box's BackgroundImage. Its yellow pixels become
            // transparent there as well.
            if (BMPImageFullScreenTransparent != null)
            {
                BMPImageFullScreenTransparent.MakeTransparent(Color.Yellow);
            }
            if (BMPImageUseCenterTransparent != null)
            {
                BMPImageUseCenterTransparent.MakeTransparent(Color.Yellow);
            }
            if (BMPImageMaintainAspectRatioTransparent != null)
            {
                BMPImageMaintainAspectRatioTransparent.MakeTransparent(Color.Yellow);
            }
            // ReSkinPictureBox and AddToolTip need the controls built by InitializeComponent, so
            // these calls cannot move above it.
            DBUI.IDBForm.ReSkinPictureBox(pbImageScale);

            DBUI.IDBForm.AddToolTip(rbAspectRatio, Args.stringHolder.lblScaleImageAspectRatio.Text);
            DBUI.IDBForm.AddToolTip(rbFullPanelSize, Args.stringHolder.lblScaleImageFullPanel.Text);
            DBUI.IDBForm.AddToolTip(rbUseCenterTiming, Args.stringHolder.lblUseCenteredTimings.Text);

            Dock = System.Windows.Forms.DockStyle.Fill;
            // The page starts hidden. Only Show(IDBTreeNodeLeaf) makes it visible and subscribes
            // it to updates.
            base.Hide();
        }

        internal PictureBox GetImageScalePictureBox()
        {
            return pbImageScale;
        }
       
        /// <summary>
        /// Rebinds Args.iDBAspect, the caste and the adapter index to the node's root aspect, then
        /// fills and subscribes. Calling it twice without an intervening Hide makes DBAspectConnect
        /// throw, because Showing is still true.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow_ == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow_");
            }
            Args.iDBAspect = nodeToShow_.Root.IDBAspect;
            iGraphicsCaste = nodeToShow_.Root.IDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            CurrentSelectIndex = nodeToShow_.Root.IDBAspect.Adapter.SAdapter.Index;
            base.Show();
            // The cached snapshot is null only after Reset, so it is re-read from the newly bound
            // aspect. On the first Show, the snapshot taken in the constructor is kept.
            if (sDeviceLCD2 == null)
            {
                sDeviceLCD2 = Args.iDBAspect.SAspect as SDeviceLCD2;
            }
            if (sDeviceLCD2 != null)
            {
                PopulateUI(sDeviceLCD2);
            }
            DBAspectConnect(Args.iDBAspect);
        }

        /// <summary>
        /// Checks only that the node is non-null. Reset does the actual hiding and unsubscribing.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide_ == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide_");
            }
            Reset();
        }

        /// <summary>
        /// Copies Default into Requested for the info text, the image scale and the three
        /// colour-correction controls, then sends all of them in a single Put. Failures are logged
        /// through Services.Exception and not rethrown. Nothing happens when no snapshot is cached.
        /// </summary>
        internal void SetToDefault()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                if (sDeviceLCD2 != null)
                {
                    sDeviceLCD2.LCDInfoText.Control.Requested = sDeviceLCD2.LCDInfoText.Control.Default;
                    sDeviceLCD2.LCDImageScaleControls.Control.Requested = sDeviceLCD2.LCDImageScaleControls.Control.Default;
                    sDeviceLCD2.ColourCorrection.HueControl.Requested = sDeviceLCD2.ColourCorrection.HueControl.Default;
                    sDeviceLCD2.ColourCorrection.SaturationControl.Requested = sDeviceLCD2.ColourCorrection.SaturationControl.Default;
                    sDeviceLCD2.ColourCorrection.TemperatureControl.Requested = sDeviceLCD2.ColourCorrection.TemperatureControl.Default;
                    sDeviceLCD2.IAspect.Put(sDeviceLCD2);
                }
            }
            catch (Exception e1_)
            {
                Services.Exception(e1_);
            }
        }

        /// <summary>
        /// When shown, the disconnected group box is moved to the top-left corner and brought to
        /// the front, so it covers the other group boxes.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow_)
        {
            try
            {
                if (!bShow_)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    gpBoxDisconnected.Location = new Point(0, 0);
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception e_)
            {
                Services.Exception(e_);
            }
        }

        /// <summary>
        /// Runs as the ValueChanges handler. A snapshot that is not an SDeviceLCD2 is logged and
        /// dropped. A valid one replaces the cache only when IsNewerThan says it is newer than the
        /// cached one, so an older or equal update leaves the page unchanged.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
        {
            SAspect sAspect = newSCCAA_ as SAspect;
            if (Showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }
                try
                {
                    SDeviceLCD2 newSDevicelLCD2 = sAspect as SDeviceLCD2;
                    if (newSDevicelLCD2 == null)
                    {
                        Services.LogError("Invalid SDeviceLCD2");
                    }
                    else if (newSDevicelLCD2.IsNewerThan(sDeviceLCD2))
                    {
                        sDeviceLCD2 = newSDevicelLCD2;
                        // Writes the newer snapshot back into the bound aspect, keeping
                        // Args.iDBAspect.SAspect and the cache in step.
                        Args.iDBAspect.SAspect = sDeviceLCD2;
                        PopulateUI(sDeviceLCD2);
                    }
                }
                catch (Exception e1_)
                {
                    string context = "Failed to update device LCD attributes page with the new aspect value changes";
                    Services.Exception(e1_, context);
                }
            }
        }

        /// <summary>
        /// A connected display gets the scaling controls and the max resolution and refresh rate.
        /// Any other DisplayState shows the not-supported text and the disconnected overlay. A null
        /// snapshot changes nothing.
        /// </summary>
        private void PopulateUI(SDeviceLCD2 s_)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                SDeviceLCD2 s = s_;
                if (s != null)
                {
                    if (s.DeviceInfo.DisplayState == VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected)
                    {
                        // The maintain-aspect-ratio option appears only when the requested
                        // settings say it is available.
                        if (s.LCDImageScaleControls.Control.Requested.MaintainAspectRatioEnabled == true)
                        {
                            rbAspectRatio.Visible = true;
                        }
                        else
                            rbAspectRatio.Visible = false;
                        // ImageScaleEnabled turns all three radio buttons and the preview picture
                        // on or off together.
                        if (s.LCDImageScaleControls.Control.Requested.ImageScaleEnabled == true)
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

                        // Any scale other than Full or MaintainAspectRatio falls to the last
                        // branch. For example, CenterTiming checks only rbUseCenterTiming and
                        // shows the center-timing bitmap.
                        if (s.LCDImageScaleControls.Control.Requested.CurrentImageScale == LCDIMAGESCALE.Full)
                        {
                            rbAspectRatio.Checked = false;
                            rbFullPanelSize.Checked = true;
                            rbUseCenterTiming.Checked = false;
                            pbImageScale.Image = BMPImageFullScreenTransparent;
                        }
                        else if (s.LCDImageScaleControls.Control.Requested.CurrentImageScale == LCDIMAGESCALE.MaintainAspectRatio)
                        {
                            rbAspectRatio.Checked = true;
                            rbFullPanelSize.Checked = false;
                            rbUseCenterTiming.Checked = false;
                            pbImageScale.Image = BMPImageMaintainAspectRatioTransparent;             
                        }
                        else
                        {
                            rbAspectRatio.Checked = false;
                            rbFullPanelSize.Checked = false;
                            rbUseCenterTiming.Checked = true;
                            pbImageScale.Image = BMPImageUseCenterTransparent ;
                        }

                        labelMaxResolution.Text = s.LCDInfoText.Control.Requested.StrMaxReportedRes;
                        // The raw refresh-rate string gets " Hz" appended. A value of "60"
                        // displays as "60 Hz".
                        labelMaxRR.Text = s.LCDInfoText.Control.Requested.StrMaxReportedRR + " Hz";

                        // With center timing hidden and aspect ratio unavailable, only full panel
                        // size would remain, so the whole group is hidden. When BHideCenterTiming
                        // is false, this method never changes the group's visibility.
                        if (BHideCenterTiming)
                        {
                            rbUseCenterTiming.Visible = false;
                            if (!s.LCDImageScaleControls.Control.Requested.MaintainAspectRatioEnabled)
                            {
                                groupBoxImageScaling.Visible = false;
                            }
                            else
                                groupBoxImageScaling.Visible = true;
                        }
                        ShowDisconnectedGroupBox(false);
                    }
                    else
                    {
                        labelMaxResolution.Text = Args.stringHolder.lblNotSupported.Text;
                        labelMaxRR.Text = Args.stringHolder.lblNotSupported.Text;
                        ShowDisconnectedGroupBox(true);
                    }
                }
            }
            catch (Exception e_)
            {
                string context = "PopulateUI failed to well .. populate";
                Services.Exception(e_, context);
            }
        }

        /// <summary>
        /// Throws on a null aspect, and throws when already connected. This keeps the page to at
        /// most one ValueChanges subscription.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect_");
            }
            if (!Showing)
            {
                Showing = true;
                myIDBAspect_.ValueChanges+=LCDNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect. It throws on a null aspect or when no subscription is live.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect_");
            }
            if (Showing)
            {
                Showing = false;
                myIDBAspect_.ValueChanges-=LCDNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Clears the cache so that the next Show re-reads the snapshot. It disconnects only when
        /// Showing is true, so a repeated Hide or a Dispose after Hide does not throw.
        /// </summary>
        private void Reset()
        {
            base.Hide();
            sDeviceLCD2 = null;
            IDBAspect idbAspect = Args.iDBAspect;
            if (Showing)
            {
                DBAspectDisconnect(idbAspect);
            }
        }
       
        /// <summary>
        /// Treats the panel as integrated when the driver registry value, or failing that the
        /// Dashboard system setting, equals "1" or "true" in any letter case. Null or other values
        /// fall through. An exception during the first read is logged and skips the second check,
        /// so integratedLCD stays false.
        /// </summary>
        private void CheckIntegratedLCD()
        {
            try
            {
                integratedLCD = false;
                string istr = iGraphicsCaste.ReadRegistryFromDriverPath(CurrentSelectIndex, SGraphicsCaste.integratedLCD_Name);
                if (istr != null)
                {
                    istr = istr.ToLower();
                    switch (istr)
                    {
                        case "1":
                        case "true":
                            integratedLCD = true;
                            break;
                        default:
                            break;
                    }
                }
                if (!integratedLCD)
                {
                    string[] DashboardLocationString = { Dashboard_Name };
                    istr = Services.ReadSettingFromSystem(DashboardLocationString, SGraphicsCaste.integratedLCD_Name);
                    if (istr != null)
                    {
                        istr = istr.ToLower();
                        switch (istr)
                        {
                            case "1":
                            case "true":
                                integratedLCD = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e_)
            {
                Services.Exception(e_);
            }
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged in InitializeComponent. Setting Checked in
        /// PopulateUI therefore does not trigger a write. Requested is read, changed and assigned
        /// back, so the change reaches Requested whether LCDImageScale is a struct or a class.
        /// </summary>
        private void rbAspectRatio_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD2 != null)
            {
                VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared.LCDImageScale lcdImageScale = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
                lcdImageScale.CurrentImageScale = LCDIMAGESCALE.MaintainAspectRatio;
                sDeviceLCD2.LCDImageScaleControls.Control.Requested = lcdImageScale;
                sDeviceLCD2.IAspect.Put(sDeviceLCD2);
                // Client is set to match Requested only after Put has returned without throwing.
                sDeviceLCD2.LCDImageScaleControls.Control.Client = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
            }
        }
        
        /// <summary>
        /// Same read, change, Put and Client-mirror sequence as rbAspectRatio_CheckedChanged,
        /// applied to LCDIMAGESCALE.Full.
        /// </summary>
        private void rbFullPanelSize_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD2 != null)
            {
                VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared.LCDImageScale lcdImageScale = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
                lcdImageScale.CurrentImageScale = LCDIMAGESCALE.Full;
                sDeviceLCD2.LCDImageScaleControls.Control.Requested = lcdImageScale;
                sDeviceLCD2.IAspect.Put(sDeviceLCD2);
                sDeviceLCD2.LCDImageScaleControls.Control.Client = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
            }
        }
        
        /// <summary>
        /// Same sequence again, applied to LCDIMAGESCALE.CenterTiming.
        /// </summary>
        private void rbUseCenterTiming_CheckedChanged(object sender_, EventArgs e)
        {
            if (sDeviceLCD2 != null)
            {
                VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared.LCDImageScale lcdImageScale = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
                lcdImageScale.CurrentImageScale = LCDIMAGESCALE.CenterTiming;
                sDeviceLCD2.LCDImageScaleControls.Control.Requested = lcdImageScale;
                sDeviceLCD2.IAspect.Put(sDeviceLCD2);
                sDeviceLCD2.LCDImageScaleControls.Control.Client = sDeviceLCD2.LCDImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Setting disposed first makes any later Dispose call a no-op. Reset unsubscribes from
        /// ValueChanges, and base.Dispose runs in the finally block even if Reset throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing_)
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
                finally
                {
                    base.Dispose(disposing_);
                }
            }
        }

        /// <summary>
        /// Builds the two group boxes and the disconnected overlay, and takes their text, positions
        /// and size from the resources. The three radio buttons are hooked to their Click events.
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
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRes);
            this.groupBoxPanelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxPanelInfo, "groupBoxPanelInfo");
            this.groupBoxPanelInfo.Name = "groupBoxPanelInfo";
            this.groupBoxPanelInfo.TabStop = false;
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
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxImageScaling);
            this.Controls.Add(this.groupBoxPanelInfo);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DeviceLCDAttributes";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupBoxImageScaling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
            this.groupBoxPanelInfo.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
