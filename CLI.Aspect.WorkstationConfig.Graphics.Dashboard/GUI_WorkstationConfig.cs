/*
 * Shows and edits a shared workstation configuration aspect as a docked WinForms page: profile
 * selection, the active profile, two per-profile capability flags, quad buffer stereo with two
 * mode buttons, and dual screen mode. The constructor fills the profile list box and the active
 * profile combo box once from the aspect in the control args, then leaves the page hidden. Show
 * and Hide subscribe and unsubscribe the aspect's change and update events and the form's reboot
 * request. Incoming changes replace the held SWorkstationConfig and redraw the controls through
 * PopulateUI while the populating flag is set, so the control handlers do not write those changes
 * back. User edits copy the requested value, change it, assign it back and call Put on the aspect.
 */
namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Dashboard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using ILOG = LOG.Foundation.LogMessages;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;


    ///Provide GUI interface for user to make WorkstationConfig settings
    internal sealed class GUI_WorkstationConfig : UserControl
    {
        /// <summary>
        /// name of the from to be used in exception handling
        /// </summary>
        private const string FORM_NAME = "GUI_WorkstationConfig";

        #region --- Members ---

        /// <summary>
        /// notification for the CCAA's value changes
        /// </summary>
        private readonly NotifyCCAA wsNotifyAspectValueChanges;

        /// <summary>
        /// notification for the CCAA's value updated
        /// </summary>
        private readonly NotifyCCAA wsNotifyAspectValueUpdated;

        /// <summary>
        /// notifcation for reboot when settings are updated
        /// </summary>
        private readonly RequestRebootDialog wsRequestRebootDialog;

        /// <summary>
        /// Holds strings with language pack applied.
        /// </summary>
        private readonly StringHolder stringHolder;

        /// <summary>
        /// an instantiated Shared Workstation Config object
        /// </summary>
        private SWorkstationConfig s;

        /// <summary>
        /// our control args
        /// </summary>
        private DB_WorkstationConfigControlArgs args;

        /// <summary>
        /// are we currently being displayed?
        /// </summary>
        private bool showing = false;

        /// <summary>
        /// are we disposed?
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// are we populating?
        /// </summary>
        private bool populating = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ApplicationProfiles
        /// </summary>
        private System.Windows.Forms.GroupBox gbApplicationProfiles;

        /// <summary>
        /// label Selected Profile United
        /// </summary>
        private System.Windows.Forms.Label lbSelProfile;
        /// <summary>
        /// label Selected Profile Setting
        /// </summary>
        private System.Windows.Forms.Label lbSelProfileSetting;

        /// <summary>
        /// cbBoxEnableBitDouble checkbox
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEnableBitDouble;

        /// <summary>
        /// cbBoxEnableForceCopySwap checkbox
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxForceCopySwap;

        /// <summary>
        /// listBoxProfiles
        /// </summary>
        private System.Windows.Forms.ListBox listBoxProfiles;

        /// <summary>
        /// Active Profile label
        /// </summary>
        private System.Windows.Forms.Label lbActiveProfile;

        /// <summary>
        /// comboBoxActiveProfile
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxActiveProfile;

        /// <summary>
        /// cbBoxEnableQuadBufferStereo checkbox
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEnableQuadBufferStereo;

        /// <summary>
        /// groupBox for Advanced Settings controls - can be made invisible to PRIRETIA
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxAdditionalSettings;

        /// <summary>
        /// button to reset the current profile setting to default
        /// </summary>
        private System.Windows.Forms.Button buttonReset;

        /// <summary>
        /// Radio button for Automatice setup options
        /// </summary>
        private System.Windows.Forms.RadioButton rbAutoStereo;

        /// <summary>
        /// Radio button for user setup Stereo options
        /// </summary>
        private System.Windows.Forms.RadioButton rbStereoSync;

        /// <summary>
        /// cbBoxDualScreenMode checkbox
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEnableDualScreenMode;

        /// <summary>
        /// Stored value of the original text format string. This is to prevent
        /// redundant ApplyResources calls during a profile switch GUI state update,
        /// due to the loss of the label format text property when a string reassignment
        /// is done.
        /// </summary>
        private string orglbSelProfileSettingText = "";
        #endregion --- Members ---

        #region --- Construction and Destruction ---

        /// <summary>
        /// Initializes a new instance of the <see cref="GUI_WorkstationConfig"/> class.
        /// </summary>
        /// <param name="_args">The args.</param>
        internal GUI_WorkstationConfig(DB_WorkstationConfigControlArgs _args)
        {
            // The args object and its fields must all be present, because the constructor reads
            // the string holder and the aspect from them straight away; otherwise the error is
            // logged and construction fails with ArgumentNullException.
            if (_args == null || _args.AreFieldsNull())
            {
                ILOG.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: "); // #DOCIGNORE "Null Parameters: "# Reason: 20035
            }
            // The controls must exist before any line below touches them, so the designer setup
            // runs first.
            this.InitializeComponent();
            // The dashboard form is fetched once here and used only for the tooltip registrations
            // at the end of the constructor.
            var dbForm = DBUI.IDBForm;
            args = _args;
            stringHolder = args.stringHolder;
            // The aspect's shared value is cast to SWorkstationConfig, and the lines below
            // dereference s with no null check, so the aspect must hold that type when the page is
            // built.
            s = args.iDBAspect.SAspect as SWorkstationConfig;
            // The three handlers are stored as delegate fields so that EnableAspectNotification
            // adds and later removes the very same delegate instances.
            this.wsNotifyAspectValueChanges = this.AspectValueChanges;
            this.wsNotifyAspectValueUpdated = this.AspectValueUpdated;
            this.wsRequestRebootDialog = this.iDBForm_RebootAfterComponentUpdated;
            this.showing = false;
            this.disposed = false;
            // populating stays true while the items are added and the indexes set, so
            // listBoxProfiles_SelectedIndexChanged returns early for these programmatic selections
            // instead of calling Put.
            this.populating = true;
            // Initial visibility of the additional settings group follows only the quad buffer
            // stereo flag; PopulateUI later hides the group when neither stereo nor dual screen
            // mode is visible.
            this.groupBoxAdditionalSettings.Visible = s.QuadBufferStereo.VisibleToPRIRETIA;
            // Both controls are emptied and then filled from the same current profile list in the
            // same order, so an index means the same profile in each of them.
            this.listBoxProfiles.Items.Clear();
            this.comboBoxActiveProfile.Items.Clear();
            // Redrawing is suspended while items are added; each BeginUpdate is paired with an
            // EndUpdate below.
            listBoxProfiles.BeginUpdate();
            comboBoxActiveProfile.BeginUpdate();
            // Item names come from the Current profile list, while the selections set below come
            // from the Requested values.
            for (int index = 0; index < s.WorkstationProfiles.Control.Current.ProfileList.Count; ++index)
            {
                var pe = s.WorkstationProfiles.Control.Current.ProfileList[index];
                this.listBoxProfiles.Items.Add(pe.Name);
                this.comboBoxActiveProfile.Items.Add(pe.Name);
            }
            // An index of -1 clears the selection; any other value must be below the number of
            // items just added, or WinForms throws ArgumentOutOfRangeException out of the
            // constructor.
            this.listBoxProfiles.SelectedIndex = s.WorkstationProfiles.Control.Requested.CurrentSelectedIndex;
            // The combo's index comes from the active profile entry, not from the profile list, so
            // the list and the combo can show different profiles.
            this.comboBoxActiveProfile.SelectedIndex = s.WorkstationProfileEntry.Control.Requested.CurrentSelectedIndex;
            this.comboBoxActiveProfile.EndUpdate();
            this.listBoxProfiles.EndUpdate();
            this.populating = false;

            // With IsStereoConnectionBlueline set, both stereo mode buttons are hidden from the
            // start; no code in this class makes them visible again later.
            if (s.QuadBufferStereo.IsStereoConnectionBlueline)
            {
                this.rbStereoSync.Visible = false;
                this.rbAutoStereo.Visible = false;
            }
            // Tooltip texts come from the string holder, which holds the language-applied strings.
            dbForm.AddToolTip(this.checkBoxEnableDualScreenMode, this.stringHolder.lblstrDualScreenToolTip.Text);
            dbForm.AddToolTip(this.checkBoxEnableQuadBufferStereo, this.stringHolder.lblstrQuadStereoToolTip.Text);
            dbForm.AddToolTip(this.rbAutoStereo, this.stringHolder.lblstrAutoStereoToolTip.Text);
            dbForm.AddToolTip(this.rbStereoSync, this.stringHolder.lblstrStereoSyncToolTip.Text);

            // The control fills its parent and stays hidden until Show(IDBTreeNodeLeaf) is called,
            // so no notifications are registered at this point.
            this.Dock = DockStyle.Fill; // Fill the Parent Tree View Area
            this.Hide();
        }

        #endregion --- Construction and Destruction ---

        #region --- Methods ---

        #region Public Methods

        /// <summary>
        /// Show the specified node to show.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Throwing after disposal keeps event subscriptions from being added to a control that
            // has been torn down.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The base Show runs before showing is set; AspectValueChanges ignores events while
            // showing is false.
            this.Show();
            this.showing = true;
            // Show and Hide are meant to alternate: each call adds or removes one subscription per
            // event, so two Show calls in a row leave two subscriptions on each event.
            this.EnableAspectNotification(this.showing); // register for notified value changed events
        }

        /// <summary>
        /// Hide the specified node to hide.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Once hidden, showing is false, which also tells Dispose that the handlers are
            // already detached.
            this.Hide();
            this.showing = false;
            this.EnableAspectNotification(this.showing); // unregister for notified value changed events
        }

        /// <summary>
        /// Sets to default.
        /// </summary>
        internal void SetToDefault()
        {
            // SetToDefault throws once the control is disposed; any failure after that check is
            // only logged, so the caller gets no error signal.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (this.s != null)
                {
                    // The profile set is rebuilt as a new WorkStationProfile from the default
                    // profiles, whereas the other three settings take their Default values
                    // directly.
                    WorkStationProfile wsp = new WorkStationProfile(this.s.WorkstationProfiles.Control.Default);

                    // All four requested values are set before the single Put, so the aspect
                    // receives the complete reset in one call.
                    this.s.QuadBufferStereo.Control.Requested = this.s.QuadBufferStereo.Control.Default;
                    this.s.DualScreenMode.Control.Requested = this.s.DualScreenMode.Control.Default;
                    this.s.WorkstationProfiles.Control.Requested = wsp;
                    this.s.WorkstationProfileEntry.Control.Requested = this.s.WorkstationProfileEntry.Control.Default;
                    // Put hands the whole SWorkstationConfig back to the aspect; if s is null,
                    // nothing is reset and nothing is logged.
                    this.s.IAspect.Put(this.s);
                }
            }
            catch (Exception err)
            {
                string errMsg = "no defaults for you!";
                ILOG.Exception(err, errMsg);
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.ComponentModel.Component"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">
        /// [true] to release both managed and unmanaged resources; [false] to release
        /// only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag is set first, so a second Dispose call does nothing and the
            // guarded methods start throwing ObjectDisposedException.
            if (!this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        // The handlers are still attached only while the page is shown, so
                        // unsubscription is limited to that case.
                        if (this.showing)
                        {
                            this.EnableAspectNotification(false);
                        }

                        if (this.components != null)
                        {
                            this.components.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }

                // base.Dispose runs even when the cleanup above throws, because the catch only
                // logs the exception.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Handler for the aspect's ValueChanges event, attached only while the page is shown; it
        /// takes the new value as the held s and redraws the controls from it.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // If the new value is not an SWorkstationConfig, s becomes null; PopulateUI then logs
            // the resulting exception, and the edit handlers log an error instead of writing.
            var aspect = newSCCAA as SAspect;
            // Events that arrive while the page is hidden are ignored, and they are not subscribed
            // in that state anyway.
            if (this.showing)
            {
                // The disposed check is reached only while showing, so after disposal an event is
                // ignored silently unless showing was still true.
                if (this.disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }
                // Failures in the cast or the redraw are logged and not rethrown into the aspect's
                // event dispatch.
                try
                {
                    this.s = aspect as SWorkstationConfig;
                    this.PopulateUI(s);
                }
                catch (Exception e)
                {
                    var errMsg = "Failed to update workstation config page with the new aspect value changes";
                    ILOG.Exception(e, errMsg);
                }
            }
        }

        /// <summary>
        /// Handler for ValueUpdated: unlike AspectValueChanges it only swaps the held value and
        /// does not redraw the controls, and it runs whether or not the page is shown.
        /// </summary>
        private void AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // A null value leaves s unchanged, while a value of another type sets s to null
            // through the as cast.
            if (newSCCAA != null)
            {
                this.s = newSCCAA as SWorkstationConfig;
            }
        }

        /// <summary>
        /// Requests the reboot dialog.
        /// </summary>
        /// <returns></returns>
        public RebootAction iDBForm_RebootAfterComponentUpdated()
        {
            // Handler for the form's RebootAfterComponentUpdated request, attached while the page
            // is shown; it returns Yes only when the aspect reports that a reboot is required and
            // the user confirms.
            bool isOkToReboot = false;

            try
            {
                // IsRebootRequire is asked first, so the dialog appears only when the aspect
                // reports a pending reboot; if s is null the exception is logged and the result is
                // No.
                isOkToReboot = this.s.IAspect.IsRebootRequire();
                if (isOkToReboot)
                {
                    String title = stringHolder.lblWorkstationConfig.Text;
                    String message = stringHolder.lblWorkstationConfigPostMortemMessage.Text;

                    // The title and message come from the string holder; the message box is modal,
                    // so this call blocks until the user answers.
                    DialogResult response = MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (response == DialogResult.OK)
                    {
                        isOkToReboot = true;
                    }
                    else
                    {
                        isOkToReboot = false;
                    }
                }
            }
            catch (Exception e)
            {
                ILOG.Exception(e);
            }

            // OK gives Yes; Cancel, no pending reboot, or any exception gives No.
            return isOkToReboot ? RebootAction.Yes : RebootAction.No;
        }

        /// <summary>
        /// Populates the UI.
        /// </summary>
        /// <param name="sSharedWorkstationConfig">The s shared workstation config.</param>
        private void PopulateUI(SWorkstationConfig sSharedWorkstationConfig)
        {
            // Redraws every control from the given configuration while populating is set, so the
            // event handlers that check the flag do not call Put for these programmatic changes.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                this.populating = true;
                // The list index comes from the requested profile list and the combo index from
                // the active profile entry, as in the constructor; both are set before the range
                // check below, so an out-of-range value throws here and the rest of the redraw is
                // skipped.
                int idx = sSharedWorkstationConfig.WorkstationProfiles.Control.Requested.CurrentSelectedIndex;
                this.listBoxProfiles.SelectedIndex = idx;
                int actIdx = sSharedWorkstationConfig.WorkstationProfileEntry.Control.Requested.CurrentSelectedIndex;
                this.comboBoxActiveProfile.SelectedIndex = actIdx;
                // The label and the two capability boxes are updated only when both indexes are
                // non-negative and the list index lies within the requested profile list; with
                // three entries, idx 2 passes and idx 3 keeps the previous box states.
                if (idx >= 0 && actIdx >= 0 && sSharedWorkstationConfig.WorkstationProfiles.Control.Requested.ProfileList.Count > idx)
                {
                    PROFILEENTRY pe = sSharedWorkstationConfig.WorkstationProfiles.Control.Requested.ProfileList[idx];
                    // The label is rebuilt from the stored base text plus the profile name on each
                    // redraw instead of appending to the current text, so repeated redraws do not
                    // pile up names.
                    this.lbSelProfileSetting.Text = this.orglbSelProfileSettingText + " " + pe.Name;

                    // Force copy swap is checked when its bit is set, while the bit double box
                    // works the other way round, checked when CapsNoOverlayPlanes is clear; the
                    // change handler applies the same reversal when it writes back.
                    int peCaps = pe.Capabilities;
                    if ((peCaps & PROFILEENTRY.CapsForceCopySwap) != 0)
                    {
                        this.checkBoxForceCopySwap.Checked = true;
                    }
                    else
                    {
                        this.checkBoxForceCopySwap.Checked = false;
                    }

                    if ((peCaps & PROFILEENTRY.CapsNoOverlayPlanes) != 0)
                    {
                        this.checkBoxEnableBitDouble.Checked = false;
                    }
                    else
                    {
                        this.checkBoxEnableBitDouble.Checked = true;
                    }
                }

                // Visibility is read from the held s rather than from the parameter;
                // AspectValueChanges assigns s to the same object just before calling this method.
                if (this.s.WorkstationProfileEntry.VisibleToPRIRETIA)
                {
                    this.comboBoxActiveProfile.Visible = true;
                }
                else
                {
                    this.comboBoxActiveProfile.Visible = false;
                }

                if (this.s.WorkstationProfiles.VisibleToPRIRETIA)
                {
                    this.listBoxProfiles.Visible = true;
                }
                else
                {
                    this.listBoxProfiles.Visible = false;
                }

                #region ---Additional Settings ---

                // The group is shown first and hidden again at the end when neither setting is
                // visible.
                this.groupBoxAdditionalSettings.Show();

                // checkBoxEnableQuadBufferStereo
                if (s.QuadBufferStereo.Usability.Supported && s.QuadBufferStereo.VisibleToPRIRETIA)
                {
                    // Any requested stereo value other than DE_NOT_AVAILABLE counts as enabled:
                    // the consumer stereo value selects rbStereoSync, the auto stereo value
                    // selects rbAutoStereo, and any other value hides and disables both buttons.
                    if (sSharedWorkstationConfig.QuadBufferStereo.Control.Requested != DESTEREO.DE_NOT_AVAILABLE)
                    {
                        this.checkBoxEnableQuadBufferStereo.Checked = true;
                        if (sSharedWorkstationConfig.QuadBufferStereo.Control.Requested == DESTEREO.DE_ACTIVATE_FOR_CONSUMERSTEREO)
                        {
                            this.rbAutoStereo.Enabled = true;
                            this.rbStereoSync.Enabled = true;
                            // Setting Checked on a radio button raises CheckedChanged, but
                            // populating is true here, so checkBoxEnable_CheckedChanged returns
                            // without writing.
                            this.rbStereoSync.Checked = true;
                        }
                        else if (sSharedWorkstationConfig.QuadBufferStereo.Control.Requested == DESTEREO.DE_ACTIVATE_FOR_AUTOSTEREO)
                        {
                            this.rbStereoSync.Enabled = true;
                            this.rbAutoStereo.Enabled = true;
                            this.rbAutoStereo.Checked = true;
                        }
                        else
                        {
                            this.rbAutoStereo.Enabled = false;
                            this.rbStereoSync.Enabled = false;
                            this.rbAutoStereo.Visible = false;
                            this.rbStereoSync.Visible = false;
                        }
                    }
                    else
                    {
                        // With stereo off, the buttons are disabled but keep their checked state;
                        // if neither is checked yet, rbStereoSync becomes the default unless the
                        // connection is Blueline, in which case the constructor has already hidden
                        // both buttons.
                        this.checkBoxEnableQuadBufferStereo.Checked = false;
                        this.rbAutoStereo.Enabled = false;
                        this.rbStereoSync.Enabled = false;

                        // User has not made a selection.
                        if (!this.rbAutoStereo.Checked && !this.rbStereoSync.Checked)
                        {
                            if (!sSharedWorkstationConfig.QuadBufferStereo.IsStereoConnectionBlueline)
                            {
                                this.rbStereoSync.Checked = true;   // default button
                            }
                        }

                    }

                    // Available decides only whether the controls can be changed; Supported and
                    // visibility above decide whether they are shown at all.
                    if (s.QuadBufferStereo.Usability.Available)
                    {
                        this.checkBoxEnableQuadBufferStereo.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxEnableQuadBufferStereo.Enabled = false;
                        this.rbAutoStereo.Enabled = false;
                        this.rbStereoSync.Enabled = false;
                    }
                }
                else
                {
                    // When stereo is unsupported or not visible, the checkbox and both buttons are
                    // hidden, and no later redraw makes them visible again.
                    this.checkBoxEnableQuadBufferStereo.Visible = false;
                    this.rbStereoSync.Visible = false;
                    this.rbAutoStereo.Visible = false;
                }

                // checkBoxEnableDualScreenMode
                if (s.DualScreenMode.Usability.Supported && s.DualScreenMode.VisibleToPRIRETIA)
                {
                    // Only DE_ACTIVATE checks the box; every other requested value leaves it
                    // unchecked.
                    if (sSharedWorkstationConfig.DualScreenMode.Control.Requested == DE.DE_ACTIVATE)
                    {
                        this.checkBoxEnableDualScreenMode.Checked = true;
                    }
                    else
                    {
                        this.checkBoxEnableDualScreenMode.Checked = false;
                    }
                    // When dual screen mode is supported but not available, the box still shows
                    // the requested state but cannot be clicked.
                    if (s.DualScreenMode.Usability.Available)
                    {
                        this.checkBoxEnableDualScreenMode.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxEnableDualScreenMode.Enabled = false;
                    }
                }
                else
                {
                    // As with stereo, an unsupported or invisible dual screen mode hides the box,
                    // and no later redraw shows it again.
                    this.checkBoxEnableDualScreenMode.Visible = false;
                }

                //
                // When we cannot display anything on the UI panel, we should be hiding it even if
                // QuadBufferStereo.VisibleToPRIRETIA was set true in the initialization stage.
                if (!s.DualScreenMode.VisibleToPRIRETIA && !s.QuadBufferStereo.VisibleToPRIRETIA)
                {
                    // Hiding the whole group here overrides the Show call at the start of this
                    // region.
                    groupBoxAdditionalSettings.Hide();
                }

                #endregion --- Additional Settings ---

                // When an exception is caught, this reset is skipped, and the finally block below
                // clears populating instead.
                this.populating = false;
            }
            catch (Exception e)
            {
                string errMsg = "PopulateUI failed to well ... populate";
                ILOG.Exception(e, errMsg);
            }
            finally
            {
                this.populating = false;
            }
        }

        /// <summary>
        /// Enables or disables the reception of notification events.
        /// </summary>
        /// <param name="enable">A boolean indicating whether reception
        /// of notification events will be enabled [true] or disabled
        /// [false].</param>
        /// <remarks>
        /// This method adds or removes an event handler to/from the
        /// aspect changed event. It has been added in order to clean
        /// up the code in the Show and Hide methods of this class.
        /// </remarks>
        private void EnableAspectNotification(bool enable)
        {
            // The reboot request is added to or removed from the form reached through DBUI.IDBForm
            // at call time, not through the constructor's local dbForm.
            if (enable)
            {
                this.args.iDBAspect.ValueChanges += this.wsNotifyAspectValueChanges;
                this.args.iDBAspect.ValueUpdated += this.wsNotifyAspectValueUpdated;
                DBUI.IDBForm.RebootAfterComponentUpdated += wsRequestRebootDialog;
            }
            else
            {
                this.args.iDBAspect.ValueChanges -= this.wsNotifyAspectValueChanges;
                this.args.iDBAspect.ValueUpdated -= this.wsNotifyAspectValueUpdated;
                DBUI.IDBForm.RebootAfterComponentUpdated -= wsRequestRebootDialog;
            }
        }

        #endregion

        #region Control state updates

        /// <summary>
        /// Gets or sets a value indicating whether [cb box enable quad buffer stereo box].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb box enable quad buffer stereo box]; otherwise, <c>false</c>.
        /// </value>
        private bool cbBoxEnableQuadBufferStereoBox
        {
            // Returns the stereo checkbox state, which the change handler reads to choose the
            // stereo request; the setter logs any exception from assigning Checked instead of
            // passing it on.
            get
            {
                return this.checkBoxEnableQuadBufferStereo.Checked;
            }
            set
            {
                try
                {
                    this.checkBoxEnableQuadBufferStereo.Checked = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }

        // (<0,-1> == false) for checkBoxDualScreenMode
        /// <summary>
        /// Gets or sets a value indicating whether [cb box enable dual screen mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb box enable dual screen mode]; otherwise, <c>false</c>.
        /// </value>
        private bool cbBoxEnableDualScreenMode
        {
            // The change handler reads this to choose between DE_ACTIVATE and DE_DEACTIVATE for
            // dual screen mode.
            get
            {
                return this.checkBoxEnableDualScreenMode.Checked;
            }
            set
            {
                try
                {
                    this.checkBoxEnableDualScreenMode.Checked = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cb box enable force copy swap box].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb box enable force copy swap box]; otherwise, <c>false</c>.
        /// </value>
        private bool cbBoxEnableForceCopySwapBox
        {
            // Read together with the bit double box whenever either capability box is clicked, to
            // set or clear CapsForceCopySwap.
            get
            {
                return this.checkBoxForceCopySwap.Checked;
            }
            set
            {
                try
                {
                    this.checkBoxForceCopySwap.Checked = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cb box enable bit double box].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb box enable bit double box]; otherwise, <c>false</c>.
        /// </value>
        private bool cbBoxEnableBitDoubleBox
        {
            // A checked box means CapsNoOverlayPlanes is cleared in the selected profile;
            // unchecked means it is set.
            get
            {
                return this.checkBoxEnableBitDouble.Checked;
            }
            set
            {
                try
                {
                    this.checkBoxEnableBitDouble.Checked = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cb box profile list box].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb box profile list box]; otherwise, <c>false</c>.
        /// </value>
        private int lbBoxProfileListBox
        {
            // Returns an int index, -1 when nothing is selected, which
            // listBoxProfiles_SelectedIndexChanged stores as the profile list's
            // CurrentSelectedIndex; the setter logs out-of-range assignments instead of throwing.
            get
            {
                return this.listBoxProfiles.SelectedIndex;
            }
            set
            {
                try
                {
                    this.listBoxProfiles.SelectedIndex = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }

        // (<0,-1> == false) for comboBoxActiveProfile
        /// <summary>
        /// Gets or sets a value indicating whether [cb Box Active ComboBox].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cb Box Active ComboBox]; otherwise, <c>false</c>.
        /// </value>
        private int cboxBoxActiveComboBox
        {
            // The active profile handler uses this index both as the new CurrentSelectedIndex and
            // to index the requested profile list, which relies on the constructor having filled
            // both controls in the same order.
            get
            {
                return this.comboBoxActiveProfile.SelectedIndex;
            }
            set
            {
                try
                {
                    this.comboBoxActiveProfile.SelectedIndex = value;
                }
                catch (Exception e)
                {
                    ILOG.Exception(e);
                }
            }
        }
        #endregion

        #region Event Handerls

        /// <summary>
        /// CheckBoxes EnableAlpha and EnableBitDoubleBuf
        /// </summary>
        /// <param name="sender">invoker</param>
        /// <param name="e">unused event args</param>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for the four checkboxes and the two radio buttons; the bit double and
            // force copy swap boxes are wired to Click, the others to CheckedChanged. It does
            // nothing while populating, chooses a branch by the control's Name, updates the
            // matching requested value on s, and then calls Put whichever branch ran.
            try
            {
                if (!this.populating)
                {
                    if (s != null)
                    {
                        // Only the two radio buttons are wired to this handler besides the
                        // checkboxes, so any non-CheckBox sender is cast to RadioButton.
                        if (sender is CheckBox)
                        {
                            switch (((CheckBox)sender).Name)
                            {
                                case "checkBoxEnableQuadBufferStereo":
                                    // The request changes only when stereo is Available; otherwise
                                    // the box state is ignored, but Put still runs below.
                                    if (s.QuadBufferStereo.Usability.Available)
                                    {
                                        // With stereo checked, the mode follows the buttons: auto
                                        // stereo when rbAutoStereo is checked, consumer stereo
                                        // when rbStereoSync is checked, and with neither checked
                                        // consumer stereo unless the connection is Blueline, which
                                        // gets plain DE_ACTIVATE.
                                        if (cbBoxEnableQuadBufferStereoBox)
                                        {
                                            if (this.rbAutoStereo.Checked)
                                            {
                                                s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE_FOR_AUTOSTEREO;
                                            }
                                            else if (this.rbStereoSync.Checked)
                                            {
                                                s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE_FOR_CONSUMERSTEREO;
                                            }
                                            else if (!s.QuadBufferStereo.IsStereoConnectionBlueline)
                                            {
                                                s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE_FOR_CONSUMERSTEREO;
                                            }
                                            else
                                            {
                                                s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE;
                                            }
                                        }
                                        else
                                        {
                                            // Unchecking stereo stores DE_NOT_AVAILABLE, the value
                                            // PopulateUI reads back as an unchecked box.
                                            s.QuadBufferStereo.Control.Requested = DESTEREO.DE_NOT_AVAILABLE;
                                        }
                                    }
                                    break;

                                case "checkBoxEnableDualScreenMode":
                                    // As with stereo, an unavailable dual screen mode leaves the
                                    // request unchanged.
                                    if (s.DualScreenMode.Usability.Available)
                                    {
                                        if (cbBoxEnableDualScreenMode)
                                        {
                                            s.DualScreenMode.Control.Requested = DE.DE_ACTIVATE;
                                        }
                                        else
                                        {
                                            s.DualScreenMode.Control.Requested = DE.DE_DEACTIVATE;
                                        }
                                    }
                                    break;

                                // Both per-profile flags are written together from the current
                                // states of the two boxes, whichever of them was clicked.
                                case "checkBoxForceCopySwap":
                                case "checkBoxEnableBitDouble":

                                    // A WorkStationProfile is built from the requested value,
                                    // edited, and then assigned back, so the Requested setter
                                    // receives the change.
                                    WorkStationProfile wp = new WorkStationProfile(this.s.WorkstationProfiles.Control.Requested);
                                    // Only a selected index within the profile list is written;
                                    // with -1 or an index past the end, the profiles stay as they
                                    // are, although Put still runs.
                                    if (wp.CurrentSelectedIndex >= 0 && wp.ProfileList.Count > wp.CurrentSelectedIndex)
                                    {
                                        PROFILEENTRY pe = wp.ProfileList[wp.CurrentSelectedIndex];

                                        if (this.cbBoxEnableBitDoubleBox)
                                        {
                                            // For example, capabilities with only
                                            // CapsNoOverlayPlanes set and the box checked end up
                                            // with that bit cleared, and every other bit is kept.
                                            pe.Capabilities &= ~PROFILEENTRY.CapsNoOverlayPlanes;
                                        }
                                        else
                                        {
                                            pe.Capabilities |= PROFILEENTRY.CapsNoOverlayPlanes;
                                        }

                                        if (this.cbBoxEnableForceCopySwapBox)
                                        {
                                            pe.Capabilities |= PROFILEENTRY.CapsForceCopySwap;
                                        }
                                        else
                                        {
                                            pe.Capabilities &= ~PROFILEENTRY.CapsForceCopySwap;
                                        }
                                        // The modified entry is stored back at the same index
                                        // before the rebuilt profile set is assigned to Requested.
                                        wp.ProfileList[wp.CurrentSelectedIndex] = pe;
                                        this.s.WorkstationProfiles.Control.Requested = wp;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (((RadioButton)sender).Name)
                            {
                                case "rbStereoSync":
                                    // A mode button change updates the stereo request only while
                                    // the stereo checkbox is checked; otherwise only Put runs.
                                    if (cbBoxEnableQuadBufferStereoBox)
                                    {
                                        s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE_FOR_CONSUMERSTEREO;
                                    }
                                    break;
                                case "rbAutoStereo":
                                    if (cbBoxEnableQuadBufferStereoBox)
                                    {
                                        s.QuadBufferStereo.Control.Requested = DESTEREO.DE_ACTIVATE_FOR_AUTOSTEREO;
                                    }
                                    break;
                            }
                        }
                        // One Put per handled event sends the whole edited configuration back to
                        // the aspect.
                        s.IAspect.Put(this.s);
                    }
                    else
                    {
                        ILOG.LogError("object of the DB_Workstation class is null!!!");
                    }
                }
            }
            catch (Exception ex)
            {
                ILOG.Exception(ex);
            }
        }

        /// <summary>
        /// ListBox with profile names
        /// </summary>
        /// <param name="sender">invoker</param>
        /// <param name="e">unused event args</param>
        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped while populating, so only user selections reach the aspect; the new
                // index is written into a rebuilt WorkStationProfile and sent with Put.
                if (!this.populating)
                {
                    if (this.s != null)
                    {
                        WorkStationProfile wp = new WorkStationProfile(this.s.WorkstationProfiles.Control.Requested);
                        wp.CurrentSelectedIndex = lbBoxProfileListBox;
                        this.s.WorkstationProfiles.Control.Requested = wp;
                        s.IAspect.Put(this.s);
                    }
                    else
                    {
                        ILOG.LogError("s is null!!!");
                    }
                }
            }
            catch (Exception ex)
            {
                ILOG.Exception(ex);
            }
        }

        /// <summary>
        /// ListBox with profile names for active profile
        /// </summary>
        /// <param name="sender">invoker</param>
        /// <param name="e">unused event args</param>
        private void comboBoxActiveProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Wired to SelectionChangeCommitted, so it runs for choices the user commits; the
                // populating check covers any other path.
                if (!this.populating)
                {
                    if (this.s != null)
                    {
                        WorkStationActiveProfile wsp = new WorkStationActiveProfile(this.s.WorkstationProfileEntry.Control.Requested);
                        wsp.CurrentSelectedIndex = cboxBoxActiveComboBox;
                        // The chosen entry's name and both capability fields are copied from the
                        // requested profile list into the active profile; an index of -1 or one
                        // past the end of the list throws, and the catch only logs it.
                        PROFILEENTRY pe = this.s.WorkstationProfiles.Control.Requested.ProfileList[cboxBoxActiveComboBox];
                        wsp.ActiveProfile.Name = pe.Name;
                        wsp.ActiveProfile.Capabilities = pe.Capabilities;
                        wsp.ActiveProfile.CapabilitiesEx = pe.CapabilitiesEx;
                        this.s.WorkstationProfileEntry.Control.Requested = wsp;
                        s.IAspect.Put(this.s);
                    }
                    else
                    {
                        ILOG.LogError("s is null!!!");
                    }
                }
            }
            catch (Exception ex)
            {
                ILOG.Exception(ex);
            }
        }

        /// <summary>
        /// Reset Button Handler
        /// </summary>
        /// <param name="sender">invoker</param>
        /// <param name="e">unused event args</param>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Restores only the selected profile's two capability fields from the default list at
            // the same index; the other profiles and the other settings are left untouched.
            try
            {
                if (!this.populating)
                {
                    if (this.s != null)
                    {
                        WorkStationProfile wp = new WorkStationProfile(this.s.WorkstationProfiles.Control.Requested);
                        if (wp.CurrentSelectedIndex >= 0 && wp.ProfileList.Count > wp.CurrentSelectedIndex)
                        {
                            PROFILEENTRY pe = wp.ProfileList[wp.CurrentSelectedIndex];
                            // The default list is indexed with the requested selection without a
                            // bounds check of its own, so it needs at least CurrentSelectedIndex
                            // plus one entries, or the exception is only logged.
                            var peDef = this.s.WorkstationProfiles.Control.Default.ProfileList[wp.CurrentSelectedIndex];
                            pe.Capabilities = peDef.Capabilities;
                            pe.CapabilitiesEx = peDef.CapabilitiesEx;

                            wp.ProfileList[wp.CurrentSelectedIndex] = pe;

                            this.s.WorkstationProfiles.Control.Requested = wp;
                            // The reset is sent only when the selection passed the range check
                            // above; PopulateUI then updates the checkboxes when the aspect
                            // reports the change.
                            s.IAspect.Put(this.s);
                        }
                    }
                    else
                    {
                        ILOG.LogError("s is null!!!");
                    }
                }
            }
            catch (Exception ex)
            {
                ILOG.Exception(ex);
            }
        }

        #endregion

        #endregion --- Methods ---

        #region --- Private stuff ---

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_WorkstationConfig));
            this.gbApplicationProfiles = new System.Windows.Forms.GroupBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.comboBoxActiveProfile = new System.Windows.Forms.ComboBox();
            this.lbActiveProfile = new System.Windows.Forms.Label();
            this.listBoxProfiles = new System.Windows.Forms.ListBox();
            this.checkBoxEnableBitDouble = new System.Windows.Forms.CheckBox();
            this.checkBoxForceCopySwap = new System.Windows.Forms.CheckBox();
            this.lbSelProfileSetting = new System.Windows.Forms.Label();
            this.lbSelProfile = new System.Windows.Forms.Label();
            this.checkBoxEnableQuadBufferStereo = new System.Windows.Forms.CheckBox();
            this.groupBoxAdditionalSettings = new System.Windows.Forms.GroupBox();
            this.rbAutoStereo = new System.Windows.Forms.RadioButton();
            this.rbStereoSync = new System.Windows.Forms.RadioButton();
            this.checkBoxEnableDualScreenMode = new System.Windows.Forms.CheckBox();
            this.gbApplicationProfiles.SuspendLayout();
            this.groupBoxAdditionalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbApplicationProfiles
            // 
            this.gbApplicationProfiles.Controls.Add(this.buttonReset);
            this.gbApplicationProfiles.Controls.Add(this.comboBoxActiveProfile);
            this.gbApplicationProfiles.Controls.Add(this.lbActiveProfile);
            this.gbApplicationProfiles.Controls.Add(this.listBoxProfiles);
            this.gbApplicationProfiles.Controls.Add(this.checkBoxEnableBitDouble);
            this.gbApplicationProfiles.Controls.Add(this.checkBoxForceCopySwap);
            this.gbApplicationProfiles.Controls.Add(this.lbSelProfileSetting);
            this.gbApplicationProfiles.Controls.Add(this.lbSelProfile);
            this.gbApplicationProfiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbApplicationProfiles, "gbApplicationProfiles");
            this.gbApplicationProfiles.Name = "gbApplicationProfiles";
            this.gbApplicationProfiles.TabStop = false;
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // comboBoxActiveProfile
            // 
            resources.ApplyResources(this.comboBoxActiveProfile, "comboBoxActiveProfile");
            this.comboBoxActiveProfile.Name = "comboBoxActiveProfile";
            this.comboBoxActiveProfile.SelectionChangeCommitted += new System.EventHandler(this.comboBoxActiveProfile_SelectedIndexChanged);
            // 
            // lbActiveProfile
            // 
            this.lbActiveProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbActiveProfile, "lbActiveProfile");
            this.lbActiveProfile.Name = "lbActiveProfile";
            // 
            // listBoxProfiles
            // 
            resources.ApplyResources(this.listBoxProfiles, "listBoxProfiles");
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            // 
            // checkBoxEnableBitDouble
            // 
            resources.ApplyResources(this.checkBoxEnableBitDouble, "checkBoxEnableBitDouble");
            this.checkBoxEnableBitDouble.Name = "checkBoxEnableBitDouble";
            this.checkBoxEnableBitDouble.Click += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // checkBoxForceCopySwap
            // 
            resources.ApplyResources(this.checkBoxForceCopySwap, "checkBoxForceCopySwap");
            this.checkBoxForceCopySwap.Name = "checkBoxForceCopySwap";
            this.checkBoxForceCopySwap.Click += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // lbSelProfileSetting
            // 
            this.lbSelProfileSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbSelProfileSetting, "lbSelProfileSetting");
            this.lbSelProfileSetting.Name = "lbSelProfileSetting";
            // 
            // lbSelProfile
            // 
            this.lbSelProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbSelProfile, "lbSelProfile");
            this.lbSelProfile.Name = "lbSelProfile";
            // 
            // checkBoxEnableQuadBufferStereo
            // 
            resources.ApplyResources(this.checkBoxEnableQuadBufferStereo, "checkBoxEnableQuadBufferStereo");
            this.checkBoxEnableQuadBufferStereo.Name = "checkBoxEnableQuadBufferStereo";
            this.checkBoxEnableQuadBufferStereo.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // groupBoxAdditionalSettings
            // 
            this.groupBoxAdditionalSettings.Controls.Add(this.rbAutoStereo);
            this.groupBoxAdditionalSettings.Controls.Add(this.rbStereoSync);
            this.groupBoxAdditionalSettings.Controls.Add(this.checkBoxEnableDualScreenMode);
            this.groupBoxAdditionalSettings.Controls.Add(this.checkBoxEnableQuadBufferStereo);
            this.groupBoxAdditionalSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxAdditionalSettings, "groupBoxAdditionalSettings");
            this.groupBoxAdditionalSettings.Name = "groupBoxAdditionalSettings";
            this.groupBoxAdditionalSettings.TabStop = false;
            // 
            // rbAutoStereo
            // 
            resources.ApplyResources(this.rbAutoStereo, "rbAutoStereo");
            this.rbAutoStereo.Name = "rbAutoStereo";
            this.rbAutoStereo.TabStop = true;
            this.rbAutoStereo.UseVisualStyleBackColor = true;
            this.rbAutoStereo.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // rbStereoSync
            // 
            resources.ApplyResources(this.rbStereoSync, "rbStereoSync");
            this.rbStereoSync.Name = "rbStereoSync";
            this.rbStereoSync.TabStop = true;
            this.rbStereoSync.UseVisualStyleBackColor = true;
            this.rbStereoSync.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // checkBoxEnableDualScreenMode
            // 
            resources.ApplyResources(this.checkBoxEnableDualScreenMode, "checkBoxEnableDualScreenMode");
            this.checkBoxEnableDualScreenMode.Name = "checkBoxEnableDualScreenMode";
            this.checkBoxEnableDualScreenMode.UseVisualStyleBackColor = true;
            this.checkBoxEnableDualScreenMode.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // GUI_WorkstationConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxAdditionalSettings);
            this.Controls.Add(this.gbApplicationProfiles);
            this.Name = "GUI_WorkstationConfig";
            this.gbApplicationProfiles.ResumeLayout(false);
            this.groupBoxAdditionalSettings.ResumeLayout(false);
            this.groupBoxAdditionalSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
