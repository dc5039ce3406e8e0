/*
 * Hosts the CrossFireX settings page as a WinForms user control, with a button that toggles GPU
 * assignment between CFX and IGP, a button that opens the hotkey manager, and a check box for
 * automatic switching on DC power. Show(IDBTreePage) records the page's aspect and view model,
 * sets up tooltips and the hotkey button's visibility, shows the control and subscribes to the
 * aspect's value changes. Hide and Dispose both go through Reset, which hides the control, drops
 * the cached state and unsubscribes. Each change notification passes through Populate, which keeps
 * only snapshots newer than the cached SCrossFireX_. PopulateUI then copies the snapshot onto the
 * controls, and AtDefault refreshes the view model's default button. User clicks write back by
 * editing the cached snapshot and calling Put on its aspect.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.CrossFireX.Graphics.Dashboard
{
    public class DB_CrossFireXForm : UserControl, IDBPageForm
    {
        private static readonly string FORM_NAME = typeof(DB_CrossFireXForm).Name;
        /// <summary>
        /// Feature name checked against the graphics caste's privileges to decide whether the
        /// hotkey button is shown.
        /// </summary>
        private static readonly string LAUNCH_HOTKEY_MANAGER_FEATURE = "LaunchHotkeyManager";

        /*---------------------------------------------------------------------------------------------------
         * States...
         *-------------------------------------------------------------------------------------------------*/

        private bool Showing_;
        /// <summary>
        /// Set at the start of Dispose so that a second Dispose does nothing and the guarded
        /// members throw ObjectDisposedException.
        /// </summary>
        private bool Disposed_;
        /// <summary>
        /// Recomputed on each Show by LaunchHotkeyManagerVisibility and applied to both Visible and
        /// Enabled of the button in PopulateUI.
        /// </summary>
        private bool HKManagerBtnVisibility_ = true;  // to record if the "Configure Hotkey" button visible or not

        /// <summary>
        /// Aspect of the page currently shown. It is set in Show, cleared in Reset, and used for
        /// the license check and the adapter instance name.
        /// </summary>
        private IDBAspect IDBAspect_;
        private IDBForm IDBForm_;
        /// <summary>
        /// A single delegate instance is created in the constructor so that the same reference can
        /// be added to and later removed from ValueChanges.
        /// </summary>
        private readonly NotifyCCAA CrossFireXNotifyAspectValueChanges_;

        /// <summary>
        /// Latest accepted aspect snapshot. It is null until the first newer notification is
        /// accepted and again after Reset; the click handlers edit it and Put it back.
        /// </summary>
        private SPowerXpress_Fixed SCrossFireX_;
        /// <summary>
        /// True while PopulateUI writes to the controls; btn_Click returns early while it is set.
        /// </summary>
        private bool isUpdateUI;

        // State for aspect viewmodel (Hybrid CrossFireX ViewModel) and the window viewmodel
        private DBPageWinformHostViewModel MyViewModel_;

        private System.ComponentModel.IContainer components = null;
        private Button btnEnableCFX;
        private Button btnConfigureHK;
        private GroupBox gbManualCFXCtrl;
        private GroupBox gbAutoCFXCtrl;
        private Label lbDescription;
        private Label lbAutoCFXCtrlDescription;
        private CheckBox cbAutoDisableCFX;

        /*---------------------------------------------------------------------------------------------------
         * Construction...
         *-------------------------------------------------------------------------------------------------*/
        public DB_CrossFireXForm(DBPageWinformHostViewModel viewModel)
        {
            // Taken from the static DBUI holder at construction. Tooltips and the hotkey manager
            // launch go through it and are skipped when it is null.
            IDBForm_ = DBUI.IDBForm;

            // Start with hiding the form initially so its placement
            // can be derived from the PowerExpressAspect.  This will
            // be restored when its associated IDBPage in the tree causes
            // it to be shown.
            // This also let's Showing_ stay at 'false' preventing update.
            Showing_ = false;
            MyViewModel_ = viewModel;

            // Wire up Aspect updates before any other component in the system has an opportunity to make
            // available their Aspect information.
            CrossFireXNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();
            ResourceManager.ApplyResources(this);

            // Hidden after the layout and resources are applied, so the control stays invisible
            // until Show(IDBTreePage) runs.
            Hide();
        }

        /*---------------------------------------------------------------------------------------------------
         * Protected functions...
         *-------------------------------------------------------------------------------------------------*/
        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                // Reset runs only on an explicit dispose. base.Dispose sits in the finally block
                // so that it runs even if Reset throws.
                try
                {
                    if (disposing)
                    {
                        // Disposed_ is already true here, but Reset and DBAspectDisconnect do not
                        // check it, so the aspect subscription is still removed.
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

        /*---------------------------------------------------------------------------------------------------
         * Private functions...
         *-------------------------------------------------------------------------------------------------*/

        private void SetupToolTip()
        {
            StringHolder stringHolder = null;
            // The shared StringHolder on DB_CrossFireX is created on first use and reused by both
            // tooltip methods.
            if (DB_CrossFireX.StringHolder_ == null)
            {
                DB_CrossFireX.StringHolder_ = new StringHolder();
            }
            stringHolder = DB_CrossFireX.StringHolder_;


            // The tooltips for the check box and the hotkey button do not depend on aspect state,
            // so they are set once per Show.
            if (IDBForm_ != null && stringHolder != null)
            {
                IDBForm_.AddToolTip(cbAutoDisableCFX,
                    stringHolder.lbStrTTAutoSwitch.Text);

                IDBForm_.AddToolTip(btnConfigureHK,
                    stringHolder.lbStrTTConfigureHK.Text);
            }
        }


        private void UpdateToolTip()
        {
            StringHolder stringHolder = null;
            if (DB_CrossFireX.StringHolder_ == null)
            {
                DB_CrossFireX.StringHolder_ = new StringHolder();
            }
            stringHolder = DB_CrossFireX.StringHolder_;


            if (IDBForm_ != null && SCrossFireX_ != null && stringHolder != null)
            {
                // The enable button's tooltip follows the current GPU assignment: CFX gets the
                // enable text and IGP gets the disable text. Any other status logs an error and
                // leaves the earlier tooltip in place.
                if (GpuAssignment.CFX == SCrossFireX_.GPUAssignmentFeature.GpuStatus.Current)
                {
                    IDBForm_.AddToolTip(btnEnableCFX,
                        stringHolder.lbStrTTEnableCrossFireX.Text);
                }
                else if (GpuAssignment.IGP == SCrossFireX_.GPUAssignmentFeature.GpuStatus.Current)
                {
                    IDBForm_.AddToolTip(btnEnableCFX,
                        stringHolder.lbStrTTDisableCrossFireX.Text);
                }
                else
                {
                    LogMessages.LogError("Can't update tooltips due to wrong GPU status!");
                }
            }
        }

        // Not change client's data
        private void PopulateUI(SAspect newSAspect)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // An aspect of a different type is logged and the method returns without touching any
            // control.
            SPowerXpress_Fixed SPowerXpressCF = newSAspect as SPowerXpress_Fixed;

            if (SPowerXpressCF == null)
            {
                LogMessages.LogError("Invalid SPowerXpressCF Aspect");
                return;
            }

            try
            {
                // The flag is raised only for the duration of the control writes and is cleared at
                // the end of the try block.
                isUpdateUI = true;

                // Auto dC/Ac mode update
                cbAutoDisableCFX.Enabled = SPowerXpressCF.AutoSwitchingFeature.Active;
                // The same VisibleToPRIRETIA flag drives the check box, its description label and
                // the enclosing group box, so the whole auto-switch section appears or disappears
                // together; Active only enables or disables the check box.
                cbAutoDisableCFX.Visible = SPowerXpressCF.AutoSwitchingFeature.VisibleToPRIRETIA;
                lbAutoCFXCtrlDescription.Visible = SPowerXpressCF.AutoSwitchingFeature.VisibleToPRIRETIA;
                gbAutoCFXCtrl.Visible = SPowerXpressCF.AutoSwitchingFeature.VisibleToPRIRETIA;

                // The check box shows the requested value of the DC auto-switch control, not its
                // default.
                cbAutoDisableCFX.Checked = SPowerXpressCF.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested;

                btnEnableCFX.Visible = SPowerXpressCF.GPUAssignmentFeature.VisibleToPRIRETIA;
                btnEnableCFX.Enabled = SPowerXpressCF.GPUAssignmentFeature.Active;
                // The hotkey button uses the license result cached at the last Show rather than
                // anything in the snapshot.
                btnConfigureHK.Visible = HKManagerBtnVisibility_;
                btnConfigureHK.Enabled = HKManagerBtnVisibility_;

                // The text is chosen from the current assignment: CFX selects the enable string,
                // and every other status selects the disable string.
                btnEnableCFX.Text =
                    (GpuAssignment.CFX == SPowerXpressCF.GPUAssignmentFeature.GpuStatus.Current) ?
                    VELVIVEX.Localization.Foundation.Private.CrossFireX.lbStrHKEnableCFX :
                    VELVIVEX.Localization.Foundation.Private.CrossFireX.lbStrHKDisableCFX;

                UpdateToolTip();

                isUpdateUI = false;
            }
            catch (Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e);
            }

            // AtDefault reads SCrossFireX_, which Populate has already set to this same snapshot
            // before calling in.
            AtDefault();
        }

        private bool LaunchHotkeyManagerVisibility()
        {
            bool isHide = false;

            if (IDBAspect_ != null)
            {
                // The adapter's caste is cast to IGraphicsCaste so that the LaunchHotkeyManager
                // feature can be evaluated under the PowerXpress aspect name.
                var threeInOneCaste = IDBAspect_.Adapter.
                    Caste.SCaste.ICaste as IGraphicsCaste;

                Privilege licenseFeatureEval = threeInOneCaste.Accessible(
                        SPowerXpress.AspectName,
                        LAUNCH_HOTKEY_MANAGER_FEATURE);

                // The button is hidden only when the privilege is Unavailable or Inconsistent. Any
                // other value, or having no aspect yet, returns true and leaves it visible.
                isHide = licenseFeatureEval == Privilege.Unavailable
                || licenseFeatureEval == Privilege.Inconsistent;
            }

            return !isHide;
        }

        /*--------------------------------------------------------------------------------------------------------
         * "Helper functions that are internal..."
         *------------------------------------------------------------------------------------------------------*/

        private void DBAspectConnect(IDBAspect iDBAspect)
        {
            if (iDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Showing_ doubles as the subscription flag: true means the handler is attached. A
            // second connect is reported instead of adding the handler twice.
            if (!Showing_)
            {
                Showing_ = true;
                iDBAspect.ValueChanges += CrossFireXNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect iDBAspect)
        {
            if (iDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // The handler is removed only when currently connected, which keeps Showing_ and the
            // subscription in step.
            if (Showing_)
            {
                Showing_ = false;
                iDBAspect.ValueChanges -= CrossFireXNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The cast comes before the disposed check. A null result covers both a null argument
            // and a value that is not an SAspect.
            SAspect newSAspect = newSCCAA as SAspect;
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // If the form is not visible, don't update
            if (Showing_)
            {
                // It could be the historical data about an aspect which is not the latest.
                Populate(newSAspect);
            }
        }

        // Just clear up the aspect status.
        private void Reset()
        {
            // This is the parameterless Control.Hide, not this class's page overload.
            Hide();
            MyViewModel_ = null;
            SCrossFireX_ = null;   // Don't want to hold this once hidden.

            // The aspect is copied to a local so that the field can be cleared first and the copy
            // still used for the disconnect.
            IDBAspect iSaveForDisconnect = IDBAspect_;
            IDBAspect_ = null;  // Needed to enforce a true 'reset' and prevent a deadlock

            // The disconnect runs only while connected, so Reset can run from both Dispose and
            // Hide without raising the disconnect error.
            if (Showing_)
            {
                DBAspectDisconnect(iSaveForDisconnect);
            }
        }

        private void Populate(SAspect newSAspect)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            SPowerXpress_Fixed convertSAspect = newSAspect as SPowerXpress_Fixed;

            if (convertSAspect == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSPowerPlayDPPE Aspect");
            }

            // This check is necessary to ensure that the GUI
            // does not blindly reflect whatever state was generated.
            // If it's newer, update...
            if (newSAspect is SPowerXpress_Fixed)
            {
                // IsNewerThan drops stale notifications. For example, if snapshot B arrives after
                // a newer snapshot C is cached, B is ignored and the controls keep showing C.
                if (newSAspect.IsNewerThan(SCrossFireX_))
                {
                    // The cache is updated before PopulateUI so that AtDefault, called at its end,
                    // reads the new snapshot.
                    SCrossFireX_ = (SPowerXpress_Fixed)newSAspect;
                    PopulateUI(newSAspect as SPowerXpress_Fixed);
                }
            }
            else
            {
                LogMessages.LogError("Invalid SCrossFireXAspect");
                return;
            }
        }

        #region Event Handlers

        // Sync 2 states
        private void cbAutoDisableCFX_Click(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // Ignore clicks made before any aspect update has set SCrossFireX_.
            if (SCrossFireX_ == null)
            {
                return;
            }
            // The check box state is written into the cached snapshot, and the whole snapshot is
            // pushed back through its aspect. The cached copy carries the request until a newer
            // notification replaces it.
            SCrossFireX_.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = cbAutoDisableCFX.Checked;
            SCrossFireX_.IAspect.Put(SCrossFireX_);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Clicks are ignored while PopulateUI is writing the controls and before any snapshot
            // has been accepted.
            if (isUpdateUI || SCrossFireX_ == null)
            {
                return;
            }

            // Both buttons share this handler, and the switch dispatches on the control Name set
            // in InitializeComponent.
            Button btn = (Button)sender;
            GpuAssignment gpuTarget = GpuAssignment.IGP;
            string instance = string.Empty;

            switch (btn.Name)
            {
                case "btnEnableCFX":
                    var currentGpu = SCrossFireX_.GPUAssignmentFeature.GpuStatus.Current;
                    // Toggles the assignment: a current value of CFX targets IGP, and IGP targets
                    // CFX. Any other status is logged and gpuTarget keeps its initial IGP.
                    if (GpuAssignment.CFX == currentGpu)
                    {
                        gpuTarget = GpuAssignment.IGP;
                    }
                    else if (GpuAssignment.IGP == currentGpu)
                    {
                        gpuTarget = GpuAssignment.CFX;
                    }
                    else
                    {
                        LogMessages.LogError(
                            "Show wrong mode currently, thus can't change mode!");
                    }

                    // Presume there's only a single Switchable adapter in the system...
                    IPowerXpressAspect iPowerXpress =
                    SCrossFireX_.IAspect
                        as IPowerXpressAspect;

                    if (iPowerXpress == null)
                    {
                        // This Aspect isn't even PowerXpress capable!
                        break;
                    }

                    // This could throw an exception that the dashboard tier must handle
                    iPowerXpress.TransitGPU(gpuTarget);
                    break;
                case "btnConfigureHK":
                    if (IDBAspect_ != null)
                    {
                        // The adapter instance name is passed to the hotkey manager; when no
                        // aspect is stored, an empty name is passed.
                        instance = IDBAspect_.Adapter.InstanceName;
                    }
                    else
                    {
                        instance = string.Empty;
                    }

                    if (IDBForm_ != null)
                    {
                        IDBForm_.LaunchHotkeyManager(instance, VELVIVEX.Localization.Foundation.Private.CrossFireX.lbStrMenuText);
                    }
                    break;
                default:
                    break;
            }

            // Runs after either branch, including when the GPU transition is skipped by the
            // earlier break, and pushes the cached snapshot through its aspect.
            SCrossFireX_.IAspect.Put(SCrossFireX_);
        }

        #endregion

        /*---------------------------------------------------------------------------------------------------
        * Implementing the IDBPageForm interface...
        *-------------------------------------------------------------------------------------------------*/
        /// <summary>
        /// Should be performed by anyone that wishes this GUI to be presented. The IDBAspect and
        /// corresponding Aspect consudmer will present the most up-to-date state information.
        /// </summary>
        /// <param name="pageToShow"></param>
        public void Show(IDBTreePage pageToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The aspect must be stored before LaunchHotkeyManagerVisibility and DBAspectConnect,
            // because both read the field.
            IDBAspect_ = pageToShow.IDBAspect;

            // Replaces the view model given in the constructor with one created by the page's
            // controller; AtDefault later updates this one.
            MyViewModel_ = (DBPageWinformHostViewModel)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();

            SetupToolTip();
            HKManagerBtnVisibility_ = LaunchHotkeyManagerVisibility();
            // Subscribing comes after the control is visible, so notifications are applied only
            // once Showing_ is set by DBAspectConnect.
            Show();  // Note - This is a base class Show() method

            DBAspectConnect(IDBAspect_);
        }

        /// <summary>
        /// The page being hidden is ignored here; only the page to show is used.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        /// <summary>
        /// Should be performed by anyone that wishes this GUI to be no longer presented. The
        /// corresponding IDBAspect will disconnect from the Aspect consumer no longer care about
        /// its state. 
        /// </summary>
        /// <param name="pageToShow"></param>
        public void Hide(IDBTreePage pageToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Reset does the hiding and unsubscribing. The page argument is checked for null but
            // not otherwise used.
            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            // The page to show is ignored; only the hide path runs.
            Hide(pageToHide);
        }

        //API for Application Profile to set default for dC/Ac mode
        public void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // Auto dC/Ac mode switch settings
            if (SCrossFireX_.AutoSwitchingFeature.Usability.VisibleToPRIRETIA)
            {
                // Only the DC auto-switch request is restored to its default, and only when the
                // feature's usability marks it visible; the snapshot is then pushed through its
                // aspect.
                SCrossFireX_.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested =
                    SCrossFireX_.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Default;

                SCrossFireX_.IAspect.Put(SCrossFireX_);
            }
        }

        // Reports whether the settings are at their defaults and refreshes the ViewModel's default button.
        internal bool AtDefault()
        {
            // Starts true so that hidden or Unavailable features count as being at default.
            // Example: if auto-switch is visible and accessible, the AC control is at default but
            // the DC control was changed, the result is false, the GPU section is skipped and the
            // default button is enabled.
            bool result = true;

            if (SCrossFireX_.AutoSwitchingFeature.VisibleToPRIRETIA)
            {
                Usability usability = SCrossFireX_.AutoSwitchingFeature.Usability;
                if (usability.Accessible != Privilege.Unavailable)
                {
                    result = SCrossFireX_.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.AtDefault()
                        && SCrossFireX_.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.AtDefault();
                }
            }

            // The GPU assignment section is checked only if the auto-switch section passed, since
            // a single mismatch already decides the result.
            if (result && SCrossFireX_.GPUAssignmentFeature.VisibleToPRIRETIA)
            {
                if (SCrossFireX_.GPUAssignmentFeature.Usability.Accessible != Privilege.Unavailable)
                {
                    result = SCrossFireX_.GPUAssignmentFeature.AssignedGPUOnAC.AtDefault()
                        && SCrossFireX_.GPUAssignmentFeature.AssignedGPUOnDC.AtDefault();
                }
            }

            if (MyViewModel_ != null)
            {
                // The default button is enabled exactly when some checked setting differs from its
                // default.
                MyViewModel_.Default_Button_IsEnabled = !result;
            }

            return result;
        }

        public bool ShowDefault()
        {
            // This page always reports that a defaults action is offered.
            return true;
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: both buttons share btn_Click, and their Name values must match the
        /// switch cases there. The check box uses cbAutoDisableCFX_Click, and text and placement
        /// come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_CrossFireXForm));
            this.btnEnableCFX = new Button();
            this.btnConfigureHK = new Button();
            this.gbManualCFXCtrl = new GroupBox();
            this.gbAutoCFXCtrl = new GroupBox();
            this.lbAutoCFXCtrlDescription = new Label();
            this.cbAutoDisableCFX = new CheckBox();
            this.lbDescription = new Label();
            this.gbManualCFXCtrl.SuspendLayout();
            this.gbAutoCFXCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnableCFX
            // 
            resources.ApplyResources(this.btnEnableCFX, "btnEnableCFX");
            this.btnEnableCFX.Name = "btnEnableCFX";
            this.btnEnableCFX.UseVisualStyleBackColor = true;
            this.btnEnableCFX.Click += new EventHandler(this.btn_Click);
            // 
            // btnConfigureHK
            // 
            resources.ApplyResources(this.btnConfigureHK, "btnConfigureHK");
            this.btnConfigureHK.Name = "btnConfigureHK";
            this.btnConfigureHK.UseVisualStyleBackColor = true;
            this.btnConfigureHK.Click += new EventHandler(this.btn_Click);
            // 
            // gbManualCFXCtrl
            // 
            this.gbManualCFXCtrl.Controls.Add(this.btnEnableCFX);
            this.gbManualCFXCtrl.Controls.Add(this.btnConfigureHK);
            this.gbManualCFXCtrl.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.gbManualCFXCtrl, "gbManualCFXCtrl");
            this.gbManualCFXCtrl.Name = "gbManualCFXCtrl";
            this.gbManualCFXCtrl.TabStop = false;
            // 
            // gbAutoCFXCtrl
            // 
            this.gbAutoCFXCtrl.Controls.Add(this.lbAutoCFXCtrlDescription);
            this.gbAutoCFXCtrl.Controls.Add(this.cbAutoDisableCFX);
            this.gbAutoCFXCtrl.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.gbAutoCFXCtrl, "gbAutoCFXCtrl");
            this.gbAutoCFXCtrl.Name = "gbAutoCFXCtrl";
            this.gbAutoCFXCtrl.TabStop = false;
            // 
            // lbAutoCFXCtrlDescription
            // 
            this.lbAutoCFXCtrlDescription.Cursor = Cursors.IBeam;
            this.lbAutoCFXCtrlDescription.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lbAutoCFXCtrlDescription, "lbAutoCFXCtrlDescription");
            this.lbAutoCFXCtrlDescription.Name = "lbAutoCFXCtrlDescription";
            // 
            // cbAutoDisableCFX
            // 
            resources.ApplyResources(this.cbAutoDisableCFX, "cbAutoDisableCFX");
            this.cbAutoDisableCFX.Name = "cbAutoDisableCFX";
            this.cbAutoDisableCFX.UseVisualStyleBackColor = true;
            this.cbAutoDisableCFX.Click += new EventHandler(this.cbAutoDisableCFX_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lbDescription, "lbDescription");
            this.lbDescription.Name = "lbDescription";
            // 
            // DB_CrossFireXForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.gbAutoCFXCtrl);
            this.Controls.Add(this.gbManualCFXCtrl);
            this.Name = "DB_CrossFireXForm";
            this.gbManualCFXCtrl.ResumeLayout(false);
            this.gbAutoCFXCtrl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
