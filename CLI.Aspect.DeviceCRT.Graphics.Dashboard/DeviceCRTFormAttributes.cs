/*
 * Shows one CRT display's monitor information as a dashboard page and lets the user set its
 * maximum resolution, its maximum refresh rate and whether EDID is used. The host drives the page
 * with Show and Hide calls that take tree nodes. Show takes the cached SDeviceCRT, fills the
 * labels, combo boxes and check box through PopulateUI, then subscribes to the aspect's
 * ValueChanges. Hide goes through Reset, which hides the control, drops the cached aspect and
 * unsubscribes. User edits change the Requested monitor attributes, send the whole aspect back
 * with Put and copy Requested into Client. The showing flag is set by the subscribe and cleared by
 * the unsubscribe, and it gates incoming notifications.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Client.Controls;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The Form used to display a device CRT attributes on the Dashboard.
    /// </summary>
    internal sealed class DeviceCRTFormAttributes : UserControl, IDBPageForm
    {
        /// <summary>
        /// Indicates if the monitor attributes can be changed on this adapter.
        /// </summary>
        private bool enableMonitorAttributes = true;

        /// <summary>
        /// The name of the Form.
        /// </summary>
        private const string FORM_NAME = "DeviceCRTFormAttributes";

        /// <summary>
        /// A concrete <see cref="NotifyCCAA"/> which updates the form.
        /// </summary>        
        private readonly NotifyCCAA crtNotifyAspectValueChanges;

        /// <summary>
        /// The SAspect for this CRT.
        /// </summary>
        private SDeviceCRT sDeviceCRT;

        /// <summary>
        /// The arguments that are given to this UI instance.
        /// </summary>
        private DB_DeviceCRTControlArgs args;

        /// <summary>
        /// Indicates if this is being shown.
        /// </summary>
        private bool showing;

        /// <summary>
        /// The disposed flag.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Indicates if this is being Null-Driver boot.
        /// </summary>
        private bool nullDriver;

        /// <summary>
        /// the string when monitor attriutes is not supported.
        /// </summary>
        private string strNotSupported = "Not Supported";

        /// <summary>
        /// the string when monitor attriutes is is supported.
        /// </summary>
        private string strSupported = "Supported";

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCRTFormAttributes"/> class.
        /// </summary>
        /// <param name="_args">The arguments that are required.</param>
        internal DeviceCRTFormAttributes(DB_DeviceCRTControlArgs _args)
        {
            // Both a missing argument object and one whose fields report null are rejected before
            // any control is built, so the rest of the class can rely on args being set.
            if (_args == null || _args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // The designer subscribed the EDID handler to CheckedChanged. Moving it to Click means
            // it runs only on user clicks, so setting Checked in code (UpdateMonitorControls) does
            // not send a Put.
            checkBoxEDID.CheckedChanged -= new System.EventHandler(this.checkBoxEDID_CheckedChanged);
            checkBoxEDID.Click += new System.EventHandler(this.checkBoxEDID_CheckedChanged);
            args = _args;
            // The delegate is built once and kept, so the later += and -= wrap the same stored
            // delegate and the unsubscribe matches the subscribe.
            crtNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            if (args.iDBAspect != null)
            {
                // The constructor's aspect gives a first cached value; Show reads the node's
                // aspect only when this cache is null.
                sDeviceCRT = args.iDBAspect.SAspect as SDeviceCRT;
            }

            showing = false;
            disposed = false;

            IGraphicsAdapter ga = args.iDBAspect.Adapter.SAdapter.IAdapter as IGraphicsAdapter;
            // Read once at construction; it decides whether the check box can ever be enabled on
            // this adapter. The driver reports the feature (Supported); Available answers for the
            // aspects the manifest offers, which names no features.
            this.enableMonitorAttributes = ga.Supported(MonitorAttr_Feature.MyName);

            // The page starts hidden and becomes visible only through Show(IDBTreePage).
            Hide();
        }

        #region IDBPageForm
        /// <summary>
        /// Show (display) this Form.
        /// </summary>
        /// <param name="nodeToShow"></param>
        public void Show(IDBTreePage nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The node's aspect replaces the one from the constructor, so the aspect subscribed
            // below is also the one Reset later disconnects from.
            args.iDBAspect = nodeToShow.IDBAspect;

            // Set up static text
            CreateStringHolder();

            ///
            /// Show self now.
            ///
            Show();
            // The cache survives from the constructor or from earlier updates, and is read again
            // from the node's aspect only after Reset has cleared it.
            if(sDeviceCRT == null)
            {
                sDeviceCRT = args.iDBAspect.SAspect as SDeviceCRT;
            }

            // Null-driver mode is taken from the cached aspect; with no aspect it counts as off.
            // PopulateUI and the disconnected-box logic both read this flag.
            this.nullDriver = (sDeviceCRT != null) && sDeviceCRT.NullDriver;

            ///
            /// SAspect is cached, update w/ what we have.
            /// 
            if (sDeviceCRT != null)
            {
                // Populating comes before connecting, so a notification cannot arrive while the
                // controls still hold values from an earlier session.
                PopulateUI(sDeviceCRT);
            }

            ///
            /// Connect to get updates...
            ///
            DBAspectConnect(args.iDBAspect);
        }
            
        /// <summary>
        /// Show (display) this Form.
        /// </summary>
        /// <param name="nodeToShow"></param>
        /// <param name="nodeToHide"></param>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            // The node being hidden is ignored; showing depends only on the new node.
            Show(nodeToShow);
        }
        
        /// <summary>
        /// Hide this Form.
        /// </summary>
        /// <param name="nodeToHide"></param>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                // Reset does the actual work; the node being hidden is only checked for null.
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            ///
            /// Clean up.
            /// 
            Reset();
        }

        /// <summary>
        /// Hide this Form.
        /// </summary>
        /// <param name="nodeToHide"></param>
        /// <param name="nodeToShow"></param>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            Hide(nodeToHide);
        }

        /// <summary>
        /// Set the page back to defaults.
        /// </summary>
        public void SetDefaults()
        {
            // Apart from the disposed check this does nothing; the page has no default state to
            // restore.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        /// <summary>
        /// Determine if we should show the default page.
        /// </summary>
        /// <returns></returns>
        public bool ShowDefault()
        {
            // Always false, so the host is never asked to show a default page in place of this
            // one.
            return false;
        }
        #endregion IDBPageForm

        #region NotifyCCAA
        /// <summary>
        /// A callback that is given to the cache to notify us about aspect (controls) changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="newSCCAA"></param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The cast yields null for any value that is not an SAspect. The null check further
            // down then logs it rather than throwing.
            SAspect sAspect = newSCCAA as SAspect;

            ///
            /// If the page is showing.
            /// 
            if (showing)
            {
                ///
                /// Sanity.
                /// 
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                ///
                /// Since this is for us.
                /// We need to update our control values.
                /// 
                try
                {
                    SDeviceCRT newSDeviceCRT = sAspect as SDeviceCRT;

                    if (newSDeviceCRT == null)
                    {
                        LogMessages.LogError("Invalid SDeviceCRT");    
                    }
                    else if (newSDeviceCRT.IsNewerThan(sDeviceCRT))
                    {
                        sDeviceCRT = newSDeviceCRT;

                        // The newer value is also written back to the dashboard aspect, so a later
                        // Show that rebuilds the cache from it does not start from an older value.
                        args.iDBAspect.SAspect = sDeviceCRT;
                        PopulateUI(sDeviceCRT);
                    }
                }
                catch(Exception e)
                {
                    const string ERROR = "Failed to update device CRT attributes page with the new aspect value changes";

                    // Errors while refilling the controls are logged here and are not passed on to
                    // whoever raised the change.
                    LogMessages.Exception(e, ERROR);
                }
            }
        }
        #endregion NotifyCCAA

        #region UIUpdates
        /// <summary>
        /// Populate the UI from the given SAspect.
        /// </summary>
        /// <param name="s"></param>
        private void PopulateUI(SDeviceCRT s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Text, controls and the disconnected box are updated first; the group visibility
            // below is applied after them.
            UpdateMonitorInformationText(s);

            UpdateMonitorControls(s);

            UpdateShowGroupBoxIfDisconnected(s);

            //Check NullDriver mode.
            if (!nullDriver)
            {
                ///
                /// Check the "rules" from the driver.
                /// 
                if (s.MonitorInfoText.VisibleToPRIRETIA)
                {
                    this.groupBoxMonitorInfo.Visible = true;
                }
                else
                {
                    this.groupBoxMonitorInfo.Visible = false;
                }

                if (s.MonitorAttrControls.VisibleToPRIRETIA)
                {
                    this.groupBoxMonitorAttributes.Visible = true;
                }
                else
                {
                    this.groupBoxMonitorAttributes.Visible = false;
                }
            }
            else
            {
                // In null-driver mode both groups are shown whatever the driver's flags say.
                this.groupBoxMonitorInfo.Visible = true;
                this.groupBoxMonitorAttributes.Visible = true;
            }
        }
            
        /// <summary>
        /// Connects to the given aspect to receive its value changes.
        /// </summary>
        /// <param name="myIDBAspect">The idbAspect to connect to.</param>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if(myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // The showing flag allows a single subscription at a time; a second connect while
            // showing is reported as an error instead of adding a duplicate handler.
            if (!showing)
            {
                showing = true;

                myIDBAspect.ValueChanges += new NotifyCCAA(crtNotifyAspectValueChanges);                
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }
        
        /// <summary>
        /// Disconnects from the given aspect so that no more value changes are received.
        /// </summary>
        /// <param name="myIDBAspect">The idbAspect to disconnect from.</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if(myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (showing)
            {
                showing = false;

                // Removal works because the wrapper made here and the one added in DBAspectConnect
                // both point to the same stored delegate.
                myIDBAspect.ValueChanges -= new NotifyCCAA(crtNotifyAspectValueChanges);                
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }
        
        /// <summary>
        /// Remove anything that is left from a previous working session.
        /// </summary>
        private void Reset()
        {
            // Runs on Hide and on Dispose. Clearing the cache makes the next Show read the aspect
            // again.
            Hide();

            // Item
            sDeviceCRT = null;

            IDBAspect myIDBAspect = args.iDBAspect;

            // Unsubscribing only while showing keeps Reset usable when the page was never shown,
            // for example on Dispose.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }

        /// <summary>
        /// Update the monitor items.
        /// </summary>
        /// <param name="s"></param>
        private void UpdateMonitorInformationText(SDeviceCRT s)
        {
            // Monitor details are shown only when the display is enabled and DDC is reported as
            // supported; in every other case all four labels read the not-supported text.
            if (s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                MonitorInfo monitorInfo = s.MonitorInfoText.Control.Requested;

                if (monitorInfo.DDCSupported)
                {
                    labelDDC.Text = strSupported;
                    labelDisplayName.Text = s.MonitorInfoText.Control.Requested.DisplayName;
                    labelMaxResolution.Text = s.MonitorInfoText.Control.Requested.MaxReportedResolution;
                    // The Hz suffix comes from the lblstrHz label, whose text is set from the
                    // form's resources.
                    labelMaxRR.Text = s.MonitorInfoText.Control.Requested.MaxReportedRefreshRate + " " + lblstrHz.Text;                    
                    return;
                }
            }

            labelDDC.Text = strNotSupported;
            labelDisplayName.Text = strNotSupported;
            labelMaxResolution.Text = strNotSupported;
            labelMaxRR.Text = strNotSupported;
        }

        /// <summary>
        /// Update the monitor controls items.
        /// </summary>
        /// <param name="s"></param>
        private void UpdateMonitorControls(SDeviceCRT s)
        {
            try
            {
                if (s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
                {
                    // The box is checked when EDID is off in the requested attributes, so checked
                    // means "not using EDID".
                    checkBoxEDID.Checked = !s.MonitorAttrControls.Control.Requested.EDID;
                    // Even with the display enabled, the box stays disabled when the adapter did
                    // not report the monitor-attributes feature at construction.
                    this.checkBoxEDID.Enabled = enableMonitorAttributes;

                    comboBoxMaxRes.BeginUpdate();
                    comboBoxMaxRes.Items.Clear();

                    // The X and Y lists are colon-separated and matched by position, so both must
                    // have the same number of entries: "640:800" and "480:600" give "640x480" and
                    // "800x600". If the Y list is shorter the indexing throws, and the catch below
                    // logs it.
                    string[] list = s.MonitorAttrControls.Control.Requested.MaxResolutionXList.Split(':');
                    string[] listY = s.MonitorAttrControls.Control.Requested.MaxResolutionYList.Split(':');

                    for (int i = 0; i < list.Length; i++)
                    {
                        comboBoxMaxRes.Items.Add(list[i] + "x" + listY[i]);
                    }

                    int sel = s.MonitorAttrControls.Control.Requested.CurrentMaxResolution;                    
                    // The stored value is an index into the list. -1 selects the first entry: the
                    // box shows index 0, and the change handler then finds 0 different from -1 and
                    // sends 0 with Put.
                    comboBoxMaxRes.SelectedIndex = (sel == -1) ? 0 : sel;

                    comboBoxMaxRes.EndUpdate();


                    comboBoxMaxRR.BeginUpdate();
                    comboBoxMaxRR.Items.Clear();

                    string[] list2 = s.MonitorAttrControls.Control.Requested.MaxRefreshRateList.Split(':');

                    for (int i = 0; i < list2.Length; i++)
                    {
                        // Refresh-rate entries get a fixed " Hz" suffix, unlike labelMaxRR, which
                        // uses the resource text.
                        comboBoxMaxRR.Items.Add(list2[i] + " Hz");
                    }

                    int selRef = s.MonitorAttrControls.Control.Requested.CurrentMaxRefreshRate;
                    comboBoxMaxRR.SelectedIndex = (selRef == -1) ? 0 : selRef;

                    comboBoxMaxRR.EndUpdate();

                    // Done last, after the check box is set, so the combo boxes' enabled state
                    // follows the EDID choice just loaded.
                    UpdateEDIDState();
                }
                else
                {
                    // With the display not enabled all three inputs are disabled, and the combo
                    // boxes keep whatever items they had before.
                    checkBoxEDID.Enabled = false;
                    comboBoxMaxRes.Enabled = false;
                    comboBoxMaxRR.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }            
        #endregion

        #region HandleDisconnectedIUState
        /// <summary>
        /// Update the gpBoxDisconnected items.
        /// Shows the "disconnected display" group instead of the monitor attributes and
        /// monitor information when the display is available but disconnected.
        /// </summary>
        /// <param name="s"></param>
        private void UpdateShowGroupBoxIfDisconnected(SDeviceCRT s)
        {            
            /// 
            /// Update the UI.
            /// 
            try
            {
                //Check NullDriver mode.
                if (!nullDriver)
                {
                    if (s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        // The box is moved to the top-left corner and raised so it covers the
                        // other group boxes; PopulateUI may still make those visible, but they
                        // stay underneath.
                        gpBoxDisconnected.Location = new Point(0, 0);
                        gpBoxDisconnected.BringToFront();
                        gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    // In null-driver mode the disconnected box is never shown, whatever the
                    // display state.
                    gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }            
        }
        #endregion

        #region UI
        /// <summary>
        /// Fires both on user picks and when UpdateMonitorControls sets SelectedIndex in code. The
        /// comparison below stops a programmatic selection that already matches the aspect from
        /// being sent back.
        /// </summary>
        private void comboBoxMaxRR_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selIndex = comboBoxMaxRR.SelectedIndex;

                if (sDeviceCRT != null)
                {
                    // to avoid the infinity loop back
                    if (selIndex != sDeviceCRT.MonitorAttrControls.Control.Requested.CurrentMaxRefreshRate)
                    {
                        // Requested is read, changed and assigned back before Put, so Put sends
                        // the edited value; Client is then set to match Requested.
                        MonitorAttr m = sDeviceCRT.MonitorAttrControls.Control.Requested;
                        m.CurrentMaxRefreshRate = selIndex;
                        sDeviceCRT.MonitorAttrControls.Control.Requested = m;

                        sDeviceCRT.IAspect.Put(sDeviceCRT);
                        sDeviceCRT.MonitorAttrControls.Control.Client = sDeviceCRT.MonitorAttrControls.Control.Requested;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Works like the refresh-rate handler, except that Client is copied from Requested even
        /// when the index already matched and no Put was made.
        /// </summary>
        private void comboBoxMaxRes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selIndex = comboBoxMaxRes.SelectedIndex;

            try
            {
                if (sDeviceCRT != null)
                {
                    if (selIndex != sDeviceCRT.MonitorAttrControls.Control.Requested.CurrentMaxResolution) // to avoid the infinity loop back
                    {
                        MonitorAttr m = sDeviceCRT.MonitorAttrControls.Control.Requested;
                        m.CurrentMaxResolution = selIndex;
                        sDeviceCRT.MonitorAttrControls.Control.Requested = m;

                        sDeviceCRT.IAspect.Put(sDeviceCRT);
                    }
                    
                    sDeviceCRT.MonitorAttrControls.Control.Client = sDeviceCRT.MonitorAttrControls.Control.Requested;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Reached only through Click (see the constructor), so this runs only on user clicks. The
        /// checked state is inverted into EDID: checked stores EDID false.
        /// </summary>
        private void checkBoxEDID_CheckedChanged(object sender, EventArgs e)
        {
            bool isEdidChecked = this.checkBoxEDID.Checked;

            try
            {
                if (sDeviceCRT != null)
                {
                    MonitorAttr dd = sDeviceCRT.MonitorAttrControls.Control.Requested;
                    dd.EDID = !isEdidChecked;
                    sDeviceCRT.MonitorAttrControls.Control.Requested = dd;

                    sDeviceCRT.IAspect.Put(sDeviceCRT);
                    sDeviceCRT.MonitorAttrControls.Control.Client = sDeviceCRT.MonitorAttrControls.Control.Requested;
                }

                // Runs even when no aspect is cached, so the combo boxes still follow the box on
                // screen.
                UpdateEDIDState();
            }
            catch (Exception em)
            {
                LogMessages.Exception(em);
            }
        }

        /// <summary>
        /// A checked box (EDID off) disables both combo boxes; an unchecked box enables them.
        /// Whether the adapter supports monitor attributes is not checked here.
        /// </summary>
        private void UpdateEDIDState()
        {
            if (checkBoxEDID.Checked)
            {
                comboBoxMaxRes.Enabled = false;
                comboBoxMaxRR.Enabled = false;
            }
            else
            {
                comboBoxMaxRes.Enabled = true;
                comboBoxMaxRR.Enabled = true;
            }
        }
        #endregion UI        

        #region IDispose
        /// <summary>
        /// Releases all resources used by this <see cref="DeviceCRTFormAttributes"/> instance.
        /// </summary>
        protected override sealed void Dispose(bool disposing)
        {
            // The flag is set before Reset runs, so any PopulateUI reached afterwards throws
            // ObjectDisposedException instead of touching disposed controls.
            if (!this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Reset unsubscribes from the aspect if the page is still showing, so the
                        // aspect stops holding a delegate to this control.
                        Reset();
                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    // Base disposal sits in finally, so it runs even if Reset or the component
                    // disposal throws.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        /// <summary>
        /// Create StringHolder, then display to string_collection.
        /// </summary>
        private void CreateStringHolder()
        {
            ///
            /// update string collection
            /// 
            StringHolder stringholder = DB_DeviceCRT.stringHolder;

            // Without the shared holder the English default strings stay and no tooltips are
            // added. This runs on every Show, before PopulateUI writes the strings into the
            // labels.
            if ( null != stringholder )
            {
                strNotSupported = stringholder.lblNotSupported.Text;
                strSupported = stringholder.lblSupported.Text;                

                ///
                /// Set Up any tool-tips
                /// 
                if ( null != DBUI.IDBForm )
                {
                    // Tooltips are added only when a host form exists. Each call to Show adds them
                    // again.
                    DBUI.IDBForm.AddToolTip(this.checkBoxEDID, stringholder.lblEDIDTooltip.Text);
                    DBUI.IDBForm.AddToolTip(this.comboBoxMaxRes, stringholder.lblMaxResTooltip.Text);
                    DBUI.IDBForm.AddToolTip(this.comboBoxMaxRR, stringholder.lblMaxRefRateTooltip.Text);
                }                
            }
        }

        #region InitComponents
        /// <summary>
        /// Initializes the Form contents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCRTFormAttributes));
            this.groupBoxMonitorAttributes = new System.Windows.Forms.GroupBox();
            this.comboBoxMaxRR = new VELVIVEX.CLI.Foundation.Client.Controls.ComboBoxEx();
            this.comboBoxMaxRes = new VELVIVEX.CLI.Foundation.Client.Controls.ComboBoxEx();
            this.labelStaticTextComboMaxRes = new System.Windows.Forms.Label();
            this.labelStaticTextComboMaxRR = new System.Windows.Forms.Label();
            this.checkBoxEDID = new System.Windows.Forms.CheckBox();
            this.groupBoxMonitorInfo = new System.Windows.Forms.GroupBox();
            this.labelMaxRR = new System.Windows.Forms.Label();
            this.labelMaxResolution = new System.Windows.Forms.Label();
            this.labelDisplayName = new System.Windows.Forms.Label();
            this.labelDDC = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRR = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRes = new System.Windows.Forms.Label();
            this.labelStaticTextDisName = new System.Windows.Forms.Label();
            this.labelStaticTextDDC = new System.Windows.Forms.Label();
            this.lblDisconnected = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.lblstrHz = new System.Windows.Forms.Label();
            this.groupBoxMonitorAttributes.SuspendLayout();
            this.groupBoxMonitorInfo.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMonitorAttributes
            // 
            this.groupBoxMonitorAttributes.Controls.Add(this.comboBoxMaxRR);
            this.groupBoxMonitorAttributes.Controls.Add(this.comboBoxMaxRes);
            this.groupBoxMonitorAttributes.Controls.Add(this.labelStaticTextComboMaxRes);
            this.groupBoxMonitorAttributes.Controls.Add(this.labelStaticTextComboMaxRR);
            this.groupBoxMonitorAttributes.Controls.Add(this.checkBoxEDID);
            this.groupBoxMonitorAttributes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxMonitorAttributes, "groupBoxMonitorAttributes");
            this.groupBoxMonitorAttributes.Name = "groupBoxMonitorAttributes";
            this.groupBoxMonitorAttributes.TabStop = false;
            // 
            // comboBoxMaxRR
            // 
            resources.ApplyResources(this.comboBoxMaxRR, "comboBoxMaxRR");
            this.comboBoxMaxRR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxRR.Name = "comboBoxMaxRR";
            this.comboBoxMaxRR.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxRR_SelectedIndexChanged);
            // 
            // comboBoxMaxRes
            // 
            resources.ApplyResources(this.comboBoxMaxRes, "comboBoxMaxRes");
            this.comboBoxMaxRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxRes.Name = "comboBoxMaxRes";
            this.comboBoxMaxRes.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxRes_SelectedIndexChanged);
            // 
            // labelStaticTextComboMaxRes
            // 
            this.labelStaticTextComboMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextComboMaxRes, "labelStaticTextComboMaxRes");
            this.labelStaticTextComboMaxRes.Name = "labelStaticTextComboMaxRes";
            // 
            // labelStaticTextComboMaxRR
            // 
            this.labelStaticTextComboMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextComboMaxRR, "labelStaticTextComboMaxRR");
            this.labelStaticTextComboMaxRR.Name = "labelStaticTextComboMaxRR";
            // 
            // checkBoxEDID
            // 
            resources.ApplyResources(this.checkBoxEDID, "checkBoxEDID");
            this.checkBoxEDID.Name = "checkBoxEDID";
            this.checkBoxEDID.CheckedChanged += new System.EventHandler(this.checkBoxEDID_CheckedChanged);
            // 
            // groupBoxMonitorInfo
            // 
            this.groupBoxMonitorInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxMonitorInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxMonitorInfo.Controls.Add(this.labelDisplayName);
            this.groupBoxMonitorInfo.Controls.Add(this.labelDDC);
            this.groupBoxMonitorInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxMonitorInfo.Controls.Add(this.labelStaticTextMaxRes);
            this.groupBoxMonitorInfo.Controls.Add(this.labelStaticTextDisName);
            this.groupBoxMonitorInfo.Controls.Add(this.labelStaticTextDDC);
            this.groupBoxMonitorInfo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxMonitorInfo, "groupBoxMonitorInfo");
            this.groupBoxMonitorInfo.Name = "groupBoxMonitorInfo";
            this.groupBoxMonitorInfo.TabStop = false;
            // 
            // labelMaxRR
            // 
            this.labelMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelMaxRR, "labelMaxRR");
            this.labelMaxRR.Name = "labelMaxRR";
            // 
            // labelMaxResolution
            // 
            this.labelMaxResolution.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelMaxResolution, "labelMaxResolution");
            this.labelMaxResolution.Name = "labelMaxResolution";
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelDisplayName, "labelDisplayName");
            this.labelDisplayName.Name = "labelDisplayName";
            // 
            // labelDDC
            // 
            this.labelDDC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelDDC, "labelDDC");
            this.labelDDC.Name = "labelDDC";
            // 
            // labelStaticTextMaxRR
            // 
            this.labelStaticTextMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextMaxRR, "labelStaticTextMaxRR");
            this.labelStaticTextMaxRR.Name = "labelStaticTextMaxRR";
            // 
            // labelStaticTextMaxRes
            // 
            this.labelStaticTextMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextMaxRes, "labelStaticTextMaxRes");
            this.labelStaticTextMaxRes.Name = "labelStaticTextMaxRes";
            // 
            // labelStaticTextDisName
            // 
            this.labelStaticTextDisName.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextDisName, "labelStaticTextDisName");
            this.labelStaticTextDisName.Name = "labelStaticTextDisName";
            // 
            // labelStaticTextDDC
            // 
            this.labelStaticTextDDC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelStaticTextDDC, "labelStaticTextDDC");
            this.labelStaticTextDDC.Name = "labelStaticTextDDC";
            // 
            // lblDisconnected
            // 
            resources.ApplyResources(this.lblDisconnected, "lblDisconnected");
            this.lblDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblDisconnected.Name = "lblDisconnected";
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
            // lblstrHz
            // 
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
            this.lblstrHz.Name = "lblstrHz";
            // 
            // DeviceCRTFormAttributes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblstrHz);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxMonitorAttributes);
            this.Controls.Add(this.groupBoxMonitorInfo);
            this.Name = "DeviceCRTFormAttributes";
            this.groupBoxMonitorAttributes.ResumeLayout(false);
            this.groupBoxMonitorInfo.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBoxMonitorAttributes;
        private System.Windows.Forms.Label labelStaticTextComboMaxRes;
        private System.Windows.Forms.Label labelStaticTextComboMaxRR;
        /// <summary>
        /// Checked means EDID is off; see UpdateMonitorControls and checkBoxEDID_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEDID;
        private System.Windows.Forms.GroupBox groupBoxMonitorInfo;
        private System.Windows.Forms.Label labelMaxRR;
        private System.Windows.Forms.Label labelMaxResolution;
        private System.Windows.Forms.Label labelDisplayName;
        private System.Windows.Forms.Label labelDDC;
        private System.Windows.Forms.Label labelStaticTextMaxRR;
        private System.Windows.Forms.Label labelStaticTextMaxRes;
        private System.Windows.Forms.Label labelStaticTextDisName;
        private System.Windows.Forms.Label labelStaticTextDDC;
        /// <summary>
        /// Its SelectedIndex is the CurrentMaxRefreshRate index of the requested monitor
        /// attributes.
        /// </summary>
        private VELVIVEX.CLI.Foundation.Client.Controls.ComboBoxEx comboBoxMaxRR;
        /// <summary>
        /// Its SelectedIndex is the CurrentMaxResolution index, counted in the paired X/Y
        /// resolution list.
        /// </summary>
        private VELVIVEX.CLI.Foundation.Client.Controls.ComboBoxEx comboBoxMaxRes;
        private System.Windows.Forms.Label lblDisconnected;
        /// <summary>
        /// Placed over the other group boxes when the display is not enabled; see
        /// UpdateShowGroupBoxIfDisconnected.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnected;
        /// <summary>
        /// Supplies only the resource text used as the Hz suffix in labelMaxRR.
        /// </summary>
        private System.Windows.Forms.Label lblstrHz;

        /// <summary>
        /// Dispose releases it when it is not null and then clears it.
        /// </summary>
        private System.ComponentModel.Container components = null;// Required designer variable.
        #endregion
    }
}
