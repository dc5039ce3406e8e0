/*
 * Shows a flat panel display's attributes (name, maximum resolution, maximum refresh rate and
 * daisy-chain support) as a dashboard page, and lets the user change its DVI, image scaling, GPU
 * scaling, ITC and CE-timing settings. Show(IDBTreePage) loads shared strings and bitmaps, caches
 * the page's SDeviceDFP and SGraphicsAdapter, fills the controls through PopulateUI, and only then
 * subscribes AspectValueChanges to the aspect's ValueChanges. Hide and Dispose go through Reset,
 * which drops the cached objects and unsubscribes. The showing flag tracks that subscription, and
 * isPopulating keeps control handlers quiet while PopulateUI writes to the controls. Each handler
 * edits a Requested value on the cached SDeviceDFP and passes the whole object to IAspect.Put.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Implements IDBPageForm so a dashboard tree can show and hide it as a page. One instance can
    /// be shown again after a hide, because Reset clears the cached aspect objects and the next
    /// Show reloads them from whichever page it is given.
    /// </summary>
    public class DeviceDFPAttributes : UserControl, IDBPageForm
    {
        /// <summary>
        /// Assigned to Name at the end of InitializeComponent.
        /// </summary>
        private const string FORM_NAME = "DeviceDFPAttributes";

		/// <summary>
		/// One delegate instance, created in the constructor, is added in DBAspectConnect and
		/// removed in DBAspectDisconnect, so the event loses the same handler it was given.
		/// </summary>
		private readonly NotifyCCAA dfpNotifyAspectValueChanges;

		/// <summary>
		/// Latest aspect value shown on the page. AspectValueChanges replaces it only with a newer
		/// value, and Reset sets it to null so the next Show reloads it.
		/// </summary>
		private SDeviceDFP sDeviceDFP;
        /// <summary>
        /// Used only for the daisy-chain answer in PopulateUI. A null value there shows the "no"
        /// text.
        /// </summary>
        private SGraphicsAdapter sGraphicsAdapter;
		private DB_DeviceDFPControlArgs args;

		/// <summary>
		/// True only between DBAspectConnect and DBAspectDisconnect. AspectValueChanges ignores
		/// every event while it is false.
		/// </summary>
		private bool showing;
        private bool disposed;
	    /// <summary>
	    /// Set in Show from the cached aspect. While true, PopulateUI shows a fixed layout without
	    /// reading any setting values, and ShowDisconnectedGroupBox always hides the overlay.
	    /// </summary>
	    private bool nullDriver;
		/// <summary>
		/// True while PopulateUI writes to controls. It matters for cbCETimings and
		/// cbEnableGPUScaling, whose CheckedChanged handlers would otherwise send a Put whenever
		/// Checked is set in code. The other handlers are wired to Click, which setting Checked
		/// does not raise.
		/// </summary>
		private bool isPopulating;

        private GroupBox groupBoxPanelInfo;
        private Label labelMaxRR;
        private Label labelMaxResolution;
        private Label labelDisplayName;
        private Label labelStaticTextMaxRR;
        private Label labelStaticTextMaxRes;
        private Label labelStaticTextDisName;
        private GroupBox groupBoxDVISettings;
        private GroupBox groupBoxImageScaling;
        private RadioButton rbUseCenterTiming;
        private RadioButton rbFullPanelSize;
        private PictureBox pbImageScale;
        private CheckBox cbReduceDVI;
        private CheckBox cbAlternateDVI;
        private Bitmap bmpImagePreserveAspect;
        private Bitmap bmpImageFullScreenTransparent;
        private Bitmap bmpImageUseCenterTransparent;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;
        private System.ComponentModel.IContainer components;
        private Label lblstrHz;
        private RadioButton rbPreserveAspectRatio;
        private CheckBox cbEnableGPUScaling;
        private CheckBox cbITC;
        private CheckBox cbCETimings;
        private GroupBox groupHDTVStandardModes;
        private Label labelStaticTextHDTV;
        private Label lblDaisyChainSupportValue;
        private Label lblDaisyChainSupport;

	    /// <summary>
	    /// Fallback text; CreateStringHolder replaces it with the shared holder's text when that
	    /// holder exists.
	    /// </summary>
	    private string strNotSupported = "Not Supported";
	    /// <summary>
	    /// Gap in pixels left between the bottom of the HDTV group and the ITC check box.
	    /// </summary>
	    private static readonly int ITC_BOX_PADDING = 7;

        /// <summary>
        /// The page can be built without an aspect. In that case the cached objects stay null until
        /// Show fills them from the page.
        /// </summary>
        internal DeviceDFPAttributes(DB_DeviceDFPControlArgs _args)
        {
            // A missing field in the argument object is logged and then raised as
            // ArgumentNullException before any control is created.
            if (_args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            InitializeComponent();
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            args = _args;

            // The method group is converted once here, so the same delegate is used later for both
            // subscribing and unsubscribing.
            dfpNotifyAspectValueChanges = AspectValueChanges;

            if (_args.iDBAspect != null)
            {
                // The 'as' casts leave the fields null when the aspect or adapter is of another
                // type. Show retries them, and PopulateUI is skipped while sDeviceDFP stays null.
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
                sGraphicsAdapter = (args.iDBAspect.Adapter).SAdapter as SGraphicsAdapter;
            }

            showing = false;
            disposed = false;

            // The control starts hidden; only Show(IDBTreePage) makes it visible.
            Hide();
        }

        #region IDBPageForm Members

        /// <summary>
        /// The order of steps matters: resources are loaded first, then the aspect is taken from
        /// the page, the controls are filled, and the event is subscribed last. Calling this twice
        /// without a Hide in between reaches DBAspectConnect while showing is already true, which
        /// reports an error.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException("DeviceDFPAttributes");
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Must run before PopulateUI, which uses strNotSupported and the three scaling
            // bitmaps.
            CreateStringHolder();

            // The page's aspect replaces the one given at construction. Reset later unsubscribes
            // from this object.
            args.iDBAspect = pageToShow.IDBAspect;
            
            Show();

            // After Reset these fields are null, so they are reloaded from the new page. On a
            // first Show they may still hold the values set in the constructor.
            if (sDeviceDFP == null)
            {
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
            }

            if (sGraphicsAdapter == null)
            {
                sGraphicsAdapter = (args.iDBAspect.Adapter).SAdapter as SGraphicsAdapter;
            }

            // Counts as false when the aspect is not an SDeviceDFP, so a missing aspect is never
            // treated as the null-driver case.
            nullDriver = (sDeviceDFP != null) && sDeviceDFP.NullDriver;

            // Without an SDeviceDFP the controls keep whatever they showed before, but the page
            // still subscribes below.
            if (sDeviceDFP != null)
            {   
				PopulateUI(sDeviceDFP);
			}

            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// The page being hidden is ignored; only the page to show is used.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        /// <summary>
        /// A null page is reported before Reset runs, so the control stays visible and subscribed
        /// in that case.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException("DeviceDFPAttributes");
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
        }

        /// <summary>
        /// The page being shown is ignored; only the page to hide is used.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        /// <summary>
        /// Sets each setting the user may access back to its default. Anything whose Accessible is
        /// Privilege.Nobody keeps its requested value. Everything goes to the driver in a single
        /// Put, and a failure is logged, not thrown.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("DeviceDFPAttributes");
            }

            try
            {
                // Each of the six settings is checked on its own. For example, if only ITCFlag is
                // Nobody, the other five still go back to their defaults. If no aspect is cached,
                // the null access lands in the catch and is only logged.
                if (sDeviceDFP.DFPInfoText.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.DFPInfoText.Control.Requested = sDeviceDFP.DFPInfoText.Control.Default;
                }

                if (sDeviceDFP.DFPImageScaleControls.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.DFPImageScaleControls.Control.Requested =
                        sDeviceDFP.DFPImageScaleControls.Control.Default;
                }

                if (sDeviceDFP.AlternateDVISettingControls.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.AlternateDVISettingControls.Control.Requested =
                        sDeviceDFP.AlternateDVISettingControls.Control.Default;
                }

                if (sDeviceDFP.ReduceDVISettingControls.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.ReduceDVISettingControls.Control.Requested = 
                        sDeviceDFP.ReduceDVISettingControls.Control.Default;
                }

                if (sDeviceDFP.ITCFlag.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.ITCFlag.Control.Requested = sDeviceDFP.ITCFlag.Control.Default;
                }

                if (sDeviceDFP.AllowOnlyCEModes.Usability.Accessible != Privilege.Nobody)
                {
                    sDeviceDFP.AllowOnlyCEModes.Control.Requested = sDeviceDFP.AllowOnlyCEModes.Control.Default;
                }

                // Runs only after every Requested value has been set, so the settings are sent
                // together rather than one Put per setting.
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
            catch (Exception ex)
            {
                string report = "no defaults for you!";
                LogMessages.Exception(ex, report);
            }
        }

        /// <summary>
        /// Returns false unconditionally.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        #endregion

        #region SClientCCAA Members

        /// <summary>
        /// Runs on each ValueChanges event from the subscribed aspect. The showing test comes
        /// before the disposed test, and Dispose clears showing through Reset, so events after
        /// disposal return quietly instead of throwing.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // Becomes null when the value is not an SAspect. It then fails the SDeviceDFP test
            // below and is logged.
            SAspect aspect = newSCCAA as SAspect;

            if (showing == false)
            {
                return;
            }

            if (disposed)
            {
                throw new ObjectDisposedException("DeviceDFPAttributes");
            }

            try
            {
                SDeviceDFP temp = aspect as SDeviceDFP;
                if (temp == null)
                {
                    LogMessages.LogError("Invalid SDeviceDFP");
                    return;
                }

                // Older or equal values are dropped, so a late event cannot overwrite the value
                // already on screen.
                if (temp.IsNewerThan(sDeviceDFP))
                {
                    sDeviceDFP = temp;

                    // Keeps the page's aspect in step with the cached value, so a later Show of
                    // the same page starts from the newest data.
                    args.iDBAspect.SAspect = sDeviceDFP;

                    PopulateUI(sDeviceDFP);
                }
            }
            catch (Exception ex)
            {
                string report = "Failed to update device DFP attributes page with the new aspect value changes";
                LogMessages.Exception(ex, report);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Picks one of three layouts: an enabled display gets its values and the adjusted layout;
        /// a display that is not enabled gets "not supported" text and the disconnected overlay;
        /// the null-driver case gets a fixed layout. The catch swallows every exception, so
        /// isPopulating is cleared at the end on every path that entered the try.
        /// </summary>
        private void PopulateUI(SDeviceDFP s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException("DeviceDFPAttributes");
            }

            try
            {
				isPopulating = true;

                SDeviceDFP sdfp = s;

                if (sdfp != null)
                {
                    if (!nullDriver)
                    {
                        // Only an enabled display has its settings and panel information read.
                        if (sdfp.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
                        {
                            // Reads Requested, not Current, so the boxes show what was last asked
                            // for.
                            cbAlternateDVI.Checked = sdfp.AlternateDVISettingControls.Control.Requested;
                            cbReduceDVI.Checked = sdfp.ReduceDVISettingControls.Control.Requested;
                            cbITC.Checked = sdfp.ITCFlag.Control.Requested;
                            cbCETimings.Checked = sdfp.AllowOnlyCEModes.Control.Requested;

                            cbAlternateDVI.Visible = sdfp.AlternateDVISettingControls.VisibleToPRIRETIA;
                            cbReduceDVI.Visible = sdfp.ReduceDVISettingControls.VisibleToPRIRETIA;
                            cbITC.Visible = sdfp.ITCFlag.VisibleToPRIRETIA;
                            cbCETimings.Visible = sdfp.AllowOnlyCEModes.VisibleToPRIRETIA;

                            // The DVI group is shown and enabled when at least one of its two
                            // boxes is visible.
                            bool tempDVIBoxActive = (sdfp.AlternateDVISettingControls.VisibleToPRIRETIA || sdfp.ReduceDVISettingControls.VisibleToPRIRETIA);
                            groupBoxDVISettings.Enabled = tempDVIBoxActive;
                            groupBoxDVISettings.Visible = tempDVIBoxActive;

                            // Four layout cases follow. With both DVI boxes hidden, the HDTV group
                            // takes the DVI group's Y. For example, DVI at 120 and HDTV at 200
                            // give a difference of -80, which moves HDTV to 120. Once both share a
                            // Y, the difference is 0, so later calls do not move it again.
                            if (!sdfp.AlternateDVISettingControls.VisibleToPRIRETIA && !sdfp.ReduceDVISettingControls.VisibleToPRIRETIA)
                            {
                                int verticalDifference = 0;
                                Point gotoLocation = new Point();

                                verticalDifference = groupBoxDVISettings.Location.Y - groupHDTVStandardModes.Location.Y;

                                gotoLocation.X = groupHDTVStandardModes.Location.X;
                                gotoLocation.Y = groupHDTVStandardModes.Location.Y + verticalDifference;
                                groupHDTVStandardModes.Location = gotoLocation;

                                gotoLocation.X = cbITC.Location.X;
                                gotoLocation.Y = cbITC.Location.Y + verticalDifference;
                                cbITC.Location = gotoLocation;
                            }
                            else if (!sdfp.AlternateDVISettingControls.VisibleToPRIRETIA && sdfp.ReduceDVISettingControls.VisibleToPRIRETIA)
                            {
                                // With only one box visible, that box is placed at half the
                                // group's height; a 60-pixel group puts it at Y 30.
                                Point myLocation = new Point();
                                myLocation.X = cbReduceDVI.Location.X;
                                myLocation.Y = (groupBoxDVISettings.Height / 2);
                                cbReduceDVI.Location = myLocation;
                            }
                            else if (sdfp.AlternateDVISettingControls.VisibleToPRIRETIA && !sdfp.ReduceDVISettingControls.VisibleToPRIRETIA)
                            {
                                Point myLocation = new Point();
                                myLocation.X = cbAlternateDVI.Location.X;
                                myLocation.Y = (groupBoxDVISettings.Height / 2);
                                cbAlternateDVI.Location = myLocation;
                            }
                            else if (sdfp.AlternateDVISettingControls.VisibleToPRIRETIA && sdfp.ReduceDVISettingControls.VisibleToPRIRETIA)
                            {
                                // With both visible, Alternate is placed directly under Reduce.
                                // Reduce at Y 20 with height 24 puts Alternate at Y 44.
                                Point myLocation = new Point();
                                myLocation.X = cbReduceDVI.Location.X;
                                myLocation.Y = cbReduceDVI.Location.Y + cbReduceDVI.Height;
                                cbAlternateDVI.Location = myLocation;
                            }

                            // The HDTV group is visible and enabled only when the CE-modes setting
                            // is visible.
                            bool tempHDTVBoxActive = sdfp.AllowOnlyCEModes.VisibleToPRIRETIA;
                            groupHDTVStandardModes.Enabled = tempHDTVBoxActive;
                            groupHDTVStandardModes.Visible = tempHDTVBoxActive;

                            //We want the ITC check box to move to different locations according to the visibility of HDTV Standard Modes
                            Point gotoLocationForITCBox = new Point(); //To avoid checkBox location overlapping
                            gotoLocationForITCBox.X = cbITC.Location.X;

                            // When the HDTV group is shown, ITC sits below it: group Y 120 plus
                            // height 50 plus padding 7 gives 177. Otherwise ITC takes the hidden
                            // group's Y, which also replaces the Y set in the both-hidden case
                            // above.
                            if (tempHDTVBoxActive)
                            {
                                gotoLocationForITCBox.Y = groupHDTVStandardModes.Location.Y + groupHDTVStandardModes.Height +
                                                          ITC_BOX_PADDING;
                            }
                            else
                            {
                                gotoLocationForITCBox.Y = groupHDTVStandardModes.Location.Y;
                            }

                            cbITC.Location = gotoLocationForITCBox;

                            //---To adjust the "Max Refresh Rate" when its value is longer than allowed in one line----//
                            SizeF tempSize = System.Drawing.Graphics.FromHwnd(Handle).MeasureString(labelStaticTextMaxRR.Text, 
									labelStaticTextMaxRR.Font, labelStaticTextMaxRR.Width);
                            int newHeight = (int)tempSize.Height;
                            int sizeDifferenceAfterResizing = newHeight - labelStaticTextMaxRR.Height;
                            labelStaticTextMaxRR.Height = newHeight;

                            // Add added height to group box
                            groupBoxPanelInfo.Height += sizeDifferenceAfterResizing;

                            // Now increase the distance between this group box and all other controls below this group box
                            foreach (Control child in Controls)
                            {
                                // If its below group box then move it lower
                                if (child.Top > groupBoxPanelInfo.Top)
                                {
                                    child.Top += sizeDifferenceAfterResizing;
                                }
                            }

                            // Visibility and enabled state come from different properties:
                            // VisibleToPRIRETIA sets visibility and Active sets enabled, so the
                            // group can be visible yet disabled.
                            groupBoxImageScaling.Visible = sdfp.DFPImageScaleControls.VisibleToPRIRETIA;

                            if (sdfp.DFPImageScaleControls.Active == false)
                            {
                                groupBoxImageScaling.Enabled = false;
                            }
                            else
                            {
                                groupBoxImageScaling.Enabled = true;
                            }

                            DFPImageScale dfpData = sdfp.DFPImageScaleControls.Control.Requested;

                            // The three scaling choices and the preview are usable only while
                            // image scaling is enabled. The GPU box has its own rule below.
                            if (dfpData.ImageScaleEnabled)
                            {
                                rbPreserveAspectRatio.Enabled = true;
                                rbFullPanelSize.Enabled = true;
                                rbUseCenterTiming.Enabled = true;
                                pbImageScale.Enabled = true;
                            }
                            else
                            {
                                rbPreserveAspectRatio.Enabled = false;
                                rbFullPanelSize.Enabled = false;
                                rbUseCenterTiming.Enabled = false;
                                pbImageScale.Enabled = false;
                            }

                            // All three radio buttons are cleared first, so exactly one ends up
                            // checked after the switch.
                            rbPreserveAspectRatio.Checked = false;
                            rbUseCenterTiming.Checked = false;
                            rbFullPanelSize.Checked = false;

                            RadioButton rb = null;

                            dfpData = sdfp.DFPImageScaleControls.Control.Requested;
                            // Each scale mode selects one radio button and its preview bitmap. A
                            // value outside these three cases leaves rb null; the dereference
                            // below then lands in the catch, which logs it and hides the
                            // daisy-chain labels.
                            switch (dfpData.CurrentImageScale)
                            {
                                case IMAGESCALE.MAINTAIN_ASPECT_RATIO:
                                    rb = rbPreserveAspectRatio;
                                    pbImageScale.Image = bmpImagePreserveAspect;
                                    break;
                                case IMAGESCALE.NATIVE_SCALING:
                                    rb = rbUseCenterTiming;
                                    pbImageScale.Image = bmpImageUseCenterTransparent;
                                    break;
                                case IMAGESCALE.STRECHED:
                                    rb = rbFullPanelSize;
                                    pbImageScale.Image = bmpImageFullScreenTransparent;
                                    break;
                            }

                            // Focus moves to the chosen button only when focus is already on a
                            // radio button in this group and the chosen button can take it.
                            if (ActiveControl is RadioButton && ActiveControl.Parent == groupBoxImageScaling)
                            {
                                if (rb.CanSelect)
                                {
                                    rb.Select();
                                }
                            }

                            // The radio handlers listen to Click, so setting Checked here sends no
                            // Put.
                            rb.Checked = true;
                            
                            // The GPU box is enabled by support and checked by state. Its
                            // CheckedChanged handler is the one that isPopulating holds back here.
                            cbEnableGPUScaling.Enabled = sdfp.DFPImageScaleControls.Control.Requested.GPUScalingSupported;
                            cbEnableGPUScaling.Checked = sdfp.DFPImageScaleControls.Control.Requested.GPUScalingEnabled;

                            // The literal "fake" display name makes all three information labels
                            // show the not-supported text.
                            if (sdfp.DFPInfoText.Control.Requested.DisplayName == "fake")
                            {
                                labelDisplayName.Text = strNotSupported;
                                labelMaxResolution.Text = strNotSupported;
                                labelMaxRR.Text = strNotSupported;
                            }
                            else
                            {
                                labelDisplayName.Text = sdfp.DFPInfoText.Control.Requested.DisplayName;
                                labelMaxResolution.Text = sdfp.DFPInfoText.Control.Requested.MaxReportedResolution;
                                // Appends the Hz label's own text, so a rate of 60 shows as "60"
                                // followed by a space and that text.
                                labelMaxRR.Text = sdfp.DFPInfoText.Control.Requested.MaxReportedRefreshRate + " " + lblstrHz.Text;
                            }

                            // Uses the Current connector type, not the Requested one. The
                            // daisy-chain row appears only for DisplayPort and answers yes when
                            // the adapter lists at least one DP MST entry.
                            if(sdfp.DFPInfoText.Control.Current.ConnectorType == Connector.DisplayPort)
                            {
                                lblDaisyChainSupport.Visible = true;
                                lblDaisyChainSupportValue.Visible = true;
                                lblDaisyChainSupport.Text = Localization.Foundation.Private.DeviceDFP.lblDaisyChainSupport;

                                if(((sGraphicsAdapter != null) && (sGraphicsAdapter.DisplayDPMSTInfoList.DPMSTInfoList.Current.DisplayDPMSTInfosList.Count > 0) ))
                                {
                                    lblDaisyChainSupportValue.Text = Localization.Foundation.Private.DeviceDFP.lblYes;
                                }
                                else
                                {
                                    lblDaisyChainSupportValue.Text = Localization.Foundation.Private.DeviceDFP.lblNo;
                                }
                            }
                            else
                            {
                                lblDaisyChainSupport.Visible = false;
                                lblDaisyChainSupportValue.Visible = false;
                            }

                            ShowDisconnectedGroupBox(false);
                        }
                        else
                        {
                            // Only the scaling choices and the information text are reset here.
                            // The overlay shown below covers the rest, and the other controls keep
                            // their earlier state.
                            rbFullPanelSize.Enabled = false;
                            rbUseCenterTiming.Enabled = false;
                            rbPreserveAspectRatio.Enabled = false;
                            labelDisplayName.Text = strNotSupported;
                            labelMaxResolution.Text = strNotSupported;
                            labelMaxRR.Text = strNotSupported;

                            ShowDisconnectedGroupBox(true);
                        }
                    }
                    else
                    {
                        //NullDriver

                        cbAlternateDVI.Visible = true;
                        // The null-driver layout forces the groups and the daisy-chain row into
                        // view with a fixed yes, and reads nothing from the aspect.
                        cbReduceDVI.Visible = true;
                        groupBoxDVISettings.Visible = true;
                        groupBoxImageScaling.Visible = true;

                        lblDaisyChainSupport.Visible = true;
                        lblDaisyChainSupportValue.Visible = true;
                        lblDaisyChainSupportValue.Text = Localization.Foundation.Private.DeviceDFP.lblYes;
                        lblDaisyChainSupport.Text = Localization.Foundation.Private.DeviceDFP.lblDaisyChainSupport;

                        ShowDisconnectedGroupBox(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling the page is logged, and the daisy-chain row is hidden
                // so it cannot show a stale answer.
                string report = "PopulateUI failed to well ... populate";
                LogMessages.Exception(ex, report);

				lblDaisyChainSupport.Visible = false;
				lblDaisyChainSupportValue.Visible = false;
            }

			isPopulating = false;
        }

        /// <summary>
        /// Subscribes only once per showing cycle. A second call while showing is reported as an
        /// error rather than adding a duplicate handler.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (!showing)
            {
                showing = true;
                myIDBAspect.ValueChanges += dfpNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Reverses DBAspectConnect. A call while not showing is reported as an error rather than
        /// removing the handler again.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (showing)
            {
                showing = false;
                myIDBAspect.ValueChanges -= dfpNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Shared by Hide and Dispose. Clearing the cached objects makes the next Show reload them
        /// from the page it is given.
        /// </summary>
        private void Reset()
        {
            Hide();

            sDeviceDFP = null;
            sGraphicsAdapter = null;

            // Still the aspect that Show subscribed to, because args.iDBAspect is not cleared
            // here.
            IDBAspect myIDBAspect = args.iDBAspect;

            // The showing test keeps a Reset on an unsubscribed page from reaching the "disconnect
            // more than once" error.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }

        /// <summary>
        /// When shown, the overlay goes to the top-left corner in front of the other controls so it
        /// covers them. In the null-driver case it is hidden whatever bShow is. Errors are only
        /// logged.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!nullDriver)
                {
                    if (!bShow)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        // Move it to the left
                        gpBoxDisconnected.Location = new Point(0, 0);

                        // Bring it to front
                        gpBoxDisconnected.BringToFront();

                        // Show it
                        gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The three radio handlers are wired to Click and share one pattern. The scale value is
        /// read, changed and assigned back to Requested, the aspect is sent with Put, and Requested
        /// is then copied into Client. They do nothing while populating or when no aspect is
        /// cached.
        /// </summary>
        private void rbFullPanelSize_CheckedChanged(object sender, EventArgs e) 
        {
            if (!isPopulating && (sDeviceDFP != null))
            {
                DFPImageScale d = sDeviceDFP.DFPImageScaleControls.Control.Requested;
                d.CurrentImageScale = IMAGESCALE.STRECHED;
                sDeviceDFP.DFPImageScaleControls.Control.Requested = d;
                sDeviceDFP.IAspect.Put(sDeviceDFP);

                sDeviceDFP.DFPImageScaleControls.Control.Client = sDeviceDFP.DFPImageScaleControls.Control.Requested;
            }
        }

        private void rbUseCenterTiming_CheckedChanged(object sender, EventArgs e)
        {
            if (!isPopulating && (sDeviceDFP != null))
            {
                DFPImageScale d = sDeviceDFP.DFPImageScaleControls.Control.Requested;
                d.CurrentImageScale = IMAGESCALE.NATIVE_SCALING;
                sDeviceDFP.DFPImageScaleControls.Control.Requested = d;
                sDeviceDFP.IAspect.Put(sDeviceDFP);

                sDeviceDFP.DFPImageScaleControls.Control.Client = sDeviceDFP.DFPImageScaleControls.Control.Requested;
            }
        }

        private void rbPreserveAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (!isPopulating && (sDeviceDFP != null))
            {
                DFPImageScale d = sDeviceDFP.DFPImageScaleControls.Control.Requested;
                d.CurrentImageScale = IMAGESCALE.MAINTAIN_ASPECT_RATIO;
                sDeviceDFP.DFPImageScaleControls.Control.Requested = d;
                sDeviceDFP.IAspect.Put(sDeviceDFP);

                sDeviceDFP.DFPImageScaleControls.Control.Client = sDeviceDFP.DFPImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Wired to CheckedChanged, so it also fires when PopulateUI sets Checked; the isPopulating
        /// test keeps that from sending a Put.
        /// </summary>
        private void cbEnableGPUScaling_CheckedChanged(object sender, EventArgs e)
        {
            if (!isPopulating && (sDeviceDFP != null))
            {
                DFPImageScale d = sDeviceDFP.DFPImageScaleControls.Control.Requested;
                // The ternary yields the same value as Checked.
                d.GPUScalingEnabled = (((CheckBox)sender).Checked ? true : false);
                sDeviceDFP.DFPImageScaleControls.Control.Requested = d;
                sDeviceDFP.IAspect.Put(sDeviceDFP);

                sDeviceDFP.DFPImageScaleControls.Control.Client = sDeviceDFP.DFPImageScaleControls.Control.Requested;
            }
        }

		/// <summary>
		/// The DVI and ITC box handlers are wired to Click and write the box's state straight into
		/// Requested before the Put. Unlike the scaling handlers, they do not update Client.
		/// </summary>
		private void cbReduceDVI_CheckedChanged(object sender, EventArgs e) 
        {
			if ((sDeviceDFP != null) && (!isPopulating)) 
            {
				sDeviceDFP.ReduceDVISettingControls.Control.Requested = cbReduceDVI.Checked;
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
        }

        private void cbAlternateDVI_CheckedChanged(object sender, EventArgs e)
        {
            if (sDeviceDFP != null && (!isPopulating))
            {
                sDeviceDFP.AlternateDVISettingControls.Control.Requested = cbAlternateDVI.Checked;
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
        }

        private void cbITC_CheckedChanged(object sender, EventArgs e)
        {
            if (sDeviceDFP != null && (!isPopulating))
            {
                sDeviceDFP.ITCFlag.Control.Requested = cbITC.Checked;
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
        }

        /// <summary>
        /// Wired to CheckedChanged rather than Click, so PopulateUI setting Checked reaches it; the
        /// isPopulating test blocks the Put in that case.
        /// </summary>
        private void cbCETimings_CheckedChanged(object sender, EventArgs e)
        {
            if (sDeviceDFP != null && (!isPopulating))
            {
                sDeviceDFP.AllowOnlyCEModes.Control.Requested = cbCETimings.Checked;
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// After this, Show, Hide, SetDefaults and PopulateUI throw ObjectDisposedException. The
        /// base Dispose runs in the finally even when Reset or the component cleanup throws.
        /// </summary>
        protected override sealed void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set first, so a second Dispose call, even one made during this cleanup, skips
                // all the work.
                disposed = true;    // Setting before try-block so will not pass if called again

                try
                {
                    // Only a call made through Dispose() unsubscribes from the aspect and releases
                    // the designer components.
                    if (disposing)
                    {
                        // Clean up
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
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs on every Show. It reads the shared DB_DeviceDFP.stringHolder and keeps the current
        /// text and bitmaps when that holder is null. The bitmaps are the holder's own
        /// BackgroundImage objects, so MakeTransparent turns yellow pixels transparent in those
        /// same images.
        /// </summary>
        private void CreateStringHolder()
        {
            StringHolder tempObj = DB_DeviceDFP.stringHolder;

            if (tempObj != null)
            {
                strNotSupported = tempObj.lblNotSupported.Text;
                bmpImagePreserveAspect = tempObj.pbPreserveAspect.BackgroundImage as Bitmap;
                bmpImageFullScreenTransparent = tempObj.pbFullSize.BackgroundImage as Bitmap;
                bmpImageUseCenterTransparent = tempObj.pbCenterTiming.BackgroundImage as Bitmap;

                if (bmpImagePreserveAspect != null)
                {
                    bmpImagePreserveAspect.MakeTransparent(Color.Yellow);
                }
                if (bmpImageFullScreenTransparent != null)
                {
                    bmpImageFullScreenTransparent.MakeTransparent(Color.Yellow);
                }
                if (bmpImageUseCenterTransparent != null)
                {
                    bmpImageUseCenterTransparent.MakeTransparent(Color.Yellow);
                }
                DBUI.IDBForm.AddToolTip(cbReduceDVI, tempObj.lblReduceDVITooltip.Text);
                DBUI.IDBForm.AddToolTip(cbAlternateDVI, tempObj.lblAlternateDVITooltip.Text);
                DBUI.IDBForm.AddToolTip(rbPreserveAspectRatio, tempObj.lblScaleImageAspectRatioToolTip.Text);
                DBUI.IDBForm.AddToolTip(rbFullPanelSize, tempObj.lblScaleImgTooltip.Text);
                DBUI.IDBForm.AddToolTip(rbUseCenterTiming, tempObj.lblUseCenteredTimingsTooltip.Text);
                DBUI.IDBForm.AddToolTip(cbEnableGPUScaling, tempObj.lblGPUUpScalingToolTip.Text);
                DBUI.IDBForm.AddToolTip(cbITC, tempObj.lblcbITCToolTip.Text);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Layout values come from the resource file. The radio buttons and the DVI and ITC boxes
        /// raise their handlers on Click, while the GPU scaling and CE-timing boxes use
        /// CheckedChanged, which is why only those two depend on isPopulating.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPAttributes));
            this.groupBoxPanelInfo = new GroupBox();
            this.lblstrHz = new Label();
            this.labelMaxRR = new Label();
            this.labelMaxResolution = new Label();
            this.labelDisplayName = new Label();
            this.labelStaticTextMaxRR = new Label();
            this.labelStaticTextMaxRes = new Label();
            this.labelStaticTextDisName = new Label();
            this.groupBoxDVISettings = new GroupBox();
            this.cbAlternateDVI = new CheckBox();
            this.cbReduceDVI = new CheckBox();
            this.groupBoxImageScaling = new GroupBox();
            this.cbEnableGPUScaling = new CheckBox();
            this.rbPreserveAspectRatio = new RadioButton();
            this.pbImageScale = new PictureBox();
            this.rbUseCenterTiming = new RadioButton();
            this.rbFullPanelSize = new RadioButton();
            this.gpBoxDisconnected = new GroupBox();
            this.labelDisconnected = new Label();
            this.cbITC = new CheckBox();
            this.cbCETimings = new CheckBox();
            this.groupHDTVStandardModes = new GroupBox();
            this.labelStaticTextHDTV = new Label();
            this.lblDaisyChainSupport = new Label();
            this.lblDaisyChainSupportValue = new Label();
            this.groupBoxPanelInfo.SuspendLayout();
            this.groupBoxDVISettings.SuspendLayout();
            this.groupBoxImageScaling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.groupHDTVStandardModes.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPanelInfo
            // 
            this.groupBoxPanelInfo.Controls.Add(this.lblDaisyChainSupportValue);
            this.groupBoxPanelInfo.Controls.Add(this.lblDaisyChainSupport);
            this.groupBoxPanelInfo.Controls.Add(this.lblstrHz);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxPanelInfo.Controls.Add(this.labelDisplayName);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRes);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextDisName);
            this.groupBoxPanelInfo.FlatStyle = FlatStyle.Standard;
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
            this.labelMaxRR.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelMaxRR, "labelMaxRR");
            this.labelMaxRR.Name = "labelMaxRR";
            // 
            // labelMaxResolution
            // 
            this.labelMaxResolution.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelMaxResolution, "labelMaxResolution");
            this.labelMaxResolution.Name = "labelMaxResolution";
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelDisplayName, "labelDisplayName");
            this.labelDisplayName.Name = "labelDisplayName";
            // 
            // labelStaticTextMaxRR
            // 
            this.labelStaticTextMaxRR.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextMaxRR, "labelStaticTextMaxRR");
            this.labelStaticTextMaxRR.Name = "labelStaticTextMaxRR";
            // 
            // labelStaticTextMaxRes
            // 
            this.labelStaticTextMaxRes.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextMaxRes, "labelStaticTextMaxRes");
            this.labelStaticTextMaxRes.Name = "labelStaticTextMaxRes";
            // 
            // labelStaticTextDisName
            // 
            this.labelStaticTextDisName.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextDisName, "labelStaticTextDisName");
            this.labelStaticTextDisName.Name = "labelStaticTextDisName";
            // 
            // groupBoxDVISettings
            // 
            this.groupBoxDVISettings.Controls.Add(this.cbAlternateDVI);
            this.groupBoxDVISettings.Controls.Add(this.cbReduceDVI);
            this.groupBoxDVISettings.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxDVISettings, "groupBoxDVISettings");
            this.groupBoxDVISettings.Name = "groupBoxDVISettings";
            this.groupBoxDVISettings.TabStop = false;
            // 
            // cbAlternateDVI
            // 
            resources.ApplyResources(this.cbAlternateDVI, "cbAlternateDVI");
            this.cbAlternateDVI.Name = "cbAlternateDVI";
            this.cbAlternateDVI.Click += new EventHandler(this.cbAlternateDVI_CheckedChanged);
            // 
            // cbReduceDVI
            // 
            resources.ApplyResources(this.cbReduceDVI, "cbReduceDVI");
            this.cbReduceDVI.Name = "cbReduceDVI";
            this.cbReduceDVI.Click += new EventHandler(this.cbReduceDVI_CheckedChanged);
            // 
            // groupBoxImageScaling
            // 
            this.groupBoxImageScaling.Controls.Add(this.cbEnableGPUScaling);
            this.groupBoxImageScaling.Controls.Add(this.rbPreserveAspectRatio);
            this.groupBoxImageScaling.Controls.Add(this.pbImageScale);
            this.groupBoxImageScaling.Controls.Add(this.rbUseCenterTiming);
            this.groupBoxImageScaling.Controls.Add(this.rbFullPanelSize);
            this.groupBoxImageScaling.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxImageScaling, "groupBoxImageScaling");
            this.groupBoxImageScaling.Name = "groupBoxImageScaling";
            this.groupBoxImageScaling.TabStop = false;
            // 
            // cbEnableGPUScaling
            // 
            resources.ApplyResources(this.cbEnableGPUScaling, "cbEnableGPUScaling");
            this.cbEnableGPUScaling.Name = "cbEnableGPUScaling";
            this.cbEnableGPUScaling.UseVisualStyleBackColor = true;
            this.cbEnableGPUScaling.CheckedChanged += new EventHandler(this.cbEnableGPUScaling_CheckedChanged);
            // 
            // rbPreserveAspectRatio
            // 
            resources.ApplyResources(this.rbPreserveAspectRatio, "rbPreserveAspectRatio");
            this.rbPreserveAspectRatio.Name = "rbPreserveAspectRatio";
            this.rbPreserveAspectRatio.Click += new EventHandler(this.rbPreserveAspectRatio_CheckedChanged);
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
            this.rbUseCenterTiming.Click += new EventHandler(this.rbUseCenterTiming_CheckedChanged);
            // 
            // rbFullPanelSize
            // 
            resources.ApplyResources(this.rbFullPanelSize, "rbFullPanelSize");
            this.rbFullPanelSize.Name = "rbFullPanelSize";
            this.rbFullPanelSize.Click += new EventHandler(this.rbFullPanelSize_CheckedChanged);
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            this.gpBoxDisconnected.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            this.labelDisconnected.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // cbITC
            // 
            resources.ApplyResources(this.cbITC, "cbITC");
            this.cbITC.Name = "cbITC";
            this.cbITC.Click += new EventHandler(this.cbITC_CheckedChanged);
            // 
            // cbCETimings
            // 
            resources.ApplyResources(this.cbCETimings, "cbCETimings");
            this.cbCETimings.Name = "cbCETimings";
            this.cbCETimings.CheckedChanged += new EventHandler(this.cbCETimings_CheckedChanged);
            // 
            // groupHDTVStandardModes
            // 
            this.groupHDTVStandardModes.Controls.Add(this.labelStaticTextHDTV);
            this.groupHDTVStandardModes.Controls.Add(this.cbCETimings);
            this.groupHDTVStandardModes.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.groupHDTVStandardModes, "groupHDTVStandardModes");
            this.groupHDTVStandardModes.Name = "groupHDTVStandardModes";
            this.groupHDTVStandardModes.TabStop = false;
            // 
            // labelStaticTextHDTV
            // 
            this.labelStaticTextHDTV.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextHDTV, "labelStaticTextHDTV");
            this.labelStaticTextHDTV.Name = "labelStaticTextHDTV";
            // 
            // lblDaisyChainSupport
            // 
            this.lblDaisyChainSupport.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblDaisyChainSupport, "lblDaisyChainSupport");
            this.lblDaisyChainSupport.Name = "lblDaisyChainSupport";
            // 
            // lblDaisyChainSupportValue
            // 
            this.lblDaisyChainSupportValue.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblDaisyChainSupportValue, "lblDaisyChainSupportValue");
            this.lblDaisyChainSupportValue.Name = "lblDaisyChainSupportValue";
            // 
            // DeviceDFPAttributes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupHDTVStandardModes);
            this.Controls.Add(this.cbITC);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxImageScaling);
            this.Controls.Add(this.groupBoxDVISettings);
            this.Controls.Add(this.groupBoxPanelInfo);
            this.Name = FORM_NAME;
            this.groupBoxPanelInfo.ResumeLayout(false);
            this.groupBoxPanelInfo.PerformLayout();
            this.groupBoxDVISettings.ResumeLayout(false);
            this.groupBoxImageScaling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.groupHDTVStandardModes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
