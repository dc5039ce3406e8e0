/*
 * Shows a fixed modal dialog where the user picks the timing signal source for one display, acting
 * as client or server, or for one RJ45 GLS port, and edits the signal settings of the display's
 * GLS connector. A constructor fixes the mode and the indices. The Load handler then calls
 * PopulateUI, which fills the source list and signal controls from the SFramelockGenlock model,
 * and selects the stored participant type; that selection runs the source handler, which shows
 * signal info and decides whether OK is enabled. OK writes the chosen values into the model's
 * Requested properties, for one target or for every matching display and port, then passes the
 * model to IAspect.Put and closes, while Cancel closes without writing. The fields CanConfigure
 * and EnableOkButton carry results of PopulateUI into the later handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Dashboard
{
    /// <summary>
    /// Instances come only from the two internal constructors, each chaining to the private one, so
    /// every dialog has its model, strings and mode set before Load runs.
    /// </summary>
    internal class FramelockGenlockConfigurationDlg : Form
    {
        #region Private declaration

        /// <summary>
        /// Package and file name handed to Brandings.GetIcon for the window icon.
        /// </summary>
        private const string BRANDING_ICON_FILE_NAME = "branding.ico";
        private const string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Marks "no index": GLSConnectorIndex in RJ45 mode, a display with no requested connector
        /// in PopulateUI, and FindTimingServer's out values when nothing matches.
        /// </summary>
        internal const int INVALID_INDEX = -1;
        /// <summary>
        /// Form height used in RJ45 mode, where the signal configuration group is hidden.
        /// </summary>
        private const int CONFIG_RJ45_HEIGHT = 220;

        /// <summary>
        /// Base value for CanPressOk. It starts true; PopulateUI sets it false when another display
        /// on the same connector requests TCOnTS, and from then on CanPressOk returns false for the
        /// life of the dialog.
        /// </summary>
        private bool EnableOkButton = true;

        /// <summary>
        /// Model read for every control value and written by btnOK_Click; only the instance given
        /// to the constructor is used.
        /// </summary>
        private SFramelockGenlock SFramelockGenlock_;

        /// <summary>
        /// Source of titles, tooltips, warnings, icons and formatted strings; the private
        /// constructor rejects null.
        /// </summary>
        private StringHolder StringHolder_;

        /// <summary>
        /// GPUIndex and DisplayIndex identify the configured display in client and server mode; in
        /// RJ45 mode they keep their default of zero.
        /// </summary>
        private int DisplayIndex;
        private int GPUIndex;
        /// <summary>
        /// Connector whose signal features are read and written in the display modes, taken once in
        /// the constructor.
        /// </summary>
        private int GLSConnectorIndex;
        /// <summary>
        /// Port configured in RJ45 mode; the display modes do not use it.
        /// </summary>
        private int GLSPortIndex;

        /// <summary>
        /// Mode chosen by the constructor: Client, Server or RJ45; most methods branch on RJ45
        /// versus the other two.
        /// </summary>
        private TimingDeviceType TimingDeviceType_;

        /// <summary>
        /// Set true only by PopulateUI when the signal group ends up enabled; the source handler
        /// ANDs it in, so a group disabled at load stays disabled whatever source is picked.
        /// </summary>
        private bool CanConfigure;

        #endregion

        #region Constructors

        private FramelockGenlockConfigurationDlg(SFramelockGenlock sFramelockGenlock, StringHolder stringHolder, TimingDeviceType timingDeviceType)
        {
            // Controls must exist before the resource, icon and button steps below touch them.
            InitializeComponent();

            // stringHolder is checked because the constructors read titles and tooltips from it
            // right away.
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }

            SFramelockGenlock_ = sFramelockGenlock;
            StringHolder_ = stringHolder;
            TimingDeviceType_ = timingDeviceType;

            // Localizes the form's controls after they have been created.
            ResourceManager.ApplyResources(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            // OK starts disabled; only the combo box handlers enable it, through CanPressOk.
            btnOK.Enabled = false;

        }

        /// <summary>
        /// Display mode for a client or server. It runs the private constructor first, so
        /// StringHolder_ and SFramelockGenlock_ are set before being used here.
        /// </summary>
        internal FramelockGenlockConfigurationDlg(SFramelockGenlock sFramelockGenlock, StringHolder stringHolder, TimingDeviceType deviceType, int gpuIndex, int displayIndex) : this(sFramelockGenlock, stringHolder, deviceType)
        {
            GPUIndex = gpuIndex;
            DisplayIndex = displayIndex;
            // Read from the display's available connector, not from the requested connector that
            // PopulateUI uses for its sharing scan; all later signal feature calls for this
            // display use this value.
            GLSConnectorIndex = SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).AvailableGLSConnector.Current; // only used in CONFIG mode
            
            // Only a client gets the apply-to-all option; with it hidden and unchecked,
            // btnOK_Click in server mode always takes the single-display branch.
            if (TimingDeviceType.Client == deviceType)
            {
                // setup title
                this.Text = StringHolder_.lblstrDlgTitleConfigClient.Text;

                // enable signal source config
                this.checkboxApplyToAll.Enabled = true;
                this.checkboxApplyToAll.Visible = true;
            }
            else
            {
                // setup title
                this.Text = StringHolder_.lblstrDlgTitleConfigServer.Text;
                this.checkboxApplyToAll.Enabled = false;
                this.checkboxApplyToAll.Visible = false;
            }

            // Add tooltips
            IDBForm.AddToolTip(this.comboBoxTimingSignalProvider   , this.StringHolder_.lblstrtooltipChooseTimingSignalSource.Text);
            IDBForm.AddToolTip(this.tbSignalType            , this.StringHolder_.lblstrtooltipConfigSignalType.Text);
            IDBForm.AddToolTip(this.checkBoxSyncToField1    , this.StringHolder_.lblstrtooltipConfigSyncToField1.Text);
            // A NumericUpDown is made of child controls, its text box and up/down buttons, so the
            // tooltip is added to each child to appear over any part of it.
            foreach (Control ctrl in numericSamplingInterval.Controls)
            {
                IDBForm.AddToolTip(ctrl, this.StringHolder_.lblstrtooltipConfigSampleRate.Text);                
            }
            IDBForm.AddToolTip(this.comboBoxTriggeringEdge  , this.StringHolder_.lblstrtooltipConfigTriggeringEdge.Text);
            IDBForm.AddToolTip(this.comboBoxScanRateCoefficient, this.StringHolder_.lblstrtooltipConfigScanRateCoef.Text);

            foreach (Control ctrl in numericSyncDeplay.Controls)
            {
                IDBForm.AddToolTip(ctrl, this.StringHolder_.lblstrtooltipConfigSyncDelay.Text);
            }
            
            IDBForm.AddToolTip(this.checkboxApplyToAll      , this.StringHolder_.lblstrtooltipConfigApplyToAll.Text);
        }

        /// <summary>
        /// RJ45 mode for one GLS port; no GPU or display is involved, so only the source selection
        /// is offered.
        /// </summary>
        internal FramelockGenlockConfigurationDlg(SFramelockGenlock sFramelockGenlock, StringHolder stringHolder, int glsPortIndex) : this(sFramelockGenlock, stringHolder, TimingDeviceType.RJ45)
        {
            GLSPortIndex = glsPortIndex;
            // Never passed to a feature getter, since PopulateUI, UpdateConfigurationSettings and
            // btnOK_Click skip the signal settings in RJ45 mode.
            GLSConnectorIndex = INVALID_INDEX;

            // Hiding the group and shrinking the form to CONFIG_RJ45_HEIGHT leave only the
            // participant row, source row, checkbox area and buttons.
            gbSignalConfiguration.Visible = false;

            checkboxApplyToAll.Enabled = false;
            checkboxApplyToAll.Visible = false;

            Height = CONFIG_RJ45_HEIGHT;

            // Add tooltips
            IDBForm.AddToolTip(comboBoxTimingSignalProvider, StringHolder_.lblstrtooltipChooseTimingSignalSource.Text);
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Disposes the components container, when present, before the base Form cleanup.
        /// </summary>
        protected override void Dispose(
            Boolean disposing
            )
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        #region Helpers

        /// <summary>
        /// Fills the dialog from the model on Load. In display modes it builds the display label,
        /// scans other displays sharing the requested connector for conflicts, then sets
        /// visibility, enablement and values of the signal controls; in RJ45 mode it only fills the
        /// port label and icon. In every mode it fills the source list from the mode's capability
        /// mask. The three locals carry the scan's outcome: enableOkButton only ends the scan,
        /// enableConfigSetting hides and disables signal rows, and enableWarnings restricts the
        /// source list.
        /// </summary>
        private void PopulateUI()
        {
            Boolean enableOkButton = false;
            Boolean enableConfigSetting = true;

            Boolean enableWarnings = false; // used for disabling signal configurations

            try
            {
                if (TimingDeviceType.RJ45 != TimingDeviceType_)
                {
                    // setup paricipant info
                    Int32 connectorIndex = SFramelockGenlock_.GetGLSConnector(GPUIndex, DisplayIndex).Want.Requested;

                    // Refresh rate is scaled before formatting, so a 60 Hz display passes 60000 to
                    // BuildRefreshRateString.
                    lblDisplayInfo.Text = SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).FriendlyName.Current
                                                                            + " " + StringHolder_.BuildRefreshRateString(SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).RefreshRate.Current * 1000, true); // convert hertz to milliHertz

                    pbParticipantType.Image = StringHolder_.GetDisplayIcon(SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).DisplayType.Current);

                    // A requested connector of INVALID_INDEX skips both the group label and the
                    // sharing scan.
                    if (INVALID_INDEX != connectorIndex)
                    {
                        // Group number is shown 1-based: a GPUPortIndex of 0 appears as 1.
                        lblDisplayInfo.Text += " " + StringHolder_.lblstrLVColumn_DisplayGroup.Text + " " + Convert.ToString(SFramelockGenlock_.GetGLSConnectionInfo(GPUIndex, connectorIndex).GPUPortIndex.Current + 1) ;
                        
                        // detect other displays sharing the same GLS connector
                        for (Int32 i = 0; i < SFramelockGenlock_.GetNoOfDisplays(GPUIndex).Value.Current; ++i)
                        {
                            // Only displays of the same GPU are compared, each by its requested
                            // connector; the display being configured is skipped so it is not
                            // matched with itself.
                            if (i == DisplayIndex)  continue;

                            if (connectorIndex == SFramelockGenlock_.GetGLSConnector(GPUIndex, i).Want.Requested)
                            {
                                // Sets the warning for a sharer. A TC sharer hides and disables
                                // the signal rows and restricts the list; a TCOnTS sharer clears
                                // EnableOkButton and restricts the list; both end the scan. Any of
                                // the four TS types only sets warning text and lets the scan go
                                // on, so a later TC or TCOnTS sharer overwrites it: with display 1
                                // TSOnTC and display 2 TC on the same connector, the text ends as
                                // the TC warning.
                                switch (SFramelockGenlock_.GetParticipantType(GPUIndex, i).Want.Requested)
                                {
                                    case GLParticipantType.TC:
                                    {
                                        lblWarningInfo.Text = StringHolder_.lblstrWrn_TCSharingWithInternalTS.Text;
                                        pbWarning.Image     = StringHolder_.pbWarningIcon.Image;

                                        enableOkButton = true;
                                        enableConfigSetting = false;
                                        enableWarnings = true;

                                        break;
                                    }
                                
                                    case GLParticipantType.TCOnTS:
                                    {
                                        lblWarningInfo.Text = StringHolder_.lblstrWrn_TCSharingWithGenlockedTS.Text;
                                        pbWarning.Image     = StringHolder_.pbWarningIcon.Image;

                                        enableOkButton   = true;
                                        EnableOkButton   = false;
                                        enableWarnings   = true;

                                        break;
                                    }
                                
                                    case GLParticipantType.TSOnTC:
                                    case GLParticipantType.TSOnGenlockGPU:
                                    case GLParticipantType.TSOnGenlockLocal:
                                    case GLParticipantType.TSOnGenlockStereo:
                                    {
                                        // The text depends on this dialog's mode, not on the
                                        // sharer's type.
                                        lblWarningInfo.Text = (TimingDeviceType_ == TimingDeviceType.Client)? StringHolder_.lblstrWrn_TCSharingWithOtherTC.Text : StringHolder_.lblstrWrn_TSSharingWithOtherTC.Text;
                                        pbWarning.Image     = StringHolder_.pbWarningIcon.Image;

                                        break;
                                    }

                                    default:
                                    {
                                        break;
                                    }
                                }

                            }

                            // Stops at the first TC or TCOnTS sharer, so its warning and flags are
                            // the ones kept.
                            if (enableOkButton)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Label and icon come from two sources: the port control's PortType gives the
                    // text and the port info's PortType gives the icon.
                    lblDisplayInfo.Text = GUI_FramelockGenlock.DictionaryGLSPortType[SFramelockGenlock_.GetGLSPortControl(GLSPortIndex).PortType.Current];

                    pbParticipantType.Image = StringHolder_.GetPortIcon(SFramelockGenlock_.GetGLSPortInfo(GLSPortIndex).PortType.Current);
                }

                // setup which T/Tx option is available
                GLParticipantsCapsProperty possibleOptions = null;

                // Picks the mode's capability bit mask: TC options for a client, TS options for a
                // server, PC options for an RJ45 port.
                switch (TimingDeviceType_)
                {
                    case TimingDeviceType.Client:
                    {
                        possibleOptions = SFramelockGenlock_.GLSParticipantsCaps.PossibleTCOptions;
                        break;
                    }

                    case TimingDeviceType.Server:
                    {
                        possibleOptions = SFramelockGenlock_.GLSParticipantsCaps.PossibleTSOptions;
                        break;
                    }

                    case TimingDeviceType.RJ45:
                    {
                        possibleOptions = SFramelockGenlock_.GLSParticipantsCaps.PossiblePCOptions;
                        break;
                    }

                    default:
                    {
                        break;
                    }
                }

                this.comboBoxTimingSignalProvider.Items.Clear();
                // Each non-None option is listed only if all its bits are set in the mask; with a
                // mask of 6, an option of 4 passes since 6 & 4 is 4, and an option of 1 fails
                // since 6 & 1 is 0.
                foreach (GLParticipantCaps option in Enum.GetValues(typeof(GLParticipantCaps)))
                {
                    if(GLParticipantCaps.None != option)
                    {
                        // With a sharing warning, every option but GenlockStereo is skipped;
                        // GenlockStereo still has to pass the mask test.
                        if (enableWarnings && (GLParticipantCaps.GenlockStereo != option))
                        {
                            // Only GenlockStereo is offered if the display is sharing the GLS connector with others.
                        }
                        else if ((option == (possibleOptions.Current & option)))
                        {
                            // The list holds display strings; btnOK_Click and the source handler
                            // turn the selected string back into a key with
                            // DictionaryGLParticipantType.LookupKey, so each option's text must be
                            // the same in both dictionaries.
                            comboBoxTimingSignalProvider.Items.Add(GUI_FramelockGenlock.DictionaryGLParticipantCaps[option]);
                        }
                    }
                }

                if(TimingDeviceType.RJ45 != TimingDeviceType_)
                {
                    // enable users to configure signal info on server.
                    BooleanWriteableFeature      syncToField1    = SFramelockGenlock_.GetSyncToField1    (GPUIndex, GLSConnectorIndex);
                    // These five features belong to the connector fixed in the constructor and
                    // drive both visibility and values below.
                    IntegerStepsFeature          sampleRate      = SFramelockGenlock_.GetSampleRate      (GPUIndex, GLSConnectorIndex);
                    TriggerEdgeFeature           triggerEdge     = SFramelockGenlock_.GetTriggerEdge     (GPUIndex, GLSConnectorIndex);
                    ScanRateCoefFeature          scanRateCoeff   = SFramelockGenlock_.GetScanRateCoef    (GPUIndex, GLSConnectorIndex);
                    IntegerStepsFeature          syncDelay       = SFramelockGenlock_.GetSyncDelay       (GPUIndex, GLSConnectorIndex);


                    // setup config control w.r.t. PRIRETIA visiblity
                    gbSignalConfiguration.Visible = syncToField1.VisibleToPRIRETIA || sampleRate.VisibleToPRIRETIA || triggerEdge.VisibleToPRIRETIA || scanRateCoeff.VisibleToPRIRETIA || syncDelay.VisibleToPRIRETIA;
                    // The group shows when any feature is visible; each row inside then shows only
                    // if its feature is visible and no TC sharer was found, while the signal type
                    // row follows the sharer check alone.
                    if (gbSignalConfiguration.Visible)
                    {
                        lblSignalType.Visible       = tbSignalType.Visible              = enableConfigSetting;
                        checkBoxSyncToField1.Visible= syncToField1.VisibleToPRIRETIA         ? enableConfigSetting : false;
                        numericSamplingInterval.Visible = sampleRate.VisibleToPRIRETIA          ? enableConfigSetting : false;
                        lblSamplingInterval.Visible = sampleRate.VisibleToPRIRETIA          ? enableConfigSetting : false;
                        comboBoxTriggeringEdge.Visible  = triggerEdge.VisibleToPRIRETIA         ? enableConfigSetting : false;
                        lblTriggeringEdge.Visible   = triggerEdge.VisibleToPRIRETIA         ? enableConfigSetting : false;
                        comboBoxScanRateCoefficient.Visible = scanRateCoeff.VisibleToPRIRETIA      ? enableConfigSetting : false;
                        lblScanRateCoefficient.Visible = scanRateCoeff.VisibleToPRIRETIA        ? enableConfigSetting : false;
                        numericSyncDeplay.Visible   = syncDelay.VisibleToPRIRETIA           ? enableConfigSetting : false;
                        lblSyncDelay.Visible        = syncDelay.VisibleToPRIRETIA           ? enableConfigSetting : false;
                    }

                    // setup config control w.r.t. PRIRETIA activation
                    // NOTE : when activiation is ture, the widget should appear enabled (clocked)
                    this.gbSignalConfiguration.Enabled = (syncToField1.Active || sampleRate.Active || triggerEdge.Active || scanRateCoeff.Active|| syncDelay.Active) ? enableConfigSetting : false;
                    // The group is enabled when any feature is active and no TC sharer was found;
                    // inside it, each row follows its feature's Active flag.
                    if (gbSignalConfiguration.Enabled)
                    {
                        this.checkBoxSyncToField1.Enabled           = syncToField1.Active;
                        this.numericSamplingInterval.Enabled            = sampleRate.Active;
                        this.lblSamplingInterval.Enabled            = sampleRate.Active;
                        this.comboBoxTriggeringEdge.Enabled         = triggerEdge.Active;
                        this.lblTriggeringEdge.Enabled              = triggerEdge.Active;
                        this.comboBoxScanRateCoefficient.Enabled    = scanRateCoeff.Active;
                        this.lblScanRateCoefficient.Enabled         = scanRateCoeff.Active;
                        this.numericSyncDeplay.Enabled              = syncDelay.Active;
                        this.lblSyncDelay.Enabled                   = syncDelay.Active;

                        // Records that the group could be enabled, for use by the source handler.
                        CanConfigure = true;
                    }

                    // populate controls

                    // update sync to field 1
                    if (checkBoxSyncToField1.Visible)
                    {
                        // Only visible rows are filled, each from the model's requested value.
                        checkBoxSyncToField1.Checked = syncToField1.Want.Requested;
                    }

                    // update sample rate
                    if (numericSamplingInterval.Visible)
                    {
                        // Minimum and Maximum come before Value, since NumericUpDown throws when
                        // Value falls outside its range.
                        numericSamplingInterval.Minimum     = sampleRate.Min.Current;      
                        numericSamplingInterval.Maximum     = sampleRate.Max.Current;      
                        numericSamplingInterval.Increment   = sampleRate.Step.Current;     
                        numericSamplingInterval.Value       = sampleRate.Want.Requested;  
                    }

                    // update trigger edge
                    if (comboBoxTriggeringEdge.Visible)
                    {
                        // Items are rebuilt from every TriggerEdge except None. A requested None
                        // leaves nothing selected, and CanPressOk then keeps OK disabled while
                        // this combo is visible and enabled.
                        comboBoxTriggeringEdge.Items.Clear();
                        foreach (TriggerEdge v in Enum.GetValues(typeof(TriggerEdge)))
                        {
                            if (TriggerEdge.None == v)
                            {
                                // skip
                            }
                            else
                            {
                                comboBoxTriggeringEdge.Items.Add(GUI_FramelockGenlock.DictionaryTriggerEdge[v]);
                            }
                        }

                        if (TriggerEdge.None != SFramelockGenlock_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).Want.Requested)
                        {
                            comboBoxTriggeringEdge.SelectedItem = GUI_FramelockGenlock.DictionaryTriggerEdge[SFramelockGenlock_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).Want.Requested];
                        }
                    }

                    // update scan rate coef
                    if (comboBoxScanRateCoefficient.Visible)
                    {
                        // Same scheme as the trigger edge list: all values but None, and no
                        // selection for a requested None.
                        comboBoxScanRateCoefficient.Items.Clear();
                        foreach (ScanRateCoef v in Enum.GetValues(typeof(ScanRateCoef)))
                        {
                            if (ScanRateCoef.None == v)
                            {
                                // skip
                            }
                            else
                            {
                                comboBoxScanRateCoefficient.Items.Add(GUI_FramelockGenlock.DictionaryScanRateCoef[v]);
                            }
                        }

                        if (ScanRateCoef.None != SFramelockGenlock_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).Want.Requested)
                        {
                            comboBoxScanRateCoefficient.SelectedItem = GUI_FramelockGenlock.DictionaryScanRateCoef[SFramelockGenlock_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).Want.Requested];
                        }
                    }

                    // update sync dealy
                    if (numericSyncDeplay.Visible)
                    {
                        // Range is set before the value, as for the sampling interval.
                        numericSyncDeplay.Minimum   = syncDelay.Min.Current;
                        numericSyncDeplay.Maximum   = syncDelay.Max.Current;
                        numericSyncDeplay.Increment = syncDelay.Step.Current;
                        numericSyncDeplay.Value     = syncDelay.Want.Requested;
                    }
                }
            }
            catch (Exception e)
            {
                // Hides the half-filled signal group before handing the exception to LogMessages.
                gbSignalConfiguration.Visible = false;
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Writes the dialog's choices into the model along one of three paths: apply to all
        /// displays and ports, one display, or one RJ45 port. Any exception is only logged, and
        /// Close is then skipped, so the dialog stays open.
        /// </summary>
        private void btnOK_Click(
            Object sender,
            EventArgs e
            )
        {
            try
            {
                if (TimingDeviceType.RJ45 != TimingDeviceType_)
                {
                    // Reachable only in client mode, where the checkbox is shown. Every display on
                    // every GPU whose requested type is one of the four TS types gets the selected
                    // source and, if the group is enabled, the signal values; the display this
                    // dialog was opened for is treated like any other.
                    if (checkboxApplyToAll.Checked)
                    {
                        // Do selected parameters on each display across all supported GPUs
                        for(Int32 gpuInd = 0; gpuInd < SFramelockGenlock_.NumberOfGPUs.Value.Current; gpuInd++)
                        {
                            for (Int32 displayInd = 0; displayInd < SFramelockGenlock_.GetNoOfDisplays(gpuInd).Value.Current; displayInd++)
                            {
                                // Only apply to displays of these participant types
                                switch (SFramelockGenlock_.GetParticipantType(gpuInd, displayInd).Want.Requested)
                                {
                                    case GLParticipantType.TSOnTC:
                                    case GLParticipantType.TSOnGenlockGPU:
                                    case GLParticipantType.TSOnGenlockLocal:
                                    case GLParticipantType.TSOnGenlockStereo:
                                    {
                                        break;
                                    }

                                    default:
                                    {
                                        // Inside the switch, continue skips straight to the next
                                        // display, while the break for the listed types ends only
                                        // the switch so the writes below run.
                                        continue;
                                    }
                                }

                                SFramelockGenlock_.GetParticipantType(gpuInd, displayInd).Want.Requested = GUI_FramelockGenlock.DictionaryGLParticipantType.LookupKey(this.comboBoxTimingSignalProvider.SelectedItem.ToString());

                                // The group state decides for every display at once; each
                                // display's own available connector receives the values.
                                if (gbSignalConfiguration.Enabled)
                                {
                                    Int32 connectorIndex = SFramelockGenlock_.GetDisplayInfo(gpuInd, displayInd).AvailableGLSConnector.Current;

                                    #region Sig configs

                                    SFramelockGenlock_.GetSyncToField1(gpuInd, connectorIndex).Want.Requested = checkBoxSyncToField1.Checked;
                                    SFramelockGenlock_.GetSampleRate(gpuInd, connectorIndex).Want.Requested = (Int32)numericSamplingInterval.Value;
                                    // A combo with no selection leaves that stored value as it
                                    // was.
                                    if (null != this.comboBoxTriggeringEdge.SelectedItem)
                                        SFramelockGenlock_.GetTriggerEdge(gpuInd, connectorIndex).Want.Requested = GUI_FramelockGenlock.DictionaryTriggerEdge.LookupKey(this.comboBoxTriggeringEdge.SelectedItem.ToString());
                                    if (null != this.comboBoxScanRateCoefficient.SelectedItem)
                                        SFramelockGenlock_.GetScanRateCoef(gpuInd, connectorIndex).Want.Requested = GUI_FramelockGenlock.DictionaryScanRateCoef.LookupKey(this.comboBoxScanRateCoefficient.SelectedItem.ToString());
                                    SFramelockGenlock_.GetSyncDelay(gpuInd, connectorIndex).Want.Requested = (Int32)numericSyncDeplay.Value;

                                    #endregion
                                }
                            }
                        }
                        
                        // Determine signal setting for RJ45 ports
                        for (Int32 glsPortIndex = 0; glsPortIndex < SFramelockGenlock_.NumberOfGLSPorts.Value.Current; ++glsPortIndex)
                        {
                            // Ports marked NotUseful are skipped; a usable port whose requested
                            // type is a TS type gets the selected source only if the PC capability
                            // mask holds all of its bits.
                            if (Usefulness.NotUseful != SFramelockGenlock_.GetGLSPortControl(glsPortIndex).Usability.Accessible)
                            {
                                // Determine if RJ45 is user controllable
                                switch (SFramelockGenlock_.GetGLSPortControl(glsPortIndex).GLParticipantType.Requested)
                                {
                                    case GLParticipantType.TSOnTC:
                                    case GLParticipantType.TSOnGenlockGPU:
                                    case GLParticipantType.TSOnGenlockLocal:
                                    case GLParticipantType.TSOnGenlockStereo:
                                    {
                                        // Determine if the user selected parameter is applicable to Genlock In RJ45
                                        GLParticipantCaps currentSelected = GUI_FramelockGenlock.DictionaryGLParticipantCaps.LookupKey(comboBoxTimingSignalProvider.SelectedItem.ToString());

                                        // Only apply if current participant type of RJ45 port is capable of doing so
                                        if (currentSelected == (SFramelockGenlock_.GLSParticipantsCaps.PossiblePCOptions.Current & currentSelected))
                                        {
                                            // The same selected text is resolved through the caps
                                            // dictionary for the mask test and through the
                                            // participant type dictionary for this write.
                                            SFramelockGenlock_.GetGLSPortControl(glsPortIndex).GLParticipantType.Requested = GUI_FramelockGenlock.DictionaryGLParticipantType.LookupKey(comboBoxTimingSignalProvider.SelectedItem.ToString());
                                        }

                                        break;
                                    }

                                    default:
                                    {
                                        // do nothing for other participant types
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Single display: the selection and, if the group is enabled, the signal
                        // values go to the display and connector fixed in the constructor.
                        SFramelockGenlock_.GetParticipantType(GPUIndex, DisplayIndex).Want.Requested = GUI_FramelockGenlock.DictionaryGLParticipantType.LookupKey(this.comboBoxTimingSignalProvider.SelectedItem.ToString());

                        if (gbSignalConfiguration.Enabled)
                        {
                            SFramelockGenlock_.GetSyncToField1(GPUIndex, GLSConnectorIndex).Want.Requested = checkBoxSyncToField1.Checked;
                            SFramelockGenlock_.GetSampleRate(GPUIndex, GLSConnectorIndex).Want.Requested = (Int32)numericSamplingInterval.Value;
                            if (null != this.comboBoxTriggeringEdge.SelectedItem)
                                SFramelockGenlock_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).Want.Requested = GUI_FramelockGenlock.DictionaryTriggerEdge.LookupKey(this.comboBoxTriggeringEdge.SelectedItem.ToString());
                            if (null != this.comboBoxScanRateCoefficient.SelectedItem)
                                SFramelockGenlock_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).Want.Requested = GUI_FramelockGenlock.DictionaryScanRateCoef.LookupKey(this.comboBoxScanRateCoefficient.SelectedItem.ToString());
                            SFramelockGenlock_.GetSyncDelay(GPUIndex, GLSConnectorIndex).Want.Requested = (Int32)numericSyncDeplay.Value;
                        }
                    }
                }
                else
                {
                    // RJ45 mode writes only the port's requested participant type.
                    SFramelockGenlock_.GetGLSPortControl(GLSPortIndex).GLParticipantType.Requested = GUI_FramelockGenlock.DictionaryGLParticipantType.LookupKey(this.comboBoxTimingSignalProvider.SelectedItem.ToString());
                }

                // The writes above set Requested values on the model; it is then handed once to
                // IAspect.Put, and the form closes only if that returns without throwing.
                SFramelockGenlock_.IAspect.Put(SFramelockGenlock_);

                Close();
            }
            catch (Exception ex)
            {
                // Logging only the message keeps the dialog open with the user's choices intact.
                LogMessages.LogError(ex.Message);
            }
        }

        private void btnCancel_Click(
            Object sender,
            EventArgs e
            )
        {
            // Closes without touching the model, since only btnOK_Click writes to it.
            Close();
        }

        /// <summary>
        /// Runs when the Load handler selects the stored type and on each user choice. It finds the
        /// signal type and rate to show for the selected source, decides whether the signal group
        /// may be enabled, reloads the signal controls from the model and recomputes OK.
        /// </summary>
        private void comboBoxTimingSignalProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTimingSignalProvider.SelectedIndex >= 0)
            {
                SignalType signalType = SignalType.None;
                Int32 refreshRate = 0;
                Boolean enableSignalTypeWarning = false;

                // The selected display string is turned back into a participant type; a type with
                // no case here reaches the default and leaves signalType None and refreshRate 0.
                switch (GUI_FramelockGenlock.DictionaryGLParticipantType.LookupKey(this.comboBoxTimingSignalProvider.SelectedItem.ToString()))
                {
                    case GLParticipantType.TC:
                    {
                        // A TC source shows the display's own signal; the warning flag then
                        // disables the signal group.
                        signalType  = SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).SignalType.Current;
                        // Display refresh rates are scaled by 1000 as in PopulateUI; the port
                        // frequencies below are used unscaled.
                        refreshRate = SFramelockGenlock_.GetDisplayInfo(GPUIndex, DisplayIndex).RefreshRate.Current * 1000;
                        enableSignalTypeWarning = true;

                        break;
                    }

                    case GLParticipantType.TCOnTS:          // Fall through
                    case GLParticipantType.TSOnGenlockGPU:  // Show syncinfo of univeral genlock connector on TC
                    {
                        // Both types show the universal genlock port's signal type and frequency.
                        signalType = SFramelockGenlock_.GetGLSPortInfo(PortType.Genlock).SignalType.Current;
                        refreshRate = SFramelockGenlock_.GetGLSPortInfo(PortType.Genlock).Frequency.Current;

                        break;
                    }
                    case GLParticipantType.TSOnTC:          // show syncinfo of display sychronized w/TC
                    {
                        // Looks for the first display anywhere requested as TC or TCOnTS and shows
                        // its signal; if that display is TC, the signal group is disabled. Without
                        // a match, signalType stays None and refreshRate stays 0.
                        Int32 gpuIndex, displayIndex;
                        Boolean bFound = FindTimingServer(out gpuIndex, out displayIndex);
                        if (bFound)
                        {
                            signalType = SFramelockGenlock_.GetDisplayInfo(gpuIndex, displayIndex).SignalType.Current;
                            refreshRate = SFramelockGenlock_.GetDisplayInfo(gpuIndex, displayIndex).RefreshRate.Current * 1000;

                            if(GLParticipantType.TC ==  SFramelockGenlock_.GetParticipantType(gpuIndex, displayIndex).Want.Requested)
                            {
                                enableSignalTypeWarning = true;
                            }
                        }
                        else
                        {
                            LogMessages.LogError("No timing server found for TCOnTS.");
                        }

                        break;
                    }
                    // Local and stereo genlock sources give only a frequency; the signal type
                    // stays None.
                    case GLParticipantType.TSOnGenlockLocal:    // show syncinfo of local genlock connectior on TC
                    {
                        refreshRate = SFramelockGenlock_.GetGLSPortInfo(PortType.GenlockLocal).Frequency.Current;

                        break;
                    }
                    case GLParticipantType.TSOnGenlockStereo:   // show syncinfo of stereo connectior on TC
                    {
                        refreshRate = SFramelockGenlock_.GetGLSPortInfo(PortType.GenlockStereo).Frequency.Current;

                        break;
                    }
                    case GLParticipantType.None: // should not see, since this option is removed
                    {
                        gbSignalConfiguration.Enabled = false;
                        btnOK.Enabled = false;

                        break;
                    }
                    default:
                    {
                        break;
                    }
                }

                // Final group state: with CanConfigure true, choosing TC still disables the group,
                // and with CanConfigure false no source enables it.
                gbSignalConfiguration.Enabled = CanConfigure && !enableSignalTypeWarning;

                // Built after the switch, so every case, the unmatched ones included, shows some
                // text.
                tbSignalType.Text = StringHolder_.BuildSignalTypeString(GUI_FramelockGenlock.DictionarySignalType[signalType], refreshRate);
                // Reloads the visible controls from the model's requested values, discarding edits
                // made before the source changed.
                UpdateConfigurationSettings();

                // Sync to field 1 is offered only for the interlaced types; while the group is
                // disabled the checkbox stays unusable anyway, as a child of a disabled container.
                checkBoxSyncToField1.Enabled = IsInterlacedSignal(signalType);
                // CanPressOk runs last, after UpdateConfigurationSettings has set the combo
                // selections it checks.
                btnOK.Enabled = CanPressOk();
            }
            else
            {
                 // With no source selected, OK and sync to field 1 are both turned off.
                 checkBoxSyncToField1.Enabled = false;
                 btnOK.Enabled = false;
            }

        }

        private void FramelockGenlockConfigurationDlg_Load(object sender, EventArgs e)
        {
            // PopulateUI must run first so the source list holds items; selecting the stored
            // type's text below then runs the source handler.
            PopulateUI();

            if (TimingDeviceType.RJ45 != TimingDeviceType_)
            {
                comboBoxTimingSignalProvider.SelectedItem = GUI_FramelockGenlock.DictionaryGLParticipantType[SFramelockGenlock_.GetParticipantType(GPUIndex, DisplayIndex).Want.Requested];
            }
            else
            {
                comboBoxTimingSignalProvider.SelectedItem = GUI_FramelockGenlock.DictionaryGLParticipantType[SFramelockGenlock_.GetGLSPortControl(GLSPortIndex).GLParticipantType.Requested];
            }
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Copies the model's requested values into the visible signal controls, and does nothing
        /// in RJ45 mode. It relies on PopulateUI having built the combo items, since unlike
        /// PopulateUI it does not rebuild them.
        /// </summary>
        private void UpdateConfigurationSettings()
        {
            if (TimingDeviceType.RJ45 != TimingDeviceType_)
            {
                BooleanWriteableFeature syncToField1 = SFramelockGenlock_.GetSyncToField1(GPUIndex, GLSConnectorIndex);
                IntegerStepsFeature sampleRate = SFramelockGenlock_.GetSampleRate(GPUIndex, GLSConnectorIndex);
                TriggerEdgeFeature triggerEdge = SFramelockGenlock_.GetTriggerEdge(GPUIndex, GLSConnectorIndex);
                ScanRateCoefFeature scanRateCoeff = SFramelockGenlock_.GetScanRateCoef(GPUIndex, GLSConnectorIndex);
                IntegerStepsFeature syncDelay = SFramelockGenlock_.GetSyncDelay(GPUIndex, GLSConnectorIndex);

                // populate controls

                // update sync to field 1
                if (checkBoxSyncToField1.Visible)
                {
                    checkBoxSyncToField1.Checked = syncToField1.Want.Requested;
                }

                // update sample rate
                if (numericSamplingInterval.Visible)
                {
                    // Range before value, as in PopulateUI, so the value is accepted.
                    numericSamplingInterval.Minimum     = sampleRate.Min.Current;
                    numericSamplingInterval.Maximum     = sampleRate.Max.Current;
                    numericSamplingInterval.Increment   = sampleRate.Step.Current;
                    numericSamplingInterval.Value       = sampleRate.Want.Requested;
                }

                // update trigger edge
                if (comboBoxTriggeringEdge.Visible)
                {
                    // Setting SelectedItem raises the combo's SelectedIndexChanged when the index
                    // changes, which recomputes OK through CanPressOk.
                    comboBoxTriggeringEdge.SelectedItem = GUI_FramelockGenlock.DictionaryTriggerEdge[SFramelockGenlock_.GetTriggerEdge(GPUIndex, GLSConnectorIndex).Want.Requested];
                }

                // update scan rate coef
                if (comboBoxScanRateCoefficient.Visible)
                {
                    comboBoxScanRateCoefficient.SelectedItem = GUI_FramelockGenlock.DictionaryScanRateCoef[SFramelockGenlock_.GetScanRateCoef(GPUIndex, GLSConnectorIndex).Want.Requested];
                }

                // update sync dealy
                if (numericSyncDeplay.Visible)
                {
                    numericSyncDeplay.Minimum   = syncDelay.Min.Current;
                    numericSyncDeplay.Maximum   = syncDelay.Max.Current;
                    numericSyncDeplay.Increment = syncDelay.Step.Current;
                    numericSyncDeplay.Value     = syncDelay.Want.Requested;
                }

            }
                
        }

        /// <summary>
        /// Returns true only for HD1080i, NTSC_M and NTSC_J; every other signal type, None
        /// included, counts as not interlaced.
        /// </summary>
        private Boolean IsInterlacedSignal(SignalType signalType)
        {
            Boolean interlaced = false;

            switch (signalType)
            {
                case SignalType.HD1080i:
                case SignalType.NTSC_M:
                case SignalType.NTSC_J:
                {
                    interlaced = true; 
                    break;
                }

                default:
                {
                    break;
                }
            }

            return interlaced;
        }

        /// <summary>
        /// Scans GPUs in order and, within each, displays in order, returning the first display
        /// requested as TC or TCOnTS. For example, with no match on GPU 0 and display 2 of GPU 1
        /// requested as TCOnTS, it returns true with 1 and 2. With no match both outs stay
        /// INVALID_INDEX and it returns false.
        /// </summary>
        private Boolean FindTimingServer(out Int32 gpuIndex, out Int32 dispIndex)
        {
            Boolean bFound = false;

            gpuIndex = INVALID_INDEX;
            dispIndex = INVALID_INDEX;

            for (Int32 gpu = 0; gpu < SFramelockGenlock_.NumberOfGPUs.Value.Current; ++gpu)
            {
                for (Int32 i = 0; i < SFramelockGenlock_.GetNoOfDisplays(gpu).Value.Current; ++i)
                {
                    switch (SFramelockGenlock_.GetParticipantType(gpu, i).Want.Requested)
                    {
                        case GLParticipantType.TC:
                        case GLParticipantType.TCOnTS:
                        {
                            gpuIndex = gpu;
                            dispIndex = i;
                            bFound = true;
                            // This break leaves only the switch; the two bFound checks below end
                            // the display and GPU loops.
                            break;
                        }
                    }
                    if (bFound)
                        break;
                }
                if (bFound)
                    break;
            }

            return bFound;
        }

        /// <summary>
        /// Starts from EnableOkButton and then requires a selection in the trigger edge combo and
        /// in the scan rate combo, each only while it is visible and enabled. Enabled also reads
        /// false while the parent group is disabled, so a disabled group never blocks OK.
        /// </summary>
        private Boolean CanPressOk()
        {
            Boolean ok = EnableOkButton;

            if ((comboBoxScanRateCoefficient.Visible) && (comboBoxScanRateCoefficient.Enabled))
                ok = ok && (null != comboBoxScanRateCoefficient.SelectedItem);

            if ((comboBoxTriggeringEdge.Visible) && (comboBoxTriggeringEdge.Enabled))
                ok = ok && (null != comboBoxTriggeringEdge.SelectedItem);

            return ok;

        }

        #endregion

        /// <summary>
        /// Keeps OK in step with the trigger edge selection, including selections made in code by
        /// PopulateUI and UpdateConfigurationSettings.
        /// </summary>
        private void comboBoxTriggeringEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = CanPressOk();
        }

        /// <summary>
        /// Keeps OK in step with the scan rate coefficient selection in the same way.
        /// </summary>
        private void comboBoxScanRateCoefficient_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = CanPressOk();
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        /// <summary>
        /// Holds all signal rows; its Visible and Enabled settings gate every row inside it.
        /// </summary>
        private GroupBox gbSignalConfiguration;
        private ComboBox comboBoxTimingSignalProvider;
        private Label lblTimingSignalProvider;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox checkboxApplyToAll;
        private TextBox tbSignalType;
        private Label lblSamplingInterval;
        private Label lblSignalType;
        private Label lblScanRateCoefficient;
        private Label lblTriggeringEdge;
        private Label lblSyncDelay;
        private CheckBox checkBoxSyncToField1;
        private ComboBox comboBoxScanRateCoefficient;
        private ComboBox comboBoxTriggeringEdge;
        private NumericUpDown numericSyncDeplay;
        private NumericUpDown numericSamplingInterval;
        private Label lblDisplayInfo;
        private PictureBox pbParticipantType;
        private Label lblWarningInfo;
        private PictureBox pbWarning;

        /// <summary>
        /// Builds the controls, applies the form's localized resources and wires the handlers for
        /// the three combo boxes, OK, Cancel and Load. Esc maps to Cancel through CancelButton, and
        /// the title bar has no control box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FramelockGenlockConfigurationDlg));
            this.gbSignalConfiguration = new GroupBox();
            this.numericSyncDeplay = new NumericUpDown();
            this.numericSamplingInterval = new NumericUpDown();
            this.comboBoxScanRateCoefficient = new ComboBox();
            this.comboBoxTriggeringEdge = new ComboBox();
            this.checkBoxSyncToField1 = new CheckBox();
            this.lblScanRateCoefficient = new Label();
            this.lblTriggeringEdge = new Label();
            this.lblSyncDelay = new Label();
            this.lblSamplingInterval = new Label();
            this.lblSignalType = new Label();
            this.tbSignalType = new TextBox();
            this.comboBoxTimingSignalProvider = new ComboBox();
            this.lblTimingSignalProvider = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.checkboxApplyToAll = new CheckBox();
            this.lblDisplayInfo = new Label();
            this.pbParticipantType = new PictureBox();
            this.lblWarningInfo = new Label();
            this.pbWarning = new PictureBox();
            this.gbSignalConfiguration.SuspendLayout();
            ((ISupportInitialize)(this.numericSyncDeplay)).BeginInit();
            ((ISupportInitialize)(this.numericSamplingInterval)).BeginInit();
            ((ISupportInitialize)(this.pbParticipantType)).BeginInit();
            ((ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSignalConfiguration
            // 
            resources.ApplyResources(this.gbSignalConfiguration, "gbSignalConfiguration");
            this.gbSignalConfiguration.Controls.Add(this.numericSyncDeplay);
            this.gbSignalConfiguration.Controls.Add(this.numericSamplingInterval);
            this.gbSignalConfiguration.Controls.Add(this.comboBoxScanRateCoefficient);
            this.gbSignalConfiguration.Controls.Add(this.comboBoxTriggeringEdge);
            this.gbSignalConfiguration.Controls.Add(this.checkBoxSyncToField1);
            this.gbSignalConfiguration.Controls.Add(this.lblScanRateCoefficient);
            this.gbSignalConfiguration.Controls.Add(this.lblTriggeringEdge);
            this.gbSignalConfiguration.Controls.Add(this.lblSyncDelay);
            this.gbSignalConfiguration.Controls.Add(this.lblSamplingInterval);
            this.gbSignalConfiguration.Controls.Add(this.lblSignalType);
            this.gbSignalConfiguration.Controls.Add(this.tbSignalType);
            this.gbSignalConfiguration.FlatStyle = FlatStyle.System;
            this.gbSignalConfiguration.Name = "gbSignalConfiguration";
            this.gbSignalConfiguration.TabStop = false;
            // 
            // numericSyncDeplay
            // 
            resources.ApplyResources(this.numericSyncDeplay, "numericSyncDeplay");
            this.numericSyncDeplay.Name = "numericSyncDeplay";
            // 
            // numericSamplingInterval
            // 
            resources.ApplyResources(this.numericSamplingInterval, "numericSamplingInterval");
            this.numericSamplingInterval.Name = "numericSamplingInterval";
            // 
            // comboBoxScanRateCoefficient
            // 
            resources.ApplyResources(this.comboBoxScanRateCoefficient, "comboBoxScanRateCoefficient");
            this.comboBoxScanRateCoefficient.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxScanRateCoefficient.FormattingEnabled = true;
            this.comboBoxScanRateCoefficient.Name = "comboBoxScanRateCoefficient";
            this.comboBoxScanRateCoefficient.SelectedIndexChanged += new EventHandler(this.comboBoxScanRateCoefficient_SelectedIndexChanged);
            // 
            // comboBoxTriggeringEdge
            // 
            resources.ApplyResources(this.comboBoxTriggeringEdge, "comboBoxTriggeringEdge");
            this.comboBoxTriggeringEdge.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTriggeringEdge.FormattingEnabled = true;
            this.comboBoxTriggeringEdge.Name = "comboBoxTriggeringEdge";
            this.comboBoxTriggeringEdge.SelectedIndexChanged += new EventHandler(this.comboBoxTriggeringEdge_SelectedIndexChanged);
            // 
            // checkBoxSyncToField1
            // 
            resources.ApplyResources(this.checkBoxSyncToField1, "checkBoxSyncToField1");
            this.checkBoxSyncToField1.Name = "checkBoxSyncToField1";
            this.checkBoxSyncToField1.UseVisualStyleBackColor = true;
            // 
            // lblScanRateCoefficient
            // 
            this.lblScanRateCoefficient.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblScanRateCoefficient, "lblScanRateCoefficient");
            this.lblScanRateCoefficient.Name = "lblScanRateCoefficient";
            // 
            // lblTriggeringEdge
            // 
            this.lblTriggeringEdge.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblTriggeringEdge, "lblTriggeringEdge");
            this.lblTriggeringEdge.Name = "lblTriggeringEdge";
            // 
            // lblSyncDelay
            // 
            this.lblSyncDelay.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSyncDelay, "lblSyncDelay");
            this.lblSyncDelay.Name = "lblSyncDelay";
            // 
            // lblSamplingInterval
            // 
            this.lblSamplingInterval.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSamplingInterval, "lblSamplingInterval");
            this.lblSamplingInterval.Name = "lblSamplingInterval";
            // 
            // lblSignalType
            // 
            this.lblSignalType.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSignalType, "lblSignalType");
            this.lblSignalType.Name = "lblSignalType";
            // 
            // tbSignalType
            // 
            resources.ApplyResources(this.tbSignalType, "tbSignalType");
            this.tbSignalType.BorderStyle = BorderStyle.None;
            this.tbSignalType.Name = "tbSignalType";
            this.tbSignalType.ReadOnly = true;
            // 
            // comboBoxTimingSignalProvider
            // 
            resources.ApplyResources(this.comboBoxTimingSignalProvider, "comboBoxTimingSignalProvider");
            this.comboBoxTimingSignalProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTimingSignalProvider.FormattingEnabled = true;
            this.comboBoxTimingSignalProvider.Name = "comboBoxTimingSignalProvider";
            this.comboBoxTimingSignalProvider.SelectedIndexChanged += new EventHandler(this.comboBoxTimingSignalProvider_SelectedIndexChanged);
            // 
            // lblTimingSignalProvider
            // 
            this.lblTimingSignalProvider.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblTimingSignalProvider, "lblTimingSignalProvider");
            this.lblTimingSignalProvider.Name = "lblTimingSignalProvider";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // checkboxApplyToAll
            // 
            resources.ApplyResources(this.checkboxApplyToAll, "checkboxApplyToAll");
            this.checkboxApplyToAll.Name = "checkboxApplyToAll";
            this.checkboxApplyToAll.UseVisualStyleBackColor = true;
            // 
            // lblDisplayInfo
            // 
            this.lblDisplayInfo.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDisplayInfo, "lblDisplayInfo");
            this.lblDisplayInfo.Name = "lblDisplayInfo";
            // 
            // pbParticipantType
            // 
            resources.ApplyResources(this.pbParticipantType, "pbParticipantType");
            this.pbParticipantType.Name = "pbParticipantType";
            this.pbParticipantType.TabStop = false;
            // 
            // lblWarningInfo
            // 
            this.lblWarningInfo.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblWarningInfo, "lblWarningInfo");
            this.lblWarningInfo.Name = "lblWarningInfo";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // FramelockGenlockConfigurationDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lblWarningInfo);
            this.Controls.Add(this.gbSignalConfiguration);
            this.Controls.Add(this.pbParticipantType);
            this.Controls.Add(this.lblDisplayInfo);
            this.Controls.Add(this.checkboxApplyToAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTimingSignalProvider);
            this.Controls.Add(this.comboBoxTimingSignalProvider);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FramelockGenlockConfigurationDlg";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FramelockGenlockConfigurationDlg_Load);
            this.gbSignalConfiguration.ResumeLayout(false);
            this.gbSignalConfiguration.PerformLayout();
            ((ISupportInitialize)(this.numericSyncDeplay)).EndInit();
            ((ISupportInitialize)(this.numericSamplingInterval)).EndInit();
            ((ISupportInitialize)(this.pbParticipantType)).EndInit();
            ((ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
